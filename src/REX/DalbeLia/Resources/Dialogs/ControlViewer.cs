/*
 * Renders a 3D scene into a WinForms control using WPF Media3D matrices with row vectors, so a
 * world point p reaches pixels as p * world2eye * eye2screen. world2eye holds the user's view
 * (pan, rotation, zoom) and is changed by mouse drags, the wheel, ZoomExtents and LookAtDirection;
 * eye2screen only maps the eye square around the origin to pixels and is rebuilt on resize. Each
 * paint allocates a fresh back bitmap, lets the derived class draw on it through the virtual Draw
 * and the DrawLine helper, then copies it to the screen. DrawLine depends on the backGraphics
 * field, so it is meant to be called only from inside Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Media.Media3D;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlViewer : UserControl
    { 
        #region Properties
        /// <summary>
        /// Row-vector order: world2eye is applied first, then eye2screen.
        /// </summary>
        private Matrix3D World2screen
        {
            get { return world2eye * eye2screen; }
        }
        /// <summary>
        /// Matrix3D is a struct, so inverting the local copy leaves both fields unchanged.
        /// </summary>
        private Matrix3D Screen2world
        {
            get { Matrix3D m = World2screen; m.Invert(); return m; }
        }

        /// <summary>
        /// When true, mouse drags and the wheel leave world2eye untouched, but the last mouse
        /// position is still tracked so a later drag starts from the current pointer.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool ManipulationFreeze { get; set; } = false;

        /// <summary>
        /// Placeholder until the first paint, which disposes it and creates one the size of the
        /// control.
        /// </summary>
        private Bitmap backBitmap = new Bitmap(100, 100);
        private Point lastMousePos;
        /// <summary>
        /// Graphics of the current back bitmap, recreated on every paint; DrawLine draws through
        /// it.
        /// </summary>
        private Graphics backGraphics;
        #endregion
        #region Zoom limits config variables
        /// <summary>
        /// Lower bound on the inverse scale checked in OnMouseWheel, so it caps zooming in: 0.001
        /// lets the world scale grow to at most 1000.
        /// </summary>
        private double zoomMinCoef = 0.001;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public double ZoomMinCoef { get { return zoomMinCoef; } set { zoomMinCoef = value; } }

        /// <summary>
        /// Upper bound on the inverse scale, so it caps zooming out: 1000 keeps the world scale at
        /// or above 0.001.
        /// </summary>
        private double zoomMaxCoef = 1000.0;
        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public double ZoomMaxCoef { get { return zoomMaxCoef; } set { zoomMaxCoef = value; } }
        #endregion
        public ControlViewer()
        {
            InitializeComponent();
        }
        #region Public functions
        /// <summary>
        /// The base GetEyeExtents reports an inverted range (min above max); derived classes supply
        /// real extents.
        /// </summary>
        public void ZoomExtents()
        {
            GetEyeExtents(out var eyeStructMin, out var eyeStructMax);
            ZoomExtents(eyeStructMin, eyeStructMax);
        }

        /// <summary>
        /// Works in eye units. With a 400 by 300 control, r is 300, so the visible area spans x
        /// -1.333..1.333 and y -1..1, giving screenSize (2.667, 2); a structure of size (10, 4)
        /// yields coefX 0.267 and coefY 0.5, so coef is 0.7 * 0.267 = 0.187, leaving a margin.
        /// </summary>
        public void ZoomExtents(Point3D eyeStructMin, Point3D eyeStructMax)// fit in visible screen
        {
            // Pixel (0, Height) is the bottom-left corner, which maps to the smallest eye X and Y
            // because eye2screen flips Y.
            var screenTopLeft = TransScreen2eye(new Point(0, Height));
            var screenSize = TransScreen2eye(new Point(Width, 0)) - screenTopLeft;
            var screenCenter = screenTopLeft + 0.5 * screenSize;
            var structSize = eyeStructMax - eyeStructMin;
            var structCenter = eyeStructMin + 0.5 * structSize;

            // A flat extent in one direction keeps that ratio at 1 instead of dividing by zero.
            double coefX = structSize.X == 0 ? 1 : (screenSize.X / structSize.X);
            double coefY = structSize.Y == 0 ? 1 : (screenSize.Y / structSize.Y);
            double coef = 0.7 * Math.Min(coefX, coefY);
            var m2 = new Matrix3D(); m2.Scale(new Vector3D(coef, coef, coef));
            var m3 = new Matrix3D(); m3.Translate(screenCenter - structCenter);
            // Appended after the current view: first move the structure centre onto the screen
            // centre, then scale about the eye origin, which sits at the control's centre.
            world2eye = world2eye * m3 * m2;
            Invalidate();
        }

        /// <summary>
        /// Turns the view so the given world direction points along eye -Z, then spins about eye Z
        /// so world Z appears vertical on screen. The input is transformed as a vector, so the
        /// view's translation has no effect on it.
        /// </summary>
        public void LookAtDirection(Vector3D newEyeZinWorld)
        {
            var eyeZ = newEyeZinWorld * world2eye;
            eyeZ.Normalize();
            var eyeZHome = new Vector3D(0, 0, -1);
            if ((eyeZ - eyeZHome).Length < 1e-6) // почти вертикальный
            {
                return;
            }

            // установка z
            Vector3D eyeRotationAxis = -Vector3D.CrossProduct(eyeZHome, eyeZ);
            // Zero only when eyeZ is opposite eyeZHome; any axis perpendicular to Z then gives the
            // needed 180 degree turn.
            if (eyeRotationAxis.Length < 1e-6)
            {
                eyeRotationAxis = new Vector3D(1, 0, 0);
            }
            eyeRotationAxis.Normalize();
            double angle = Vector3D.AngleBetween(eyeZHome, eyeZ);
            // Matrix3D.Rotate appends, so the scene turns about the eye origin after the existing
            // view.
            world2eye.Rotate(new Quaternion(eyeRotationAxis, angle));

            // коррекция up
            // перпендикуляр к eyeZ в плоскости экрана (ось X экрана)
            var eyeY = new Vector3D(0, 0, 1) * world2eye;
            // Projected onto the screen plane; if world Z points straight along the view nothing
            // is left to align and the method stops.
            eyeY.Z = 0;
            if (eyeY.Length < 1e-6)
            {
                return;
            }
            eyeY.Normalize();
            // вертикаль, перпендикулярная eyeY в той же плоскости (ось Y экрана)
            eyeRotationAxis = Vector3D.CrossProduct(eyeY, new Vector3D(0, 1, 0));
            if (eyeRotationAxis.Length < 1e-6)
            {
                eyeRotationAxis = new Vector3D(0, 0, 1);
            }
            eyeRotationAxis.Normalize();
            angle = Vector3D.AngleBetween(eyeY, new Vector3D(0, 1, 0));
            world2eye.Rotate(new Quaternion(eyeRotationAxis, angle));
        }

        /// <summary>
        /// Casts truncate toward zero, so 12.9 becomes 12 and -0.5 becomes 0.
        /// </summary>
        public Point TransWorld2screen(Point3D p)
        {
            var res = World2screen.Transform(p);
            return new Point((int)res.X, (int)res.Y);
        }

        /// <summary>
        /// Returns the world point that lands on the pixel at screen depth 0.
        /// </summary>
        public Point3D TransScreen2World(Point p)
        {
            return new Point3D(p.X, p.Y, 0.0) * Screen2world;
        }

        public Point3D TransWorld2Eye(Point3D p)
        {
            return p * world2eye;
        }

        #endregion
        #region Virtual method section
        protected virtual void Draw(Graphics backGraphics)
        {

        }

        /// <summary>
        /// Returns the inverted starting box for ExtendRange with no point added.
        /// </summary>
        protected virtual void GetEyeExtents(out Point3D eyeStructMin, out Point3D eyeStructMax)
        {
            eyeStructMin = new Point3D(1.0e6, 1.0e6, 1.0e6);
            eyeStructMax = new Point3D(-1.0e6, -1.0e6, -1.0e6);
        }
        #endregion
        #region Transformations
        private Matrix3D world2eye = new Matrix3D();
        /// <summary>
        /// Identity until the first size change calls UpdateEye2Screen.
        /// </summary>
        private Matrix3D eye2screen = new Matrix3D();
        #endregion
        #region method for functions called from derived class Draw procedure

        protected void DrawLine(Pen pen, Point3D p0, Point3D p1)
        {
            backGraphics.DrawLine(pen, TransWorld2screen(p0), TransWorld2screen(p1));
        }

        /// <summary>
        /// Grows the axis-aligned box per coordinate to include p; from the inverted ±1e6 start,
        /// the first point sets both corners.
        /// </summary>
        protected static void ExtendRange(Point3D p, ref Point3D pMin, ref Point3D pMax)
        {
            pMin.X = Math.Min(pMin.X, p.X);
            pMin.Y = Math.Min(pMin.Y, p.Y);
            pMin.Z = Math.Min(pMin.Z, p.Z);
            pMax.X = Math.Max(pMax.X, p.X);
            pMax.Y = Math.Max(pMax.Y, p.Y);
            pMax.Z = Math.Max(pMax.Z, p.Z);
        }

        #endregion
        #region component designer object
        private System.ComponentModel.IContainer? components = null;
        #endregion
        #region Events

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateEye2Screen();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // Releases the previous frame's bitmap and Graphics before allocating ones that match
            // the current size.
            backGraphics?.Dispose();
            backBitmap?.Dispose();
            backBitmap = new Bitmap(Size.Width, Size.Height);
            backGraphics = Graphics.FromImage(backBitmap);
            backGraphics.SmoothingMode = SmoothingMode.HighQuality;
            backGraphics.FillRectangle(Brushes.White, new Rectangle(0, 0, Width, Height));

            Draw(backGraphics);

            e.Graphics.DrawImage(backBitmap, new Point(0, 0));
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!ManipulationFreeze)
            {
                // Delta in eye units with Y pointing up; with a 300 pixel short side one eye unit
                // is 150 pixels.
                var delta = TransScreen2eye(e.Location) - TransScreen2eye(lastMousePos);

                if ((e.Button & MouseButtons.Left) == MouseButtons.Left || (e.Button & MouseButtons.Middle) == MouseButtons.Middle)
                {
                    Matrix3D m = new Matrix3D(); m.Translate(delta); world2eye *= m; Invalidate();
                }
                else if ((e.Button & MouseButtons.Right) == MouseButtons.Right)
                {
                    // Degrees per eye unit: with r = 300, a 15 pixel horizontal drag is 0.1 eye
                    // units and turns 10 degrees.
                    double cRotation = 100.0;
                    // World Z seen in the eye frame, so horizontal drags spin the scene about its
                    // vertical axis through the eye origin, while vertical drags tilt about screen
                    // X.
                    var eyeZ = new Vector3D(0, 0, 1) * world2eye; eyeZ.Normalize();
                    var m1 = new Matrix3D(); m1.Rotate(new Quaternion(eyeZ, delta.X * cRotation));
                    var m2 = new Matrix3D(); m2.Rotate(new Quaternion(new Vector3D(1, 0, 0), -delta.Y * cRotation));
                    world2eye = world2eye * m1 * m2; Invalidate();
                }
            }
            // Updated even when frozen or with no button pressed.
            lastMousePos = e.Location;
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            base.OnMouseWheel(e);
            if (!ManipulationFreeze)
            {
                // Each notch scales by 1.3 about the cursor in eye space, so the point under the
                // cursor stays put.
                double step = 1.3;
                var m = new Matrix3D();
                if (e.Delta > 0)
                {
                    m.ScaleAt(new Vector3D(step, step, step), TransScreen2eye(e.Location));
                }
                else if (e.Delta < 0)
                {
                    m.ScaleAt(new Vector3D(1.0 / step, 1.0 / step, 1.0 / step), TransScreen2eye(e.Location));
                }

                // over zoom rules
                double zoomCoefPrev = 1.0 / (new Vector3D(1, 0, 0) * world2eye).Length;
                double zoomCoef = 1.0 / (new Vector3D(1, 0, 0) * m).Length;
                bool bOverZoom = false;
                if (zoomCoef > 1.0 && zoomCoefPrev * zoomCoef > ZoomMaxCoef)
                {
                    bOverZoom = true;
                }
                if (zoomCoef < 1.0 && zoomCoefPrev * zoomCoef < ZoomMinCoef)
                {
                    bOverZoom = true;
                }
                // A zero Delta leaves m at identity and is skipped.
                if (!bOverZoom && e.Delta != 0)
                {
                    world2eye *= m;
                    Invalidate();
                }
            }
        }
        #endregion
        #region Transformations Update Section
        /// <summary>
        /// Maps eye X and Y in -1..1 onto the largest centred square, with Y flipped so eye up is
        /// screen up and Z negated to keep the orientation. For 400 by 300 pixels, r is 300, scale
        /// 150 and offset (200, 150), so eye (1, 1) lands on pixel (350, 0); r / 2 is integer
        /// division, so r = 301 also gives 150.
        /// </summary>
        private void UpdateEye2Screen()
        {
            eye2screen.SetIdentity();
            int r = Math.Min(Width, Height); // to make it isotropic
            eye2screen.M11 = r / 2;
            eye2screen.M12 = 0.0;
            eye2screen.M13 = 0.0;
            eye2screen.M21 = 0.0;
            eye2screen.M22 = -r / 2;
            eye2screen.M23 = 0.0;
            eye2screen.M31 = 0.0;
            eye2screen.M32 = 0.0;
            eye2screen.M33 = -1.0;
            eye2screen.OffsetX = Width / 2;
            eye2screen.OffsetY = Height / 2;
            eye2screen.OffsetZ = 0;
        }
        #endregion
        #region Misc
        /// <summary>
        /// Undoes only eye2screen, not the view, taking the pixel at depth 0.
        /// </summary>
        private Point3D TransScreen2eye(Point point)
        {
            var m = eye2screen; m.Invert();
            return m.Transform(new Point3D(point.X, point.Y, 0.0));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlViewer));

            this.SuspendLayout();

            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            DoubleBuffered = true;
            Name = "ControlViewer";
            ResumeLayout(false);
        }

        #endregion
    }
}
