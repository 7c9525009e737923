/*
 * A blank user control implementing IContextSpecificControl. Its SetupContextSpecificControl
 * removes every child control and can be overridden by derived classes to react to the extension's
 * state. In the designer it paints itself dark gray.
 */
using System.Windows.Forms;
using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    public class ControlGeneralPlaceholder :  UserControl, IContextSpecificControl
    {
        private System.ComponentModel.IContainer components;

        public ControlGeneralPlaceholder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Funkcja modyfikuje zawartosc control'a w zalaznosci od
        /// stanu extension'a (np wlacza/wylacza przyciski)
        /// </summary>
        public virtual void SetupContextSpecificControl(REX.Common.REXExtension Ext)
        {
            // Ext is not read here; the base behaviour only empties the control.
            this.Controls.Clear();

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // The whole control size is filled dark gray only in design mode; at runtime just the
            // base painting happens.
            if (this.DesignMode)
                e.Graphics.FillRectangle(System.Drawing.Brushes.DarkGray,
                    new System.Drawing.Rectangle(new System.Drawing.Point(0, 0), this.Size));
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlGeneralPlaceholder));
            this.SuspendLayout();
            // 
            // ControlGeneralPlaceholder
            // 
            this.Name = "ControlGeneralPlaceholder";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
        }
    }
}
