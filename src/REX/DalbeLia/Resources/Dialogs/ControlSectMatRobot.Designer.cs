namespace REX.DalbeLia.Resources.Dialogs
{
    partial class ControlSectMatRobot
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSectMatRobot));
            this.comboBox_Material = new System.Windows.Forms.ComboBox();
            this.comboBox_Section = new REX.DalbeLia.Resources.Dialogs.ComboBoxEx();
            this.SuspendLayout();
            // 
            // comboBox_Material
            // 
            this.comboBox_Material.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Material.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Material, "comboBox_Material");
            this.comboBox_Material.Name = "comboBox_Material";
            this.comboBox_Material.SelectedIndexChanged += new System.EventHandler(this.comboBox_Material_SelectedIndexChanged);
            // 
            // comboBox_Section
            // 
            this.comboBox_Section.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Section.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_Section, "comboBox_Section");
            this.comboBox_Section.Name = "comboBox_Section";
            this.comboBox_Section.SelectedIndexChanged += new System.EventHandler(this.comboBox_Section_SelectedIndexChanged);
            this.comboBox_Section.SelectedIndexChanging += new System.ComponentModel.CancelEventHandler(this.comboBox_Section_SelectedIndexChanging);
            // 
            // ControlSectMatRobot
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Section);
            this.Controls.Add(this.comboBox_Material);
            this.Name = "ControlSectMatRobot";
            this.Load += new System.EventHandler(this.ControlSectionMaterial_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox comboBox_Material;
        private REX.DalbeLia.Resources.Dialogs.ComboBoxEx comboBox_Section;
    }
}
