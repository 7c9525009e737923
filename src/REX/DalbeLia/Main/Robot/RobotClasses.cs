/*
 * Two disposable helpers meant to scope side effects. TempFilesManager records file paths that
 * exist when they are added and deletes the ones still present when it is disposed. RViewVisScope
 * reads seven display attributes of a Robot view in Start, forces a fixed presentation, and writes
 * the saved values back in Stop or Dispose. Start must come before Stop; Stop with no started view
 * does nothing.
 */
using RobotOM;
using System;
using System.Collections.Generic;

namespace REX.DalbeLia.Main.Robot
{
    class TempFilesManager : IDisposable
    {
        List<string> files = new List<string>();

        public TempFilesManager()
        {
        }

        /// <summary>
        /// Only paths that exist at this moment are tracked, so the file must be created before
        /// Add. A duplicate path is stored twice.
        /// </summary>
        public void Add(string file)
        {
            if (System.IO.File.Exists(file))
                files.Add(file);
        }

        public void Dispose()
        {
            // Existence is rechecked because a tracked file may have been removed, or already
            // deleted as a duplicate, since Add.
            foreach (var file in files)
            {
                if (System.IO.File.Exists(file))
                    System.IO.File.Delete(file);
            }
        }
    }
    
    class RViewVisScope : IDisposable
    {
        private RobotView m_RView;

        /// <summary>
        /// States captured by Start and written back by Stop.
        /// </summary>
        private bool FE_PANEL_COMPLEX_DESC;
        private bool FE_PANEL_INTERIOR;
        private bool FE_PANEL_NUMBERS;
        private bool FE_THICKNESS;
        private bool SECTIONS_COLORS;
        private bool SECTIONS_SHAPE;
        private bool STRUCTURE_SUPPORT_SYMBOLS;

        public RViewVisScope()
        {
            m_RView = null;
        }

        public void Dispose() => Stop();

        /// <summary>
        /// Clearing m_RView after restoring makes a second Stop or Dispose a no-op, so the saved
        /// values are applied once.
        /// </summary>
        public void Stop()
        {
            if (m_RView != null)
            {
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_COMPLEX_DESC, FE_PANEL_COMPLEX_DESC);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_INTERIOR, FE_PANEL_INTERIOR);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_NUMBERS, FE_PANEL_NUMBERS);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_THICKNESS, FE_THICKNESS);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_SECTIONS_COLORS, SECTIONS_COLORS);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_SECTIONS_SHAPE, SECTIONS_SHAPE);
                m_RView.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_STRUCTURE_SUPPORT_SYMBOLS, STRUCTURE_SUPPORT_SYMBOLS);
                m_RView = null;
            }
        }

        /// <summary>
        /// Calling Start twice without Stop overwrites the saved states with the forced ones, so
        /// the view's earlier display is lost.
        /// </summary>
        public void Start(ref RobotView view)
        {
            m_RView = view;
            if (view != null)
            {
                FE_PANEL_COMPLEX_DESC = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_COMPLEX_DESC);
                FE_PANEL_INTERIOR = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_INTERIOR);
                FE_PANEL_NUMBERS = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_NUMBERS);
                FE_THICKNESS = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_FE_THICKNESS);
                SECTIONS_COLORS = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_SECTIONS_COLORS);
                SECTIONS_SHAPE = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_SECTIONS_SHAPE);
                STRUCTURE_SUPPORT_SYMBOLS = view.ParamsDisplay.IsOn(IRobotViewDisplayAttributes.I_VDA_STRUCTURE_SUPPORT_SYMBOLS);

                // Panel descriptions, interiors, numbers and thickness are hidden; section colors,
                // section shapes and support symbols are shown.
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_COMPLEX_DESC, false);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_INTERIOR, false);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_PANEL_NUMBERS, false);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_FE_THICKNESS, false);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_SECTIONS_COLORS, true);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_SECTIONS_SHAPE, true);
                view.ParamsDisplay.Set(IRobotViewDisplayAttributes.I_VDA_STRUCTURE_SUPPORT_SYMBOLS, true);
            }
        }
    }
}
