/*
 * Hosts a thickness/material editor that is created only when SetupContextSpecificControl runs, so
 * the placeholder can sit in a designer before any extension exists. After setup,
 * ThicknessMaterData and SelectionChanged pass straight through to that inner editor. Before setup
 * the control field is still null, so reading or writing ThicknessMaterData throws a
 * NullReferenceException.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Dialogs;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Takes the place of IThicknessMaterialControl
    /// This is just for the designer. 
    /// </summary>
    internal class ControlSlabThickPlaceholder : ControlGeneralPlaceholder
    {
        private IThicknessMaterialParamsControl control;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Inicializace komponenty
        /// </summary>
        public ControlSlabThickPlaceholder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Basically in the form constructor.
        /// Gets rid of parent dependency.
        /// </summary>
        public override void SetupContextSpecificControl(REX.Common.REXExtension Ext)
        {
            base.SetupContextSpecificControl(Ext);
            // The object from UIFactory.Factory is cast both to IThicknessMaterialParamsControl
            // and to Control, so it must be both or one of the casts throws InvalidCastException.
            control = (IThicknessMaterialParamsControl)UIFactory.Factory.CreateControlSlabThick(Ext);
            this.Controls.Add((Control)control);
            control.SelectionChanged += new System.EventHandler(control_SelectionChanged);
        }

        /// <summary>
        /// Re-raises the inner editor's event as this placeholder's own, passing the inner sender
        /// along rather than the placeholder.
        /// </summary>
        private void control_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Hidden from the property grid but still serialized by the designer; both accessors reach
        /// the inner editor, so they work only after setup.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(false)]
        public IThicknessMaterialParams ThicknessMaterData
        {
            get
            {
                return control.GetThicknessMaterialParams();
            }
            set
            {
                control.SetThicknessMaterialParams(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSlabThickPlaceholder));
            this.SuspendLayout();
            // 
            // ControlSlabThickPlaceholder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ControlSlabThickPlaceholder";
            this.ResumeLayout(false);
        }
    }
}
