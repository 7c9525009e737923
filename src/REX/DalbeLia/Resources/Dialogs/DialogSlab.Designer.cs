namespace REX.DalbeLia.Resources.Dialogs
{
    internal partial class DialogSlab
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogSlab));
            groupBox_SlabKind = new System.Windows.Forms.GroupBox();
            radioButton_None = new System.Windows.Forms.RadioButton();
            radioButton_Left = new System.Windows.Forms.RadioButton();
            radioButton_Right = new System.Windows.Forms.RadioButton();
            radioButton_Both = new System.Windows.Forms.RadioButton();
            radioButton_Whole = new System.Windows.Forms.RadioButton();
            groupBox_Dimensions = new System.Windows.Forms.GroupBox();
            label_HSL = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_HSL = new REX.Controls.Forms.REXEditBox();
            label_HSR = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_HSR = new REX.Controls.Forms.REXEditBox();
            label_BSL = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_BSL = new REX.Controls.Forms.REXEditBox();
            label_BSR = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_BSR = new REX.Controls.Forms.REXEditBox();
            label_DSB = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_DSB = new REX.Controls.Forms.REXEditBox();
            label_HSF = new REX.Common.Engine.Controls.REXIndexLabel();
            rexEditBox_HSF = new REX.Controls.Forms.REXEditBox();
            groupBox_Beams = new System.Windows.Forms.GroupBox();
            controlSectMatDesc_Beams = new ControlSectMatDescPlaceholder();
            controlSectMat_BeamLeft = new ControlSectMatPlaceholder();
            controlSectMat_BeamRight = new ControlSectMatPlaceholder();
            groupBox_Columns = new System.Windows.Forms.GroupBox();
            checkBox_ColumnLeft = new System.Windows.Forms.CheckBox();
            checkBox_ColumnRight = new System.Windows.Forms.CheckBox();
            controlSectMatDesc_Columns = new ControlSectMatDescPlaceholder();
            controlSectMat_ColumnLeft = new ControlSectMatPlaceholder();
            controlSectMat_ColumnRight = new ControlSectMatPlaceholder();
            groupBox_Supports = new SupportGroupBox();
            label_Pa = new System.Windows.Forms.Label();
            controlSupportType_Pa = new ControlSupportTypePlaceholder();
            label_Pb = new System.Windows.Forms.Label();
            controlSupportType_Pb = new ControlSupportTypePlaceholder();
            groupBox_Slab = new System.Windows.Forms.GroupBox();
            checkBox_Slab = new System.Windows.Forms.CheckBox();
            controlSlabThick = new ControlSlabThickPlaceholder();
            groupBox_SlabKind.SuspendLayout();
            groupBox_Dimensions.SuspendLayout();
            groupBox_Beams.SuspendLayout();
            groupBox_Columns.SuspendLayout();
            groupBox_Supports.SuspendLayout();
            groupBox_Slab.SuspendLayout();
            SuspendLayout();
            // 
            // controlPresentation (Inherited)
            // 
            resources.ApplyResources(controlPresentation, "controlPresentation");
            // 
            // groupBox_SlabKind
            // 
            groupBox_SlabKind.Controls.Add(radioButton_None);
            groupBox_SlabKind.Controls.Add(radioButton_Left);
            groupBox_SlabKind.Controls.Add(radioButton_Right);
            groupBox_SlabKind.Controls.Add(radioButton_Both);
            groupBox_SlabKind.Controls.Add(radioButton_Whole);
            resources.ApplyResources(groupBox_SlabKind, "groupBox_SlabKind");
            groupBox_SlabKind.Name = "groupBox_SlabKind";
            groupBox_SlabKind.TabStop = false;
            // 
            // radioButton_None
            // 
            resources.ApplyResources(radioButton_None, "radioButton_None");
            radioButton_None.Name = "radioButton_None";
            radioButton_None.TabStop = true;
            radioButton_None.UseVisualStyleBackColor = true;
            // 
            // radioButton_Left
            // 
            resources.ApplyResources(radioButton_Left, "radioButton_Left");
            radioButton_Left.Name = "radioButton_Left";
            radioButton_Left.TabStop = true;
            radioButton_Left.UseVisualStyleBackColor = true;
            // 
            // radioButton_Right
            // 
            resources.ApplyResources(radioButton_Right, "radioButton_Right");
            radioButton_Right.Name = "radioButton_Right";
            radioButton_Right.TabStop = true;
            radioButton_Right.UseVisualStyleBackColor = true;
            // 
            // radioButton_Both
            // 
            resources.ApplyResources(radioButton_Both, "radioButton_Both");
            radioButton_Both.Name = "radioButton_Both";
            radioButton_Both.TabStop = true;
            radioButton_Both.UseVisualStyleBackColor = true;
            // 
            // radioButton_Whole
            // 
            resources.ApplyResources(radioButton_Whole, "radioButton_Whole");
            radioButton_Whole.Name = "radioButton_Whole";
            radioButton_Whole.TabStop = true;
            radioButton_Whole.UseVisualStyleBackColor = true;
            // 
            // groupBox_Dimensions
            // 
            groupBox_Dimensions.Controls.Add(label_HSL);
            groupBox_Dimensions.Controls.Add(rexEditBox_HSL);
            groupBox_Dimensions.Controls.Add(label_HSR);
            groupBox_Dimensions.Controls.Add(rexEditBox_HSR);
            groupBox_Dimensions.Controls.Add(label_BSL);
            groupBox_Dimensions.Controls.Add(rexEditBox_BSL);
            groupBox_Dimensions.Controls.Add(label_BSR);
            groupBox_Dimensions.Controls.Add(rexEditBox_BSR);
            groupBox_Dimensions.Controls.Add(label_DSB);
            groupBox_Dimensions.Controls.Add(rexEditBox_DSB);
            groupBox_Dimensions.Controls.Add(label_HSF);
            groupBox_Dimensions.Controls.Add(rexEditBox_HSF);
            resources.ApplyResources(groupBox_Dimensions, "groupBox_Dimensions");
            groupBox_Dimensions.Name = "groupBox_Dimensions";
            groupBox_Dimensions.TabStop = false;
            // 
            // label_HSL
            // 
            label_HSL.IndexCoeff = 0.9;
            label_HSL.LeftAlign = true;
            resources.ApplyResources(label_HSL, "label_HSL");
            label_HSL.Name = "label_HSL";
            // 
            // rexEditBox_HSL
            // 
            rexEditBox_HSL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HSL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HSL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HSL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HSL.Complex = false;
            rexEditBox_HSL.ComplexSpaceSeparator = false;
            rexEditBox_HSL.ComplexUnitOnEnd = false;
            rexEditBox_HSL.CorrectValue = "";
            rexEditBox_HSL.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_HSL.Epsilon = 0D;
            rexEditBox_HSL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HSL, "rexEditBox_HSL");
            rexEditBox_HSL.MaxTokens = 0;
            rexEditBox_HSL.MinTokens = 0;
            rexEditBox_HSL.Name = "rexEditBox_HSL";
            rexEditBox_HSL.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_HSL.OriginalTextOnEnter = false;
            rexEditBox_HSL.RangeMax = 0D;
            rexEditBox_HSL.RangeMin = 0D;
            rexEditBox_HSL.RememberCorrect = true;
            rexEditBox_HSL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HSL.RoundingIncrement = 1E-08D;
            rexEditBox_HSL.Separator = ".";
            // 
            // label_HSR
            // 
            label_HSR.IndexCoeff = 0.9;
            label_HSR.LeftAlign = true;
            resources.ApplyResources(label_HSR, "label_HSR");
            label_HSR.Name = "label_HSR";
            // 
            // rexEditBox_HSR
            // 
            rexEditBox_HSR.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HSR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HSR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HSR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HSR.Complex = false;
            rexEditBox_HSR.ComplexSpaceSeparator = false;
            rexEditBox_HSR.ComplexUnitOnEnd = false;
            rexEditBox_HSR.CorrectValue = "";
            rexEditBox_HSR.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_HSR.Epsilon = 0D;
            rexEditBox_HSR.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HSR, "rexEditBox_HSR");
            rexEditBox_HSR.MaxTokens = 0;
            rexEditBox_HSR.MinTokens = 0;
            rexEditBox_HSR.Name = "rexEditBox_HSR";
            rexEditBox_HSR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_HSR.OriginalTextOnEnter = false;
            rexEditBox_HSR.RangeMax = 0D;
            rexEditBox_HSR.RangeMin = 0D;
            rexEditBox_HSR.RememberCorrect = true;
            rexEditBox_HSR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HSR.RoundingIncrement = 1E-08D;
            rexEditBox_HSR.Separator = ".";
            // 
            // label_BSL
            // 
            label_BSL.IndexCoeff = 0.9;
            label_BSL.LeftAlign = true;
            resources.ApplyResources(label_BSL, "label_BSL");
            label_BSL.Name = "label_BSL";
            // 
            // rexEditBox_BSL
            // 
            rexEditBox_BSL.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_BSL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_BSL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_BSL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_BSL.Complex = false;
            rexEditBox_BSL.ComplexSpaceSeparator = false;
            rexEditBox_BSL.ComplexUnitOnEnd = false;
            rexEditBox_BSL.CorrectValue = "";
            rexEditBox_BSL.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_BSL.Epsilon = 0D;
            rexEditBox_BSL.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_BSL, "rexEditBox_BSL");
            rexEditBox_BSL.MaxTokens = 0;
            rexEditBox_BSL.MinTokens = 0;
            rexEditBox_BSL.Name = "rexEditBox_BSL";
            rexEditBox_BSL.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_BSL.OriginalTextOnEnter = false;
            rexEditBox_BSL.RangeMax = 0D;
            rexEditBox_BSL.RangeMin = 0D;
            rexEditBox_BSL.RememberCorrect = true;
            rexEditBox_BSL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_BSL.RoundingIncrement = 1E-08D;
            rexEditBox_BSL.Separator = ".";
            // 
            // label_BSR
            // 
            label_BSR.IndexCoeff = 0.9;
            label_BSR.LeftAlign = true;
            resources.ApplyResources(label_BSR, "label_BSR");
            label_BSR.Name = "label_BSR";
            // 
            // rexEditBox_BSR
            // 
            rexEditBox_BSR.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_BSR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_BSR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_BSR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_BSR.Complex = false;
            rexEditBox_BSR.ComplexSpaceSeparator = false;
            rexEditBox_BSR.ComplexUnitOnEnd = false;
            rexEditBox_BSR.CorrectValue = "";
            rexEditBox_BSR.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_BSR.Epsilon = 0D;
            rexEditBox_BSR.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_BSR, "rexEditBox_BSR");
            rexEditBox_BSR.MaxTokens = 0;
            rexEditBox_BSR.MinTokens = 0;
            rexEditBox_BSR.Name = "rexEditBox_BSR";
            rexEditBox_BSR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_BSR.OriginalTextOnEnter = false;
            rexEditBox_BSR.RangeMax = 0D;
            rexEditBox_BSR.RangeMin = 0D;
            rexEditBox_BSR.RememberCorrect = true;
            rexEditBox_BSR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_BSR.RoundingIncrement = 1E-08D;
            rexEditBox_BSR.Separator = ".";
            // 
            // label_DSB
            // 
            label_DSB.IndexCoeff = 0.9;
            label_DSB.LeftAlign = true;
            resources.ApplyResources(label_DSB, "label_DSB");
            label_DSB.Name = "label_DSB";
            // 
            // rexEditBox_DSB
            // 
            rexEditBox_DSB.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_DSB.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_DSB.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_DSB.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_DSB.Complex = false;
            rexEditBox_DSB.ComplexSpaceSeparator = false;
            rexEditBox_DSB.ComplexUnitOnEnd = false;
            rexEditBox_DSB.CorrectValue = "";
            rexEditBox_DSB.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_DSB.Epsilon = 0D;
            rexEditBox_DSB.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_DSB, "rexEditBox_DSB");
            rexEditBox_DSB.MaxTokens = 0;
            rexEditBox_DSB.MinTokens = 0;
            rexEditBox_DSB.Name = "rexEditBox_DSB";
            rexEditBox_DSB.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_DSB.OriginalTextOnEnter = false;
            rexEditBox_DSB.RangeMax = 0D;
            rexEditBox_DSB.RangeMin = 0D;
            rexEditBox_DSB.RememberCorrect = true;
            rexEditBox_DSB.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_DSB.RoundingIncrement = 1E-08D;
            rexEditBox_DSB.Separator = ".";
            // 
            // label_HSF
            // 
            label_HSF.IndexCoeff = 0.9;
            label_HSF.LeftAlign = true;
            resources.ApplyResources(label_HSF, "label_HSF");
            label_HSF.Name = "label_HSF";
            // 
            // rexEditBox_HSF
            // 
            rexEditBox_HSF.BackColor = System.Drawing.SystemColors.Window;
            rexEditBox_HSF.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            rexEditBox_HSF.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            rexEditBox_HSF.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            rexEditBox_HSF.Complex = false;
            rexEditBox_HSF.ComplexSpaceSeparator = false;
            rexEditBox_HSF.ComplexUnitOnEnd = false;
            rexEditBox_HSF.CorrectValue = "";
            rexEditBox_HSF.DataType = REX.Controls.Common.EControlType.Length;
            rexEditBox_HSF.Epsilon = 0D;
            rexEditBox_HSF.InvalidCharacters = "";
            resources.ApplyResources(rexEditBox_HSF, "rexEditBox_HSF");
            rexEditBox_HSF.MaxTokens = 0;
            rexEditBox_HSF.MinTokens = 0;
            rexEditBox_HSF.Name = "rexEditBox_HSF";
            rexEditBox_HSF.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            rexEditBox_HSF.OriginalTextOnEnter = false;
            rexEditBox_HSF.RangeMax = 0D;
            rexEditBox_HSF.RangeMin = 0D;
            rexEditBox_HSF.RememberCorrect = true;
            rexEditBox_HSF.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            rexEditBox_HSF.RoundingIncrement = 1E-08D;
            rexEditBox_HSF.Separator = ".";
            // 
            // groupBox_Beams
            // 
            groupBox_Beams.Controls.Add(controlSectMatDesc_Beams);
            groupBox_Beams.Controls.Add(controlSectMat_BeamLeft);
            groupBox_Beams.Controls.Add(controlSectMat_BeamRight);
            resources.ApplyResources(groupBox_Beams, "groupBox_Beams");
            groupBox_Beams.Name = "groupBox_Beams";
            groupBox_Beams.TabStop = false;
            // 
            // controlSectMatDesc_Beams
            // 
            resources.ApplyResources(controlSectMatDesc_Beams, "controlSectMatDesc_Beams");
            controlSectMatDesc_Beams.Name = "controlSectMatDesc_Beams";
            // 
            // controlSectMat_BeamLeft
            // 
            resources.ApplyResources(controlSectMat_BeamLeft, "controlSectMat_BeamLeft");
            controlSectMat_BeamLeft.Name = "controlSectMat_BeamLeft";
            // 
            // controlSectMat_BeamRight
            // 
            resources.ApplyResources(controlSectMat_BeamRight, "controlSectMat_BeamRight");
            controlSectMat_BeamRight.Name = "controlSectMat_BeamRight";
            // 
            // groupBox_Columns
            // 
            groupBox_Columns.Controls.Add(checkBox_ColumnLeft);
            groupBox_Columns.Controls.Add(checkBox_ColumnRight);
            groupBox_Columns.Controls.Add(controlSectMatDesc_Columns);
            groupBox_Columns.Controls.Add(controlSectMat_ColumnLeft);
            groupBox_Columns.Controls.Add(controlSectMat_ColumnRight);
            resources.ApplyResources(groupBox_Columns, "groupBox_Columns");
            groupBox_Columns.Name = "groupBox_Columns";
            groupBox_Columns.TabStop = false;
            // 
            // checkBox_ColumnLeft
            // 
            resources.ApplyResources(checkBox_ColumnLeft, "checkBox_ColumnLeft");
            checkBox_ColumnLeft.Name = "checkBox_ColumnLeft";
            checkBox_ColumnLeft.UseVisualStyleBackColor = true;
            // 
            // checkBox_ColumnRight
            // 
            resources.ApplyResources(checkBox_ColumnRight, "checkBox_ColumnRight");
            checkBox_ColumnRight.Name = "checkBox_ColumnRight";
            checkBox_ColumnRight.UseVisualStyleBackColor = true;
            // 
            // controlSectMatDesc_Columns
            // 
            resources.ApplyResources(controlSectMatDesc_Columns, "controlSectMatDesc_Columns");
            controlSectMatDesc_Columns.Name = "controlSectMatDesc_Columns";
            // 
            // controlSectMat_ColumnLeft
            // 
            resources.ApplyResources(controlSectMat_ColumnLeft, "controlSectMat_ColumnLeft");
            controlSectMat_ColumnLeft.Name = "controlSectMat_ColumnLeft";
            // 
            // controlSectMat_ColumnRight
            // 
            resources.ApplyResources(controlSectMat_ColumnRight, "controlSectMat_ColumnRight");
            controlSectMat_ColumnRight.Name = "controlSectMat_ColumnRight";
            // 
            // groupBox_Supports
            // 
            groupBox_Supports.Controls.Add(label_Pa);
            groupBox_Supports.Controls.Add(controlSupportType_Pa);
            groupBox_Supports.Controls.Add(label_Pb);
            groupBox_Supports.Controls.Add(controlSupportType_Pb);
            resources.ApplyResources(groupBox_Supports, "groupBox_Supports");
            groupBox_Supports.Name = "groupBox_Supports";
            groupBox_Supports.TabStop = false;
            // 
            // label_Pa
            // 
            resources.ApplyResources(label_Pa, "label_Pa");
            label_Pa.Name = "label_Pa";
            // 
            // controlSupportType_Pa
            // 
            resources.ApplyResources(controlSupportType_Pa, "controlSupportType_Pa");
            controlSupportType_Pa.Name = "controlSupportType_Pa";
            controlSupportType_Pa.SelectionChanged += controlSupportType_SelectionChanged;
            // 
            // label_Pb
            // 
            resources.ApplyResources(label_Pb, "label_Pb");
            label_Pb.Name = "label_Pb";
            // 
            // controlSupportType_Pb
            // 
            resources.ApplyResources(controlSupportType_Pb, "controlSupportType_Pb");
            controlSupportType_Pb.Name = "controlSupportType_Pb";
            controlSupportType_Pb.SelectionChanged += controlSupportType_SelectionChanged;
            // 
            // groupBox_Slab
            // 
            groupBox_Slab.Controls.Add(checkBox_Slab);
            groupBox_Slab.Controls.Add(controlSlabThick);
            resources.ApplyResources(groupBox_Slab, "groupBox_Slab");
            groupBox_Slab.Name = "groupBox_Slab";
            groupBox_Slab.TabStop = false;
            // 
            // checkBox_Slab
            // 
            resources.ApplyResources(checkBox_Slab, "checkBox_Slab");
            checkBox_Slab.Name = "checkBox_Slab";
            checkBox_Slab.UseVisualStyleBackColor = true;
            // 
            // controlSlabThick
            // 
            resources.ApplyResources(controlSlabThick, "controlSlabThick");
            controlSlabThick.Name = "controlSlabThick";
            // 
            // DialogSlab
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(groupBox_Slab);
            Controls.Add(groupBox_Supports);
            Controls.Add(groupBox_Columns);
            Controls.Add(groupBox_Beams);
            Controls.Add(groupBox_Dimensions);
            Controls.Add(groupBox_SlabKind);
            Name = "DialogSlab";
            Controls.SetChildIndex(controlPresentation, 0);
            Controls.SetChildIndex(baySelectorControl, 0);
            Controls.SetChildIndex(groupBox_SlabKind, 0);
            Controls.SetChildIndex(groupBox_Dimensions, 0);
            Controls.SetChildIndex(groupBox_Beams, 0);
            Controls.SetChildIndex(groupBox_Columns, 0);
            Controls.SetChildIndex(groupBox_Supports, 0);
            Controls.SetChildIndex(groupBox_Slab, 0);
            groupBox_SlabKind.ResumeLayout(false);
            groupBox_SlabKind.PerformLayout();
            groupBox_Dimensions.ResumeLayout(false);
            groupBox_Dimensions.PerformLayout();
            groupBox_Beams.ResumeLayout(false);
            groupBox_Beams.PerformLayout();
            groupBox_Columns.ResumeLayout(false);
            groupBox_Columns.PerformLayout();
            groupBox_Supports.ResumeLayout(false);
            groupBox_Supports.PerformLayout();
            groupBox_Slab.ResumeLayout(false);
            groupBox_Slab.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_SlabKind;
        private System.Windows.Forms.RadioButton radioButton_None;
        private System.Windows.Forms.RadioButton radioButton_Left;
        private System.Windows.Forms.RadioButton radioButton_Right;
        private System.Windows.Forms.RadioButton radioButton_Both;
        private System.Windows.Forms.RadioButton radioButton_Whole;
        private System.Windows.Forms.GroupBox groupBox_Dimensions;
        private REX.Common.Engine.Controls.REXIndexLabel label_HSL;
        private REX.Controls.Forms.REXEditBox rexEditBox_HSL;
        private REX.Common.Engine.Controls.REXIndexLabel label_HSR;
        private REX.Controls.Forms.REXEditBox rexEditBox_HSR;
        private REX.Common.Engine.Controls.REXIndexLabel label_BSL;
        private REX.Controls.Forms.REXEditBox rexEditBox_BSL;
        private REX.Common.Engine.Controls.REXIndexLabel label_BSR;
        private REX.Controls.Forms.REXEditBox rexEditBox_BSR;
        private REX.Common.Engine.Controls.REXIndexLabel label_DSB;
        private REX.Controls.Forms.REXEditBox rexEditBox_DSB;
        private REX.Common.Engine.Controls.REXIndexLabel label_HSF;
        private REX.Controls.Forms.REXEditBox rexEditBox_HSF;
        private System.Windows.Forms.GroupBox groupBox_Beams;
        private ControlSectMatDescPlaceholder controlSectMatDesc_Beams;
        private ControlSectMatPlaceholder controlSectMat_BeamLeft;
        private ControlSectMatPlaceholder controlSectMat_BeamRight;
        private System.Windows.Forms.GroupBox groupBox_Columns;
        private System.Windows.Forms.CheckBox checkBox_ColumnLeft;
        private System.Windows.Forms.CheckBox checkBox_ColumnRight;
        private ControlSectMatDescPlaceholder controlSectMatDesc_Columns;
        private ControlSectMatPlaceholder controlSectMat_ColumnLeft;
        private ControlSectMatPlaceholder controlSectMat_ColumnRight;
        private SupportGroupBox groupBox_Supports;
        private System.Windows.Forms.Label label_Pa;
        private ControlSupportTypePlaceholder controlSupportType_Pa;
        private System.Windows.Forms.Label label_Pb;
        private ControlSupportTypePlaceholder controlSupportType_Pb;
        private System.Windows.Forms.GroupBox groupBox_Slab;
        private System.Windows.Forms.CheckBox checkBox_Slab;
        private ControlSlabThickPlaceholder controlSlabThick;
    }
}
