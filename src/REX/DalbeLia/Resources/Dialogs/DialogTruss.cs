/*
 * Edits one bay's truss: its type, the chord and connection options, the height and count values,
 * the section and material for each member group, and the corner the beams start from.
 * OnCreateDialog ties each edit box to a string key in ThisExtension.DFM, with a unit type and,
 * for some, a lower limit. OnSettingDialog copies ThisBay.Truss into the controls and those keys,
 * then greys controls through UpdateGray. OnSetttingData reads them all back into ThisBay.Truss.
 * Changes to the check boxes, radio buttons and combo box go to DialogBase_GeomControlValidated.
 */
using REX.DalbeLia.Resources.Other;
using System;
using System.Windows.Forms;
using REX.Common.Engine.Controls;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Page for the truss settings, built on DialogForBayBase, which supplies ThisBay,
    /// ThisExtension and the presentation picture.
    /// </summary>
    class DialogTruss : DialogForBayBase
    {
        /// <summary>
        /// The base constructor takes the extension and both titles before InitializeComponent
        /// creates this page's own controls.
        /// </summary>
        public DialogTruss(REX.Common.REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle)
        {
            InitializeComponent();
        }

        /// <summary>
        /// Writes control values into ThisBay.Truss after the base class has stored its own data.
        /// </summary>
        protected override void OnSetttingData()
        {
            base.OnSetttingData();

            // Needs a selected item; each item's Tag holds the TrussType given to it in
            // OnSettingDialog.
            ThisBay.Truss.Truss = (TrussParams.TrussType)((ImageComboItem)comboBoxImage_Truss.SelectedItem).Tag;
            ThisBay.Truss.ContinousChord = checkBox_ContinousChord.Checked;
            ThisBay.Truss.ReleasedConn = checkBox_RealeasedConnections.Checked;

            // Dimension values come from the DFM store under the keys bound to edit boxes in
            // OnCreateDialog, not from the boxes directly.
            ThisBay.Truss.HT = ThisExtension.DFM.GetDataBase("HT");
            ThisBay.Truss.HTD = ThisExtension.DFM.GetDataBase("HTD");
            ThisBay.Truss.HTL = ThisExtension.DFM.GetDataBase("HTL");
            ThisBay.Truss.HTR = ThisExtension.DFM.GetDataBase("HTR");
            // The int cast drops any fraction, so a stored 2.9 becomes 2.
            ThisBay.Truss.LpL = (int)ThisExtension.DFM.GetDataBase("LpL");
            ThisBay.Truss.LpR = (int)ThisExtension.DFM.GetDataBase("LpR");

            ThisBay.Truss.LChordSectMat.Value = controlSectMat_ChordsLower.SectMaterData;
            ThisBay.Truss.UChordSectMat.Value = controlSectMat_ChordsUpper.SectMaterData;
            ThisBay.Truss.BeamTrussSectMat.Value = controlSectMat_Beams.SectMaterData;
            ThisBay.Truss.ColumnSectMat.Value = controlSectMat_Columns.SectMaterData;

            // Any state other than LowerLeft checked, including neither button checked, gives
            // upper.
            if (radioButton_LowerLeft.Checked)
            {
                ThisBay.Truss.Begin = TrussParams.BTStart.lower;
            }
            else
            {
                ThisBay.Truss.Begin = TrussParams.BTStart.upper;
            }


            // With no truss, the two frame types that carry a truss fall back to their plain
            // forms, type3Truss to type3 and noneTruss to none; other frame types stay as they
            // are.
            if (ThisBay.Truss.Truss == TrussParams.TrussType.none)
            {
                if (ThisBay.OuterFrame.FrameType == Main.OuterFrames.OuterFrameType.type3Truss) ThisBay.OuterFrame.FrameType = Main.OuterFrames.OuterFrameType.type3;
                if (ThisBay.OuterFrame.FrameType == Main.OuterFrames.OuterFrameType.noneTruss) ThisBay.OuterFrame.FrameType = Main.OuterFrames.OuterFrameType.none;
            }
        }

        /// <summary>
        /// Fills the controls from ThisBay.Truss after the base class has filled its own.
        /// </summary>
        protected override void OnSettingDialog(SetDialogSuppress suppression)
        {
            base.OnSettingDialog(suppression);

            // The list is rebuilt on every call because its contents depend on the roof type.
            comboBoxImage_Truss.Items.Clear();
            foreach (TrussParams.TrussType type in Enum.GetValues(typeof(TrussParams.TrussType)))
            {
                // For a single roof, triangle truss types are left out of the list.
                if (ThisBay.Geometry2D.Roof == RoofType.singleRoof && Main.Truss.IsTrussTrialnge(type)) continue;

                ImageComboItem item = new ImageComboItem((int)type);
                item.Tag = type;
                comboBoxImage_Truss.Items.Add(item);
                if (type == ThisBay.Truss.Truss)
                {
                    // Items.Count - 1 is the index of the item just added; if the stored type was
                    // left out of the list, the loop selects nothing.
                    comboBoxImage_Truss.SelectedIndex = comboBoxImage_Truss.Items.Count - 1;
                }
            }

            checkBox_ContinousChord.Checked = ThisBay.Truss.ContinousChord;
            checkBox_RealeasedConnections.Checked = ThisBay.Truss.ReleasedConn;

            // Writing to the DFM keys is what puts the values into the edit boxes bound to them.
            ThisExtension.DFM.SetDataBase("HT", ThisBay.Truss.HT);
            ThisExtension.DFM.SetDataBase("HTD", ThisBay.Truss.HTD);
            ThisExtension.DFM.SetDataBase("HTL", ThisBay.Truss.HTL);
            ThisExtension.DFM.SetDataBase("HTR", ThisBay.Truss.HTR);
            ThisExtension.DFM.SetDataBase("LpL", ThisBay.Truss.LpL);
            ThisExtension.DFM.SetDataBase("LpR", ThisBay.Truss.LpR);

            controlSectMat_Beams.SectMaterData = ThisBay.Truss.BeamTrussSectMat.Value;
            controlSectMat_ChordsLower.SectMaterData = ThisBay.Truss.LChordSectMat.Value;
            controlSectMat_ChordsUpper.SectMaterData = ThisBay.Truss.UChordSectMat.Value;
            controlSectMat_Columns.SectMaterData = ThisBay.Truss.ColumnSectMat.Value;

            radioButton_LowerLeft.Checked = ThisBay.Truss.Begin == TrussParams.BTStart.lower;
            radioButton_UpperLeft.Checked = ThisBay.Truss.Begin == TrussParams.BTStart.upper;

            // The picture is taken by the stored truss type's enum value, not by the item's position
            // in the list, so this array's order must follow the enum's order.
            PresentationControl.Image = new System.Drawing.Image[]
            {
                Images.LayoutTruss_0,
                Images.LayoutTruss_1,
                Images.LayoutTruss_2,
                Images.LayoutTruss_3,
                Images.LayoutTruss_4,
                Images.LayoutTruss_5,
                Images.LayoutTruss_6
            }[(int)ThisBay.Truss.Truss];

            // Runs last because it reads the combo selection made above.
            UpdateGray();
        }

        /// <summary>
        /// Sets which controls can be used, from the combo selection, the roof type and the stored
        /// truss type.
        /// </summary>
        void UpdateGray()
        {
            // Everything is enabled first and then narrowed down; for a referencing bay the last
            // step disables the whole dialog over all of this.
            if (ThisBay.IsReferencing == false)
            {
                EnableDialog();
            }

            // Only an index above 0 enables the groups, so the first list item and an empty
            // selection (-1) both grey them.
            groupBox_Beams.Enabled = groupBox_Chords.Enabled = groupBox_Columns.Enabled = groupBox_Dimensions.Enabled = (comboBoxImage_Truss.SelectedIndex > 0);

            foreach (Control control in groupBox_TrussType.Controls)
            {
                // The combo box is left out so that another truss type can still be picked.
                if (control != comboBoxImage_Truss) control.Enabled = (comboBoxImage_Truss.SelectedIndex > 0);
            }

            // This box is bound to the "LpR" key.
            rexEditBox_LpP.Enabled = comboBoxImage_Truss.SelectedIndex > 0 && ThisBay.Geometry2D.Roof != RoofType.singleRoof;

            // Tests the stored truss type, not the current combo selection.
            rexEditBox_HTL.Enabled = !Main.Truss.IsTrussTrialnge(ThisBay.Truss.Truss);
            rexEditBox_HTR.Enabled = !Main.Truss.IsTrussTrialnge(ThisBay.Truss.Truss);

            // HT and HTD can be edited only when the roof is not a single roof.
            rexEditBox_HT.Enabled = ThisBay.Geometry2D.Roof != RoofType.singleRoof;
            // These boxes sit inside groupBox_Dimensions, so when that group is disabled they stay
            // grey even when enabled here.
            rexEditBox_HTD.Enabled = ThisBay.Geometry2D.Roof != RoofType.singleRoof;

            if (ThisBay.IsReferencing) DisableDialog();
        }

        /// <summary>
        /// Binds the edit boxes to their DFM keys once, after the base class has set up.
        /// </summary>
        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();

            ThisExtension.DFM.AddUnitObject(rexEditBox_HT, "HT", Autodesk.REX.Framework.EUnitType.Length);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HTD, "HTD", Autodesk.REX.Framework.EUnitType.Length);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HTL, "HTL", Autodesk.REX.Framework.EUnitType.Length);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HTR, "HTR", Autodesk.REX.Framework.EUnitType.Length);
            ThisExtension.DFM.AddUnitObject(rexEditBox_LpL, "LpL", Autodesk.REX.Framework.EUnitType.Number);
            // rexEditBox_LpP serves the "LpR" key.
            ThisExtension.DFM.AddUnitObject(rexEditBox_LpP, "LpR", Autodesk.REX.Framework.EUnitType.Number);

            // HTL and HTR may not go below 0, and LpL and LpR not below 1; HT and HTD get no limit
            // here.
            ThisExtension.DFM.SetBaseMinValue("HTL", true, 0);
            ThisExtension.DFM.SetBaseMinValue("HTR", true, 0);
            ThisExtension.DFM.SetBaseMinValue("LpL", true, 1);
            ThisExtension.DFM.SetBaseMinValue("LpR", true, 1);

            comboBoxImage_Truss.ImageList = Main.Truss.Images;
            // Each row is as tall as one image from the list.
            comboBoxImage_Truss.ItemHeight = Main.Truss.Images.ImageSize.Height;
            comboBoxImage_Truss.AdjustToCurrentResolution();
        }

        /// <summary>
        /// Every handler here goes to DialogBase_GeomControlValidated, after the base class has
        /// wired its own controls.
        /// </summary>
        protected override void ConnectControlValidatedHandlers()
        {
            base.ConnectControlValidatedHandlers();

            checkBox_ContinousChord.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_RealeasedConnections.CheckedChanged += DialogBase_GeomControlValidated;

            radioButton_LowerLeft.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_UpperLeft.CheckedChanged += DialogBase_GeomControlValidated;

            comboBoxImage_Truss.SelectedIndexChanged += DialogBase_GeomControlValidated;
        }

        /// <summary>
        /// Disposes the component container, if one exists, before the base class disposes the
        /// form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies text and layout from the form's resources, and groups
        /// them. Each SetChildIndex(…, 0) call moves a control to the front, so groupBox_Columns,
        /// the last one moved, ends up in front.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogTruss));
            this.groupBox_TrussType = new System.Windows.Forms.GroupBox();
            this.checkBox_RealeasedConnections = new System.Windows.Forms.CheckBox();
            this.checkBox_ContinousChord = new System.Windows.Forms.CheckBox();
            this.comboBoxImage_Truss = new REX.Common.Engine.Controls.ComboBoxImage();
            this.rexEditBox_LpP = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_LpL = new REX.Controls.Forms.REXEditBox();
            this.groupBox_Dimensions = new System.Windows.Forms.GroupBox();
            this.label_NTR = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_NTL = new REX.Common.Engine.Controls.REXIndexLabel();
            this.rexEditBox_HTR = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HTD = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HTL = new REX.Controls.Forms.REXEditBox();
            this.rexEditBox_HT = new REX.Controls.Forms.REXEditBox();
            this.label_HTR = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HTD = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HTL = new REX.Common.Engine.Controls.REXIndexLabel();
            this.label_HT = new REX.Common.Engine.Controls.REXIndexLabel();
            this.groupBox_Chords = new System.Windows.Forms.GroupBox();
            this.controlSectMat_ChordsLower = new ControlSectMatPlaceholder();
            this.controlSectMat_ChordsUpper = new ControlSectMatPlaceholder();
            this.controlSectMatDesc_Chords = new ControlSectMatDescPlaceholder();
            this.label_MainBeamsRight = new System.Windows.Forms.Label();
            this.label_MainBeamsLeft = new System.Windows.Forms.Label();
            this.groupBox_Columns = new System.Windows.Forms.GroupBox();
            this.controlSectMat_Columns = new ControlSectMatPlaceholder();
            this.controlSectMatDesc_Columns = new ControlSectMatDescPlaceholder();
            this.groupBox_Beams = new System.Windows.Forms.GroupBox();
            this.radioButton_LowerLeft = new System.Windows.Forms.RadioButton();
            this.radioButton_UpperLeft = new System.Windows.Forms.RadioButton();
            this.label_Begin = new System.Windows.Forms.Label();
            this.controlSectMat_Beams = new ControlSectMatPlaceholder();
            this.controlSectMatDesc_Beams = new ControlSectMatDescPlaceholder();
            this.groupBox_TrussType.SuspendLayout();
            this.groupBox_Dimensions.SuspendLayout();
            this.groupBox_Chords.SuspendLayout();
            this.groupBox_Columns.SuspendLayout();
            this.groupBox_Beams.SuspendLayout();
            this.SuspendLayout();
            // 
            // controlPresentation
            // 
            resources.ApplyResources(this.controlPresentation, "controlPresentation");
            // 
            // groupBox_TrussType
            // 
            this.groupBox_TrussType.Controls.Add(this.checkBox_RealeasedConnections);
            this.groupBox_TrussType.Controls.Add(this.checkBox_ContinousChord);
            this.groupBox_TrussType.Controls.Add(this.comboBoxImage_Truss);
            resources.ApplyResources(this.groupBox_TrussType, "groupBox_TrussType");
            this.groupBox_TrussType.Name = "groupBox_TrussType";
            this.groupBox_TrussType.TabStop = false;
            // 
            // checkBox_RealeasedConnections
            // 
            resources.ApplyResources(this.checkBox_RealeasedConnections, "checkBox_RealeasedConnections");
            this.checkBox_RealeasedConnections.Name = "checkBox_RealeasedConnections";
            this.checkBox_RealeasedConnections.UseVisualStyleBackColor = true;
            // 
            // checkBox_ContinousChord
            // 
            resources.ApplyResources(this.checkBox_ContinousChord, "checkBox_ContinousChord");
            this.checkBox_ContinousChord.Name = "checkBox_ContinousChord";
            this.checkBox_ContinousChord.UseVisualStyleBackColor = true;
            // 
            // comboBoxImage_Truss
            // 
            this.comboBoxImage_Truss.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxImage_Truss.DropDownHeight = 460;
            this.comboBoxImage_Truss.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxImage_Truss.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxImage_Truss, "comboBoxImage_Truss");
            this.comboBoxImage_Truss.Name = "comboBoxImage_Truss";
            // 
            // rexEditBox_LpP
            // 
            this.rexEditBox_LpP.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_LpP.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_LpP.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_LpP.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_LpP.Complex = false;
            this.rexEditBox_LpP.ComplexSpaceSeparator = false;
            this.rexEditBox_LpP.ComplexUnitOnEnd = false;
            this.rexEditBox_LpP.CorrectValue = "";
            this.rexEditBox_LpP.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_LpP.Epsilon = 0D;
            this.rexEditBox_LpP.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_LpP, "rexEditBox_LpP");
            this.rexEditBox_LpP.MaxTokens = 0;
            this.rexEditBox_LpP.MinTokens = 0;
            this.rexEditBox_LpP.Name = "rexEditBox_LpP";
            this.rexEditBox_LpP.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_LpP.OriginalTextOnEnter = false;
            this.rexEditBox_LpP.RangeMax = 0D;
            this.rexEditBox_LpP.RangeMin = 0D;
            this.rexEditBox_LpP.RememberCorrect = true;
            this.rexEditBox_LpP.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_LpP.RoundingIncrement = 1E-08D;
            this.rexEditBox_LpP.Separator = ".";
            // 
            // rexEditBox_LpL
            // 
            this.rexEditBox_LpL.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_LpL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_LpL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_LpL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_LpL.Complex = false;
            this.rexEditBox_LpL.ComplexSpaceSeparator = false;
            this.rexEditBox_LpL.ComplexUnitOnEnd = false;
            this.rexEditBox_LpL.CorrectValue = "";
            this.rexEditBox_LpL.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_LpL.Epsilon = 0D;
            this.rexEditBox_LpL.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_LpL, "rexEditBox_LpL");
            this.rexEditBox_LpL.MaxTokens = 0;
            this.rexEditBox_LpL.MinTokens = 0;
            this.rexEditBox_LpL.Name = "rexEditBox_LpL";
            this.rexEditBox_LpL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_LpL.OriginalTextOnEnter = false;
            this.rexEditBox_LpL.RangeMax = 0D;
            this.rexEditBox_LpL.RangeMin = 0D;
            this.rexEditBox_LpL.RememberCorrect = true;
            this.rexEditBox_LpL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_LpL.RoundingIncrement = 1E-08D;
            this.rexEditBox_LpL.Separator = ".";
            // 
            // groupBox_Dimensions
            // 
            this.groupBox_Dimensions.Controls.Add(this.label_NTR);
            this.groupBox_Dimensions.Controls.Add(this.label_NTL);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_LpP);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_HTR);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_LpL);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_HTD);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_HTL);
            this.groupBox_Dimensions.Controls.Add(this.rexEditBox_HT);
            this.groupBox_Dimensions.Controls.Add(this.label_HTR);
            this.groupBox_Dimensions.Controls.Add(this.label_HTD);
            this.groupBox_Dimensions.Controls.Add(this.label_HTL);
            this.groupBox_Dimensions.Controls.Add(this.label_HT);
            resources.ApplyResources(this.groupBox_Dimensions, "groupBox_Dimensions");
            this.groupBox_Dimensions.Name = "groupBox_Dimensions";
            this.groupBox_Dimensions.TabStop = false;
            // 
            // label_NTR
            // 
            resources.ApplyResources(this.label_NTR, "label_NTR");
            this.label_NTR.IndexCoeff = 9E-01D;
            this.label_NTR.LeftAlign = true;
            this.label_NTR.Name = "label_NTR";
            // 
            // label_NTL
            // 
            resources.ApplyResources(this.label_NTL, "label_NTL");
            this.label_NTL.IndexCoeff = 9E-01D;
            this.label_NTL.LeftAlign = true;
            this.label_NTL.Name = "label_NTL";
            // 
            // rexEditBox_HTR
            // 
            this.rexEditBox_HTR.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTR.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HTR.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTR.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HTR.Complex = false;
            this.rexEditBox_HTR.ComplexSpaceSeparator = false;
            this.rexEditBox_HTR.ComplexUnitOnEnd = false;
            this.rexEditBox_HTR.CorrectValue = "";
            this.rexEditBox_HTR.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HTR.Epsilon = 0D;
            this.rexEditBox_HTR.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HTR, "rexEditBox_HTR");
            this.rexEditBox_HTR.MaxTokens = 0;
            this.rexEditBox_HTR.MinTokens = 0;
            this.rexEditBox_HTR.Name = "rexEditBox_HTR";
            this.rexEditBox_HTR.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_HTR.OriginalTextOnEnter = false;
            this.rexEditBox_HTR.RangeMax = 0D;
            this.rexEditBox_HTR.RangeMin = 0D;
            this.rexEditBox_HTR.RememberCorrect = true;
            this.rexEditBox_HTR.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_HTR.RoundingIncrement = 1E-08D;
            this.rexEditBox_HTR.Separator = ".";
            // 
            // rexEditBox_HTD
            // 
            this.rexEditBox_HTD.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTD.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HTD.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTD.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HTD.Complex = false;
            this.rexEditBox_HTD.ComplexSpaceSeparator = false;
            this.rexEditBox_HTD.ComplexUnitOnEnd = false;
            this.rexEditBox_HTD.CorrectValue = "";
            this.rexEditBox_HTD.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HTD.Epsilon = 0D;
            this.rexEditBox_HTD.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HTD, "rexEditBox_HTD");
            this.rexEditBox_HTD.MaxTokens = 0;
            this.rexEditBox_HTD.MinTokens = 0;
            this.rexEditBox_HTD.Name = "rexEditBox_HTD";
            this.rexEditBox_HTD.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_HTD.OriginalTextOnEnter = false;
            this.rexEditBox_HTD.RangeMax = 0D;
            this.rexEditBox_HTD.RangeMin = 0D;
            this.rexEditBox_HTD.RememberCorrect = true;
            this.rexEditBox_HTD.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_HTD.RoundingIncrement = 1E-08D;
            this.rexEditBox_HTD.Separator = ".";
            // 
            // rexEditBox_HTL
            // 
            this.rexEditBox_HTL.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTL.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HTL.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HTL.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HTL.Complex = false;
            this.rexEditBox_HTL.ComplexSpaceSeparator = false;
            this.rexEditBox_HTL.ComplexUnitOnEnd = false;
            this.rexEditBox_HTL.CorrectValue = "";
            this.rexEditBox_HTL.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HTL.Epsilon = 0D;
            this.rexEditBox_HTL.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HTL, "rexEditBox_HTL");
            this.rexEditBox_HTL.MaxTokens = 0;
            this.rexEditBox_HTL.MinTokens = 0;
            this.rexEditBox_HTL.Name = "rexEditBox_HTL";
            this.rexEditBox_HTL.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_HTL.OriginalTextOnEnter = false;
            this.rexEditBox_HTL.RangeMax = 0D;
            this.rexEditBox_HTL.RangeMin = 0D;
            this.rexEditBox_HTL.RememberCorrect = true;
            this.rexEditBox_HTL.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_HTL.RoundingIncrement = 1E-08D;
            this.rexEditBox_HTL.Separator = ".";
            // 
            // rexEditBox_HT
            // 
            this.rexEditBox_HT.BackColor = System.Drawing.SystemColors.Window;
            this.rexEditBox_HT.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
            this.rexEditBox_HT.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
            this.rexEditBox_HT.ColorBackgroundStandard = System.Drawing.Color.LightGray;
            this.rexEditBox_HT.Complex = false;
            this.rexEditBox_HT.ComplexSpaceSeparator = false;
            this.rexEditBox_HT.ComplexUnitOnEnd = false;
            this.rexEditBox_HT.CorrectValue = "";
            this.rexEditBox_HT.DataType = REX.Controls.Common.EControlType.Double;
            this.rexEditBox_HT.Epsilon = 0D;
            this.rexEditBox_HT.InvalidCharacters = "";
            resources.ApplyResources(this.rexEditBox_HT, "rexEditBox_HT");
            this.rexEditBox_HT.MaxTokens = 0;
            this.rexEditBox_HT.MinTokens = 0;
            this.rexEditBox_HT.Name = "rexEditBox_HT";
            this.rexEditBox_HT.OnDisableAction = REX.Controls.Common.EOnDisable.Clear;
            this.rexEditBox_HT.OriginalTextOnEnter = false;
            this.rexEditBox_HT.RangeMax = 0D;
            this.rexEditBox_HT.RangeMin = 0D;
            this.rexEditBox_HT.RememberCorrect = true;
            this.rexEditBox_HT.RoundingFractional = REX.Controls.Common.EFractialRound.Round;
            this.rexEditBox_HT.RoundingIncrement = 1E-08D;
            this.rexEditBox_HT.Separator = ".";
            // 
            // label_HTR
            // 
            this.label_HTR.IndexCoeff = 9E-01D;
            this.label_HTR.LeftAlign = true;
            resources.ApplyResources(this.label_HTR, "label_HTR");
            this.label_HTR.Name = "label_HTR";
            // 
            // label_HTD
            // 
            this.label_HTD.IndexCoeff = 9E-01D;
            this.label_HTD.LeftAlign = true;
            resources.ApplyResources(this.label_HTD, "label_HTD");
            this.label_HTD.Name = "label_HTD";
            // 
            // label_HTL
            // 
            this.label_HTL.IndexCoeff = 9E-01D;
            this.label_HTL.LeftAlign = true;
            resources.ApplyResources(this.label_HTL, "label_HTL");
            this.label_HTL.Name = "label_HTL";
            // 
            // label_HT
            // 
            this.label_HT.IndexCoeff = 9E-01D;
            this.label_HT.LeftAlign = true;
            resources.ApplyResources(this.label_HT, "label_HT");
            this.label_HT.Name = "label_HT";
            // 
            // groupBox_Chords
            // 
            this.groupBox_Chords.Controls.Add(this.controlSectMat_ChordsLower);
            this.groupBox_Chords.Controls.Add(this.controlSectMat_ChordsUpper);
            this.groupBox_Chords.Controls.Add(this.controlSectMatDesc_Chords);
            this.groupBox_Chords.Controls.Add(this.label_MainBeamsRight);
            this.groupBox_Chords.Controls.Add(this.label_MainBeamsLeft);
            resources.ApplyResources(this.groupBox_Chords, "groupBox_Chords");
            this.groupBox_Chords.Name = "groupBox_Chords";
            this.groupBox_Chords.TabStop = false;
            // 
            // controlSectMat_ChordsLower
            // 
            resources.ApplyResources(this.controlSectMat_ChordsLower, "controlSectMat_ChordsLower");
            this.controlSectMat_ChordsLower.Name = "controlSectMat_ChordsLower";
            // 
            // controlSectMat_ChordsUpper
            // 
            resources.ApplyResources(this.controlSectMat_ChordsUpper, "controlSectMat_ChordsUpper");
            this.controlSectMat_ChordsUpper.Name = "controlSectMat_ChordsUpper";
            // 
            // controlSectMatDesc_Chords
            // 
            resources.ApplyResources(this.controlSectMatDesc_Chords, "controlSectMatDesc_Chords");
            this.controlSectMatDesc_Chords.Name = "controlSectMatDesc_Chords";
            // 
            // label_MainBeamsRight
            // 
            resources.ApplyResources(this.label_MainBeamsRight, "label_MainBeamsRight");
            this.label_MainBeamsRight.Name = "label_MainBeamsRight";
            // 
            // label_MainBeamsLeft
            // 
            resources.ApplyResources(this.label_MainBeamsLeft, "label_MainBeamsLeft");
            this.label_MainBeamsLeft.Name = "label_MainBeamsLeft";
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
            // groupBox_Beams
            // 
            this.groupBox_Beams.Controls.Add(this.radioButton_LowerLeft);
            this.groupBox_Beams.Controls.Add(this.radioButton_UpperLeft);
            this.groupBox_Beams.Controls.Add(this.label_Begin);
            this.groupBox_Beams.Controls.Add(this.controlSectMat_Beams);
            this.groupBox_Beams.Controls.Add(this.controlSectMatDesc_Beams);
            resources.ApplyResources(this.groupBox_Beams, "groupBox_Beams");
            this.groupBox_Beams.Name = "groupBox_Beams";
            this.groupBox_Beams.TabStop = false;
            // 
            // radioButton_LowerLeft
            // 
            resources.ApplyResources(this.radioButton_LowerLeft, "radioButton_LowerLeft");
            this.radioButton_LowerLeft.Name = "radioButton_LowerLeft";
            this.radioButton_LowerLeft.TabStop = true;
            this.radioButton_LowerLeft.UseVisualStyleBackColor = true;
            // 
            // radioButton_UpperLeft
            // 
            resources.ApplyResources(this.radioButton_UpperLeft, "radioButton_UpperLeft");
            this.radioButton_UpperLeft.Name = "radioButton_UpperLeft";
            this.radioButton_UpperLeft.TabStop = true;
            this.radioButton_UpperLeft.UseVisualStyleBackColor = true;
            // 
            // label_Begin
            // 
            resources.ApplyResources(this.label_Begin, "label_Begin");
            this.label_Begin.Name = "label_Begin";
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
            // DialogTruss
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_Columns);
            this.Controls.Add(this.groupBox_Beams);
            this.Controls.Add(this.groupBox_TrussType);
            this.Controls.Add(this.groupBox_Chords);
            this.Controls.Add(this.groupBox_Dimensions);
            this.Name = "DialogTruss";
            this.Controls.SetChildIndex(this.controlPresentation, 0);
            this.Controls.SetChildIndex(this.baySelectorControl, 0);
            this.Controls.SetChildIndex(this.groupBox_Dimensions, 0);
            this.Controls.SetChildIndex(this.groupBox_Chords, 0);
            this.Controls.SetChildIndex(this.groupBox_TrussType, 0);
            this.Controls.SetChildIndex(this.groupBox_Beams, 0);
            this.Controls.SetChildIndex(this.groupBox_Columns, 0);
            this.groupBox_TrussType.ResumeLayout(false);
            this.groupBox_TrussType.PerformLayout();
            this.groupBox_Dimensions.ResumeLayout(false);
            this.groupBox_Dimensions.PerformLayout();
            this.groupBox_Chords.ResumeLayout(false);
            this.groupBox_Chords.PerformLayout();
            this.groupBox_Columns.ResumeLayout(false);
            this.groupBox_Beams.ResumeLayout(false);
            this.groupBox_Beams.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Holds the components released in Dispose.
        /// </summary>
        System.ComponentModel.IContainer components;

        System.Windows.Forms.GroupBox groupBox_TrussType;
        System.Windows.Forms.GroupBox groupBox_Dimensions;
        System.Windows.Forms.GroupBox groupBox_Chords;
        System.Windows.Forms.GroupBox groupBox_Columns;
        System.Windows.Forms.GroupBox groupBox_Beams;
        REX.Common.Engine.Controls.ComboBoxImage comboBoxImage_Truss;
        System.Windows.Forms.CheckBox checkBox_RealeasedConnections;
        System.Windows.Forms.CheckBox checkBox_ContinousChord;
        /// <summary>
        /// Edit box bound to the "LpR" key in OnCreateDialog.
        /// </summary>
        REX.Controls.Forms.REXEditBox rexEditBox_LpP;
        REX.Controls.Forms.REXEditBox rexEditBox_HTR;
        REX.Controls.Forms.REXEditBox rexEditBox_HTD;
        REX.Controls.Forms.REXEditBox rexEditBox_LpL;
        REX.Controls.Forms.REXEditBox rexEditBox_HTL;
        REX.Controls.Forms.REXEditBox rexEditBox_HT;
        REX.Common.Engine.Controls.REXIndexLabel label_HTR;
        REX.Common.Engine.Controls.REXIndexLabel label_HTD;
        REX.Common.Engine.Controls.REXIndexLabel label_HTL;
        REX.Common.Engine.Controls.REXIndexLabel label_HT;
        ControlSectMatPlaceholder controlSectMat_ChordsLower;
        ControlSectMatPlaceholder controlSectMat_ChordsUpper;
        ControlSectMatDescPlaceholder controlSectMatDesc_Chords;
        System.Windows.Forms.Label label_MainBeamsRight;
        System.Windows.Forms.Label label_MainBeamsLeft;
        ControlSectMatPlaceholder controlSectMat_Columns;
        ControlSectMatDescPlaceholder controlSectMatDesc_Columns;
        ControlSectMatPlaceholder controlSectMat_Beams;
        ControlSectMatDescPlaceholder controlSectMatDesc_Beams;
        System.Windows.Forms.RadioButton radioButton_LowerLeft;
        System.Windows.Forms.RadioButton radioButton_UpperLeft;
        System.Windows.Forms.Label label_Begin;
        REX.Common.Engine.Controls.REXIndexLabel label_NTR;
        REX.Common.Engine.Controls.REXIndexLabel label_NTL;

    }
}
