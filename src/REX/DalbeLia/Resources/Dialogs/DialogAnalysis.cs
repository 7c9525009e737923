/*
 * Edits the analysis settings held in ThisData.Analysis: six limit values shown in REXEditBox
 * controls and a chain of option check boxes and radio buttons. OnCreateDialog registers each edit
 * box with DFM under a string key such as "CalBeamDefl", OnSettingDialog pushes stored values into
 * DFM and the controls, and OnSetttingData reads them back under the same keys. The keys must
 * match across these three methods, or a value is bound to no box. UpdateGray derives which
 * options are enabled from the current check states and from IsDimensioningAnalysisPossible. The
 * run button only forwards to ThisExtension.Run.
 */
using REX.Controls.Common;
using REX.Controls.Forms;
using System;
using System.ComponentModel;
using System.Windows.Forms;

using REX.Common;
using Rx = REX.DalbeLia.Resources.Strings;
using REX.DalbeLia.Resources.Strings;

namespace REX.DalbeLia.Resources.Dialogs
{
  internal class DialogAnalysis : Resources.Dialogs.DialogBase
  {
    /// <summary>
    /// Holds designer components; Dispose releases it only when disposing is true and it is
    /// non-null.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    private GroupBox groupBox_DesignParams;
    private GroupBox groupBox_Options;
    private GroupBox groupBox_Calculations;
    private GroupBox groupBox_SGUParams;
    private Label label_BracketsParams;
    private Label label_OuterFrameParams;
    private Label label_EavesParams;
    private Label label_SlabParams;
    private Label label_ColumnParams;
    private Label label_BeamParam;
    private REXEditBox rexEditBox_PurlinsParams;
    private REXEditBox rexEditBox_OuterFrameParams;
    private REXEditBox rexEditBox_EavesParams;
    private REXEditBox rexEditBox_SlabParams;
    private REXEditBox rexEditBox_ColumnParams;
    private REXEditBox rexEditBox_BeamParam;
    private CheckBox checkBox_ProfilesGrouping;
    private Button button_RunCalculations;
    private Label label_SGU_desc1;
    private Label label_SGU_desc6;
    private Label label_SGU_desc5;
    private Label label_SGU_desc4;
    private Label label_SGU_desc3;
    private Label label_SGU_desc2;
    private RadioButton radioButton_Dimensioning;
    private RadioButton radioButton_Verification;
    private CheckBox checkBox_DimensionalVerification;
    private CheckBox checkBox_Calculations;

    /// <summary>
    /// The controls exist after InitializeComponent, but they are bound to DFM only later, in
    /// OnCreateDialog.
    /// </summary>
    public DialogAnalysis(REXExtension Ext, string title, string groupTitle) : 
      base(Ext, title, groupTitle)
    {
      this.InitializeComponent();
    }

    protected override void OnSettingDialog(DialogBase.SetDialogSuppress suppression)
    {
      base.OnSettingDialog(suppression);
      // Each stored limit goes to DFM by key rather than straight to a control; DFM maps the key
      // to the edit box registered in OnCreateDialog.
      this.ThisExtension.DFM.SetDataBase("CalBeamDefl", this.ThisData.Analysis.BeamDeflection);
      this.ThisExtension.DFM.SetDataBase("CalColumnDisp", this.ThisData.Analysis.ColumnDisplacement);
      this.ThisExtension.DFM.SetDataBase("CalEavesDisp", this.ThisData.Analysis.EavesDisplacement);
      this.ThisExtension.DFM.SetDataBase("CalOuterFrameDisp", this.ThisData.Analysis.OuterFrameColumnsDisplacement);
      this.ThisExtension.DFM.SetDataBase("CalPurlinsDefl", this.ThisData.Analysis.PurlinsDeflection);
      this.ThisExtension.DFM.SetDataBase("CalSlabBeamDefl", this.ThisData.Analysis.SlabBeamDeflection);

      //Set other input
      bool bDimensioningAllowed = ((Extension)ThisExtension).IsDimensioningAnalysisPossible();

      // The options that need dimensioning are ANDed with bDimensioningAllowed. For example, with
      // DimensionalVerification stored as true but dimensioning not possible, the box shows
      // unchecked, and OnSetttingData then saves false.
      this.checkBox_Calculations.Checked = this.ThisData.Analysis.Calculations;
      this.checkBox_DimensionalVerification.Checked = this.ThisData.Analysis.DimensionalVerification && bDimensioningAllowed;
      // Both radio buttons come from the one Optimalisation flag, so they always start in opposite
      // states.
      this.radioButton_Verification.Checked = !this.ThisData.Analysis.Optimalisation;
      this.radioButton_Dimensioning.Checked = this.ThisData.Analysis.Optimalisation;
      this.checkBox_ProfilesGrouping.Checked = this.ThisData.Analysis.Grouping && bDimensioningAllowed;
      // Runs after the check states are loaded, because the enabled cascade reads them.
      this.UpdateGray();
    }
    private void UpdateGray()
    {
      bool bDimensioningAllowed = ((Extension)ThisExtension).IsDimensioningAnalysisPossible();

      // The whole options group is enabled only for a new structure; the per-control states below
      // are set regardless.
      this.groupBox_Options.Enabled = ThisData.ProjectOptions.bNewStructure;
      // The enabling cascades and each step reads the Enabled of the step before, so the line
      // order matters. Example: with Calculations unchecked, DimensionalVerification is disabled,
      // so both radios and then Grouping are disabled even if their boxes are checked.
      this.checkBox_DimensionalVerification.Enabled = this.checkBox_Calculations.Checked && bDimensioningAllowed;
      this.radioButton_Verification.Enabled = this.radioButton_Dimensioning.Enabled = (this.checkBox_DimensionalVerification.Checked && this.checkBox_DimensionalVerification.Enabled) && bDimensioningAllowed;
      this.checkBox_ProfilesGrouping.Enabled = (this.radioButton_Dimensioning.Checked && this.radioButton_Dimensioning.Enabled) && bDimensioningAllowed;

      // The IndexOf checks add the suffix only once over repeated calls and remove it again once
      // dimensioning becomes possible.
      string sText = " (" + Texts.NotSupportedCode + ")";
      if (bDimensioningAllowed == false)
      {
        if (this.checkBox_DimensionalVerification.Text.IndexOf(sText) == -1) this.checkBox_DimensionalVerification.Text += sText;
      }
      else
      {
        if (this.checkBox_DimensionalVerification.Text.IndexOf(sText) >= 0)
          this.checkBox_DimensionalVerification.Text = this.checkBox_DimensionalVerification.Text.Replace(sText, "");
      }

    }
    /// <summary>
    /// Check states are copied back whether or not their controls are enabled. Optimalisation is
    /// taken from the Dimensioning radio alone.
    /// </summary>
    protected override void OnSetttingData()
    {
      base.OnSetttingData();
      this.ThisData.Analysis.BeamDeflection = this.ThisExtension.DFM.GetDataBase("CalBeamDefl");
      this.ThisData.Analysis.ColumnDisplacement = this.ThisExtension.DFM.GetDataBase("CalColumnDisp");
      this.ThisData.Analysis.EavesDisplacement = this.ThisExtension.DFM.GetDataBase("CalEavesDisp");
      this.ThisData.Analysis.OuterFrameColumnsDisplacement = this.ThisExtension.DFM.GetDataBase("CalOuterFrameDisp");
      this.ThisData.Analysis.PurlinsDeflection = this.ThisExtension.DFM.GetDataBase("CalPurlinsDefl");
      this.ThisData.Analysis.SlabBeamDeflection = this.ThisExtension.DFM.GetDataBase("CalSlabBeamDefl");
      this.ThisData.Analysis.Calculations = this.checkBox_Calculations.Checked;
      this.ThisData.Analysis.DimensionalVerification = this.checkBox_DimensionalVerification.Checked;
      this.ThisData.Analysis.Optimalisation = this.radioButton_Dimensioning.Checked;
      this.ThisData.Analysis.Grouping = this.checkBox_ProfilesGrouping.Checked;
    }
    /// <summary>
    /// The base handlers are wired first; the five option controls then report each check change to
    /// DialogBase_NonGeomControlValidated. A second call would attach every handler again.
    /// </summary>
    protected override void ConnectControlValidatedHandlers()
    {
      base.ConnectControlValidatedHandlers();
      this.checkBox_Calculations.CheckedChanged += new EventHandler(DialogBase_NonGeomControlValidated);
      this.checkBox_DimensionalVerification.CheckedChanged += new EventHandler(DialogBase_NonGeomControlValidated);
      this.radioButton_Dimensioning.CheckedChanged += new EventHandler(DialogBase_NonGeomControlValidated);
      this.radioButton_Verification.CheckedChanged += new EventHandler(DialogBase_NonGeomControlValidated);
      this.checkBox_ProfilesGrouping.CheckedChanged += new EventHandler(DialogBase_NonGeomControlValidated);
    }
    /// <summary>
    /// Each edit box is registered as a Fraction unit object with a lower bound of 0.01 on its base
    /// value. These six keys are the ones the setting and reading methods use.
    /// </summary>
    protected override void OnCreateDialog()
    {
      base.OnCreateDialog();
      //Units
      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_BeamParam, "CalBeamDefl", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalBeamDefl", true, 0.01);

      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_PurlinsParams, "CalPurlinsDefl", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalPurlinsDefl", true, 0.01);

      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_ColumnParams, "CalColumnDisp", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalColumnDisp", true, 0.01);

      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_EavesParams, "CalEavesDisp", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalEavesDisp", true, 0.01);

      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_OuterFrameParams, "CalOuterFrameDisp", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalOuterFrameDisp", true, 0.01);

      this.ThisExtension.DFM.AddUnitObject (this.rexEditBox_SlabParams, "CalSlabBeamDefl", Autodesk.REX.Framework.EUnitType.Fraction, 1);
      this.ThisExtension.DFM.SetBaseMinValue("CalSlabBeamDefl", true, 0.01);

      // Handlers are connected only after all six boxes are registered with DFM.
      this.ConnectControlValidatedHandlers();
    }

    private void button_RunCalculations_Click(object sender, EventArgs e)
    {
      // Starts the extension's run with whatever settings it currently holds.
      ThisExtension.Run();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      // The base class disposes of the form's own resources after this class's components.
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogAnalysis));
      groupBox_DesignParams = new GroupBox();
      groupBox_SGUParams = new GroupBox();
      label_SGU_desc6 = new Label();
      label_SGU_desc5 = new Label();
      label_SGU_desc4 = new Label();
      label_SGU_desc3 = new Label();
      label_SGU_desc2 = new Label();
      label_SGU_desc1 = new Label();
      label_BracketsParams = new Label();
      label_OuterFrameParams = new Label();
      label_EavesParams = new Label();
      label_SlabParams = new Label();
      label_ColumnParams = new Label();
      label_BeamParam = new Label();
      rexEditBox_PurlinsParams = new REXEditBox();
      rexEditBox_OuterFrameParams = new REXEditBox();
      rexEditBox_EavesParams = new REXEditBox();
      rexEditBox_SlabParams = new REXEditBox();
      rexEditBox_ColumnParams = new REXEditBox();
      rexEditBox_BeamParam = new REXEditBox();
      groupBox_Options = new GroupBox();
      radioButton_Dimensioning = new RadioButton();
      radioButton_Verification = new RadioButton();
      checkBox_DimensionalVerification = new CheckBox();
      checkBox_Calculations = new CheckBox();
      checkBox_ProfilesGrouping = new CheckBox();
      groupBox_Calculations = new GroupBox();
      button_RunCalculations = new Button();
      groupBox_DesignParams.SuspendLayout();
      groupBox_SGUParams.SuspendLayout();
      groupBox_Options.SuspendLayout();
      groupBox_Calculations.SuspendLayout();
      SuspendLayout();

      groupBox_DesignParams.Controls.Add(groupBox_SGUParams);
      resources.ApplyResources(groupBox_DesignParams, "groupBox_DesignParams");
      groupBox_DesignParams.Name = "groupBox_DesignParams";
      groupBox_DesignParams.TabStop = false;

      groupBox_SGUParams.Controls.Add(label_SGU_desc6);
      groupBox_SGUParams.Controls.Add(label_SGU_desc5);
      groupBox_SGUParams.Controls.Add(label_SGU_desc4);
      groupBox_SGUParams.Controls.Add(label_SGU_desc3);
      groupBox_SGUParams.Controls.Add(label_SGU_desc2);
      groupBox_SGUParams.Controls.Add(label_SGU_desc1);
      groupBox_SGUParams.Controls.Add(label_BracketsParams);
      groupBox_SGUParams.Controls.Add(label_OuterFrameParams);
      groupBox_SGUParams.Controls.Add(label_EavesParams);
      groupBox_SGUParams.Controls.Add(label_SlabParams);
      groupBox_SGUParams.Controls.Add(label_ColumnParams);
      groupBox_SGUParams.Controls.Add(label_BeamParam);
      groupBox_SGUParams.Controls.Add(rexEditBox_PurlinsParams);
      groupBox_SGUParams.Controls.Add(rexEditBox_OuterFrameParams);
      groupBox_SGUParams.Controls.Add(rexEditBox_EavesParams);
      groupBox_SGUParams.Controls.Add(rexEditBox_SlabParams);
      groupBox_SGUParams.Controls.Add(rexEditBox_ColumnParams);
      groupBox_SGUParams.Controls.Add(rexEditBox_BeamParam);
      resources.ApplyResources(groupBox_SGUParams, "groupBox_SGUParams");
      groupBox_SGUParams.Name = "groupBox_SGUParams";
      groupBox_SGUParams.TabStop = false;

      resources.ApplyResources(label_SGU_desc6, "label_SGU_desc6");
      label_SGU_desc6.Name = "label_SGU_desc6";

      resources.ApplyResources(label_SGU_desc5, "label_SGU_desc5");
      label_SGU_desc5.Name = "label_SGU_desc5";

      resources.ApplyResources(label_SGU_desc4, "label_SGU_desc4");
      label_SGU_desc4.Name = "label_SGU_desc4";

      resources.ApplyResources(label_SGU_desc3, "label_SGU_desc3");
      label_SGU_desc3.Name = "label_SGU_desc3";

      resources.ApplyResources(label_SGU_desc2, "label_SGU_desc2");
      label_SGU_desc2.Name = "label_SGU_desc2";

      resources.ApplyResources(label_SGU_desc1, "label_SGU_desc1");
      label_SGU_desc1.Name = "label_SGU_desc1";

      resources.ApplyResources(label_BracketsParams, "label_BracketsParams");
      label_BracketsParams.Name = "label_BracketsParams";

      resources.ApplyResources(label_OuterFrameParams, "label_OuterFrameParams");
      label_OuterFrameParams.Name = "label_OuterFrameParams";

      resources.ApplyResources(label_EavesParams, "label_EavesParams");
      label_EavesParams.Name = "label_EavesParams";

      resources.ApplyResources(label_SlabParams, "label_SlabParams");
      label_SlabParams.Name = "label_SlabParams";

      resources.ApplyResources(label_ColumnParams, "label_ColumnParams");
      label_ColumnParams.Name = "label_ColumnParams";

      resources.ApplyResources(label_BeamParam, "label_BeamParam");
      label_BeamParam.Name = "label_BeamParam";

      rexEditBox_PurlinsParams.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_PurlinsParams.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_PurlinsParams.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_PurlinsParams.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_PurlinsParams.Complex = false;
      rexEditBox_PurlinsParams.ComplexSpaceSeparator = false;
      rexEditBox_PurlinsParams.ComplexUnitOnEnd = false;
      rexEditBox_PurlinsParams.CorrectValue = "";
      rexEditBox_PurlinsParams.DataType = EControlType.Double;
      rexEditBox_PurlinsParams.Epsilon = 0;

      rexEditBox_PurlinsParams.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_PurlinsParams, "rexEditBox_PurlinsParams");
      rexEditBox_PurlinsParams.MaxTokens = 0;
      rexEditBox_PurlinsParams.MinTokens = 0;
      rexEditBox_PurlinsParams.Name = "rexEditBox_PurlinsParams";
      rexEditBox_PurlinsParams.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_PurlinsParams.OriginalTextOnEnter = false;
      rexEditBox_PurlinsParams.RangeMax = 0;
      rexEditBox_PurlinsParams.RangeMin = 0;
      rexEditBox_PurlinsParams.RememberCorrect = false;
      rexEditBox_PurlinsParams.RoundingFractional = EFractialRound.None;
      rexEditBox_PurlinsParams.RoundingIncrement = 1E-08;
      rexEditBox_PurlinsParams.Separator = ".";

      rexEditBox_OuterFrameParams.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_OuterFrameParams.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_OuterFrameParams.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_OuterFrameParams.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_OuterFrameParams.Complex = false;
      rexEditBox_OuterFrameParams.ComplexSpaceSeparator = false;
      rexEditBox_OuterFrameParams.ComplexUnitOnEnd = false;
      rexEditBox_OuterFrameParams.CorrectValue = "";
      rexEditBox_OuterFrameParams.DataType = EControlType.Double;
      rexEditBox_OuterFrameParams.Epsilon = 0;

      rexEditBox_OuterFrameParams.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_OuterFrameParams, "rexEditBox_OuterFrameParams");
      rexEditBox_OuterFrameParams.MaxTokens = 0;
      rexEditBox_OuterFrameParams.MinTokens = 0;
      rexEditBox_OuterFrameParams.Name = "rexEditBox_OuterFrameParams";
      rexEditBox_OuterFrameParams.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_OuterFrameParams.OriginalTextOnEnter = false;
      rexEditBox_OuterFrameParams.RangeMax = 0;
      rexEditBox_OuterFrameParams.RangeMin = 0;
      rexEditBox_OuterFrameParams.RememberCorrect = false;
      rexEditBox_OuterFrameParams.RoundingFractional = EFractialRound.None;
      rexEditBox_OuterFrameParams.RoundingIncrement = 1E-08;
      rexEditBox_OuterFrameParams.Separator = ".";

      rexEditBox_EavesParams.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_EavesParams.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_EavesParams.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_EavesParams.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_EavesParams.Complex = false;
      rexEditBox_EavesParams.ComplexSpaceSeparator = false;
      rexEditBox_EavesParams.ComplexUnitOnEnd = false;
      rexEditBox_EavesParams.CorrectValue = "";
      rexEditBox_EavesParams.DataType = EControlType.Double;
      rexEditBox_EavesParams.Epsilon = 0;

      rexEditBox_EavesParams.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_EavesParams, "rexEditBox_EavesParams");
      rexEditBox_EavesParams.MaxTokens = 0;
      rexEditBox_EavesParams.MinTokens = 0;
      rexEditBox_EavesParams.Name = "rexEditBox_EavesParams";
      rexEditBox_EavesParams.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_EavesParams.OriginalTextOnEnter = false;
      rexEditBox_EavesParams.RangeMax = 0;
      rexEditBox_EavesParams.RangeMin = 0;
      rexEditBox_EavesParams.RememberCorrect = false;
      rexEditBox_EavesParams.RoundingFractional = EFractialRound.None;
      rexEditBox_EavesParams.RoundingIncrement = 1E-08;
      rexEditBox_EavesParams.Separator = ".";

      rexEditBox_SlabParams.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_SlabParams.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_SlabParams.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_SlabParams.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_SlabParams.Complex = false;
      rexEditBox_SlabParams.ComplexSpaceSeparator = false;
      rexEditBox_SlabParams.ComplexUnitOnEnd = false;
      rexEditBox_SlabParams.CorrectValue = "";
      rexEditBox_SlabParams.DataType = EControlType.Double;
      rexEditBox_SlabParams.Epsilon = 0;

      rexEditBox_SlabParams.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_SlabParams, "rexEditBox_SlabParams");
      rexEditBox_SlabParams.MaxTokens = 0;
      rexEditBox_SlabParams.MinTokens = 0;
      rexEditBox_SlabParams.Name = "rexEditBox_SlabParams";
      rexEditBox_SlabParams.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_SlabParams.OriginalTextOnEnter = false;
      rexEditBox_SlabParams.RangeMax = 0;
      rexEditBox_SlabParams.RangeMin = 0;
      rexEditBox_SlabParams.RememberCorrect = false;
      rexEditBox_SlabParams.RoundingFractional = EFractialRound.None;
      rexEditBox_SlabParams.RoundingIncrement = 1E-08;
      rexEditBox_SlabParams.Separator = ".";

      rexEditBox_ColumnParams.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_ColumnParams.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_ColumnParams.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_ColumnParams.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_ColumnParams.Complex = false;
      rexEditBox_ColumnParams.ComplexSpaceSeparator = false;
      rexEditBox_ColumnParams.ComplexUnitOnEnd = false;
      rexEditBox_ColumnParams.CorrectValue = "";
      rexEditBox_ColumnParams.DataType = EControlType.Double;
      rexEditBox_ColumnParams.Epsilon = 0;

      rexEditBox_ColumnParams.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_ColumnParams, "rexEditBox_ColumnParams");
      rexEditBox_ColumnParams.MaxTokens = 0;
      rexEditBox_ColumnParams.MinTokens = 0;
      rexEditBox_ColumnParams.Name = "rexEditBox_ColumnParams";
      rexEditBox_ColumnParams.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_ColumnParams.OriginalTextOnEnter = false;
      rexEditBox_ColumnParams.RangeMax = 0;
      rexEditBox_ColumnParams.RangeMin = 0;
      rexEditBox_ColumnParams.RememberCorrect = false;
      rexEditBox_ColumnParams.RoundingFractional = EFractialRound.None;
      rexEditBox_ColumnParams.RoundingIncrement = 1E-08;
      rexEditBox_ColumnParams.Separator = ".";

      rexEditBox_BeamParam.BackColor = System.Drawing.SystemColors.Window;
      rexEditBox_BeamParam.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
      rexEditBox_BeamParam.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
      rexEditBox_BeamParam.ColorBackgroundStandard = System.Drawing.Color.LightGray;
      rexEditBox_BeamParam.Complex = false;
      rexEditBox_BeamParam.ComplexSpaceSeparator = false;
      rexEditBox_BeamParam.ComplexUnitOnEnd = false;
      rexEditBox_BeamParam.CorrectValue = "";
      rexEditBox_BeamParam.DataType = EControlType.Double;
      rexEditBox_BeamParam.Epsilon = 0;

      rexEditBox_BeamParam.InvalidCharacters = "";
      resources.ApplyResources(rexEditBox_BeamParam, "rexEditBox_BeamParam");
      rexEditBox_BeamParam.MaxTokens = 0;
      rexEditBox_BeamParam.MinTokens = 0;
      rexEditBox_BeamParam.Name = "rexEditBox_BeamParam";
      rexEditBox_BeamParam.OnDisableAction = EOnDisable.RoundNumber;
      rexEditBox_BeamParam.OriginalTextOnEnter = false;
      rexEditBox_BeamParam.RangeMax = 0;
      rexEditBox_BeamParam.RangeMin = 0;
      rexEditBox_BeamParam.RememberCorrect = false;
      rexEditBox_BeamParam.RoundingFractional = EFractialRound.None;
      rexEditBox_BeamParam.RoundingIncrement = 1E-08;
      rexEditBox_BeamParam.Separator = ".";

      groupBox_Options.Controls.Add(radioButton_Dimensioning);
      groupBox_Options.Controls.Add(radioButton_Verification);
      groupBox_Options.Controls.Add(checkBox_DimensionalVerification);
      groupBox_Options.Controls.Add(checkBox_Calculations);
      groupBox_Options.Controls.Add(checkBox_ProfilesGrouping);
      resources.ApplyResources(groupBox_Options, "groupBox_Options");
      groupBox_Options.Name = "groupBox_Options";
      groupBox_Options.TabStop = false;

      resources.ApplyResources(radioButton_Dimensioning, "radioButton_Dimensioning");
      radioButton_Dimensioning.Name = "radioButton_Dimensioning";
      radioButton_Dimensioning.TabStop = true;
      radioButton_Dimensioning.UseVisualStyleBackColor = true;

      resources.ApplyResources(radioButton_Verification, "radioButton_Verification");
      radioButton_Verification.Name = "radioButton_Verification";
      radioButton_Verification.TabStop = true;
      radioButton_Verification.UseVisualStyleBackColor = true;

      resources.ApplyResources(checkBox_DimensionalVerification, "checkBox_DimensionalVerification");
      checkBox_DimensionalVerification.Name = "checkBox_DimensionalVerification";
      checkBox_DimensionalVerification.UseVisualStyleBackColor = true;

      resources.ApplyResources(checkBox_Calculations, "checkBox_Calculations");
      checkBox_Calculations.Name = "checkBox_Calculations";
      checkBox_Calculations.UseVisualStyleBackColor = true;

      resources.ApplyResources(checkBox_ProfilesGrouping, "checkBox_ProfilesGrouping");
      checkBox_ProfilesGrouping.Name = "checkBox_ProfilesGrouping";
      checkBox_ProfilesGrouping.UseVisualStyleBackColor = true;

      groupBox_Calculations.Controls.Add(button_RunCalculations);
      resources.ApplyResources(groupBox_Calculations, "groupBox_Calculations");
      groupBox_Calculations.Name = "groupBox_Calculations";
      groupBox_Calculations.TabStop = false;

      resources.ApplyResources(button_RunCalculations, "button_RunCalculations");
      button_RunCalculations.Name = "button_RunCalculations";
      button_RunCalculations.UseVisualStyleBackColor = true;
      button_RunCalculations.Click += new EventHandler(button_RunCalculations_Click);
      resources.ApplyResources(this, "$this");
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(groupBox_Calculations);
      Controls.Add(groupBox_Options);
      Controls.Add(groupBox_DesignParams);
      Name = "DialogAnalysis";
      groupBox_DesignParams.ResumeLayout(false);
      groupBox_SGUParams.ResumeLayout(false);
      groupBox_SGUParams.PerformLayout();
      groupBox_Options.ResumeLayout(false);
      groupBox_Options.PerformLayout();
      groupBox_Calculations.ResumeLayout(false);
      ResumeLayout(false);
    }
    #endregion

  }
}
