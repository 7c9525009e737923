namespace REX.DalbeLia.Resources.Dialogs
{
    internal partial class DialogEavesAndAttics
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogEavesAndAttics));
            groupBox_Eaves = new System.Windows.Forms.GroupBox();
            checkBox_EavesRight = new System.Windows.Forms.CheckBox();
            checkBox_EavesLeft = new System.Windows.Forms.CheckBox();
            controlSectMat_EavesRight = new ControlSectMatPlaceholder();
            controlSectMat_EavesLeft = new ControlSectMatPlaceholder();
            controlSectMatDesc_Eaves = new ControlSectMatDescPlaceholder();
            groupBox_EavesDimmensions = new System.Windows.Forms.GroupBox();
            rexEditBox_AlphaER = new Controls.Forms.REXEditBox();
            rexEditBox_BER = new Controls.Forms.REXEditBox();
            rexEditBox_HER = new Controls.Forms.REXEditBox();
            rexEditBox_AlphaEL = new Controls.Forms.REXEditBox();
            rexEditBox_BEL = new Controls.Forms.REXEditBox();
            rexEditBox_HEL = new Controls.Forms.REXEditBox();
            label_AlphaER = new REX.Common.Engine.Controls.REXIndexLabel();
            label_BER = new REX.Common.Engine.Controls.REXIndexLabel();
            label_HER = new REX.Common.Engine.Controls.REXIndexLabel();
            label_AlphaEL = new REX.Common.Engine.Controls.REXIndexLabel();
            label_BEL = new REX.Common.Engine.Controls.REXIndexLabel();
            label_HEL = new REX.Common.Engine.Controls.REXIndexLabel();
            groupBox_Attics = new System.Windows.Forms.GroupBox();
            controlSectMat_AtticsRight = new ControlSectMatPlaceholder();
            controlSectMat_AtticsLeft = new ControlSectMatPlaceholder();
            controlSectMatDesc_Attics = new ControlSectMatDescPlaceholder();
            checkBox_AtticsRight = new System.Windows.Forms.CheckBox();
            checkBox_AtticsLeft = new System.Windows.Forms.CheckBox();
            groupBox_AtticsDimmensions = new System.Windows.Forms.GroupBox();
            rexEditBox_HAR = new Controls.Forms.REXEditBox();
            rexEditBox_HAL = new Controls.Forms.REXEditBox();
            label_HAR = new REX.Common.Engine.Controls.REXIndexLabel();
            label_HAL = new REX.Common.Engine.Controls.REXIndexLabel();
            label_FiEL = new REX.Common.Engine.Controls.REXIndexLabel();
            label_AlphER = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_FiEL = new Controls.Forms.REXEditBox();
            rexEditBox_FiER = new Controls.Forms.REXEditBox();
            groupBox_Eaves.SuspendLayout();
            groupBox_EavesDimmensions.SuspendLayout();
            groupBox_Attics.SuspendLayout();
            groupBox_AtticsDimmensions.SuspendLayout();
            SuspendLayout();
            // 
            // controlPresentation (Inherited)
            // 
            resources.ApplyResources(controlPresentation, "controlPresentation");
            // 
            // groupBox_Eaves
            // 
            groupBox_Eaves.Controls.Add(checkBox_EavesRight);
            groupBox_Eaves.Controls.Add(checkBox_EavesLeft);
            groupBox_Eaves.Controls.Add(controlSectMat_EavesRight);
            groupBox_Eaves.Controls.Add(controlSectMat_EavesLeft);
            groupBox_Eaves.Controls.Add(controlSectMatDesc_Eaves);
            resources.ApplyResources(groupBox_Eaves, "groupBox_Eaves");
            groupBox_Eaves.Name = "groupBox_Eaves";
            groupBox_Eaves.TabStop = false;
            // 
            // checkBox_EavesRight
            // 
            resources.ApplyResources(checkBox_EavesRight, "checkBox_EavesRight");
            checkBox_EavesRight.Name = "checkBox_EavesRight";
            checkBox_EavesRight.UseVisualStyleBackColor = true;
            checkBox_EavesRight.CheckedChanged += checkBox_CheckedChanged;
            // 
            // checkBox_EavesLeft
            // 
            resources.ApplyResources(checkBox_EavesLeft, "checkBox_EavesLeft");
            checkBox_EavesLeft.Name = "checkBox_EavesLeft";
            checkBox_EavesLeft.UseVisualStyleBackColor = true;
            checkBox_EavesLeft.CheckedChanged += checkBox_CheckedChanged;
            // 
            // controlSectMat_EavesRight
            // 
            resources.ApplyResources(controlSectMat_EavesRight, "controlSectMat_EavesRight");
            controlSectMat_EavesRight.Name = "controlSectMat_EavesRight";
            // 
            // controlSectMat_EavesLeft
            // 
            resources.ApplyResources(controlSectMat_EavesLeft, "controlSectMat_EavesLeft");
            controlSectMat_EavesLeft.Name = "controlSectMat_EavesLeft";
            // 
            // controlSectMatDesc_Eaves
            // 
            resources.ApplyResources(controlSectMatDesc_Eaves, "controlSectMatDesc_Eaves");
            controlSectMatDesc_Eaves.Name = "controlSectMatDesc_Eaves";
            // 
            // groupBox_EavesDimmensions
            // 
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_AlphaER);
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_BER);
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_HER);
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_AlphaEL);
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_BEL);
            groupBox_EavesDimmensions.Controls.Add(rexEditBox_HEL);
            groupBox_EavesDimmensions.Controls.Add(label_AlphaER);
            groupBox_EavesDimmensions.Controls.Add(label_BER);
            groupBox_EavesDimmensions.Controls.Add(label_HER);
            groupBox_EavesDimmensions.Controls.Add(label_AlphaEL);
            groupBox_EavesDimmensions.Controls.Add(label_BEL);
            groupBox_EavesDimmensions.Controls.Add(label_HEL);
            resources.ApplyResources(groupBox_EavesDimmensions, "groupBox_EavesDimmensions");
            groupBox_EavesDimmensions.Name = "groupBox_EavesDimmensions";
            groupBox_EavesDimmensions.TabStop = false;
            // 
            // rexEditBox_AlphaER
            // 
            rexEditBox_AlphaER.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_AlphaER.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_AlphaER.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_AlphaER.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_AlphaER.Complex = false;
            rexEditBox_AlphaER.ComplexSpaceSeparator = false;
            rexEditBox_AlphaER.ComplexUnitOnEnd = false;
            rexEditBox_AlphaER.CorrectValue = "";
            rexEditBox_AlphaER.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_AlphaER.Epsilon = 0D;
            rexEditBox_AlphaER.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_AlphaER, "rexEditBox_AlphaER");
            rexEditBox_AlphaER.MaxTokens = 0;
            rexEditBox_AlphaER.MinTokens = 0;
            rexEditBox_AlphaER.Name = "rexEditBox_AlphaER";
            rexEditBox_AlphaER.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_AlphaER.OriginalTextOnEnter = false;
            rexEditBox_AlphaER.RangeMax = 0D;
            rexEditBox_AlphaER.RangeMin = 0D;
            rexEditBox_AlphaER.RememberCorrect = true;
            rexEditBox_AlphaER.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_AlphaER.RoundingIncrement = 1E-08D;
            rexEditBox_AlphaER.Separator = ".";
            // 
            // rexEditBox_BER
            // 
            rexEditBox_BER.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_BER.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_BER.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_BER.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_BER.Complex = false;
            rexEditBox_BER.ComplexSpaceSeparator = false;
            rexEditBox_BER.ComplexUnitOnEnd = false;
            rexEditBox_BER.CorrectValue = "";
            rexEditBox_BER.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_BER.Epsilon = 0D;
            rexEditBox_BER.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_BER, "rexEditBox_BER");
            rexEditBox_BER.MaxTokens = 0;
            rexEditBox_BER.MinTokens = 0;
            rexEditBox_BER.Name = "rexEditBox_BER";
            rexEditBox_BER.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_BER.OriginalTextOnEnter = false;
            rexEditBox_BER.RangeMax = 0D;
            rexEditBox_BER.RangeMin = 0D;
            rexEditBox_BER.RememberCorrect = true;
            rexEditBox_BER.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_BER.RoundingIncrement = 1E-08D;
            rexEditBox_BER.Separator = ".";
            // 
            // rexEditBox_HER
            // 
            rexEditBox_HER.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HER.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HER.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HER.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HER.Complex = false;
            rexEditBox_HER.ComplexSpaceSeparator = false;
            rexEditBox_HER.ComplexUnitOnEnd = false;
            rexEditBox_HER.CorrectValue = "";
            rexEditBox_HER.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_HER.Epsilon = 0D;
            rexEditBox_HER.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HER, "rexEditBox_HER");
            rexEditBox_HER.MaxTokens = 0;
            rexEditBox_HER.MinTokens = 0;
            rexEditBox_HER.Name = "rexEditBox_HER";
            rexEditBox_HER.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_HER.OriginalTextOnEnter = false;
            rexEditBox_HER.RangeMax = 0D;
            rexEditBox_HER.RangeMin = 0D;
            rexEditBox_HER.RememberCorrect = true;
            rexEditBox_HER.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HER.RoundingIncrement = 1E-08D;
            rexEditBox_HER.Separator = ".";
            // 
            // rexEditBox_AlphaEL
            // 
            rexEditBox_AlphaEL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_AlphaEL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_AlphaEL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_AlphaEL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_AlphaEL.Complex = false;
            rexEditBox_AlphaEL.ComplexSpaceSeparator = false;
            rexEditBox_AlphaEL.ComplexUnitOnEnd = false;
            rexEditBox_AlphaEL.CorrectValue = "";
            rexEditBox_AlphaEL.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_AlphaEL.Epsilon = 0D;
            rexEditBox_AlphaEL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_AlphaEL, "rexEditBox_AlphaEL");
            rexEditBox_AlphaEL.MaxTokens = 0;
            rexEditBox_AlphaEL.MinTokens = 0;
            rexEditBox_AlphaEL.Name = "rexEditBox_AlphaEL";
            rexEditBox_AlphaEL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_AlphaEL.OriginalTextOnEnter = false;
            rexEditBox_AlphaEL.RangeMax = 0D;
            rexEditBox_AlphaEL.RangeMin = 0D;
            rexEditBox_AlphaEL.RememberCorrect = true;
            rexEditBox_AlphaEL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_AlphaEL.RoundingIncrement = 1E-08D;
            rexEditBox_AlphaEL.Separator = ".";
            // 
            // rexEditBox_BEL
            // 
            rexEditBox_BEL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_BEL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_BEL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_BEL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_BEL.Complex = false;
            rexEditBox_BEL.ComplexSpaceSeparator = false;
            rexEditBox_BEL.ComplexUnitOnEnd = false;
            rexEditBox_BEL.CorrectValue = "";
            rexEditBox_BEL.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_BEL.Epsilon = 0D;
            rexEditBox_BEL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_BEL, "rexEditBox_BEL");
            rexEditBox_BEL.MaxTokens = 0;
            rexEditBox_BEL.MinTokens = 0;
            rexEditBox_BEL.Name = "rexEditBox_BEL";
            rexEditBox_BEL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_BEL.OriginalTextOnEnter = false;
            rexEditBox_BEL.RangeMax = 0D;
            rexEditBox_BEL.RangeMin = 0D;
            rexEditBox_BEL.RememberCorrect = true;
            rexEditBox_BEL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_BEL.RoundingIncrement = 1E-08D;
            rexEditBox_BEL.Separator = ".";
            // 
            // rexEditBox_HEL
            // 
            rexEditBox_HEL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HEL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HEL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HEL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HEL.Complex = false;
            rexEditBox_HEL.ComplexSpaceSeparator = false;
            rexEditBox_HEL.ComplexUnitOnEnd = false;
            rexEditBox_HEL.CorrectValue = "";
            rexEditBox_HEL.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_HEL.Epsilon = 0D;
            rexEditBox_HEL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HEL, "rexEditBox_HEL");
            rexEditBox_HEL.MaxTokens = 0;
            rexEditBox_HEL.MinTokens = 0;
            rexEditBox_HEL.Name = "rexEditBox_HEL";
            rexEditBox_HEL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_HEL.OriginalTextOnEnter = false;
            rexEditBox_HEL.RangeMax = 0D;
            rexEditBox_HEL.RangeMin = 0D;
            rexEditBox_HEL.RememberCorrect = true;
            rexEditBox_HEL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HEL.RoundingIncrement = 1E-08D;
            rexEditBox_HEL.Separator = ".";
            // 
            // label_AlphaER
            // 
            label_AlphaER.IndexCoeff = 0.9D;
            label_AlphaER.LeftAlign = true;
            resources.ApplyResources(label_AlphaER, "label_AlphaER");
            label_AlphaER.Name = "label_AlphaER";
            // 
            // label_BER
            // 
            label_BER.IndexCoeff = 0.9D;
            label_BER.LeftAlign = true;
            resources.ApplyResources(label_BER, "label_BER");
            label_BER.Name = "label_BER";
            // 
            // label_HER
            // 
            resources.ApplyResources(label_HER, "label_HER");
            label_HER.IndexCoeff = 0.9D;
            label_HER.LeftAlign = true;
            label_HER.Name = "label_HER";
            // 
            // label_AlphaEL
            // 
            resources.ApplyResources(label_AlphaEL, "label_AlphaEL");
            label_AlphaEL.IndexCoeff = 0.9D;
            label_AlphaEL.LeftAlign = true;
            label_AlphaEL.Name = "label_AlphaEL";
            // 
            // label_BEL
            // 
            label_BEL.IndexCoeff = 0.9D;
            label_BEL.LeftAlign = true;
            resources.ApplyResources(label_BEL, "label_BEL");
            label_BEL.Name = "label_BEL";
            // 
            // label_HEL
            // 
            label_HEL.IndexCoeff = 0.9D;
            label_HEL.LeftAlign = true;
            resources.ApplyResources(label_HEL, "label_HEL");
            label_HEL.Name = "label_HEL";
            // 
            // groupBox_Attics
            // 
            groupBox_Attics.Controls.Add(controlSectMat_AtticsRight);
            groupBox_Attics.Controls.Add(controlSectMat_AtticsLeft);
            groupBox_Attics.Controls.Add(controlSectMatDesc_Attics);
            groupBox_Attics.Controls.Add(checkBox_AtticsRight);
            groupBox_Attics.Controls.Add(checkBox_AtticsLeft);
            resources.ApplyResources(groupBox_Attics, "groupBox_Attics");
            groupBox_Attics.Name = "groupBox_Attics";
            groupBox_Attics.TabStop = false;
            // 
            // controlSectMat_AtticsRight
            // 
            resources.ApplyResources(controlSectMat_AtticsRight, "controlSectMat_AtticsRight");
            controlSectMat_AtticsRight.Name = "controlSectMat_AtticsRight";
            controlSectMat_AtticsRight.Enter += controlSectMat_AtticsRight_Enter;
            // 
            // controlSectMat_AtticsLeft
            // 
            resources.ApplyResources(controlSectMat_AtticsLeft, "controlSectMat_AtticsLeft");
            controlSectMat_AtticsLeft.Name = "controlSectMat_AtticsLeft";
            controlSectMat_AtticsLeft.Enter += controlSectMat_AtticsLeft_Enter;
            // 
            // controlSectMatDesc_Attics
            // 
            resources.ApplyResources(controlSectMatDesc_Attics, "controlSectMatDesc_Attics");
            controlSectMatDesc_Attics.Name = "controlSectMatDesc_Attics";
            // 
            // checkBox_AtticsRight
            // 
            resources.ApplyResources(checkBox_AtticsRight, "checkBox_AtticsRight");
            checkBox_AtticsRight.Name = "checkBox_AtticsRight";
            checkBox_AtticsRight.UseVisualStyleBackColor = true;
            checkBox_AtticsRight.Enter += checkBox_AtticsRight_Enter;
            checkBox_AtticsRight.CheckedChanged += checkBox_CheckedChanged;
            // 
            // checkBox_AtticsLeft
            // 
            resources.ApplyResources(checkBox_AtticsLeft, "checkBox_AtticsLeft");
            checkBox_AtticsLeft.Name = "checkBox_AtticsLeft";
            checkBox_AtticsLeft.UseVisualStyleBackColor = true;
            checkBox_AtticsLeft.Enter += checkBox_AtticsLeft_Enter;
            checkBox_AtticsLeft.CheckedChanged += checkBox_CheckedChanged;
            // 
            // groupBox_AtticsDimmensions
            // 
            groupBox_AtticsDimmensions.Controls.Add(rexEditBox_HAR);
            groupBox_AtticsDimmensions.Controls.Add(rexEditBox_HAL);
            groupBox_AtticsDimmensions.Controls.Add(label_HAR);
            groupBox_AtticsDimmensions.Controls.Add(label_HAL);
            resources.ApplyResources(groupBox_AtticsDimmensions, "groupBox_AtticsDimmensions");
            groupBox_AtticsDimmensions.Name = "groupBox_AtticsDimmensions";
            groupBox_AtticsDimmensions.TabStop = false;
            // 
            // rexEditBox_HAR
            // 
            rexEditBox_HAR.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HAR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HAR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HAR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HAR.Complex = false;
            rexEditBox_HAR.ComplexSpaceSeparator = false;
            rexEditBox_HAR.ComplexUnitOnEnd = false;
            rexEditBox_HAR.CorrectValue = "";
            rexEditBox_HAR.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_HAR.Epsilon = 0D;
            rexEditBox_HAR.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HAR, "rexEditBox_HAR");
            rexEditBox_HAR.MaxTokens = 0;
            rexEditBox_HAR.MinTokens = 0;
            rexEditBox_HAR.Name = "rexEditBox_HAR";
            rexEditBox_HAR.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_HAR.OriginalTextOnEnter = false;
            rexEditBox_HAR.RangeMax = 0D;
            rexEditBox_HAR.RangeMin = 0D;
            rexEditBox_HAR.RememberCorrect = true;
            rexEditBox_HAR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HAR.RoundingIncrement = 1E-08D;
            rexEditBox_HAR.Separator = ".";
            // 
            // rexEditBox_HAL
            // 
            rexEditBox_HAL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HAL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HAL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HAL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HAL.Complex = false;
            rexEditBox_HAL.ComplexSpaceSeparator = false;
            rexEditBox_HAL.ComplexUnitOnEnd = false;
            rexEditBox_HAL.CorrectValue = "";
            rexEditBox_HAL.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_HAL.Epsilon = 0D;
            rexEditBox_HAL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HAL, "rexEditBox_HAL");
            rexEditBox_HAL.MaxTokens = 0;
            rexEditBox_HAL.MinTokens = 0;
            rexEditBox_HAL.Name = "rexEditBox_HAL";
            rexEditBox_HAL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_HAL.OriginalTextOnEnter = false;
            rexEditBox_HAL.RangeMax = 0D;
            rexEditBox_HAL.RangeMin = 0D;
            rexEditBox_HAL.RememberCorrect = true;
            rexEditBox_HAL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HAL.RoundingIncrement = 1E-08D;
            rexEditBox_HAL.Separator = ".";
            // 
            // label_HAR
            // 
            label_HAR.IndexCoeff = 0.9D;
            label_HAR.LeftAlign = true;
            resources.ApplyResources(label_HAR, "label_HAR");
            label_HAR.Name = "label_HAR";
            // 
            // label_HAL
            // 
            label_HAL.IndexCoeff = 0.9D;
            label_HAL.LeftAlign = true;
            resources.ApplyResources(label_HAL, "label_HAL");
            label_HAL.Name = "label_HAL";
            // 
            // label_FiEL
            // 
            resources.ApplyResources(label_FiEL, "label_FiEL");
            label_FiEL.IndexCoeff = 0.9D;
            label_FiEL.LeftAlign = true;
            label_FiEL.Name = "label_FiEL";
            // 
            // label_AlphER
            // 
            resources.ApplyResources(label_AlphER, "label_AlphER");
            label_AlphER.IndexCoeff = 0.9D;
            label_AlphER.LeftAlign = true;
            label_AlphER.Name = "label_AlphER";
            // 
            // rexEditBox_FiEL
            // 
            rexEditBox_FiEL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_FiEL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_FiEL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_FiEL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_FiEL.Complex = false;
            rexEditBox_FiEL.ComplexSpaceSeparator = false;
            rexEditBox_FiEL.ComplexUnitOnEnd = false;
            rexEditBox_FiEL.CorrectValue = "";
            rexEditBox_FiEL.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_FiEL.Epsilon = 0D;
            rexEditBox_FiEL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_FiEL, "rexEditBox_FiEL");
            rexEditBox_FiEL.MaxTokens = 0;
            rexEditBox_FiEL.MinTokens = 0;
            rexEditBox_FiEL.Name = "rexEditBox_FiEL";
            rexEditBox_FiEL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_FiEL.OriginalTextOnEnter = false;
            rexEditBox_FiEL.RangeMax = 0D;
            rexEditBox_FiEL.RangeMin = 0D;
            rexEditBox_FiEL.RememberCorrect = false;
            rexEditBox_FiEL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_FiEL.RoundingIncrement = 1E-08D;
            rexEditBox_FiEL.Separator = ".";
            // 
            // rexEditBox_FiER
            // 
            rexEditBox_FiER.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_FiER.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_FiER.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_FiER.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_FiER.Complex = false;
            rexEditBox_FiER.ComplexSpaceSeparator = false;
            rexEditBox_FiER.ComplexUnitOnEnd = false;
            rexEditBox_FiER.CorrectValue = "";
            rexEditBox_FiER.DataType = REX.Controls.Common.EControlType.Angle;
            rexEditBox_FiER.Epsilon = 0D;
            rexEditBox_FiER.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_FiER, "rexEditBox_FiER");
            rexEditBox_FiER.MaxTokens = 0;
            rexEditBox_FiER.MinTokens = 0;
            rexEditBox_FiER.Name = "rexEditBox_FiER";
            rexEditBox_FiER.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            rexEditBox_FiER.OriginalTextOnEnter = false;
            rexEditBox_FiER.RangeMax = 0D;
            rexEditBox_FiER.RangeMin = 0D;
            rexEditBox_FiER.RememberCorrect = false;
            rexEditBox_FiER.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_FiER.RoundingIncrement = 1E-08D;
            rexEditBox_FiER.Separator = ".";
            // 
            // DialogEavesAndAttics
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox_AtticsDimmensions);
            Controls.Add(groupBox_Attics);
            Controls.Add(groupBox_EavesDimmensions);
            Controls.Add(groupBox_Eaves);
            Name = "DialogEavesAndAttics";
            Controls.SetChildIndex(controlPresentation, 0);
            Controls.SetChildIndex(baySelectorControl, 0);
            Controls.SetChildIndex(groupBox_Eaves, 0);
            Controls.SetChildIndex(groupBox_EavesDimmensions, 0);
            Controls.SetChildIndex(groupBox_Attics, 0);
            Controls.SetChildIndex(groupBox_AtticsDimmensions, 0);
            groupBox_Eaves.ResumeLayout(false);
            groupBox_Eaves.PerformLayout();
            groupBox_EavesDimmensions.ResumeLayout(false);
            groupBox_EavesDimmensions.PerformLayout();
            groupBox_Attics.ResumeLayout(false);
            groupBox_Attics.PerformLayout();
            groupBox_AtticsDimmensions.ResumeLayout(false);
            groupBox_AtticsDimmensions.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_Eaves;
        private System.Windows.Forms.GroupBox groupBox_EavesDimmensions;
        private Controls.Forms.REXEditBox rexEditBox_AlphaER;
        private Controls.Forms.REXEditBox rexEditBox_BER;
        private Controls.Forms.REXEditBox rexEditBox_HER;
        private Controls.Forms.REXEditBox rexEditBox_AlphaEL;
        private Controls.Forms.REXEditBox rexEditBox_BEL;
        private Controls.Forms.REXEditBox rexEditBox_HEL;
        private REX.Common.Engine.Controls.REXIndexLabel label_AlphaER;
        private REX.Common.Engine.Controls.REXIndexLabel label_BER;
        private REX.Common.Engine.Controls.REXIndexLabel label_HER;
        private REX.Common.Engine.Controls.REXIndexLabel label_AlphaEL;
        private REX.Common.Engine.Controls.REXIndexLabel label_BEL;
        private REX.Common.Engine.Controls.REXIndexLabel label_HEL;
        private System.Windows.Forms.GroupBox groupBox_Attics;
        private System.Windows.Forms.GroupBox groupBox_AtticsDimmensions;
        private Controls.Forms.REXEditBox rexEditBox_HAR;
        private Controls.Forms.REXEditBox rexEditBox_HAL;
        private REX.Common.Engine.Controls.REXIndexLabel label_HAR;
        private REX.Common.Engine.Controls.REXIndexLabel label_HAL;
        private System.Windows.Forms.CheckBox checkBox_EavesRight;
        private System.Windows.Forms.CheckBox checkBox_EavesLeft;
        private ControlSectMatPlaceholder controlSectMat_EavesRight;
        private ControlSectMatPlaceholder controlSectMat_EavesLeft;
        private ControlSectMatDescPlaceholder controlSectMatDesc_Eaves;
        private ControlSectMatPlaceholder controlSectMat_AtticsRight;
        private ControlSectMatPlaceholder controlSectMat_AtticsLeft;
        private ControlSectMatDescPlaceholder controlSectMatDesc_Attics;
        private System.Windows.Forms.CheckBox checkBox_AtticsRight;
        private System.Windows.Forms.CheckBox checkBox_AtticsLeft;
        private REX.Common.Engine.Controls.REXIndexLabel label_FiEL;
        private REX.Common.Engine.Controls.REXIndexLabel label_AlphER;
        private Controls.Forms.REXEditBox rexEditBox_FiEL;
        private Controls.Forms.REXEditBox rexEditBox_FiER;
    }
}
