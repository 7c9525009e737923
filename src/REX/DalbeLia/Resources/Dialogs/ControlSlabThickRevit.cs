/*
 * Fills the IThicknessMaterialParamsControl slot without any inputs. GetThicknessMaterialParams
 * always returns a new ThicknessMaterialParamsRevit, SetThicknessMaterialParams discards its
 * argument, and no shown code raises SelectionChanged.
 */
using System;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal class ControlSlabThickRevit : UserControl, IThicknessMaterialParamsControl
    {
        private System.ComponentModel.IContainer components = null;

        public ControlSlabThickRevit()
        {
            InitializeComponent();
        }

        public IThicknessMaterialParams GetThicknessMaterialParams()
        {
            return new ThicknessMaterialParamsRevit();
        }

        public void SetThicknessMaterialParams(IThicknessMaterialParams value)
        {
        }

        public event EventHandler SelectionChanged;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSlabThickRevit));
            this.SuspendLayout();
            // 
            // ControlSlabThickRevit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ControlSlabThickRevit";
            this.ResumeLayout(false);
        }
    }
}
