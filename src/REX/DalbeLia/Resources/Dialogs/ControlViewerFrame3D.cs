/*
 * Draws a structure's bars as a wireframe on top of ControlViewer, picking a pen per bar from its
 * bay membership. HighlightedBay and SelectedBay repaint only when their value changes, and
 * SetStructure replaces the data and repaints. GetEyeExtents feeds the base ZoomExtents with the
 * eye-space box of all bars, or of one bay through ZoomExtentsBay. Bay -1 is the default for
 * highlight and selection and, for extents, stands for every bar.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using REX.DalbeLia.Main;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlViewerFrame3D : ControlViewer
    {
        #region Properties
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int HighlightedBay
        {
            get
            { return iHighlightedBay; }
            set
            {
                bool change = (iHighlightedBay != value);
                iHighlightedBay = value;
                if (change)
                {
                    Invalidate();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public int SelectedBay
        {
            get
            { return iSelectedBay; }
            set
            {
                bool change = (iSelectedBay != value);
                iSelectedBay = value;
                if (change)
                {
                    Invalidate();
                }
            }
        }

        public ControlViewerFrame3D()
        {
            InitializeComponent();
            // Inverse-scale limits for the wheel: the view scale stays between 0.001 and 10.
            ZoomMinCoef = 0.1;
            ZoomMaxCoef = 1000.0;
        }
        #endregion
        #region Public functions

        public void SetStructure(Structure structure_)
        {
            structure = structure_;
            Invalidate();
        }

        // fit in visible screen
        public void ZoomExtentsBay(int nBay)
        {
            // If no bar belongs to nBay, the range stays inverted (min above max).
            GetEyeExtents(nBay, out var eyeStructMin, out var eyeStructMax);
            ZoomExtents(eyeStructMin, eyeStructMax);
        }
        #endregion
        #region Virtual method

        protected override void Draw(Graphics backGraphics)
        {
            base.Draw(backGraphics);
            // A bar's N0 and N1 index into structure.Nodes to get its end points.
            foreach (Bar bar in structure.Bars)
            {
                var p0 = structure.Nodes[bar.N0].Point;
                var p1 = structure.Nodes[bar.N1].Point;
                var pen = penNormal;
                // Highlight wins over selection when a bar is in both bays.
                if (bar.Bays.Contains(HighlightedBay))
                {
                    pen = penHighlight;
                }
                else if (bar.Bays.Contains(SelectedBay))
                {
                    pen = penSelected;
                }
                if (bGraphicsDebug)
                {
                    // Shortens the bar so release markers and neighbouring bars stay apart. p1
                    // uses the already moved p0: for p0 = 0 and p1 = 10, p0 becomes 1 and p1
                    // becomes 10 - 0.1 * 9 = 9.1.
                    p0 += 0.1 * (p1 - p0);
                    p1 -= 0.1 * (p1 - p0);
                    // releases
                    if (bar.Releases.beginRx || bar.Releases.beginRy || bar.Releases.beginRz)
                    {
                        // A release at the start gets a 6 pixel circle and one at the end a 4
                        // pixel circle, so the two ends can be told apart.
                        Point pBeRelease = TransWorld2screen(p0);
                        backGraphics.DrawEllipse(penHighlight, new Rectangle(pBeRelease.X - 3, pBeRelease.Y - 3, 6, 6));
                    }
                    if (bar.Releases.endRx || bar.Releases.endRy || bar.Releases.endRz)
                    {
                        Point pEndRelease = TransWorld2screen(p1);
                        backGraphics.DrawEllipse(penHighlight, new Rectangle(pEndRelease.X - 2, pEndRelease.Y - 2, 4, 4));
                    }                    
                }
                DrawLine(pen, p0, p1);
            }

            if (bGraphicsDebug)
            {
                // coordinates grid
                var pGrid = new Pen(Color.FromArgb(50, Color.Blue));
                // Grid on the world plane y = 0: lines at z = 0..9 spanning x 0..20, and at x =
                // 0..19 spanning z 0..10, in translucent blue.
                for (int z = 0; z < 10; z++)
                {
                    DrawLine(pGrid, new Point3D(0.0, 0.0, z), new Point3D(20.0, 0.0, z));
                }
                for (int x = 0; x < 20; x++)
                {
                    DrawLine(pGrid, new Point3D(x, 0.0, 0.0), new Point3D(x, 0.0, 10.0));
                }
                
            }
        }

        protected override void GetEyeExtents(out Point3D eyeStructMin, out Point3D eyeStructMax)
        {
            // -1 selects every bar.
            GetEyeExtents(-1, out eyeStructMin, out eyeStructMax);
        }

        private void GetEyeExtents(int iBay, out Point3D eyeStructMin, out Point3D eyeStructMax)
        {
            eyeStructMin = new Point3D(1.0e6, 1.0e6, 1.0e6);
            eyeStructMax = new Point3D(-1.0e6, -1.0e6, -1.0e6);
            // Each end node is moved into eye space before widening the box, so the extents follow
            // the current view rotation and zoom.
            foreach (Bar bar in structure.Bars)
            {
                if (iBay == -1 || bar.Bays.Contains(iBay))
                {
                    ExtendRange(TransWorld2Eye(structure.Nodes[bar.N0].Point), ref eyeStructMin, ref eyeStructMax);
                    ExtendRange(TransWorld2Eye(structure.Nodes[bar.N1].Point), ref eyeStructMin, ref eyeStructMax);
                }
            }
        }
        #endregion
        #region Value Section

        /// <summary>
        /// With -1, a bar is marked only if its Bays contains -1.
        /// </summary>
        private int iHighlightedBay = -1;
        private int iSelectedBay = -1;
        #endregion
        #region Structure
        private Structure structure = new Structure();
        #endregion
        #region Config Section


        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Pen PenNormal { get { return penNormal; } set { penNormal = value; } }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Pen PenHighlight { get { return penHighlight; } set { penHighlight = value; } }
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public Pen PenSelected { get { return penSelected; } set { penSelected = value; } }

        /// <summary>
        /// Defaults are shared pens from Pens; the properties let a designer or caller replace
        /// them.
        /// </summary>
        Pen penNormal = Pens.DarkCyan;
        Pen penHighlight = Pens.Blue;
        Pen penSelected = Pens.Red;
        #endregion
        #region Component Designer generated code        
        private System.ComponentModel.IContainer? components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Runs after ControlViewer's own setup, which already turned on DoubleBuffered.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlViewerFrame3D));

            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Name = "ControlViewerFrame3D";
            ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// When set, Draw shortens bars, marks releases and adds a reference grid.
        /// </summary>
        private bool bGraphicsDebug;
    }
}
