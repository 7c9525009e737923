using System;
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Viewer3D
{
    /// <summary>
    /// Class for displaying a 3D viewer with mouse navigation.
    /// </summary>
    class ControlViewer : UserControl
    {
        /// <summary>
        /// Last mouse location.
        /// </summary>
        private Point m_lastLocation = new Point();
        /// <summary>
        /// Graphics object to hold.
        /// </summary>
        private Graphics m_Graphics;
        /// <summary>
        /// Bitmap object.
        /// </summary>
        private Bitmap m_Bitmap = new Bitmap(100, 100);

        /// <summary>
        /// Matrix representing the eye settings.
        /// </summary>
        private System.Windows.Media.Media3D.Matrix3D m_MatrixEye = new System.Windows.Media.Media3D.Matrix3D();
        /// <summary>
        /// Matrix representing the screen settings. 
        /// Maps the eye coordinates to the pixel coordinates of the control.
        /// </summary>
        private System.Windows.Media.Media3D.Matrix3D m_MatrixScreen = new Matrix3D();
        /// <summary>
        /// Minimum zoom factor allowed.
        /// </summary>
        private double m_minZoom = 0.001;
        /// <summary>
        /// Maximum zoom factor allowed.
        /// </summary>
        private double m_maxZoom = 1000;
        /// <summary>
        /// True, if the mouse navigation should be ignored. Used for selection of tree view items.
        /// </summary>
        private bool m_isMouseLeftDownIgnored = false;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlViewer"/> class.
        /// </summary>
        public ControlViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Row-vector convention: a point is first mapped to eye coordinates, then to pixels.
        /// </summary>
        private Matrix3D calcTransform() { return m_MatrixEye * m_MatrixScreen; }
        /// <summary>
        /// Inverting a singular matrix throws, which happens if the screen matrix was never set up
        /// by a resize.
        /// </summary>
        private Matrix3D calcInverseTransform() { Matrix3D matrix = calcTransform(); matrix.Invert(); return matrix; }

        /// <summary>
        /// Gets or sets the minimum zoom factor.
        /// </summary>
        /// <value>The minimum zoom factor.</value>
        public double MinScale
        {
            get { return m_minZoom; }
            set { m_minZoom = value; }
        }

        /// <summary>
        /// Gets or sets the maximum zoom factor.
        /// </summary>
        /// <value>The maximum zoom factor.</value>
        public double MaxScale
        {
            get { return m_maxZoom; }
            set { m_maxZoom = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the mouse navigation should be ignored. Used for selection of tree view items
        /// </summary>
        /// <value><c>true</c> if the mouse navigation should be ignored; otherwise, <c>false</c>.</value>
        public bool InputLocked
        {
            get { return m_isMouseLeftDownIgnored; }
            set { m_isMouseLeftDownIgnored = value; }
        }

        /// <summary>
        /// Fits the extents returned by <see cref="GetEyeExtents"/> into the view.
        /// </summary>
        public void FitToEyeExtents()
        {
            Point3D pt3DMin, pt3DMax;
            GetEyeExtents(out pt3DMin, out pt3DMax);
            FitToExtents(pt3DMin, pt3DMax);
        }

        /// <summary>
        /// Applies a transformation from 3D model scaled to 2D screen coordinates. Scaled model is completely visible in the 2D screen.
        /// </summary>
        /// <param name="pt0">The minimum point of the 3D model entity.</param>
        /// <param name="pt1">The maximum point of the 3D model entity.</param>
        public void FitToExtents(Point3D pt0, Point3D pt1)
        {
            // Screen bottom-left and top-right are taken into eye space so the fit is measured in
            // eye units.
            Point3D ptView2D_min = Pt3DToUnscaledDrawingPoint(new Point(0, this.Height));
            Point3D ptView2D_max = Pt3DToUnscaledDrawingPoint(new Point(this.Width, 0));
            Vector3D vtView2D = ptView2D_max - ptView2D_min;
            Point3D ptView2D_center = ptView2D_min + 0.5 * vtView2D;

            Vector3D modelView3D = pt1 - pt0;
            Point3D modelView3D_center = pt0 + 0.5 * modelView3D;

            // A zero-length model axis keeps scale 1 on that axis instead of dividing by zero.
            double fxScale = modelView3D.X == 0 ? 1.0 : vtView2D.X / modelView3D.X;
            double fyScale = modelView3D.Y == 0 ? 1.0 : vtView2D.Y / modelView3D.Y;
            // The 0.7 factor leaves a margin; e.g. view width 2 and model width 10 give 0.7 * 0.2
            // = 0.14.
            double fScaleFactor = 0.7 * Math.Min(fxScale, fyScale);

            Matrix3D mxScale = new Matrix3D();
            mxScale.Scale(new Vector3D(fScaleFactor, fScaleFactor, fScaleFactor));
            Matrix3D mxTranslate = new Matrix3D();
            mxTranslate.Translate(ptView2D_center - modelView3D_center);

            // The translation is applied before the scale, so the model center first moves to the
            // view center and both are then scaled about the eye origin.
            m_MatrixEye = m_MatrixEye * mxTranslate * mxScale;

            Invalidate();
        }

        /// <summary>
        /// Matchs the direction of the passed normal vector to the current screen view.
        /// </summary>
        /// <param name="vt">The normal vector.</param>
        public void AlignViewToDirection(Vector3D vt)
        {
            // Brings the direction into eye space so it can be compared with the fixed viewing
            // axis (0, 0, -1).
            Vector3D vt2 = vt * m_MatrixEye;
            vt2.Normalize();

            Vector3D NonRotatedEyeLoc = new Vector3D(0, 0, -1);
            // Only the same direction is skipped; an exactly opposite direction gives a zero cross
            // product and is handled below.
            if ((vt2 - NonRotatedEyeLoc).Length < 0.000001) // Rotation is too small anyway
            {
                return;
            }

            Vector3D axis = Vector3D.CrossProduct(NonRotatedEyeLoc, vt2);
            axis = -axis;
            if (axis.Length < 0.000001)
            {
                axis = new Vector3D(1, 0, 0);
            }
            axis.Normalize();

            m_MatrixEye.Rotate(new Quaternion(axis, Vector3D.AngleBetween(NonRotatedEyeLoc, vt2)));

            // Second step: rotates about the view axis so the projected model Z axis points to
            // screen up (eye Y).
            Vector3D NonRotatedUp = new Vector3D(0, 0, 1) * m_MatrixEye;
            NonRotatedUp.Z = 0;
            if (NonRotatedUp.Length < 0.000001)
            {
                return;
            }
            NonRotatedUp.Normalize();
            axis = Vector3D.CrossProduct(NonRotatedUp, new Vector3D(0, 1, 0));
            // When up is already aligned with eye Y the cross product vanishes, so any axis will
            // do for a zero angle.
            if (axis.Length < 0.000001)
            {
                axis = new Vector3D(0, 0, 1);
            }
            axis.Normalize();

            m_MatrixEye.Rotate(new Quaternion(axis, Vector3D.AngleBetween(NonRotatedUp, new Vector3D(0, 1, 0))));
        }

        /// <summary>
        /// Converts a 3D point to a point on the screen (pixel coordinates).
        /// </summary>
        /// <param name="pt3D">The 3D point.</param>
        /// <returns>
        /// The transformed 2D/screen point.
        /// </returns>
        public Point ProjectToScreen(Point3D pt3D)
        {
            Point3D pt = calcTransform().Transform(pt3D);
            // Truncates toward zero rather than rounding, so sub-pixel positions shift by up to
            // one pixel.
            return new Point((int)pt.X, (int)pt.Y);
        }

        /// <summary>
        /// Converts a mouse clicked point to a 3D point.
        /// </summary>
        /// <param name="pt">The mouse clicked point.</param>
        /// <returns>
        /// The transformed 3D point.
        /// </returns>
        public Point3D UnprojectToModel(Point pt)
        {
            Point3D pt3D = new Point3D(pt.X, pt.Y, 0.0);
            // Screen depth 0 is assumed, so the result is a point on one plane of the view rather
            // than a ray.
            return pt3D * calcInverseTransform();
        }

        public Point3D TransformToView(Point3D pt)
        {
            return pt * m_MatrixEye;
        }

        /// <summary>
        /// This method should be overridden by child classes.
        /// </summary>
        /// <param name="graphics">Graphics object to draw to.</param>
        protected virtual void Draw(Graphics graphics)
        {
        }

        /// <summary>
        /// This method should be overridden by child classes.
        /// </summary>
        /// <param name="pt3DMin">The min pt 3D.</param>
        /// <param name="pt3DMax">The max pt 3D.</param>
        protected virtual void GetEyeExtents(out Point3D pt3DMin, out Point3D pt3DMax)
        {
            // Default extents are inverted (min above max), ready to be grown with ExpandBounds;
            // left as is, the fit gives a negative size.
            pt3DMin = new Point3D(1e6, 1e6, 1e6);
            pt3DMax = new Point3D(-1e6, -1e6, -1e6);
        }

        protected void DrawLine3D(Pen pen, Point3D pt1, Point3D pt2)
        {
            m_Graphics.DrawLine(pen, ProjectToScreen(pt1), ProjectToScreen(pt2));
        }

        protected static void ExpandBounds(Point3D ptIn, ref Point3D ptMin, ref Point3D ptMax)
        {
            ptMin.X = System.Math.Min(ptMin.X, ptIn.X);
            ptMin.Y = System.Math.Min(ptMin.Y, ptIn.Y);
            ptMin.Z = System.Math.Min(ptMin.Z, ptIn.Z);
            ptMax.X = System.Math.Max(ptMax.X, ptIn.X);
            ptMax.Y = System.Math.Max(ptMax.Y, ptIn.Y);
            ptMax.Z = System.Math.Max(ptMax.Z, ptIn.Z);
        }

        #region Overriden methods

        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.SizeChanged"/> event.
        /// </summary>
        /// <param name="e">An <see cref="T:System.EventArgs"/> that contains the event data.</param>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The screen matrix depends on the control size, so it is rebuilt on every resize.
            zoomExtents();
        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.Paint"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.PaintEventArgs"/> that contains the event data.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // A new bitmap and Graphics are created on each paint; the previous ones are
            // disposed here.
            if (m_Graphics != null)
            {
                m_Graphics.Dispose();
            }
            if (m_Bitmap != null)
            {
                m_Bitmap.Dispose();
            }
            m_Bitmap = new Bitmap(this.Size.Width, this.Size.Height);
            m_Graphics = Graphics.FromImage(m_Bitmap);
            m_Graphics.SmoothingMode = SmoothingMode.HighQuality;
            m_Graphics.FillRectangle(Brushes.White, new Rectangle(0, 0, this.Width, this.Height));
            Draw(m_Graphics);
            e.Graphics.DrawImage(m_Bitmap, new Point(0, 0));
        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseMove"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);

            if (!m_isMouseLeftDownIgnored)
            {
                // The mouse delta is measured in eye units so that panning follows the cursor at
                // any control size.
                Vector3D dxy = Pt3DToUnscaledDrawingPoint(e.Location) - Pt3DToUnscaledDrawingPoint(m_lastLocation);
                if ((e.Button & MouseButtons.Left) == MouseButtons.Left || (e.Button & System.Windows.Forms.MouseButtons.Middle) == System.Windows.Forms.MouseButtons.Middle)
                {
                    Matrix3D mxTranslate = new Matrix3D();
                    mxTranslate.Translate(dxy);
                    m_MatrixEye = m_MatrixEye * mxTranslate;
                    Invalidate();
                }
                else if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    // Degrees per eye unit; since r / 2 pixels make one unit, dragging r / 2
                    // pixels turns by 100 degrees.
                    double alpha = 100.0;
                    // Turns about the model Z axis as it currently appears in eye space, so the
                    // vertical axis stays vertical on screen.
                    Vector3D axis = new Vector3D(0, 0, 1) * m_MatrixEye;
                    axis.Normalize();

                    Matrix3D mxRotY = new Matrix3D();
                    mxRotY.Rotate(new Quaternion(axis, dxy.X * alpha));
                    Matrix3D mxRotX = new Matrix3D();
                    mxRotX.Rotate(new Quaternion(new Vector3D(1, 0, 0), -dxy.Y * alpha));

                    m_MatrixEye = m_MatrixEye * mxRotY * mxRotX;
                    Invalidate();
                }
            }
            // Updated even when input is locked, so no jump happens when navigation is unlocked.
            m_lastLocation = e.Location;
        }
        /// <summary>
        /// Raises the <see cref="E:System.Windows.Forms.Control.MouseWheel"/> event.
        /// </summary>
        /// <param name="e">A <see cref="T:System.Windows.Forms.MouseEventArgs"/> that contains the event data.</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);

            if (!m_isMouseLeftDownIgnored)
            {
                double alpha = 1.3;
                Matrix3D matrix = new Matrix3D();
                if (e.Delta > 0)
                {
                    // Scaling is done about the cursor, so the point under the mouse stays fixed
                    // on screen.
                    matrix.ScaleAt(new Vector3D(alpha, alpha, alpha), Pt3DToUnscaledDrawingPoint(e.Location));
                }
                else if (e.Delta < 0)
                {
                    matrix.ScaleAt(new Vector3D(1.0 / alpha, 1.0 / alpha, 1.0 / alpha), Pt3DToUnscaledDrawingPoint(e.Location));
                }

                // Zoom levels are estimated from the length of the transformed X unit vector: for
                // the current view and for this one step.
                double fSizeBefore = 1.0 / (new Vector3D(1, 0, 0) * m_MatrixEye).Length;
                double fSizeAfter = 1.0 / (new Vector3D(1, 0, 0) * matrix).Length;
                bool bZoomLimit = false;
                // The step is refused if the resulting zoom would leave the range MinScale to
                // MaxScale.
                if (fSizeAfter > 1.0 && fSizeBefore * fSizeAfter > m_maxZoom)
                {
                    bZoomLimit = true;
                }
                if (fSizeAfter < 1.0 && fSizeBefore * fSizeAfter < m_minZoom)
                {
                    bZoomLimit = true;
                }
                if (!bZoomLimit && e.Delta != 0)
                {
                    m_MatrixEye = m_MatrixEye * matrix;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// Sets the screen matrix on resize.
        /// </summary>
        private void zoomExtents()
        {
            m_MatrixScreen.SetIdentity();
            int r = Math.Min(this.Width, this.Height);
            // Integer division before the cast: an odd size such as 301 gives 150, not 150.5.
            m_MatrixScreen.M11 = (double)(r / 2);
            m_MatrixScreen.M12 = 0;
            m_MatrixScreen.M13 = 0;
            m_MatrixScreen.M21 = 0;
            // Negative because screen Y grows downward while eye Y grows upward.
            m_MatrixScreen.M22 = (double)(-r / 2);
            m_MatrixScreen.M23 = 0;
            m_MatrixScreen.M31 = 0;
            m_MatrixScreen.M32 = 0;
            // Flips depth so the eye looks along negative Z.
            m_MatrixScreen.M33 = -1;
            m_MatrixScreen.OffsetX = (double)(this.Width / 2);
            m_MatrixScreen.OffsetY = (double)(this.Height / 2);
            m_MatrixScreen.OffsetZ = 0;
        }

        /// <summary>
        /// Converts a screen point to eye coordinates using the inverse screen matrix.
        /// </summary>
        /// <param name="p">The screen point.</param>
        /// <returns>The point in eye coordinates.</returns>
        private Point3D Pt3DToUnscaledDrawingPoint(Point p)
        {
            // Matrix3D is a struct, so inverting this copy leaves m_MatrixScreen unchanged.
            Matrix3D matrix = m_MatrixScreen;
            matrix.Invert();
            return matrix.Transform(new Point3D(p.X, p.Y, 0.0));
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlViewer));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.DoubleBuffered = true;
            this.Name = "ControlViewer";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
