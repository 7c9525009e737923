namespace REX.DalbeLia.Resources.Dialogs
{
    partial class ControlSectMatDescRevit
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSectMatDescRevit));
            this.label_MaterialColumn = new System.Windows.Forms.Label();
            this.label_SectionColumn = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_MaterialColumn
            // 
            resources.ApplyResources(this.label_MaterialColumn, "label_MaterialColumn");
            this.label_MaterialColumn.Name = "label_MaterialColumn";
            // 
            // label_SectionColumn
            // 
            resources.ApplyResources(this.label_SectionColumn, "label_SectionColumn");
            this.label_SectionColumn.Name = "label_SectionColumn";
            // 
            // ControlSectMatDescRevit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_MaterialColumn);
            this.Controls.Add(this.label_SectionColumn);
            this.Name = "ControlSectMatDescRevit";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_MaterialColumn;
        private System.Windows.Forms.Label label_SectionColumn;
    }
}
