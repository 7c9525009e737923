/*
 * Tests drive ControlViewer's world-to-screen transform through ZoomExtents and mouse-wheel zoom
 * on an 800 by 600 control.
 */
using System.Windows.Forms;
using System.Windows.Media.Media3D;
using REX.DalbeLia.Resources.Dialogs;
using Xunit;

namespace REX.DalbeLia.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// The subclass exposes the protected OnMouseWheel so a test can send a wheel delta at a
        /// screen position.
        /// </summary>
        class Viewer : ControlViewer
        {
            public void Wheel(int delta, int x, int y) => OnMouseWheel(new MouseEventArgs(MouseButtons.None, 0, x, y, delta));
        }

        [Fact]
        public void ZoomExtentsCentresTheStructureWithAMargin()
        {
            var v = new Viewer { Width = 800, Height = 600 };
            // The box centre (5, 2) maps to the screen centre; its 5-unit half width spans 280 px,
            // so the width sets the scale.
            v.ZoomExtents(new Point3D(0, 0, 0), new Point3D(10, 4, 0));
            var centre = v.TransWorld2screen(new Point3D(5, 2, 0));
            var right = v.TransWorld2screen(new Point3D(10, 2, 0));
            Assert.InRange(centre.X, 399, 401);
            Assert.InRange(centre.Y, 299, 301);
            Assert.InRange(right.X - centre.X, 279, 281); // 70% of the screen's half width
        }

        [Fact]
        public void WheelZoomStopsAtTheZoomLimit()
        {
            var v = new Viewer { Width = 800, Height = 600, ZoomMinCoef = 0.5 };
            // 120 is one wheel notch; all three are sent at the screen centre.
            for (int i = 0; i < 3; i++) v.Wheel(120, 400, 300);
            var unit = v.TransWorld2screen(new Point3D(1, 0, 0)).X - v.TransWorld2screen(new Point3D(0, 0, 0)).X;
            Assert.InRange(unit, 506, 508); // two steps of 1.3 on 300 px; the third passes the limit
        }
    }
}
