/*
 * Edits one bay's purlin settings: how purlins are placed (by count or by spacing), the edge
 * dimensions, continuous or single type, which purlins are braced, and the section and material of
 * the purlins, crest beam and left and right beams. OnCreateDialog binds the numeric edit boxes to
 * string keys in the extension's DFM store with unit types and minimums. OnSettingDialog copies
 * the bay's values into those keys and into the other controls, then calls SetEnabling.
 * OnSetttingData reads the controls and the same keys back into the bay, so each key string must
 * match across all three methods. Radio-button changes re-run SetEnabling, and several controls
 * also report changes to the base geometry handler.
 */
using System;
using System.Windows.Forms;

using RH = Autodesk.REX.Framework;
using REX.DalbeLia;
using REX.DalbeLia.Resources.Other;
using REX.DalbeLia.Resources.Strings;
using REX.DalbeLia.Resources.Dialogs;

namespace PurlinDialogs
{
	/// <summary>
	/// Works on the current bay through inherited members such as ThisBay, ThisData, ThisExtension
	/// and PresentationControl, so it holds no state of its own beyond its controls.
	/// </summary>
	internal class PurlinsDialog:REX.DalbeLia.Resources.Dialogs.ExtensionDialogBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_Definition;
		private System.Windows.Forms.GroupBox groupBox_Dimmensions;
		private System.Windows.Forms.GroupBox groupBox_PurlinsType;
		private System.Windows.Forms.GroupBox groupBox_PurlinsBraces;
		private System.Windows.Forms.GroupBox groupBox_Purlins;
		private REX.Controls.Forms.REXIndexLabel label_DPR;
		private REX.Controls.Forms.REXIndexLabel label_NPR;
		private REX.Controls.Forms.REXIndexLabel label_DPL;
		private REX.Controls.Forms.REXIndexLabel label_NPL;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPR;
		private REX.Controls.Forms.REXEditBox rexEditBox_NPR;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPL;
		private REX.Controls.Forms.REXEditBox rexEditBox_NPL;
		private System.Windows.Forms.RadioButton radioButton_PurlinsSpacing;
		private System.Windows.Forms.RadioButton radioButton_NumberOfPurlins;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPCR;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPRR;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPCL;
		private REX.Controls.Forms.REXEditBox rexEditBox_DPRL;
		private REX.Controls.Forms.REXIndexLabel label_DPCR;
		private REX.Controls.Forms.REXIndexLabel label_DPRR;
		private REX.Controls.Forms.REXIndexLabel label_DPCL;
		private REX.Controls.Forms.REXIndexLabel label_DPRL;
		private System.Windows.Forms.RadioButton radioButton_ContinousPurlins;
		private System.Windows.Forms.RadioButton radioButton_SinglePurlins;
		private System.Windows.Forms.CheckedListBox checkedListBox_PurlinsBraces;
		private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_Purlins;
		private REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder controlSectMatDesc_Purlins;
		private System.Windows.Forms.GroupBox groupBox_CrestBeam;
		private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_CrestBeam;
		private REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder controlSectMatDesc_CrestBeam;
		private System.Windows.Forms.GroupBox groupBox_Beam;
		private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_BeamLeft;
		private REX.DalbeLia.Resources.Dialogs.SectionMaterialControl controlSectMat_BeamRight;
		private REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder controlSectMatDesc_Beam;
		private System.Windows.Forms.CheckBox checkBox_CrestBeam;
		private System.Windows.Forms.CheckBox checkBox_BeamRight;
		private System.Windows.Forms.CheckBox checkBox_BeamLeft;
		private System.Windows.Forms.CheckBox checkBox_Purlins;

		/// <summary>
		/// InitializeComponent creates every control field; the overrides below dereference these
		/// fields, so it has to run before they are called.
		/// </summary>
		public PurlinsDialog(REX.Common.REXExtension Ext, string title, string groupTitle):base(Ext,title,groupTitle)
		{
			InitializeComponent();
		}
		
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
		
		#region Windows Designer generated code
		
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PurlinsDialog));
			this.groupBox_Definition = new System.Windows.Forms.GroupBox();
			this.label_DPR = new REX.Controls.Forms.REXIndexLabel();
			this.label_NPR = new REX.Controls.Forms.REXIndexLabel();
			this.label_DPL = new REX.Controls.Forms.REXIndexLabel();
			this.label_NPL = new REX.Controls.Forms.REXIndexLabel();
			this.rexEditBox_DPR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_NPR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DPL = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_NPL = new REX.Controls.Forms.REXEditBox();
			this.radioButton_PurlinsSpacing = new System.Windows.Forms.RadioButton();
			this.radioButton_NumberOfPurlins = new System.Windows.Forms.RadioButton();
			this.groupBox_Dimmensions = new System.Windows.Forms.GroupBox();
			this.rexEditBox_DPCR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DPRR = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DPCL = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DPRL = new REX.Controls.Forms.REXEditBox();
			this.label_DPCR = new REX.Controls.Forms.REXIndexLabel();
			this.label_DPRR = new REX.Controls.Forms.REXIndexLabel();
			this.label_DPCL = new REX.Controls.Forms.REXIndexLabel();
			this.label_DPRL = new REX.Controls.Forms.REXIndexLabel();
			this.groupBox_PurlinsType = new System.Windows.Forms.GroupBox();
			this.radioButton_ContinousPurlins = new System.Windows.Forms.RadioButton();
			this.radioButton_SinglePurlins = new System.Windows.Forms.RadioButton();
			this.groupBox_PurlinsBraces = new System.Windows.Forms.GroupBox();
			this.checkedListBox_PurlinsBraces = new System.Windows.Forms.CheckedListBox();
			this.groupBox_Purlins = new System.Windows.Forms.GroupBox();
			this.controlSectMat_Purlins = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
			this.controlSectMatDesc_Purlins = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_CrestBeam = new System.Windows.Forms.GroupBox();
			this.checkBox_CrestBeam = new System.Windows.Forms.CheckBox();
			this.controlSectMat_CrestBeam = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
			this.controlSectMatDesc_CrestBeam = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_Beam = new System.Windows.Forms.GroupBox();
			this.checkBox_BeamRight = new System.Windows.Forms.CheckBox();
			this.checkBox_BeamLeft = new System.Windows.Forms.CheckBox();
			this.controlSectMat_BeamLeft = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
			this.controlSectMat_BeamRight = new REX.DalbeLia.Resources.Dialogs.SectionMaterialControl();
			this.controlSectMatDesc_Beam = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.checkBox_Purlins = new System.Windows.Forms.CheckBox();
			this.groupBox_Definition.SuspendLayout();
			this.groupBox_Dimmensions.SuspendLayout();
			this.groupBox_PurlinsType.SuspendLayout();
			this.groupBox_PurlinsBraces.SuspendLayout();
			this.groupBox_Purlins.SuspendLayout();
			this.groupBox_CrestBeam.SuspendLayout();
			this.groupBox_Beam.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlPresentation
			// 
			resources.ApplyResources(this.controlPresentation, "controlPresentation");
			// 
			// groupBox_Definition
			// 
			this.groupBox_Definition.Controls.Add(this.label_DPR);
			this.groupBox_Definition.Controls.Add(this.label_NPR);
			this.groupBox_Definition.Controls.Add(this.label_DPL);
			this.groupBox_Definition.Controls.Add(this.label_NPL);
			this.groupBox_Definition.Controls.Add(this.rexEditBox_DPR);
			this.groupBox_Definition.Controls.Add(this.rexEditBox_NPR);
			this.groupBox_Definition.Controls.Add(this.rexEditBox_DPL);
			this.groupBox_Definition.Controls.Add(this.rexEditBox_NPL);
			this.groupBox_Definition.Controls.Add(this.radioButton_PurlinsSpacing);
			this.groupBox_Definition.Controls.Add(this.radioButton_NumberOfPurlins);
			resources.ApplyResources(this.groupBox_Definition, "groupBox_Definition");
			this.groupBox_Definition.Name = "groupBox_Definition";
			this.groupBox_Definition.TabStop = false;
			// 
			// label_DPR
			// 
			this.label_DPR.IndexCoeff = 0.9;
			this.label_DPR.LeftAlign = true;
			resources.ApplyResources(this.label_DPR, "label_DPR");
			this.label_DPR.Name = "label_DPR";
			// 
			// label_NPR
			// 
			this.label_NPR.IndexCoeff = 0.9;
			this.label_NPR.LeftAlign = true;
			resources.ApplyResources(this.label_NPR, "label_NPR");
			this.label_NPR.Name = "label_NPR";
			// 
			// label_DPL
			// 
			this.label_DPL.IndexCoeff = 0.9;
			this.label_DPL.LeftAlign = true;
			resources.ApplyResources(this.label_DPL, "label_DPL");
			this.label_DPL.Name = "label_DPL";
			// 
			// label_NPL
			// 
			this.label_NPL.IndexCoeff = 0.9;
			this.label_NPL.LeftAlign = true;
			resources.ApplyResources(this.label_NPL, "label_NPL");
			this.label_NPL.Name = "label_NPL";
			// 
			// rexEditBox_DPR
			// 
			this.rexEditBox_DPR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPR.Complex = false;
			this.rexEditBox_DPR.ComplexSpaceSeparator = false;
			this.rexEditBox_DPR.ComplexUnitOnEnd = false;
			this.rexEditBox_DPR.CorrectValue = "";
			this.rexEditBox_DPR.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPR.Epsilon = 0;
			this.rexEditBox_DPR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPR, "rexEditBox_DPR");
			this.rexEditBox_DPR.MaxTokens = 0;
			this.rexEditBox_DPR.MinTokens = 0;
			this.rexEditBox_DPR.Name = "rexEditBox_DPR";
			this.rexEditBox_DPR.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPR.OriginalTextOnEnter = false;
			this.rexEditBox_DPR.RangeMax = 0;
			this.rexEditBox_DPR.RangeMin = 0;
			this.rexEditBox_DPR.RememberCorrect = true;
			this.rexEditBox_DPR.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPR.RoundingIncrement = 1E-08;
			this.rexEditBox_DPR.Separator = ".";
			// 
			// rexEditBox_NPR
			// 
			this.rexEditBox_NPR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_NPR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_NPR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_NPR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_NPR.Complex = false;
			this.rexEditBox_NPR.ComplexSpaceSeparator = false;
			this.rexEditBox_NPR.ComplexUnitOnEnd = false;
			this.rexEditBox_NPR.CorrectValue = "";
			this.rexEditBox_NPR.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_NPR.Epsilon = 0;
			this.rexEditBox_NPR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_NPR, "rexEditBox_NPR");
			this.rexEditBox_NPR.MaxTokens = 0;
			this.rexEditBox_NPR.MinTokens = 0;
			this.rexEditBox_NPR.Name = "rexEditBox_NPR";
			this.rexEditBox_NPR.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_NPR.OriginalTextOnEnter = false;
			this.rexEditBox_NPR.RangeMax = 0;
			this.rexEditBox_NPR.RangeMin = 0;
			this.rexEditBox_NPR.RememberCorrect = true;
			this.rexEditBox_NPR.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_NPR.RoundingIncrement = 1E-08;
			this.rexEditBox_NPR.Separator = ".";
			// 
			// rexEditBox_DPL
			// 
			this.rexEditBox_DPL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPL.Complex = false;
			this.rexEditBox_DPL.ComplexSpaceSeparator = false;
			this.rexEditBox_DPL.ComplexUnitOnEnd = false;
			this.rexEditBox_DPL.CorrectValue = "";
			this.rexEditBox_DPL.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPL.Epsilon = 0;
			this.rexEditBox_DPL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPL, "rexEditBox_DPL");
			this.rexEditBox_DPL.MaxTokens = 0;
			this.rexEditBox_DPL.MinTokens = 0;
			this.rexEditBox_DPL.Name = "rexEditBox_DPL";
			this.rexEditBox_DPL.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPL.OriginalTextOnEnter = false;
			this.rexEditBox_DPL.RangeMax = 0;
			this.rexEditBox_DPL.RangeMin = 0;
			this.rexEditBox_DPL.RememberCorrect = true;
			this.rexEditBox_DPL.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPL.RoundingIncrement = 1E-08;
			this.rexEditBox_DPL.Separator = ".";
			// 
			// rexEditBox_NPL
			// 
			this.rexEditBox_NPL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_NPL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_NPL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_NPL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_NPL.Complex = false;
			this.rexEditBox_NPL.ComplexSpaceSeparator = false;
			this.rexEditBox_NPL.ComplexUnitOnEnd = false;
			this.rexEditBox_NPL.CorrectValue = "";
			this.rexEditBox_NPL.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_NPL.Epsilon = 0;
			this.rexEditBox_NPL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_NPL, "rexEditBox_NPL");
			this.rexEditBox_NPL.MaxTokens = 0;
			this.rexEditBox_NPL.MinTokens = 0;
			this.rexEditBox_NPL.Name = "rexEditBox_NPL";
			this.rexEditBox_NPL.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_NPL.OriginalTextOnEnter = false;
			this.rexEditBox_NPL.RangeMax = 0;
			this.rexEditBox_NPL.RangeMin = 0;
			this.rexEditBox_NPL.RememberCorrect = true;
			this.rexEditBox_NPL.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_NPL.RoundingIncrement = 1E-08;
			this.rexEditBox_NPL.Separator = ".";
			// 
			// radioButton_PurlinsSpacing
			// 
			resources.ApplyResources(this.radioButton_PurlinsSpacing, "radioButton_PurlinsSpacing");
			this.radioButton_PurlinsSpacing.Name = "radioButton_PurlinsSpacing";
			this.radioButton_PurlinsSpacing.TabStop = true;
			this.radioButton_PurlinsSpacing.UseVisualStyleBackColor = true;
			this.radioButton_PurlinsSpacing.CheckedChanged += new System.EventHandler(this.RadioButton_PurlinsPlaceCheckedChanged);
			// 
			// radioButton_NumberOfPurlins
			// 
			resources.ApplyResources(this.radioButton_NumberOfPurlins, "radioButton_NumberOfPurlins");
			this.radioButton_NumberOfPurlins.Name = "radioButton_NumberOfPurlins";
			this.radioButton_NumberOfPurlins.TabStop = true;
			this.radioButton_NumberOfPurlins.UseVisualStyleBackColor = true;
			this.radioButton_NumberOfPurlins.CheckedChanged += new System.EventHandler(this.RadioButton_PurlinsPlaceCheckedChanged);
			// 
			// groupBox_Dimmensions
			// 
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_DPCR);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_DPRR);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_DPCL);
			this.groupBox_Dimmensions.Controls.Add(this.rexEditBox_DPRL);
			this.groupBox_Dimmensions.Controls.Add(this.label_DPCR);
			this.groupBox_Dimmensions.Controls.Add(this.label_DPRR);
			this.groupBox_Dimmensions.Controls.Add(this.label_DPCL);
			this.groupBox_Dimmensions.Controls.Add(this.label_DPRL);
			resources.ApplyResources(this.groupBox_Dimmensions, "groupBox_Dimmensions");
			this.groupBox_Dimmensions.Name = "groupBox_Dimmensions";
			this.groupBox_Dimmensions.TabStop = false;
			// 
			// rexEditBox_DPCR
			// 
			this.rexEditBox_DPCR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPCR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPCR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPCR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPCR.Complex = false;
			this.rexEditBox_DPCR.ComplexSpaceSeparator = false;
			this.rexEditBox_DPCR.ComplexUnitOnEnd = false;
			this.rexEditBox_DPCR.CorrectValue = "";
			this.rexEditBox_DPCR.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPCR.Epsilon = 0;
			this.rexEditBox_DPCR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPCR, "rexEditBox_DPCR");
			this.rexEditBox_DPCR.MaxTokens = 0;
			this.rexEditBox_DPCR.MinTokens = 0;
			this.rexEditBox_DPCR.Name = "rexEditBox_DPCR";
			this.rexEditBox_DPCR.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPCR.OriginalTextOnEnter = false;
			this.rexEditBox_DPCR.RangeMax = 0;
			this.rexEditBox_DPCR.RangeMin = 0;
			this.rexEditBox_DPCR.RememberCorrect = true;
			this.rexEditBox_DPCR.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPCR.RoundingIncrement = 1E-08;
			this.rexEditBox_DPCR.Separator = ".";
			// 
			// rexEditBox_DPRR
			// 
			this.rexEditBox_DPRR.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPRR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPRR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPRR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPRR.Complex = false;
			this.rexEditBox_DPRR.ComplexSpaceSeparator = false;
			this.rexEditBox_DPRR.ComplexUnitOnEnd = false;
			this.rexEditBox_DPRR.CorrectValue = "";
			this.rexEditBox_DPRR.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPRR.Epsilon = 0;
			this.rexEditBox_DPRR.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPRR, "rexEditBox_DPRR");
			this.rexEditBox_DPRR.MaxTokens = 0;
			this.rexEditBox_DPRR.MinTokens = 0;
			this.rexEditBox_DPRR.Name = "rexEditBox_DPRR";
			this.rexEditBox_DPRR.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPRR.OriginalTextOnEnter = false;
			this.rexEditBox_DPRR.RangeMax = 0;
			this.rexEditBox_DPRR.RangeMin = 0;
			this.rexEditBox_DPRR.RememberCorrect = true;
			this.rexEditBox_DPRR.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPRR.RoundingIncrement = 1E-08;
			this.rexEditBox_DPRR.Separator = ".";
			// 
			// rexEditBox_DPCL
			// 
			this.rexEditBox_DPCL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPCL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPCL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPCL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPCL.Complex = false;
			this.rexEditBox_DPCL.ComplexSpaceSeparator = false;
			this.rexEditBox_DPCL.ComplexUnitOnEnd = false;
			this.rexEditBox_DPCL.CorrectValue = "";
			this.rexEditBox_DPCL.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPCL.Epsilon = 0;
			this.rexEditBox_DPCL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPCL, "rexEditBox_DPCL");
			this.rexEditBox_DPCL.MaxTokens = 0;
			this.rexEditBox_DPCL.MinTokens = 0;
			this.rexEditBox_DPCL.Name = "rexEditBox_DPCL";
			this.rexEditBox_DPCL.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPCL.OriginalTextOnEnter = false;
			this.rexEditBox_DPCL.RangeMax = 0;
			this.rexEditBox_DPCL.RangeMin = 0;
			this.rexEditBox_DPCL.RememberCorrect = true;
			this.rexEditBox_DPCL.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPCL.RoundingIncrement = 1E-08;
			this.rexEditBox_DPCL.Separator = ".";
			// 
			// rexEditBox_DPRL
			// 
			this.rexEditBox_DPRL.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPRL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DPRL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DPRL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DPRL.Complex = false;
			this.rexEditBox_DPRL.ComplexSpaceSeparator = false;
			this.rexEditBox_DPRL.ComplexUnitOnEnd = false;
			this.rexEditBox_DPRL.CorrectValue = "";
			this.rexEditBox_DPRL.DataType = REX.Controls.Common.EControlType.Double;
			this.rexEditBox_DPRL.Epsilon = 0;
			this.rexEditBox_DPRL.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DPRL, "rexEditBox_DPRL");
			this.rexEditBox_DPRL.MaxTokens = 0;
			this.rexEditBox_DPRL.MinTokens = 0;
			this.rexEditBox_DPRL.Name = "rexEditBox_DPRL";
			this.rexEditBox_DPRL.OnDisableAction = REX.Controls.Common.EOnDisable.Default;
			this.rexEditBox_DPRL.OriginalTextOnEnter = false;
			this.rexEditBox_DPRL.RangeMax = 0;
			this.rexEditBox_DPRL.RangeMin = 0;
			this.rexEditBox_DPRL.RememberCorrect = true;
			this.rexEditBox_DPRL.RoundingFractional = REX.Controls.Common.EFractialRound.Auto;
			this.rexEditBox_DPRL.RoundingIncrement = 1E-08;
			this.rexEditBox_DPRL.Separator = ".";
			// 
			// label_DPCR
			// 
			this.label_DPCR.IndexCoeff = 0.9;
			this.label_DPCR.LeftAlign = true;
			resources.ApplyResources(this.label_DPCR, "label_DPCR");
			this.label_DPCR.Name = "label_DPCR";
			// 
			// label_DPRR
			// 
			this.label_DPRR.IndexCoeff = 0.9;
			this.label_DPRR.LeftAlign = true;
			resources.ApplyResources(this.label_DPRR, "label_DPRR");
			this.label_DPRR.Name = "label_DPRR";
			// 
			// label_DPCL
			// 
			this.label_DPCL.IndexCoeff = 0.9;
			this.label_DPCL.LeftAlign = true;
			resources.ApplyResources(this.label_DPCL, "label_DPCL");
			this.label_DPCL.Name = "label_DPCL";
			// 
			// label_DPRL
			// 
			this.label_DPRL.IndexCoeff = 0.9;
			this.label_DPRL.LeftAlign = true;
			resources.ApplyResources(this.label_DPRL, "label_DPRL");
			this.label_DPRL.Name = "label_DPRL";
			// 
			// groupBox_PurlinsType
			// 
			this.groupBox_PurlinsType.Controls.Add(this.radioButton_ContinousPurlins);
			this.groupBox_PurlinsType.Controls.Add(this.radioButton_SinglePurlins);
			resources.ApplyResources(this.groupBox_PurlinsType, "groupBox_PurlinsType");
			this.groupBox_PurlinsType.Name = "groupBox_PurlinsType";
			this.groupBox_PurlinsType.TabStop = false;
			// 
			// radioButton_ContinousPurlins
			// 
			resources.ApplyResources(this.radioButton_ContinousPurlins, "radioButton_ContinousPurlins");
			this.radioButton_ContinousPurlins.Name = "radioButton_ContinousPurlins";
			this.radioButton_ContinousPurlins.TabStop = true;
			this.radioButton_ContinousPurlins.UseVisualStyleBackColor = true;
			this.radioButton_ContinousPurlins.CheckedChanged += new System.EventHandler(this.RadioButton_PurlinsPlaceCheckedChanged);
			// 
			// radioButton_SinglePurlins
			// 
			resources.ApplyResources(this.radioButton_SinglePurlins, "radioButton_SinglePurlins");
			this.radioButton_SinglePurlins.Name = "radioButton_SinglePurlins";
			this.radioButton_SinglePurlins.TabStop = true;
			this.radioButton_SinglePurlins.UseVisualStyleBackColor = true;
			this.radioButton_SinglePurlins.CheckedChanged += new System.EventHandler(this.RadioButton_PurlinsPlaceCheckedChanged);
			// 
			// groupBox_PurlinsBraces
			// 
			this.groupBox_PurlinsBraces.Controls.Add(this.checkedListBox_PurlinsBraces);
			resources.ApplyResources(this.groupBox_PurlinsBraces, "groupBox_PurlinsBraces");
			this.groupBox_PurlinsBraces.Name = "groupBox_PurlinsBraces";
			this.groupBox_PurlinsBraces.TabStop = false;
			// 
			// checkedListBox_PurlinsBraces
			// 
			this.checkedListBox_PurlinsBraces.CheckOnClick = true;
			this.checkedListBox_PurlinsBraces.FormattingEnabled = true;
			resources.ApplyResources(this.checkedListBox_PurlinsBraces, "checkedListBox_PurlinsBraces");
			this.checkedListBox_PurlinsBraces.Name = "checkedListBox_PurlinsBraces";
			// 
			// groupBox_Purlins
			// 
			this.groupBox_Purlins.Controls.Add(this.controlSectMat_Purlins);
			this.groupBox_Purlins.Controls.Add(this.controlSectMatDesc_Purlins);
			resources.ApplyResources(this.groupBox_Purlins, "groupBox_Purlins");
			this.groupBox_Purlins.Name = "groupBox_Purlins";
			this.groupBox_Purlins.TabStop = false;
			// 
			// controlSectMat_Purlins
			// 
			resources.ApplyResources(this.controlSectMat_Purlins, "controlSectMat_Purlins");
			this.controlSectMat_Purlins.Name = "controlSectMat_Purlins";
			// 
			// controlSectMatDesc_Purlins
			// 
			resources.ApplyResources(this.controlSectMatDesc_Purlins, "controlSectMatDesc_Purlins");
			this.controlSectMatDesc_Purlins.Name = "controlSectMatDesc_Purlins";
			// 
			// groupBox_CrestBeam
			// 
			this.groupBox_CrestBeam.Controls.Add(this.checkBox_CrestBeam);
			this.groupBox_CrestBeam.Controls.Add(this.controlSectMat_CrestBeam);
			this.groupBox_CrestBeam.Controls.Add(this.controlSectMatDesc_CrestBeam);
			resources.ApplyResources(this.groupBox_CrestBeam, "groupBox_CrestBeam");
			this.groupBox_CrestBeam.Name = "groupBox_CrestBeam";
			this.groupBox_CrestBeam.TabStop = false;
			// 
			// checkBox_CrestBeam
			// 
			resources.ApplyResources(this.checkBox_CrestBeam, "checkBox_CrestBeam");
			this.checkBox_CrestBeam.Name = "checkBox_CrestBeam";
			this.checkBox_CrestBeam.UseVisualStyleBackColor = true;
			// 
			// controlSectMat_CrestBeam
			// 
			resources.ApplyResources(this.controlSectMat_CrestBeam, "controlSectMat_CrestBeam");
			this.controlSectMat_CrestBeam.Name = "controlSectMat_CrestBeam";
			// 
			// controlSectMatDesc_CrestBeam
			// 
			resources.ApplyResources(this.controlSectMatDesc_CrestBeam, "controlSectMatDesc_CrestBeam");
			this.controlSectMatDesc_CrestBeam.Name = "controlSectMatDesc_CrestBeam";
			// 
			// groupBox_Beam
			// 
			this.groupBox_Beam.Controls.Add(this.checkBox_BeamRight);
			this.groupBox_Beam.Controls.Add(this.checkBox_BeamLeft);
			this.groupBox_Beam.Controls.Add(this.controlSectMat_BeamLeft);
			this.groupBox_Beam.Controls.Add(this.controlSectMat_BeamRight);
			this.groupBox_Beam.Controls.Add(this.controlSectMatDesc_Beam);
			resources.ApplyResources(this.groupBox_Beam, "groupBox_Beam");
			this.groupBox_Beam.Name = "groupBox_Beam";
			this.groupBox_Beam.TabStop = false;
			// 
			// checkBox_BeamRight
			// 
			resources.ApplyResources(this.checkBox_BeamRight, "checkBox_BeamRight");
			this.checkBox_BeamRight.Name = "checkBox_BeamRight";
			this.checkBox_BeamRight.UseVisualStyleBackColor = true;
			this.checkBox_BeamRight.Enter += new System.EventHandler(this.checkBox_BeamRight_Enter);
			// 
			// checkBox_BeamLeft
			// 
			resources.ApplyResources(this.checkBox_BeamLeft, "checkBox_BeamLeft");
			this.checkBox_BeamLeft.Name = "checkBox_BeamLeft";
			this.checkBox_BeamLeft.UseVisualStyleBackColor = true;
			this.checkBox_BeamLeft.Enter += new System.EventHandler(this.checkBox_BeamLeft_Enter);
			// 
			// controlSectMat_BeamLeft
			// 
			resources.ApplyResources(this.controlSectMat_BeamLeft, "controlSectMat_BeamLeft");
			this.controlSectMat_BeamLeft.Name = "controlSectMat_BeamLeft";
			this.controlSectMat_BeamLeft.Enter += new System.EventHandler(this.controlSectMat_BeamLeft_Enter);
			// 
			// controlSectMat_BeamRight
			// 
			resources.ApplyResources(this.controlSectMat_BeamRight, "controlSectMat_BeamRight");
			this.controlSectMat_BeamRight.Name = "controlSectMat_BeamRight";
			this.controlSectMat_BeamRight.Enter += new System.EventHandler(this.controlSectMat_BeamRight_Enter);
			// 
			// controlSectMatDesc_Beam
			// 
			resources.ApplyResources(this.controlSectMatDesc_Beam, "controlSectMatDesc_Beam");
			this.controlSectMatDesc_Beam.Name = "controlSectMatDesc_Beam";
			// 
			// checkBox_Purlins
			// 
			resources.ApplyResources(this.checkBox_Purlins, "checkBox_Purlins");
			this.checkBox_Purlins.Name = "checkBox_Purlins";
			this.checkBox_Purlins.UseVisualStyleBackColor = true;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.checkBox_Purlins);
			this.Controls.Add(this.groupBox_Beam);
			this.Controls.Add(this.groupBox_CrestBeam);
			this.Controls.Add(this.groupBox_Purlins);
			this.Controls.Add(this.groupBox_PurlinsBraces);
			this.Controls.Add(this.groupBox_PurlinsType);
			this.Controls.Add(this.groupBox_Dimmensions);
			this.Controls.Add(this.groupBox_Definition);
			this.Name = "DialogPurlins";
			this.Controls.SetChildIndex(this.controlPresentation, 0);
			this.Controls.SetChildIndex(this.baySelectorControl, 0);
			this.Controls.SetChildIndex(this.groupBox_Definition, 0);
			this.Controls.SetChildIndex(this.groupBox_Dimmensions, 0);
			this.Controls.SetChildIndex(this.groupBox_PurlinsType, 0);
			this.Controls.SetChildIndex(this.groupBox_PurlinsBraces, 0);
			this.Controls.SetChildIndex(this.groupBox_Purlins, 0);
			this.Controls.SetChildIndex(this.groupBox_CrestBeam, 0);
			this.Controls.SetChildIndex(this.groupBox_Beam, 0);
			this.Controls.SetChildIndex(this.checkBox_Purlins, 0);
			this.groupBox_Definition.ResumeLayout(false);
			this.groupBox_Definition.PerformLayout();
			this.groupBox_Dimmensions.ResumeLayout(false);
			this.groupBox_Dimmensions.PerformLayout();
			this.groupBox_PurlinsType.ResumeLayout(false);
			this.groupBox_PurlinsType.PerformLayout();
			this.groupBox_PurlinsBraces.ResumeLayout(false);
			this.groupBox_Purlins.ResumeLayout(false);
			this.groupBox_CrestBeam.ResumeLayout(false);
			this.groupBox_CrestBeam.PerformLayout();
			this.groupBox_Beam.ResumeLayout(false);
			this.groupBox_Beam.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		/// <summary>
		/// Writes dialog state back into the current bay; the eight numeric values come from DFM
		/// keys rather than straight from the edit boxes.
		/// </summary>
		protected override void OnSetttingData()
		{
			base.OnSetttingData();
			
			ThisBay().Purlins.PurlinsEnabled = checkBox_Purlins.Checked;
			// Turning purlins off also resets the bay's bracing definition to number.
			if (!checkBox_Purlins.Checked)
				ThisBay().Bracings.Bracing = BracingsParams.BracingDef.number;
			
			// Any state other than the count button being checked, including neither button
			// checked, is stored as spacing.
			if (radioButton_NumberOfPurlins.Checked)
				ThisBay().Purlins.PurlinsP = PurlinsParams.PurlinsPlace.number;
			else
				ThisBay().Purlins.PurlinsP = PurlinsParams.PurlinsPlace.spacing;
			
			// The (int) casts drop any fraction if the store holds a floating-point value.
			ThisBay().Purlins.NPL       = (int)ThisExtension.DFM.GetDataBase("NPL");
			ThisBay().Purlins.NPR       = (int)ThisExtension.DFM.GetDataBase("NPR");
			ThisBay().Purlins.DPL       = ThisExtension.DFM.GetDataBase("DPL");
			ThisBay().Purlins.DPR       = ThisExtension.DFM.GetDataBase("DPR");
			ThisBay().Purlins.DPRL      = ThisExtension.DFM.GetDataBase("DPRL");
			ThisBay().Purlins.DPRR      = ThisExtension.DFM.GetDataBase("DPRR");
			ThisBay().Purlins.DPCL      = ThisExtension.DFM.GetDataBase("DPCL");
			ThisBay().Purlins.DPCR      = ThisExtension.DFM.GetDataBase("DPCR");
			
			// As with placement, anything but continuous checked is stored as single.
			if (radioButton_ContinousPurlins.Checked)
				ThisBay().Purlins.PurlinsT = PurlinsParams.PurlinsType.continous;
			else
				ThisBay().Purlins.PurlinsT = PurlinsParams.PurlinsType.single;
			
			// Stores the zero-based indices of checked rows, rebuilt from scratch; with rows one
			// and three checked the list becomes [0, 2]. OnSettingDialog reads the same indices
			// through Contains.
			ThisBay().Purlins.PurlinsBraces.Clear();
			for (int a = 0; a < checkedListBox_PurlinsBraces.Items.Count; a++)
				if (checkedListBox_PurlinsBraces.GetItemChecked(a))
					ThisBay().Purlins.PurlinsBraces.Add(a);
			
			ThisBay().Purlins.PurlinsSectMat.Value = controlSectMat_Purlins.SectMaterData;			
			
			ThisBay().Purlins.CrestBeamEnabled   = checkBox_CrestBeam.Checked;
			ThisBay().Purlins.CrestBeamSectMat.Value = controlSectMat_CrestBeam.SectMaterData;
						
			ThisBay().Purlins.LBeamEnabled   = checkBox_BeamLeft.Checked;
			ThisBay().Purlins.LBeamSectMat.Value = controlSectMat_BeamLeft.SectMaterData;
			
			ThisBay().Purlins.RBeamEnabled   = checkBox_BeamRight.Checked;
			ThisBay().Purlins.RBeamSectMat.Value = controlSectMat_BeamRight.SectMaterData;
		}

		/// <summary>
		/// Loads the current bay into the dialog, the reverse of OnSetttingData.
		/// </summary>
		protected override void OnSettingDialog(REX.DalbeLia.Resources.Dialogs.MainDialogBase.DialogSettings value)
		{
			base.OnSettingDialog(value);
			
			checkBox_Purlins.Checked	  = ThisBay().Purlins.PurlinsEnabled;

			// Writing these keys is what fills the edit boxes bound in OnCreateDialog.
			ThisExtension.DFM.SetDataBase("NPL",ThisBay().Purlins.NPL);
			ThisExtension.DFM.SetDataBase("NPR",ThisBay().Purlins.NPR);
			ThisExtension.DFM.SetDataBase("DPL",ThisBay().Purlins.DPL);
			ThisExtension.DFM.SetDataBase("DPR",ThisBay().Purlins.DPR);
			ThisExtension.DFM.SetDataBase("DPRL",ThisBay().Purlins.DPRL);
			ThisExtension.DFM.SetDataBase("DPRR",ThisBay().Purlins.DPRR);
			ThisExtension.DFM.SetDataBase("DPCL",ThisBay().Purlins.DPCL);
			ThisExtension.DFM.SetDataBase("DPCR",ThisBay().Purlins.DPCR);
			
			// Setting a radio button here raises CheckedChanged, which runs SetEnabling and the
			// geometry handler before loading has finished.
			radioButton_NumberOfPurlins.Checked	= ThisBay().Purlins.PurlinsP == PurlinsParams.PurlinsPlace.number;
			radioButton_PurlinsSpacing.Checked	= ThisBay().Purlins.PurlinsP == PurlinsParams.PurlinsPlace.spacing;
			radioButton_ContinousPurlins.Checked = ThisBay().Purlins.PurlinsT == PurlinsParams.PurlinsType.continous;
			radioButton_SinglePurlins.Checked = ThisBay().Purlins.PurlinsT == PurlinsParams.PurlinsType.single;
			
			checkedListBox_PurlinsBraces.Items.Clear();
			// The row count comes from the bay's current order, not from the stored list, so
			// stored indices at or past that count get no row and are lost the next time
			// OnSetttingData rebuilds the list.
			for (int a = 0, count = intermediateStructure.GetPurlinsCount(ThisData().Bays.CurrentBayOrder); a < count; a++)
			{
				// The row text is numbered from one while the stored index is zero-based: row
				// "Purlin 1" is index 0.
				checkedListBox_PurlinsBraces.Items.Add(REX.DalbeLia.Resources.Strings.Texts.Purlin+" "+(a+1));
				checkedListBox_PurlinsBraces.SetItemChecked(a, ThisBay().Purlins.PurlinsBraces.Contains(a));
			}
			controlSectMat_Purlins.SectMaterData = ThisBay().Purlins.PurlinsSectMat.Value;
			
			checkBox_CrestBeam.Checked = ThisBay().Purlins.CrestBeamEnabled;
			controlSectMat_CrestBeam.SectMaterData = ThisBay().Purlins.CrestBeamSectMat.Value;
			
			checkBox_BeamLeft.Checked = ThisBay().Purlins.LBeamEnabled;
			controlSectMat_BeamLeft.SectMaterData = ThisBay().Purlins.LBeamSectMat.Value;
			
			checkBox_BeamRight.Checked = ThisBay().Purlins.RBeamEnabled;
			controlSectMat_BeamRight.SectMaterData = ThisBay().Purlins.RBeamSectMat.Value;
			
			// A single roof gets layout image 1; any other roof type gets layout image 2.
			if (ThisBay().Geometry2D.Roof == RoofType.singleRoof)
			    PresentationControl.Image = Images.LayoutPurlins_1();
			else
			    PresentationControl.Image = Images.LayoutPurlins_2();
			
			// Runs last so it sees every check state just loaded.
			SetEnabling();
		}
		
		/// <summary>
		/// Binds each edit box to a DFM key once when the dialog is created; the counts use a
		/// number unit and the six distances a length unit.
		/// </summary>
		protected override void OnCreateDialog()
		{
			base.OnCreateDialog();
			
			ThisExtension.DFM.AddUnitObject(rexEditBox_NPL, "NPL", RH.EUnitType.UT_Number, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_NPR, "NPR", RH.EUnitType.UT_Number, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPL, "DPL", RH.EUnitType.UT_Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPR, "DPR", RH.EUnitType.UT_Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPRL, "DPRL", RH.EUnitType.UT_Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPRR, "DPRR", RH.EUnitType.UT_Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPCL, "DPCL", RH.EUnitType.UT_Length, 1);
			ThisExtension.DFM.AddUnitObject(rexEditBox_DPCR, "DPCR", RH.EUnitType.UT_Length, 1);
			
			// Lower limits in base units: the two counts and the four edge distances may be 0, but
			// the two spacings must be at least 0.1.
			ThisExtension.DFM.SetBaseMinValue("NPL", true, 0);
			ThisExtension.DFM.SetBaseMinValue("NPR", true, 0);
			ThisExtension.DFM.SetBaseMinValue("DPL", true, 0.1);
			ThisExtension.DFM.SetBaseMinValue("DPR", true, 0.1);
			ThisExtension.DFM.SetBaseMinValue("DPRL", true, 0);
			ThisExtension.DFM.SetBaseMinValue("DPRR", true, 0);
			ThisExtension.DFM.SetBaseMinValue("DPCL", true, 0);
			ThisExtension.DFM.SetBaseMinValue("DPCR", true, 0);
			
			PresentationControl.DefaultLookDirection(ControlPresentation.Direction.dir3D);
		}
		
		/// <summary>
		/// Recomputes which controls accept input. The whole dialog is enabled first unless the bay
		/// is referencing, and fully disabled at the end if it is, so a referencing bay ends up
		/// read-only whatever the per-control results.
		/// </summary>
		private void SetEnabling()
		{
			if (!ThisBay().IsReferencing())
				EnableDialog();
			
			rexEditBox_NPL.Enabled = radioButton_NumberOfPurlins.Checked;
			// Right-side values only apply when the roof is not a single roof.
			rexEditBox_NPR.Enabled = radioButton_NumberOfPurlins.Checked && ThisBay().Geometry2D.Roof != RoofType.singleRoof;
			
			rexEditBox_DPL.Enabled = radioButton_PurlinsSpacing.Checked;
			rexEditBox_DPR.Enabled = radioButton_PurlinsSpacing.Checked && ThisBay().Geometry2D.Roof != RoofType.singleRoof;
			rexEditBox_DPRL.Enabled = ThisBay().Geometry2D.Roof != RoofType.singleRoof;
			rexEditBox_DPRR.Enabled = ThisBay().Geometry2D.Roof != RoofType.singleRoof;
			
			// These follow their checkboxes only when SetEnabling runs; in this class that happens
			// on radio changes and in OnSettingDialog.
			controlSectMat_CrestBeam.Enabled = checkBox_CrestBeam.Checked;
			controlSectMat_BeamLeft.Enabled = checkBox_BeamLeft.Checked;
			controlSectMat_BeamRight.Enabled = checkBox_BeamRight.Checked;

			// The group checks read the bay's stored purlin flag rather than checkBox_Purlins, so
			// they reflect what was last written to the bay. Definition and dimensions also need
			// the truss type to be none.
			groupBox_Definition.Enabled = ThisBay().Purlins.PurlinsEnabled && ThisBay().Truss.Truss == TrussParams.TrussType.none;
			groupBox_Dimmensions.Enabled = ThisBay().Purlins.PurlinsEnabled && ThisBay().Truss.Truss == TrussParams.TrussType.none;
						
			// Brace selection is available only when the host product type is riApplication.
			groupBox_PurlinsBraces.Enabled = ThisBay().Purlins.PurlinsEnabled && ThisExtension.Context.Product.Type == RH.REXInterfaceType.riApplication;
			
			groupBox_PurlinsType.Enabled = ThisBay().Purlins.PurlinsEnabled;
			
			groupBox_Purlins.Enabled = ThisBay().Purlins.PurlinsEnabled;
			
			if (ThisBay().IsReferencing())
			   DisableDialog();
		}

		/// <summary>
		/// Adds the base geometry handler to the four radio buttons and four checkboxes; the radio
		/// buttons therefore also keep their SetEnabling handler.
		/// </summary>
		protected override void ConnectControlValidatedHandlers()
		{
			base.ConnectControlValidatedHandlers();
			
			radioButton_PurlinsSpacing.CheckedChanged += DialogBase_GeomControlValidated;
			radioButton_NumberOfPurlins.CheckedChanged += DialogBase_GeomControlValidated;
			radioButton_ContinousPurlins.CheckedChanged += DialogBase_GeomControlValidated;
			radioButton_SinglePurlins.CheckedChanged += DialogBase_GeomControlValidated;
			checkBox_Purlins.CheckedChanged += DialogBase_GeomControlValidated;
			checkBox_CrestBeam.CheckedChanged += DialogBase_GeomControlValidated;
			checkBox_BeamLeft.CheckedChanged += DialogBase_GeomControlValidated;
			checkBox_BeamRight.CheckedChanged += DialogBase_GeomControlValidated;
		}
		
		/// <summary>
		/// Shared by all four radio buttons, and it fires for the button that is cleared as well as
		/// the one that is checked, so SetEnabling runs twice for each switch.
		/// </summary>
		private void RadioButton_PurlinsPlaceCheckedChanged(object sender, EventArgs e)
		{
			SetEnabling();
		}
		
		/// <summary>
		/// Focus on a right-beam control calls the base's right-side hook, and focus on a left-beam
		/// control calls the left-side hook.
		/// </summary>
		private void controlSectMat_BeamRight_Enter(object sender, EventArgs e)
		{
			OnEnterRightSideControl();
		}
		
		private void controlSectMat_BeamLeft_Enter(object sender, EventArgs e)
		{
			base.OnEnterLeftSideControl();
		}
		
		private void checkBox_BeamLeft_Enter(object sender, EventArgs e)
		{
			base.OnEnterLeftSideControl();
		}
		
		private void checkBox_BeamRight_Enter(object sender, EventArgs e)
		{
			OnEnterRightSideControl();
		}
	}
}
