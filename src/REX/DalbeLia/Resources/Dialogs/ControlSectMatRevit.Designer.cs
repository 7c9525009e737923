namespace REX.DalbeLia.Resources.Dialogs
{
    partial class ControlSectMatRevit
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSectMatRevit));
            this.comboBox_Section = new REX.Controls.Forms.REXComboBox();
            this.comboBox_Material = new REX.Controls.Forms.REXComboBox();
            this.SuspendLayout();
            // 
            // comboBox_Section
            // 
            this.comboBox_Section.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_Section.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBox_Section.ColorBackgroundError = System.Drawing.SystemColors.Window;
            this.comboBox_Section.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBox_Section.ColorBackgroundOK = System.Drawing.SystemColors.Window;
            this.comboBox_Section.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBox_Section.Complex = false;
            this.comboBox_Section.ComplexSpaceSeparator = false;
            this.comboBox_Section.ComplexUnitOnEnd = false;
            this.comboBox_Section.CorrectValue = "";
            this.comboBox_Section.DataType = REX.Controls.Common.EControlType.ComboBox;
            this.comboBox_Section.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Section.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Section.DropDownWidthLimit = 400;
            this.comboBox_Section.Epsilon = 0D;
            this.comboBox_Section.FormattingEnabled = true;
            this.comboBox_Section.InvalidCharacters = "";
            this.comboBox_Section.ListValidation = false;
            resources.ApplyResources(this.comboBox_Section, "comboBox_Section");
            this.comboBox_Section.MaxTokens = 0;
            this.comboBox_Section.MinTokens = 0;
            this.comboBox_Section.Name = "comboBox_Section";
            this.comboBox_Section.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.comboBox_Section.OriginalTextOnEnter = false;
            this.comboBox_Section.RangeMax = 0D;
            this.comboBox_Section.RangeMin = 0D;
            this.comboBox_Section.RememberCorrect = false;
            this.comboBox_Section.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.comboBox_Section.RoundingIncrement = 1E-08;
            this.comboBox_Section.Separator = ".";
            this.comboBox_Section.TextBoxMode = false;
            // 
            // comboBox_Material
            // 
            this.comboBox_Material.BackColor = System.Drawing.SystemColors.Window;
            this.comboBox_Material.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.comboBox_Material.ColorBackgroundError = System.Drawing.SystemColors.Window;
            this.comboBox_Material.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.comboBox_Material.ColorBackgroundOK = System.Drawing.SystemColors.Window;
            this.comboBox_Material.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.comboBox_Material.Complex = false;
            this.comboBox_Material.ComplexSpaceSeparator = false;
            this.comboBox_Material.ComplexUnitOnEnd = false;
            this.comboBox_Material.CorrectValue = "";
            this.comboBox_Material.DataType = REX.Controls.Common.EControlType.ComboBox;
            this.comboBox_Material.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBox_Material.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Material.DropDownWidthLimit = 400;
            this.comboBox_Material.Epsilon = 0D;
            this.comboBox_Material.FormattingEnabled = true;
            this.comboBox_Material.InvalidCharacters = "";
            this.comboBox_Material.ListValidation = false;
            resources.ApplyResources(this.comboBox_Material, "comboBox_Material");
            this.comboBox_Material.MaxTokens = 0;
            this.comboBox_Material.MinTokens = 0;
            this.comboBox_Material.Name = "comboBox_Material";
            this.comboBox_Material.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.comboBox_Material.OriginalTextOnEnter = false;
            this.comboBox_Material.RangeMax = 0D;
            this.comboBox_Material.RangeMin = 0D;
            this.comboBox_Material.RememberCorrect = false;
            this.comboBox_Material.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.comboBox_Material.RoundingIncrement = 1E-08;
            this.comboBox_Material.Separator = ".";
            this.comboBox_Material.TextBoxMode = false;
            // 
            // ControlSectMatRevit
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.comboBox_Material);
            this.Controls.Add(this.comboBox_Section);
            this.Name = "ControlSectMatRevit";
            this.ResumeLayout(false);

        }

        #endregion

        private REX.Controls.Forms.REXComboBox comboBox_Section;
        private REX.Controls.Forms.REXComboBox comboBox_Material;
    }
}
