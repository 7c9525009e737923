/*
 * Per-bay dialog for brackets: four check boxes choose which bracket kinds a bay has, and four
 * group boxes each hold two length edit boxes for one kind. OnCreateDialog registers every edit
 * box with the extension's DFM under a string key. OnSettingDialog pushes ThisBay.Brackets into
 * the check boxes and into DFM by those keys, and OnSetttingData pulls them back the same way.
 * UpdateGray derives which check boxes and group boxes are enabled from the bay's truss, outer
 * frame, roof, eaves and slab settings. The eight keys must be spelled identically in the
 * AddUnitObject, SetDataBase and GetDataBase calls, or a value is lost in one direction.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Autodesk.REX.Framework;
using REX.Controls.Forms;
using REXIndexLabel = REX.Common.Engine.Controls.REXIndexLabel;
using REX.DalbeLia.Main;
using REX.Controls.Common;


namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// ThisBay, ThisExtension, PresentationControl, controlPresentation and baySelectorControl are
    /// not declared here and come from DialogForBayBase.
    /// </summary>
    internal class DialogBrackets : DialogForBayBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox groupBox_BracketType;
        private System.Windows.Forms.GroupBox groupBox_BracketBeam;
        private System.Windows.Forms.CheckBox checkBox_BracketCrane;
        private System.Windows.Forms.CheckBox checkBox_BracketBeam;
        private System.Windows.Forms.CheckBox checkBox_BracketEaves;
        private System.Windows.Forms.CheckBox checkBox_BracketSlab;
        /// <summary>
        /// Each group box holds one pair of labels and one pair of edit boxes; the edit boxes are
        /// read and written only through DFM keys equal to their name suffix.
        /// </summary>
        private REXIndexLabel label_BBC;
        private REXIndexLabel label_HBC;
        private REXEditBox rexEditBox_BBC;
        private REXEditBox rexEditBox_HBC;
        private System.Windows.Forms.GroupBox groupBox_Crane;
        private REXIndexLabel label_BBR;
        private REXIndexLabel label_HBR;
        private REXEditBox rexEditBox_BBR;
        private REXEditBox rexEditBox_HBR;
        private System.Windows.Forms.GroupBox groupBox_BracketSlab;
        private REXIndexLabel label_BBS;
        private REXIndexLabel label_HBS;
        private REXEditBox rexEditBox_BBS;
        private REXEditBox rexEditBox_HBS;
        private System.Windows.Forms.GroupBox groupBox_BracketEaves;
        private REXIndexLabel label_BBE;
        private REXIndexLabel label_HBE;
        private REXEditBox rexEditBox_BBE;
        private REXEditBox rexEditBox_HBE;

        public DialogBrackets(REX.Common.REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Copies the dialog into the bay. The Checked values are saved whether or not the box is
        /// enabled, so a greyed check box keeps its earlier choice. The lengths are fetched from
        /// DFM by key rather than parsed from the edit box text, so this relies on the registration
        /// done in OnCreateDialog.
        /// </summary>
        protected override void OnSetttingData()
        {
            base.OnSetttingData();
            ThisBay.Brackets.BracketBeam = checkBox_BracketBeam.Checked;
            ThisBay.Brackets.BracketCrane = checkBox_BracketCrane.Checked;
            ThisBay.Brackets.BracketEaves = checkBox_BracketEaves.Checked;
            ThisBay.Brackets.BracketSlab = checkBox_BracketSlab.Checked;
            ThisBay.Brackets.HBC = ThisExtension.DFM.GetDataBase("HBC");
            ThisBay.Brackets.HBR = ThisExtension.DFM.GetDataBase("HBR");
            ThisBay.Brackets.HBS = ThisExtension.DFM.GetDataBase("HBS");
            ThisBay.Brackets.HBE = ThisExtension.DFM.GetDataBase("HBE");
            ThisBay.Brackets.BBC = ThisExtension.DFM.GetDataBase("BBC");
            ThisBay.Brackets.BBR = ThisExtension.DFM.GetDataBase("BBR");
            ThisBay.Brackets.BBS = ThisExtension.DFM.GetDataBase("BBS");
            ThisBay.Brackets.BBE = ThisExtension.DFM.GetDataBase("BBE");
        }
        /// <summary>
        /// Loads the bay into the dialog. Assigning Checked raises CheckedChanged only when the
        /// value actually changes, so UpdateGray is called explicitly at the end to settle the
        /// enabled state even when no box changed.
        /// </summary>
        protected override void OnSettingDialog(SetDialogSuppress suppression)
        {
            base.OnSettingDialog(suppression);
            checkBox_BracketBeam.Checked = ThisBay.Brackets.BracketBeam;
            checkBox_BracketCrane.Checked = ThisBay.Brackets.BracketCrane;
            checkBox_BracketEaves.Checked = ThisBay.Brackets.BracketEaves;
            checkBox_BracketSlab.Checked = ThisBay.Brackets.BracketSlab;
            ThisExtension.DFM.SetDataBase("HBC", ThisBay.Brackets.HBC);
            ThisExtension.DFM.SetDataBase("HBR", ThisBay.Brackets.HBR);
            ThisExtension.DFM.SetDataBase("HBS", ThisBay.Brackets.HBS);
            ThisExtension.DFM.SetDataBase("HBE", ThisBay.Brackets.HBE);
            ThisExtension.DFM.SetDataBase("BBC", ThisBay.Brackets.BBC);
            ThisExtension.DFM.SetDataBase("BBR", ThisBay.Brackets.BBR);
            ThisExtension.DFM.SetDataBase("BBS", ThisBay.Brackets.BBS);
            ThisExtension.DFM.SetDataBase("BBE", ThisBay.Brackets.BBE);
            UpdateGray();
        }
        /// <summary>
        /// Recomputes the enabled state of all eight containers. When the bay is not referencing,
        /// the dialog is enabled first so the per-control flags take effect; when it is
        /// referencing, the whole dialog is disabled again at the end, overriding every flag set
        /// here.
        /// </summary>
        private void UpdateGray()
        {
            if (!ThisBay.IsReferencing) EnableDialog();
            // Beam brackets are allowed when the bay has no truss or its outer frame type has no
            // truss; for example, a bay with a truss and a trussed frame greys out this box.
            checkBox_BracketBeam.Enabled =
                ThisBay.Truss.Truss == TrussParams.TrussType.none ||
                !OuterFrames.HasTruss(ThisBay.OuterFrame.FrameType);
            checkBox_BracketEaves.Enabled =
                ThisBay.Eaves.LEaveEnabled || ThisBay.Eaves.REaveEnabled;
            // Crane brackets need the same truss condition as beams, plus a roof type other than
            // singleRoof.
            checkBox_BracketCrane.Enabled =
                ThisBay.Geometry2D.Roof != RoofType.singleRoof &&
                (ThisBay.Truss.Truss == TrussParams.TrussType.none ||
                !OuterFrames.HasTruss(ThisBay.OuterFrame.FrameType));
            checkBox_BracketSlab.Enabled = ThisBay.Slab.slabKind != SlabParams.SlabKind.none;

            // A group box of dimensions is usable only when its check box is both ticked and
            // enabled, so a ticked but greyed kind cannot be edited.
            groupBox_BracketBeam.Enabled = checkBox_BracketBeam.Checked && checkBox_BracketBeam.Enabled;
            groupBox_BracketEaves.Enabled = checkBox_BracketEaves.Checked && checkBox_BracketEaves.Enabled;
            groupBox_Crane.Enabled = checkBox_BracketCrane.Checked && checkBox_BracketCrane.Enabled;
            groupBox_BracketSlab.Enabled = checkBox_BracketSlab.Checked && checkBox_BracketSlab.Enabled;
            if (ThisBay.IsReferencing) DisableDialog();
        }

        /// <summary>
        /// Binds each edit box to its DFM key as a length and gives every key a lower bound of
        /// 0.01, so the stored values are checked by DFM rather than by the edit boxes' own
        /// RangeMin/RangeMax, which are left at 0.
        /// </summary>
        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();
            ThisExtension.DFM.AddUnitObject(rexEditBox_HBC, "HBC", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HBR, "HBR", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HBS, "HBS", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HBE, "HBE", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BBC, "BBC", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BBR, "BBR", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BBS, "BBS", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BBE, "BBE", EUnitType.Length, 1);
            ThisExtension.DFM.SetBaseMinValue("HBC", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HBR", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HBS", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HBE", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BBC", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BBR", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BBS", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BBE", true, 0.01);
            PresentationControl.Image = Other.Images.LayoutBracketrs;
        }

        /// <summary>
        /// Adds a second subscriber to each check box's CheckedChanged on top of
        /// checkBox_CheckedChanged from InitializeComponent, so every toggle both regreys the
        /// dialog and reaches DialogBase_GeomControlValidated.
        /// </summary>
        protected override void ConnectControlValidatedHandlers()
        {
            base.ConnectControlValidatedHandlers();
            
            checkBox_BracketBeam.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_BracketCrane.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_BracketEaves.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_BracketSlab.CheckedChanged += DialogBase_GeomControlValidated;
        }

        /// <summary>
        /// Shared by all four check boxes; it also runs on programmatic changes made in
        /// OnSettingDialog.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            UpdateGray();
        }

  
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only when a container was created and only on an explicit
            // Dispose, not from the finalizer path.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogBrackets));
            this.groupBox_BracketType = new System.Windows.Forms.GroupBox();
            this.checkBox_BracketEaves = new System.Windows.Forms.CheckBox();
            this.checkBox_BracketSlab = new System.Windows.Forms.CheckBox();
            this.checkBox_BracketCrane = new System.Windows.Forms.CheckBox();
            this.checkBox_BracketBeam = new System.Windows.Forms.CheckBox();
            this.groupBox_BracketBeam = new System.Windows.Forms.GroupBox();
            this.label_BBC = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HBC = new REX.Common.Engine.Controls.REXIndexLabel();
            this.rexEditBox_BBC = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HBC = new REX.Controls.Forms.REXEditBox();
            this.groupBox_Crane = new System.Windows.Forms.GroupBox();
            this.label_BBR = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HBR = new REX.Common.Engine.Controls.REXIndexLabel();
            this.rexEditBox_BBR = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HBR = new REX.Controls.Forms.REXEditBox();
            this.groupBox_BracketSlab = new System.Windows.Forms.GroupBox();
            this.label_BBS = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HBS = new REX.Common.Engine.Controls.REXIndexLabel();
            this.rexEditBox_BBS = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HBS = new REX.Controls.Forms.REXEditBox();
            this.groupBox_BracketEaves = new System.Windows.Forms.GroupBox();
            this.label_BBE = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HBE = new REX.Common.Engine.Controls.REXIndexLabel();
            this.rexEditBox_BBE = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HBE = new REX.Controls.Forms.REXEditBox();
            this.groupBox_BracketType.SuspendLayout();
            this.groupBox_BracketBeam.SuspendLayout();
            this.groupBox_Crane.SuspendLayout();
            this.groupBox_BracketSlab.SuspendLayout();
            this.groupBox_BracketEaves.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlPresentation
            // 
            resources.ApplyResources(this.controlPresentation, "controlPresentation");
            // 
            // groupBox_BracketType
            // 
            this.groupBox_BracketType.Controls.Add(this.checkBox_BracketEaves);
            this.groupBox_BracketType.Controls.Add(this.checkBox_BracketSlab);
            this.groupBox_BracketType.Controls.Add(this.checkBox_BracketCrane);
            this.groupBox_BracketType.Controls.Add(this.checkBox_BracketBeam);
            resources.ApplyResources(this.groupBox_BracketType, "groupBox_BracketType");
            this.groupBox_BracketType.Name = "groupBox_BracketType";
            this.groupBox_BracketType.TabStop = false;
            // 
            // checkBox_BracketEaves
            // 
            resources.ApplyResources(this.checkBox_BracketEaves, "checkBox_BracketEaves");
            this.checkBox_BracketEaves.Name = "checkBox_BracketEaves";
            this.checkBox_BracketEaves.UseVisualStyleBackColor = true;
            this.checkBox_BracketEaves.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_BracketSlab
            // 
            resources.ApplyResources(this.checkBox_BracketSlab, "checkBox_BracketSlab");
            this.checkBox_BracketSlab.Name = "checkBox_BracketSlab";
            this.checkBox_BracketSlab.UseVisualStyleBackColor = true;
            this.checkBox_BracketSlab.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_BracketCrane
            // 
            resources.ApplyResources(this.checkBox_BracketCrane, "checkBox_BracketCrane");
            this.checkBox_BracketCrane.Name = "checkBox_BracketCrane";
            this.checkBox_BracketCrane.UseVisualStyleBackColor = true;
            this.checkBox_BracketCrane.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // checkBox_BracketBeam
            // 
            resources.ApplyResources(this.checkBox_BracketBeam, "checkBox_BracketBeam");
            this.checkBox_BracketBeam.Name = "checkBox_BracketBeam";
            this.checkBox_BracketBeam.UseVisualStyleBackColor = true;
            this.checkBox_BracketBeam.CheckedChanged += new System.EventHandler(this.checkBox_CheckedChanged);
            // 
            // groupBox_BracketBeam
            // 
            this.groupBox_BracketBeam.Controls.Add(this.label_BBC);
            this.groupBox_BracketBeam.Controls.Add(this.label_HBC);
            this.groupBox_BracketBeam.Controls.Add(this.rexEditBox_BBC);
            this.groupBox_BracketBeam.Controls.Add(this.rexEditBox_HBC);
            resources.ApplyResources(this.groupBox_BracketBeam, "groupBox_BracketBeam");
            this.groupBox_BracketBeam.Name = "groupBox_BracketBeam";
            this.groupBox_BracketBeam.TabStop = false;
            // 
            // label_BBC
            // 
            this.label_BBC.IndexCoeff = 0.9D;
            this.label_BBC.LeftAlign = true;
            resources.ApplyResources(this.label_BBC, "label_BBC");
            this.label_BBC.Name = "label_BBC";
            // 
            // label_HBC
            // 
            this.label_HBC.IndexCoeff = 0.9D;
            this.label_HBC.LeftAlign = true;
            resources.ApplyResources(this.label_HBC, "label_HBC");
            this.label_HBC.Name = "label_HBC";
            // 
            // rexEditBox_BBC
            // 
            this.rexEditBox_BBC.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBC.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_BBC.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBC.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_BBC.Complex = false;
            this.rexEditBox_BBC.ComplexSpaceSeparator = false;
            this.rexEditBox_BBC.ComplexUnitOnEnd = false;
            this.rexEditBox_BBC.CorrectValue = "";
            this.rexEditBox_BBC.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_BBC.Epsilon = 0D;
            this.rexEditBox_BBC.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_BBC, "rexEditBox_BBC");
            this.rexEditBox_BBC.MaxTokens = 0;
            this.rexEditBox_BBC.MinTokens = 0;
            this.rexEditBox_BBC.Name = "rexEditBox_BBC";
            this.rexEditBox_BBC.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_BBC.OriginalTextOnEnter = false;
            this.rexEditBox_BBC.RangeMax = 0D;
            this.rexEditBox_BBC.RangeMin = 0D;
            this.rexEditBox_BBC.RememberCorrect = true;
            this.rexEditBox_BBC.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_BBC.RoundingIncrement = 1E-08D;
            this.rexEditBox_BBC.Separator = ".";
            // 
            // rexEditBox_HBC
            // 
            this.rexEditBox_HBC.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBC.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HBC.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBC.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HBC.Complex = false;
            this.rexEditBox_HBC.ComplexSpaceSeparator = false;
            this.rexEditBox_HBC.ComplexUnitOnEnd = false;
            this.rexEditBox_HBC.CorrectValue = "";
            this.rexEditBox_HBC.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HBC.Epsilon = 0D;
            this.rexEditBox_HBC.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HBC, "rexEditBox_HBC");
            this.rexEditBox_HBC.MaxTokens = 0;
            this.rexEditBox_HBC.MinTokens = 0;
            this.rexEditBox_HBC.Name = "rexEditBox_HBC";
            this.rexEditBox_HBC.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_HBC.OriginalTextOnEnter = false;
            this.rexEditBox_HBC.RangeMax = 0D;
            this.rexEditBox_HBC.RangeMin = 0D;
            this.rexEditBox_HBC.RememberCorrect = true;
            this.rexEditBox_HBC.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HBC.RoundingIncrement = 1E-08D;
            this.rexEditBox_HBC.Separator = ".";
            // 
            // groupBox_Crane
            // 
            this.groupBox_Crane.Controls.Add(this.label_BBR);
            this.groupBox_Crane.Controls.Add(this.label_HBR);
            this.groupBox_Crane.Controls.Add(this.rexEditBox_BBR);
            this.groupBox_Crane.Controls.Add(this.rexEditBox_HBR);
            resources.ApplyResources(this.groupBox_Crane, "groupBox_Crane");
            this.groupBox_Crane.Name = "groupBox_Crane";
            this.groupBox_Crane.TabStop = false;
            // 
            // label_BBR
            // 
            this.label_BBR.IndexCoeff = 0.9D;
            this.label_BBR.LeftAlign = true;
            resources.ApplyResources(this.label_BBR, "label_BBR");
            this.label_BBR.Name = "label_BBR";
            // 
            // label_HBR
            // 
            this.label_HBR.IndexCoeff = 0.9D;
            this.label_HBR.LeftAlign = true;
            resources.ApplyResources(this.label_HBR, "label_HBR");
            this.label_HBR.Name = "label_HBR";
            // 
            // rexEditBox_BBR
            // 
            this.rexEditBox_BBR.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_BBR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_BBR.Complex = false;
            this.rexEditBox_BBR.ComplexSpaceSeparator = false;
            this.rexEditBox_BBR.ComplexUnitOnEnd = false;
            this.rexEditBox_BBR.CorrectValue = "";
            this.rexEditBox_BBR.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_BBR.Epsilon = 0D;
            this.rexEditBox_BBR.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_BBR, "rexEditBox_BBR");
            this.rexEditBox_BBR.MaxTokens = 0;
            this.rexEditBox_BBR.MinTokens = 0;
            this.rexEditBox_BBR.Name = "rexEditBox_BBR";
            this.rexEditBox_BBR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_BBR.OriginalTextOnEnter = false;
            this.rexEditBox_BBR.RangeMax = 0D;
            this.rexEditBox_BBR.RangeMin = 0D;
            this.rexEditBox_BBR.RememberCorrect = true;
            this.rexEditBox_BBR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_BBR.RoundingIncrement = 1E-08D;
            this.rexEditBox_BBR.Separator = ".";
            // 
            // rexEditBox_HBR
            // 
            this.rexEditBox_HBR.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HBR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HBR.Complex = false;
            this.rexEditBox_HBR.ComplexSpaceSeparator = false;
            this.rexEditBox_HBR.ComplexUnitOnEnd = false;
            this.rexEditBox_HBR.CorrectValue = "";
            this.rexEditBox_HBR.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HBR.Epsilon = 0D;
            this.rexEditBox_HBR.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HBR, "rexEditBox_HBR");
            this.rexEditBox_HBR.MaxTokens = 0;
            this.rexEditBox_HBR.MinTokens = 0;
            this.rexEditBox_HBR.Name = "rexEditBox_HBR";
            this.rexEditBox_HBR.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_HBR.OriginalTextOnEnter = false;
            this.rexEditBox_HBR.RangeMax = 0D;
            this.rexEditBox_HBR.RangeMin = 0D;
            this.rexEditBox_HBR.RememberCorrect = true;
            this.rexEditBox_HBR.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HBR.RoundingIncrement = 1E-08D;
            this.rexEditBox_HBR.Separator = ".";
            // 
            // groupBox_BracketSlab
            // 
            this.groupBox_BracketSlab.Controls.Add(this.label_BBS);
            this.groupBox_BracketSlab.Controls.Add(this.label_HBS);
            this.groupBox_BracketSlab.Controls.Add(this.rexEditBox_BBS);
            this.groupBox_BracketSlab.Controls.Add(this.rexEditBox_HBS);
            resources.ApplyResources(this.groupBox_BracketSlab, "groupBox_BracketSlab");
            this.groupBox_BracketSlab.Name = "groupBox_BracketSlab";
            this.groupBox_BracketSlab.TabStop = false;
            // 
            // label_BBS
            // 
            this.label_BBS.IndexCoeff = 0.9D;
            this.label_BBS.LeftAlign = true;
            resources.ApplyResources(this.label_BBS, "label_BBS");
            this.label_BBS.Name = "label_BBS";
            // 
            // label_HBS
            // 
            this.label_HBS.IndexCoeff = 0.9D;
            this.label_HBS.LeftAlign = true;
            resources.ApplyResources(this.label_HBS, "label_HBS");
            this.label_HBS.Name = "label_HBS";
            // 
            // rexEditBox_BBS
            // 
            this.rexEditBox_BBS.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBS.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_BBS.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBS.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_BBS.Complex = false;
            this.rexEditBox_BBS.ComplexSpaceSeparator = false;
            this.rexEditBox_BBS.ComplexUnitOnEnd = false;
            this.rexEditBox_BBS.CorrectValue = "";
            this.rexEditBox_BBS.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_BBS.Epsilon = 0D;
            this.rexEditBox_BBS.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_BBS, "rexEditBox_BBS");
            this.rexEditBox_BBS.MaxTokens = 0;
            this.rexEditBox_BBS.MinTokens = 0;
            this.rexEditBox_BBS.Name = "rexEditBox_BBS";
            this.rexEditBox_BBS.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_BBS.OriginalTextOnEnter = false;
            this.rexEditBox_BBS.RangeMax = 0D;
            this.rexEditBox_BBS.RangeMin = 0D;
            this.rexEditBox_BBS.RememberCorrect = true;
            this.rexEditBox_BBS.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_BBS.RoundingIncrement = 1E-08D;
            this.rexEditBox_BBS.Separator = ".";
            // 
            // rexEditBox_HBS
            // 
            this.rexEditBox_HBS.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBS.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HBS.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBS.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HBS.Complex = false;
            this.rexEditBox_HBS.ComplexSpaceSeparator = false;
            this.rexEditBox_HBS.ComplexUnitOnEnd = false;
            this.rexEditBox_HBS.CorrectValue = "";
            this.rexEditBox_HBS.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HBS.Epsilon = 0D;
            this.rexEditBox_HBS.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HBS, "rexEditBox_HBS");
            this.rexEditBox_HBS.MaxTokens = 0;
            this.rexEditBox_HBS.MinTokens = 0;
            this.rexEditBox_HBS.Name = "rexEditBox_HBS";
            this.rexEditBox_HBS.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_HBS.OriginalTextOnEnter = false;
            this.rexEditBox_HBS.RangeMax = 0D;
            this.rexEditBox_HBS.RangeMin = 0D;
            this.rexEditBox_HBS.RememberCorrect = true;
            this.rexEditBox_HBS.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HBS.RoundingIncrement = 1E-08D;
            this.rexEditBox_HBS.Separator = ".";
            // 
            // groupBox_BracketEaves
            // 
            this.groupBox_BracketEaves.Controls.Add(this.label_BBE);
            this.groupBox_BracketEaves.Controls.Add(this.label_HBE);
            this.groupBox_BracketEaves.Controls.Add(this.rexEditBox_BBE);
            this.groupBox_BracketEaves.Controls.Add(this.rexEditBox_HBE);
            resources.ApplyResources(this.groupBox_BracketEaves, "groupBox_BracketEaves");
            this.groupBox_BracketEaves.Name = "groupBox_BracketEaves";
            this.groupBox_BracketEaves.TabStop = false;
            // 
            // label_BBE
            // 
            this.label_BBE.IndexCoeff = 0.9D;
            this.label_BBE.LeftAlign = true;
            resources.ApplyResources(this.label_BBE, "label_BBE");
            this.label_BBE.Name = "label_BBE";
            // 
            // label_HBE
            // 
            this.label_HBE.IndexCoeff = 0.9D;
            this.label_HBE.LeftAlign = true;
            resources.ApplyResources(this.label_HBE, "label_HBE");
            this.label_HBE.Name = "label_HBE";
            // 
            // rexEditBox_BBE
            // 
            this.rexEditBox_BBE.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBE.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_BBE.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_BBE.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_BBE.Complex = false;
            this.rexEditBox_BBE.ComplexSpaceSeparator = false;
            this.rexEditBox_BBE.ComplexUnitOnEnd = false;
            this.rexEditBox_BBE.CorrectValue = "";
            this.rexEditBox_BBE.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_BBE.Epsilon = 0D;
            this.rexEditBox_BBE.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_BBE, "rexEditBox_BBE");
            this.rexEditBox_BBE.MaxTokens = 0;
            this.rexEditBox_BBE.MinTokens = 0;
            this.rexEditBox_BBE.Name = "rexEditBox_BBE";
            this.rexEditBox_BBE.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_BBE.OriginalTextOnEnter = false;
            this.rexEditBox_BBE.RangeMax = 0D;
            this.rexEditBox_BBE.RangeMin = 0D;
            this.rexEditBox_BBE.RememberCorrect = true;
            this.rexEditBox_BBE.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_BBE.RoundingIncrement = 1E-08D;
            this.rexEditBox_BBE.Separator = ".";
            // 
            // rexEditBox_HBE
            // 
            this.rexEditBox_HBE.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBE.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HBE.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HBE.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HBE.Complex = false;
            this.rexEditBox_HBE.ComplexSpaceSeparator = false;
            this.rexEditBox_HBE.ComplexUnitOnEnd = false;
            this.rexEditBox_HBE.CorrectValue = "";
            this.rexEditBox_HBE.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HBE.Epsilon = 0D;
            this.rexEditBox_HBE.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HBE, "rexEditBox_HBE");
            this.rexEditBox_HBE.MaxTokens = 0;
            this.rexEditBox_HBE.MinTokens = 0;
            this.rexEditBox_HBE.Name = "rexEditBox_HBE";
            this.rexEditBox_HBE.OnDisableAction = REX.Controls.Common.EOnDisable.LeaveText;
            this.rexEditBox_HBE.OriginalTextOnEnter = false;
            this.rexEditBox_HBE.RangeMax = 0D;
            this.rexEditBox_HBE.RangeMin = 0D;
            this.rexEditBox_HBE.RememberCorrect = true;
            this.rexEditBox_HBE.RoundingFractional = REX.Controls.Common.EFractialRound.None;
            this.rexEditBox_HBE.RoundingIncrement = 1E-08D;
            this.rexEditBox_HBE.Separator = ".";
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_BracketEaves);
            this.Controls.Add(this.groupBox_BracketSlab);
            this.Controls.Add(this.groupBox_Crane);
            this.Controls.Add(this.groupBox_BracketBeam);
            this.Controls.Add(this.groupBox_BracketType);
            this.Name = "DialogBrackets";
            this.Controls.SetChildIndex(this.controlPresentation, 0);
            this.Controls.SetChildIndex(this.baySelectorControl, 0);
            this.Controls.SetChildIndex(this.groupBox_BracketType, 0);
            this.Controls.SetChildIndex(this.groupBox_BracketBeam, 0);
            this.Controls.SetChildIndex(this.groupBox_Crane, 0);
            this.Controls.SetChildIndex(this.groupBox_BracketSlab, 0);
            this.Controls.SetChildIndex(this.groupBox_BracketEaves, 0);
            this.groupBox_BracketType.ResumeLayout(false);
            this.groupBox_BracketType.PerformLayout();
            this.groupBox_BracketBeam.ResumeLayout(false);
            this.groupBox_BracketBeam.PerformLayout();
            this.groupBox_Crane.ResumeLayout(false);
            this.groupBox_Crane.PerformLayout();
            this.groupBox_BracketSlab.ResumeLayout(false);
            this.groupBox_BracketSlab.PerformLayout();
            this.groupBox_BracketEaves.ResumeLayout(false);
            this.groupBox_BracketEaves.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
