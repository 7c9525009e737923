using System.Windows.Forms;
using REX.Common.Engine.Controls;
using REX.Controls.Forms;
using REX.DalbeLia.Resources.Other;

namespace REX.DalbeLia.Resources.Dialogs {
	partial class DialogOuterFrame {
		private System.ComponentModel.IContainer components;
		private GroupBox groupBox_Type;
		private GroupBox groupBox_Dimmensions;
		private GroupBox groupBox_Beams;
		private GroupBox groupBox_Columns;
		private SupportGroupBox groupBox_Supports;
		private ComboBoxImage comboBoxImage_Type;
		private REXEditBox rexEditBox_NOCR;
		private REXEditBox rexEditBox_NOCL;
		private REXEditBox rexEditBox_BOCR;
		private REXEditBox rexEditBox_BOCL;
		private REXEditBox rexEditBox_HOT;
		private REXEditBox rexEditBox_HOB;
		private REXEditBox rexEditBox_HOF;
		private REXIndexLabel label_HOF;
		private REXIndexLabel label_HOB;
		private REXIndexLabel label_HOT;
		private REXIndexLabel label_BOCL;
		private REXIndexLabel label_BOCR;
		private REXIndexLabel label_NOCL;
		private REXIndexLabel label_NOCR;
		private ControlSupportTypePlaceholder controlSupportType_Pa;
		private ControlSectMatPlaceholder controlSectMat_Beams;
		private ControlSectMatDescPlaceholder controlSectMatDesc_Beams;
		private ControlSectMatPlaceholder controlSectMat_Columns;
		private ControlSectMatDescPlaceholder controlSectMatDesc_Columns;
		private GroupBox groupBox_Bracing;
		private ControlSectMatPlaceholder controlSectMat_Bracing;
		private ControlSectMatDescPlaceholder controlSectMatDesc_Bracing;


		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogOuterFrame));
			this.groupBox_Type = new System.Windows.Forms.GroupBox();
			this.comboBoxImage_Type = new REX.Common.Engine.Controls.ComboBoxImage();
			this.groupBox_Dimmensions = new System.Windows.Forms.GroupBox();
			this.label_NOCR = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_NOCL = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_BOCR = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_BOCL = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_HOT = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_HOB = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_HOF = new REX.Common.Engine.Controls.REXIndexLabel();
			this.rexEditBox_NOCR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_NOCL = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_BOCR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_BOCL = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_HOT = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_HOB = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_HOF = new REX.Controls.Forms.REXEditBox();
			this.groupBox_Beams = new System.Windows.Forms.GroupBox();
			this.controlSectMat_Beams = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
			this.controlSectMatDesc_Beams = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_Columns = new System.Windows.Forms.GroupBox();
			this.controlSectMat_Columns = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
			this.controlSectMatDesc_Columns = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_Supports = new REX.DalbeLia.Resources.Dialogs.SupportGroupBox();
			this.controlSupportType_Pa = new REX.DalbeLia.Resources.Dialogs.ControlSupportTypePlaceholder();
			this.groupBox_Bracing = new System.Windows.Forms.GroupBox();
			this.controlSectMat_Bracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
			this.controlSectMatDesc_Bracing = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_Type.SuspendLayout();
			this.groupBox_Dimmensions.SuspendLayout();
			this.groupBox_Beams.SuspendLayout();
			this.groupBox_Columns.SuspendLayout();
			this.groupBox_Supports.SuspendLayout();
			this.groupBox_Bracing.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlPresentation
			// 
			resources.ApplyResources(this.controlPresentation, "controlPresentation");
			// 
			// groupBox_Type
			// 
			this.groupBox_Type.Controls.Add(this.comboBoxImage_Type);
			resources.ApplyResources(this.groupBox_Type, "groupBox_Type");
			this.groupBox_Type.Name = "groupBox_Type";
			this.groupBox_Type.TabStop = false;
			// 
			// comboBoxImage_Type
			// 
			this.comboBoxImage_Type.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.comboBoxImage_Type.DropDownHeight = 480;
			this.comboBoxImage_Type.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxImage_Type.FormattingEnabled = true;
			resources.ApplyResources(this.comboBoxImage_Type, "comboBoxImage_Type");
			this.comboBoxImage_Type.Name = "comboBoxImage_Type";
			// 
			// groupBox_Dimmensions
			// 
			this.groupBox_Dimmensions.Controls.Add(this.label_NOCR);
			this.groupBox_Dimmensions.Controls.Add(this.label_NOCL);
			this.groupBox_Dimmensions.Controls.Add(this.label_BOCR);
			this.groupBox_Dimmensions.Controls.Add(this.label_BOCL);
			this.groupBox_Dimmensions.Controls.Add(this.label_HOT);
			this.groupBox_Dimmensions.Controls.Add(this.label_HOB);
			this.groupBox_Dimmensions.Controls.Add(this.label_HOF);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_NOCR);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_NOCL);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_BOCR);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_BOCL);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_HOT);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_HOB);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_HOF);
			resources.ApplyResources(this.groupBox_Dimmensions, "groupBox_Dimmensions");
			this.groupBox_Dimmensions.Name = "groupBox_Dimmensions";
			this.groupBox_Dimmensions.TabStop = false;
			// 
			// label_NOCR
			// 
			this.label_NOCR.IndexCoeff = 0.9D;
			this.label_NOCR.LeftAlign = true;
			resources.ApplyResources(this.label_NOCR, "label_NOCR");
			this.label_NOCR.Name = "label_NOCR";
			// 
			// label_NOCL
			// 
			this.label_NOCL.IndexCoeff = 0.9D;
			this.label_NOCL.LeftAlign = true;
			resources.ApplyResources(this.label_NOCL, "label_NOCL");
			this.label_NOCL.Name = "label_NOCL";
			// 
			// label_BOCR
			// 
			this.label_BOCR.IndexCoeff = 0.9D;
			this.label_BOCR.LeftAlign = true;
			resources.ApplyResources(this.label_BOCR, "label_BOCR");
			this.label_BOCR.Name = "label_BOCR";
			// 
			// label_BOCL
			// 
			this.label_BOCL.IndexCoeff = 0.9D;
			this.label_BOCL.LeftAlign = true;
			resources.ApplyResources(this.label_BOCL, "label_BOCL");
			this.label_BOCL.Name = "label_BOCL";
			// 
			// label_HOT
			// 
			this.label_HOT.IndexCoeff = 0.9D;
			this.label_HOT.LeftAlign = true;
			resources.ApplyResources(this.label_HOT, "label_HOT");
			this.label_HOT.Name = "label_HOT";
			// 
			// label_HOB
			// 
			this.label_HOB.IndexCoeff = 0.9D;
			this.label_HOB.LeftAlign = true;
			resources.ApplyResources(this.label_HOB, "label_HOB");
			this.label_HOB.Name = "label_HOB";
			// 
			// label_HOF
			// 
			resources.ApplyResources(this.label_HOF, "label_HOF");
			this.label_HOF.IndexCoeff = 0.9D;
			this.label_HOF.LeftAlign = true;
			this.label_HOF.Name = "label_HOF";
			// 
			// rexEditBox_NOCR
			// 
			this.rexEditBox_NOCR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_NOCR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_NOCR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_NOCR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_NOCR.Complex = false;
			this.rexEditBox_NOCR.ComplexSpaceSeparator = false;
			this.rexEditBox_NOCR.ComplexUnitOnEnd = false;
			this.rexEditBox_NOCR.CorrectValue = "";
			this.rexEditBox_NOCR.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_NOCR.Epsilon = 0D;
			this.rexEditBox_NOCR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_NOCR, "rexEditBox_NOCR");
			this.rexEditBox_NOCR.MaxTokens = 0;
			this.rexEditBox_NOCR.MinTokens = 0;
			this.rexEditBox_NOCR.Name = "rexEditBox_NOCR";
			this.rexEditBox_NOCR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_NOCR.OriginalTextOnEnter = false;
			this.rexEditBox_NOCR.RangeMax = 0D;
			this.rexEditBox_NOCR.RangeMin = 0D;
			this.rexEditBox_NOCR.RememberCorrect = true;
			this.rexEditBox_NOCR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_NOCR.RoundingIncrement = 1E-08D;
			this.rexEditBox_NOCR.Separator = ".";
			// 
			// rexEditBox_NOCL
			// 
			this.rexEditBox_NOCL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_NOCL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_NOCL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_NOCL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_NOCL.Complex = false;
			this.rexEditBox_NOCL.ComplexSpaceSeparator = false;
			this.rexEditBox_NOCL.ComplexUnitOnEnd = false;
			this.rexEditBox_NOCL.CorrectValue = "";
			this.rexEditBox_NOCL.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_NOCL.Epsilon = 0D;
			this.rexEditBox_NOCL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_NOCL, "rexEditBox_NOCL");
			this.rexEditBox_NOCL.MaxTokens = 0;
			this.rexEditBox_NOCL.MinTokens = 0;
			this.rexEditBox_NOCL.Name = "rexEditBox_NOCL";
			this.rexEditBox_NOCL.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_NOCL.OriginalTextOnEnter = false;
			this.rexEditBox_NOCL.RangeMax = 0D;
			this.rexEditBox_NOCL.RangeMin = 0D;
			this.rexEditBox_NOCL.RememberCorrect = true;
			this.rexEditBox_NOCL.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_NOCL.RoundingIncrement = 1E-08D;
			this.rexEditBox_NOCL.Separator = ".";
			// 
			// rexEditBox_BOCR
			// 
			this.rexEditBox_BOCR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_BOCR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_BOCR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_BOCR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_BOCR.Complex = false;
			this.rexEditBox_BOCR.ComplexSpaceSeparator = false;
			this.rexEditBox_BOCR.ComplexUnitOnEnd = false;
			this.rexEditBox_BOCR.CorrectValue = "";
			this.rexEditBox_BOCR.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_BOCR.Epsilon = 0D;
			this.rexEditBox_BOCR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_BOCR, "rexEditBox_BOCR");
			this.rexEditBox_BOCR.MaxTokens = 0;
			this.rexEditBox_BOCR.MinTokens = 0;
			this.rexEditBox_BOCR.Name = "rexEditBox_BOCR";
			this.rexEditBox_BOCR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_BOCR.OriginalTextOnEnter = false;
			this.rexEditBox_BOCR.RangeMax = 0D;
			this.rexEditBox_BOCR.RangeMin = 0D;
			this.rexEditBox_BOCR.RememberCorrect = true;
			this.rexEditBox_BOCR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_BOCR.RoundingIncrement = 1E-08D;
			this.rexEditBox_BOCR.Separator = ".";
			// 
			// rexEditBox_BOCL
			// 
			this.rexEditBox_BOCL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_BOCL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_BOCL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_BOCL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_BOCL.Complex = false;
			this.rexEditBox_BOCL.ComplexSpaceSeparator = false;
			this.rexEditBox_BOCL.ComplexUnitOnEnd = false;
			this.rexEditBox_BOCL.CorrectValue = "";
			this.rexEditBox_BOCL.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_BOCL.Epsilon = 0D;
			this.rexEditBox_BOCL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_BOCL, "rexEditBox_BOCL");
			this.rexEditBox_BOCL.MaxTokens = 0;
			this.rexEditBox_BOCL.MinTokens = 0;
			this.rexEditBox_BOCL.Name = "rexEditBox_BOCL";
			this.rexEditBox_BOCL.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_BOCL.OriginalTextOnEnter = false;
			this.rexEditBox_BOCL.RangeMax = 0D;
			this.rexEditBox_BOCL.RangeMin = 0D;
			this.rexEditBox_BOCL.RememberCorrect = true;
			this.rexEditBox_BOCL.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_BOCL.RoundingIncrement = 1E-08D;
			this.rexEditBox_BOCL.Separator = ".";
			// 
			// rexEditBox_HOT
			// 
			this.rexEditBox_HOT.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOT.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_HOT.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOT.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_HOT.Complex = false;
			this.rexEditBox_HOT.ComplexSpaceSeparator = false;
			this.rexEditBox_HOT.ComplexUnitOnEnd = false;
			this.rexEditBox_HOT.CorrectValue = "";
			this.rexEditBox_HOT.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_HOT.Epsilon = 0D;
			this.rexEditBox_HOT.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_HOT, "rexEditBox_HOT");
			this.rexEditBox_HOT.MaxTokens = 0;
			this.rexEditBox_HOT.MinTokens = 0;
			this.rexEditBox_HOT.Name = "rexEditBox_HOT";
			this.rexEditBox_HOT.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_HOT.OriginalTextOnEnter = false;
			this.rexEditBox_HOT.RangeMax = 0D;
			this.rexEditBox_HOT.RangeMin = 0D;
			this.rexEditBox_HOT.RememberCorrect = true;
			this.rexEditBox_HOT.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_HOT.RoundingIncrement = 1E-08D;
			this.rexEditBox_HOT.Separator = ".";
			// 
			// rexEditBox_HOB
			// 
			this.rexEditBox_HOB.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOB.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_HOB.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOB.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_HOB.Complex = false;
			this.rexEditBox_HOB.ComplexSpaceSeparator = false;
			this.rexEditBox_HOB.ComplexUnitOnEnd = false;
			this.rexEditBox_HOB.CorrectValue = "";
			this.rexEditBox_HOB.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_HOB.Epsilon = 0D;
			this.rexEditBox_HOB.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_HOB, "rexEditBox_HOB");
			this.rexEditBox_HOB.MaxTokens = 0;
			this.rexEditBox_HOB.MinTokens = 0;
			this.rexEditBox_HOB.Name = "rexEditBox_HOB";
			this.rexEditBox_HOB.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_HOB.OriginalTextOnEnter = false;
			this.rexEditBox_HOB.RangeMax = 0D;
			this.rexEditBox_HOB.RangeMin = 0D;
			this.rexEditBox_HOB.RememberCorrect = true;
			this.rexEditBox_HOB.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_HOB.RoundingIncrement = 1E-08D;
			this.rexEditBox_HOB.Separator = ".";
			// 
			// rexEditBox_HOF
			// 
			this.rexEditBox_HOF.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOF.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_HOF.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_HOF.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_HOF.Complex = false;
			this.rexEditBox_HOF.ComplexSpaceSeparator = false;
			this.rexEditBox_HOF.ComplexUnitOnEnd = false;
			this.rexEditBox_HOF.CorrectValue = "";
			this.rexEditBox_HOF.DataType = REX.Controls.Common.EControlType.Length;
			this.rexEditBox_HOF.Epsilon = 0D;
			this.rexEditBox_HOF.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_HOF, "rexEditBox_HOF");
			this.rexEditBox_HOF.MaxTokens = 0;
			this.rexEditBox_HOF.MinTokens = 0;
			this.rexEditBox_HOF.Name = "rexEditBox_HOF";
			this.rexEditBox_HOF.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
			this.rexEditBox_HOF.OriginalTextOnEnter = false;
			this.rexEditBox_HOF.RangeMax = 0D;
			this.rexEditBox_HOF.RangeMin = 0D;
			this.rexEditBox_HOF.RememberCorrect = true;
			this.rexEditBox_HOF.RoundingFractional = REX.Controls.Common.EFractialRound.None;
			this.rexEditBox_HOF.RoundingIncrement = 1E-08D;
			this.rexEditBox_HOF.Separator = ".";
			// 
			// groupBox_Beams
			// 
			this.groupBox_Beams.Controls.Add(this.controlSectMat_Beams);
			this.groupBox_Beams.Controls.Add(this.controlSectMatDesc_Beams);
			resources.ApplyResources(this.groupBox_Beams, "groupBox_Beams");
			this.groupBox_Beams.Name = "groupBox_Beams";
			this.groupBox_Beams.TabStop = false;
			// 
			// controlSectMat_Beams
			// 
			resources.ApplyResources(this.controlSectMat_Beams, "controlSectMat_Beams");
			this.controlSectMat_Beams.Name = "controlSectMat_Beams";
			// 
			// controlSectMatDesc_Beams
			// 
			resources.ApplyResources(this.controlSectMatDesc_Beams, "controlSectMatDesc_Beams");
			this.controlSectMatDesc_Beams.Name = "controlSectMatDesc_Beams";
			// 
			// groupBox_Columns
			// 
			this.groupBox_Columns.Controls.Add(this.controlSectMat_Columns);
			this.groupBox_Columns.Controls.Add(this.controlSectMatDesc_Columns);
			resources.ApplyResources(this.groupBox_Columns, "groupBox_Columns");
			this.groupBox_Columns.Name = "groupBox_Columns";
			this.groupBox_Columns.TabStop = false;
			// 
			// controlSectMat_Columns
			// 
			resources.ApplyResources(this.controlSectMat_Columns, "controlSectMat_Columns");
			this.controlSectMat_Columns.Name = "controlSectMat_Columns";
			// 
			// controlSectMatDesc_Columns
			// 
			resources.ApplyResources(this.controlSectMatDesc_Columns, "controlSectMatDesc_Columns");
			this.controlSectMatDesc_Columns.Name = "controlSectMatDesc_Columns";
			// 
			// groupBox_Supports
			// 
			this.groupBox_Supports.Controls.Add(this.controlSupportType_Pa);
			resources.ApplyResources(this.groupBox_Supports, "groupBox_Supports");
			this.groupBox_Supports.Name = "groupBox_Supports";
			this.groupBox_Supports.TabStop = false;
			// 
			// controlSupportType_Pa
			// 
			this.controlSupportType_Pa.BackColor = System.Drawing.SystemColors.Control;
			resources.ApplyResources(this.controlSupportType_Pa, "controlSupportType_Pa");
			this.controlSupportType_Pa.Name = "controlSupportType_Pa";
			// 
			// groupBox_Bracing
			// 
			this.groupBox_Bracing.Controls.Add(this.controlSectMat_Bracing);
			this.groupBox_Bracing.Controls.Add(this.controlSectMatDesc_Bracing);
			resources.ApplyResources(this.groupBox_Bracing, "groupBox_Bracing");
			this.groupBox_Bracing.Name = "groupBox_Bracing";
			this.groupBox_Bracing.TabStop = false;
			// 
			// controlSectMat_Bracing
			// 
			resources.ApplyResources(this.controlSectMat_Bracing, "controlSectMat_Bracing");
			this.controlSectMat_Bracing.Name = "controlSectMat_Bracing";
			// 
			// controlSectMatDesc_Bracing
			// 
			resources.ApplyResources(this.controlSectMatDesc_Bracing, "controlSectMatDesc_Bracing");
			this.controlSectMatDesc_Bracing.Name = "controlSectMatDesc_Bracing";
			// 
			// DialogOuterFrame
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox_Beams);
			this.Controls.Add(this.groupBox_Bracing);
			this.Controls.Add(this.groupBox_Supports);
			this.Controls.Add(this.groupBox_Columns);
			this.Controls.Add(this.groupBox_Dimmensions);
			this.Controls.Add(this.groupBox_Type);
			this.Name = "DialogOuterFrame";
			this.Controls.SetChildIndex(this.controlPresentation, 0);
			this.Controls.SetChildIndex(this.baySelectorControl, 0);
			this.Controls.SetChildIndex(this.groupBox_Type, 0);
			this.Controls.SetChildIndex(this.groupBox_Dimmensions, 0);
			this.Controls.SetChildIndex(this.groupBox_Columns, 0);
			this.Controls.SetChildIndex(this.groupBox_Supports, 0);
			this.Controls.SetChildIndex(this.groupBox_Bracing, 0);
			this.Controls.SetChildIndex(this.groupBox_Beams, 0);
			this.groupBox_Type.ResumeLayout(false);
			this.groupBox_Dimmensions.ResumeLayout(false);
			this.groupBox_Dimmensions.PerformLayout();
			this.groupBox_Beams.ResumeLayout(false);
			this.groupBox_Columns.ResumeLayout(false);
			this.groupBox_Supports.ResumeLayout(false);
			this.groupBox_Bracing.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
