/*
 * Shows a structure in two 3D viewers: a frozen whole-structure view seen along the Y axis, where
 * hovering highlights a bay and a left click reports it through BayClicked, and a one-bay view
 * zoomed to the current bay from a straight or oblique direction. SetDialog must run first to give
 * both viewers the structure and current bay. The mouse handlers and LookFromSide then read bay
 * data through the Extension property. A bay index of -1 means no bay in both viewers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Other;
using System.IO;
using REX.DalbeLia.Main;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Resources.Dialogs
{
    public partial class ControlPresentation : UserControl
    {
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Image Image
        {
            get { return this.pictureBoxParamDesc.Image; }
            set { this.pictureBoxParamDesc.Image = value; }
        }


        public ControlPresentation()
        {
            InitializeComponent();
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal REX.Common.REXExtension Extension { get; set; }
        /// <summary>
        /// Null when Extension is unset or is not this module's Extension type; ThisData then
        /// yields null too, which the mouse-move handler and LookFromSide check before use.
        /// </summary>
        internal Extension ThisExtension { get { return this.Extension as Extension; } }
        internal DataFrame3D ThisData { get{
            if (this.ThisExtension != null)
                return this.ThisExtension.DataFrame3D;
            return null;
        } }


        public enum Direction { dirY, dir3D }

        /// <summary>
        /// Read by SetDialog and LookFromSide; only dir3D gives the oblique one-bay view, while
        /// dirY looks straight along the Y axis.
        /// </summary>
        private Direction defaultLookDirection;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        internal Direction DefaultLookDirection
        {
            get { return defaultLookDirection; }
            set { defaultLookDirection = value; }
        }
        /// <summary>
        /// DarkCyan at alpha 50 of 255, used as the unselected pen of the one-bay view so the other
        /// bays draw faintly next to the selected one.
        /// </summary>
        private Pen penDarkCyanLight = new Pen(Color.FromArgb(50, Color.DarkCyan));
        

        internal void SetDialog(DataFrame3D Data, Structure structure, DialogBase.SetDialogSuppress suppression)
        {
            this.controlView_Whole.SetStructure(structure);
            this.controlView_Whole.SelectedBay = Data.Bays.CurrentBayOrder;
            this.controlView_Whole.LookAtDirection(new Vector3D(0, 1, 0));
            // Zoom is fitted before manipulation is frozen, so the frozen view is the one showing
            // the whole structure.
            this.controlView_Whole.ZoomExtents();
            this.controlView_Whole.ManipulationFreeze = true;


            this.controlView_OneBay.SetStructure(structure);
            this.controlView_OneBay.SelectedBay = Data.Bays.CurrentBayOrder;
            if(this.defaultLookDirection == Direction.dir3D)
                this.controlView_OneBay.LookAtDirection(new Vector3D(0.5, 1, -0.7));
            else
                this.controlView_OneBay.LookAtDirection(new Vector3D(0, 1, 0));

            // Fits the zoom to the current bay rather than to the whole structure; LookFromSide
            // repeats this zoom after every direction change.
            this.controlView_OneBay.ZoomExtentsBay(Data.Bays.CurrentBayOrder);
            this.controlView_OneBay.Cursor = new Cursor(new MemoryStream(REX.DalbeLia.Resources.Other.Cursors.MoveRotate));
            this.controlView_OneBay.PenSelected =Pens.DarkCyan;
            this.controlView_OneBay.PenNormal = penDarkCyanLight;
            
        }

        /// <summary>
        /// Turns the oblique one-bay view towards the side whose control is being edited.
        /// </summary>
        internal void LookFromSide(bool right)
        {
            if (this.defaultLookDirection != Direction.dir3D || this.ThisData == null)
                return;
            // Only the X component flips: right gives (-0.5, 1, -0.7), left gives (0.5, 1, -0.7),
            // which is the same direction SetDialog uses for dir3D.
            this.controlView_OneBay.LookAtDirection(new Vector3D(right ? -0.5 : 0.5, 1, -0.7));
            this.controlView_OneBay.ZoomExtentsBay(this.ThisData.Bays.CurrentBayOrder);
            this.controlView_OneBay.Invalidate();
        }

        public event BayEventHandler BayClicked;

        #region Mouse Operations

        private void controlView_Whole_MouseLeave(object sender, EventArgs e)
        {
            this.controlView_Whole.HighlightedBay = -1;
        }

        private void controlView_Whole_MouseMove(object sender, MouseEventArgs e)
        {
            if (this.ThisData != null)
            {
                Point3D Position = this.controlView_Whole.TransScreen2World(e.Location);

                // The bay is picked from the world X coordinate alone; a result outside 0 to
                // Count-1 clears the highlight below.
                int bayOrder = this.ThisData.GetBayOrderAtX(Position.X);

                if (bayOrder >= 0 && bayOrder < this.ThisData.Bays.Count)
                {
                    this.controlView_Whole.HighlightedBay = bayOrder;
                }
                else
                {
                    this.controlView_Whole.HighlightedBay = -1;
                }
            }
        }

        private void controlView_Whole_MouseDown(object sender, MouseEventArgs e)
        {
            // Fires only for a left press while a bay is highlighted, so the index passed is the
            // bay the last MouseMove found; the sender is the whole view, not this control.
            if (((e.Button & MouseButtons.Left) == MouseButtons.Left) && this.BayClicked != null && this.controlView_Whole.HighlightedBay != -1)
            {
                this.BayClicked(this.controlView_Whole, new BayEventArgs(this.controlView_Whole.HighlightedBay));
            }

        }
        #endregion

    }
}
