namespace REX.DalbeLia.Resources.Dialogs
{
    partial class ControlPresentation
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPresentation));
            this.pictureBoxParamDesc = new REX.Controls.Forms.REXPictureBox();
            this.controlView_Whole = new ControlViewerFrame3D();
            this.controlView_OneBay = new ControlViewerFrame3D();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParamDesc)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxParamDesc
            // 
            resources.ApplyResources(this.pictureBoxParamDesc, "pictureBoxParamDesc");
            this.pictureBoxParamDesc.BackColor = System.Drawing.SystemColors.Window;
            this.pictureBoxParamDesc.Name = "pictureBoxParamDesc";
            this.pictureBoxParamDesc.TabStop = false;
            // 
            // controlView_Whole
            // 
            resources.ApplyResources(this.controlView_Whole, "controlView_Whole");
            this.controlView_Whole.HighlightedBay = -1;
            this.controlView_Whole.ManipulationFreeze = false;
            this.controlView_Whole.Name = "controlView_Whole";
            this.controlView_Whole.SelectedBay = -1;
            this.controlView_Whole.ZoomMaxCoef = 1000D;
            this.controlView_Whole.ZoomMinCoef = 0.1D;
            this.controlView_Whole.MouseDown += new System.Windows.Forms.MouseEventHandler(this.controlView_Whole_MouseDown);
            this.controlView_Whole.MouseLeave += new System.EventHandler(this.controlView_Whole_MouseLeave);
            this.controlView_Whole.MouseMove += new System.Windows.Forms.MouseEventHandler(this.controlView_Whole_MouseMove);
            // 
            // controlView_OneBay
            // 
            resources.ApplyResources(this.controlView_OneBay, "controlView_OneBay");
            this.controlView_OneBay.HighlightedBay = -1;
            this.controlView_OneBay.ManipulationFreeze = false;
            this.controlView_OneBay.Name = "controlView_OneBay";
            this.controlView_OneBay.SelectedBay = -1;
            this.controlView_OneBay.ZoomMaxCoef = 1000D;
            this.controlView_OneBay.ZoomMinCoef = 0.1D;
            // 
            // ControlPresentation
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.controlView_Whole);
            this.Controls.Add(this.controlView_OneBay);
            this.Controls.Add(this.pictureBoxParamDesc);
            this.Name = "ControlPresentation";
            resources.ApplyResources(this, "$this");
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxParamDesc)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private REX.Controls.Forms.REXPictureBox pictureBoxParamDesc;
        private ControlViewerFrame3D controlView_OneBay;
        private ControlViewerFrame3D controlView_Whole;
    }
}
