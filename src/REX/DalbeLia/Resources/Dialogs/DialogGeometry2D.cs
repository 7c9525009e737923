/*
 * Provides the editing dialog for one bay's 2D frame geometry: roof type, dimensions, end
 * supports, and section/material for the left and right columns and beams. OnCreateDialog
 * registers the edit boxes with ThisExtension.DFM under string keys. OnSettingDialog copies
 * ThisBay.Geometry2D into the radios, the DFM store and the placeholder controls. OnSetttingData
 * reads them back, corrects BT, decides the roof type, and mirrors left onto right for a symmetric
 * roof. Validated and CheckedChanged handlers recompute Alpha, HR or HCR from the other DFM
 * values, and UpdateGray decides which controls are editable.
 */
#nullable disable
#pragma warning disable
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls.Common;
using REX.Controls.Forms;
using REXIndexLabel = REX.Common.Engine.Controls.REXIndexLabel;
using REX.DalbeLia.Main;
using REX.DalbeLia.Resources.Dialogs;
using REX.DalbeLia.Resources.Other;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
	/// <summary>
	/// Bay dialog whose controls stay tied to ThisBay.Geometry2D through the DFM keys HFL, HFR,
	/// HCL, HCR, HR, B, BT and Alpha.
	/// </summary>
	internal class DialogGeometry2D : DialogForBayBase
	{
		private IContainer components;

		private GroupBox groupBox_RoofType;

		private GroupBox groupBox_Dimmensions;

		private SupportGroupBox groupBox_Supports;

		private GroupBox groupBox_Columns;

		private GroupBox groupBox_Beams;

		private CheckBox checkBox_Symmetry;

		private RadioButton radioButton_DoubleRoof;

		private RadioButton radioButton_SingleRoof;

		private REXEditBox rexEditBox_BT;

		private REXEditBox rexEditBox_HR;

		private REXEditBox rexEditBox_HCR;

		private REXEditBox rexEditBox_HFR;

		private REXEditBox rexEditBox_B;

		private REXEditBox rexEditBox_Alpha;

		private REXEditBox rexEditBox_HCL;

		private REXEditBox rexEditBox_HFL;

		private REXIndexLabel label_BT;

		private REXIndexLabel label_HR;

		private REXIndexLabel label_HCR;

		private REXIndexLabel label_HFR;

		private REXIndexLabel label_B;

		private REXIndexLabel label_Alfa;

		private REXIndexLabel label_HCL;

		private REXIndexLabel label_HFL;

		private Label label_Pb;

		private Label label_Pa;

		private ControlSupportTypePlaceholder controlSupportType_Pb;

		private ControlSupportTypePlaceholder controlSupportType_Pa;

		private ControlSectMatPlaceholder controlSectMat_ColumnsRight;

		private ControlSectMatPlaceholder controlSectMat_ColumnsLeft;

		private ControlSectMatDescPlaceholder controlSectMatDesc_Columns;

		private ControlSectMatPlaceholder controlSectMat_BeamsLeft;

		private ControlSectMatPlaceholder controlSectMat_BeamsRight;

		private ControlSectMatDescPlaceholder controlSectMatDesc_Beams;

		private REXIndexLabel label_Alpha;

		private REXEditBox rexEditBox_Fi;

		public DialogGeometry2D(REXExtension Ext, string title, string groupTitle)
			: base(Ext, title, groupTitle)
		{

            // Creates the controls and wires the designer event handlers; DFM registration happens
            // later, in OnCreateDialog.
            InitializeComponent();
		}

		protected override void OnSettingDialog(SetDialogSuppress suppression)
		{
			base.OnSettingDialog(suppression);
			// doubleSymetricalRoof appears as a double roof with Symmetry checked; a value outside
			// these three cases leaves the controls as they were.
			switch (ThisBay.Geometry2D.Roof)
			{
			case RoofType.doubleRoof:
				radioButton_DoubleRoof.Checked = true;
				radioButton_SingleRoof.Checked = false;
				checkBox_Symmetry.Checked = false;
				break;
			case RoofType.doubleSymetricalRoof:
				radioButton_DoubleRoof.Checked = true;
				radioButton_SingleRoof.Checked = false;
				checkBox_Symmetry.Checked = true;
				break;
			case RoofType.singleRoof:
				radioButton_DoubleRoof.Checked = false;
				radioButton_SingleRoof.Checked = true;
				checkBox_Symmetry.Checked = false;
				break;
			}
			// Keys must match those registered in OnCreateDialog, because values move between the
			// model and the edit boxes only through these keys.
			base.ThisExtension.DFM.SetDataBase("HFL", ThisBay.Geometry2D.HFL);
			base.ThisExtension.DFM.SetDataBase("HFR", ThisBay.Geometry2D.HFR);
			base.ThisExtension.DFM.SetDataBase("HCL", ThisBay.Geometry2D.HCL);
			base.ThisExtension.DFM.SetDataBase("HCR", ThisBay.Geometry2D.HCR);
			base.ThisExtension.DFM.SetDataBase("HR", ThisBay.Geometry2D.HR);
			base.ThisExtension.DFM.SetDataBase("B", ThisBay.Geometry2D.B);
			base.ThisExtension.DFM.SetDataBase("BT", ThisBay.Geometry2D.BT);
			// Alpha is not read from the model but derived from HR, BT, HCR, HCL and B. It must
			// come after those keys and after the radio buttons are set, because
			// GetRoofAngleFromOthers reads radioButton_DoubleRoof.Checked.
			base.ThisExtension.DFM.SetDataBase("Alpha", GetRoofAngleFromOthers());
			controlSupportType_Pa.SupportType = ThisBay.Geometry2D.PaSupp.Value;
			controlSupportType_Pb.SupportType = ThisBay.Geometry2D.PbSupp.Value;
			controlSectMat_BeamsLeft.SectMaterData = ThisBay.Geometry2D.LBeamSectMat.Value;
			controlSectMat_BeamsRight.SectMaterData = ThisBay.Geometry2D.RBeamSectMat.Value;
			controlSectMat_ColumnsLeft.SectMaterData = ThisBay.Geometry2D.LColumnSectMat.Value;
			controlSectMat_ColumnsRight.SectMaterData = ThisBay.Geometry2D.RColumnSectMat.Value;
			// Picks one of four layout images from the roof shape (double or single) and whether
			// the bay has a non-zero truss type.
			if (radioButton_DoubleRoof.Checked)
			{
				if (ThisBay.Truss.Truss != 0)
				{
					PresentationControl.Image = Images.LayoutGeometry_2t;
				}
				else
				{
					PresentationControl.Image = Images.LayoutGeometry_2;
				}
			}
			else if (ThisBay.Truss.Truss != 0)
			{
				PresentationControl.Image = Images.LayoutGeometry_1t;
			}
			else
			{
				PresentationControl.Image = Images.LayoutGeometry_1;
			}
			// Runs last so enabling follows the roof type and truss state set above.
			UpdateGray();
		}

		protected override void OnSetttingData()
		{
			base.OnSetttingData();
			ThisBay.Geometry2D.HFL = base.ThisExtension.DFM.GetDataBase("HFL");
			ThisBay.Geometry2D.HFR = base.ThisExtension.DFM.GetDataBase("HFR");
			ThisBay.Geometry2D.HCL = base.ThisExtension.DFM.GetDataBase("HCL");
			ThisBay.Geometry2D.HCR = base.ThisExtension.DFM.GetDataBase("HCR");
			ThisBay.Geometry2D.HR = base.ThisExtension.DFM.GetDataBase("HR");
			ThisBay.Geometry2D.B = base.ThisExtension.DFM.GetDataBase("B");
			ThisBay.Geometry2D.BT = base.ThisExtension.DFM.GetDataBase("BT");
			// BT must lie within [0.1, B − 0.1], otherwise it becomes B/2. With B = 10 and BT =
			// 9.95, 9.95 > 9.9, so BT = 5. With B = 0.15 and BT = 0.12, the second test (0.12 >
			// 0.05) gives BT = 0.075.
			double num = 0.1;
			if (ThisBay.Geometry2D.BT < num)
			{
				ThisBay.Geometry2D.BT = ThisBay.Geometry2D.B / 2.0;
			}
			if (ThisBay.Geometry2D.BT > ThisBay.Geometry2D.B - num)
			{
				ThisBay.Geometry2D.BT = ThisBay.Geometry2D.B / 2.0;
			}
			// Single roof wins over the Symmetry checkbox, which only matters for a double roof.
			if (radioButton_SingleRoof.Checked)
			{
				ThisBay.Geometry2D.Roof = RoofType.singleRoof;
			}
			else if (checkBox_Symmetry.Checked)
			{
				ThisBay.Geometry2D.Roof = RoofType.doubleSymetricalRoof;
			}
			else
			{
				ThisBay.Geometry2D.Roof = RoofType.doubleRoof;
			}
			ThisBay.Geometry2D.PaSupp.Value = controlSupportType_Pa.SupportType;
			ThisBay.Geometry2D.PbSupp.Value = controlSupportType_Pb.SupportType;
			ThisBay.Geometry2D.LBeamSectMat.Value = controlSectMat_BeamsLeft.SectMaterData;
			ThisBay.Geometry2D.RBeamSectMat.Value = controlSectMat_BeamsRight.SectMaterData;
			ThisBay.Geometry2D.LColumnSectMat.Value = controlSectMat_ColumnsLeft.SectMaterData;
			ThisBay.Geometry2D.RColumnSectMat.Value = controlSectMat_ColumnsRight.SectMaterData;
			// A symmetric roof forces the right side to equal the left: right heights take the
			// left values, BT becomes B/2, and the right support and sections get clones of the
			// left objects rather than the left instances.
			if (ThisBay.Geometry2D.Roof == RoofType.doubleSymetricalRoof)
			{
				ThisBay.Geometry2D.HFR = ThisBay.Geometry2D.HFL;
				ThisBay.Geometry2D.HCR = ThisBay.Geometry2D.HCL;
				ThisBay.Geometry2D.BT = ThisBay.Geometry2D.B / 2.0;
				ThisBay.Geometry2D.PbSupp.Value = (ISupportTypeParams)ThisBay.Geometry2D.PaSupp.Value.Clone();
				ThisBay.Geometry2D.RBeamSectMat.Value = (ISectionMaterialParams)ThisBay.Geometry2D.LBeamSectMat.Value.Clone();
				ThisBay.Geometry2D.RColumnSectMat.Value = (ISectionMaterialParams)ThisBay.Geometry2D.LColumnSectMat.Value.Clone();
			}
			// A single roof cannot keep a truss that Main.Truss.IsTrussTrialnge accepts, so the
			// truss falls back to type1.
			if (ThisBay.Geometry2D.Roof == RoofType.singleRoof && Main.Truss.IsTrussTrialnge(ThisBay.Truss.Truss))
			{
				ThisBay.Truss.Truss = TrussParams.TrussType.type1;
			}
		}

		protected override void OnCreateDialog()
		{
			base.OnCreateDialog();
			// Alpha is registered with unit type 1; every other key uses unit type 0.
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_HFL, "HFL", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_HFR, "HFR", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_HCL, "HCL", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_HCR, "HCR", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_Alpha, "Alpha", (EUnitType)1, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_HR, "HR", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_B, "B", (EUnitType)0, 1);
			base.ThisExtension.DFM.AddUnitObject((IUnitObject)rexEditBox_BT, "BT", (EUnitType)0, 1);
			// HFL and HFR may be zero; all other dimensions must be at least 0.01.
			base.ThisExtension.DFM.SetBaseMinValue("HFL", true, 0.0);
			base.ThisExtension.DFM.SetBaseMinValue("HFR", true, 0.0);
			base.ThisExtension.DFM.SetBaseMinValue("HCL", true, 0.01);
			base.ThisExtension.DFM.SetBaseMinValue("HCR", true, 0.01);
			base.ThisExtension.DFM.SetBaseMinValue("HR", true, 0.01);
			base.ThisExtension.DFM.SetBaseMinValue("B", true, 0.01);
			base.ThisExtension.DFM.SetBaseMinValue("BT", true, 0.01);
		}

		/// <summary>
		/// Reads the current DFM values, not the model, so the result reflects unsaved edits in the
		/// dialog.
		/// </summary>
		private double GetRoofAngleFromOthers()
		{
			return Geometry2DParams.GetLeftRoofAngleFromOthers(radioButton_DoubleRoof.Checked, base.ThisExtension.DFM.GetDataBase("HR"), base.ThisExtension.DFM.GetDataBase("BT"), base.ThisExtension.DFM.GetDataBase("HCR"), base.ThisExtension.DFM.GetDataBase("HCL"), base.ThisExtension.DFM.GetDataBase("B"));
		}

		/// <summary>
		/// HCR = HCL + tan(Alpha)·B. For example, HCL = 4, B = 10 and tan(Alpha) = 0.2 give 6.
		/// </summary>
		private double GetSingleRoofRightColumnHeightFromOthers()
		{
			return base.ThisExtension.DFM.GetDataBase("HCL") + Math.Tan(base.ThisExtension.DFM.GetDataBase("Alpha")) * base.ThisExtension.DFM.GetDataBase("B");
		}

		private double GetDoubleRoofRightColumnHeightFromOthers()
		{
			// The run term is BT − (B − BT) = 2·BT − B. With HCL = 4, B = 10, BT = 6 and
			// tan(Alpha) = 0.2 this gives 4.4; when BT = B/2 the result equals HCL.
			return base.ThisExtension.DFM.GetDataBase("HCL") + Math.Tan(base.ThisExtension.DFM.GetDataBase("Alpha")) * (base.ThisExtension.DFM.GetDataBase("BT") - (base.ThisExtension.DFM.GetDataBase("B") - base.ThisExtension.DFM.GetDataBase("BT")));
		}

		/// <summary>
		/// HR = BT·tan(Alpha), only for 0 ≤ Alpha &lt; π/2; any other angle yields 0. BT = 5 with
		/// tan(Alpha) = 0.2 gives 1.
		/// </summary>
		private double GetRoofHeightFromOthers()
		{
			double result = 0.0;
			double dataBase = base.ThisExtension.DFM.GetDataBase("Alpha");
			double dataBase2 = base.ThisExtension.DFM.GetDataBase("BT");
			if (dataBase >= 0.0 && dataBase < Math.PI / 2.0)
			{
				result = dataBase2 * Math.Tan(dataBase);
			}
			return result;
		}

		private void UpdateGray()
		{
			// Everything is enabled first, then individual controls are narrowed. A referencing
			// bay is disabled again at the end, so it stays fully read-only whatever the lines in
			// between set.
			if (!ThisBay.IsReferencing)
			{
				EnableDialog();
			}
			rexEditBox_HCR.Enabled = !checkBox_Symmetry.Checked;
			rexEditBox_HFR.Enabled = !checkBox_Symmetry.Checked;
			// HR is typed directly only for a double roof without a truss; otherwise it is left to
			// the derivations.
			rexEditBox_HR.Enabled = radioButton_DoubleRoof.Checked && ThisBay.Truss.Truss == TrussParams.TrussType.none;
			rexEditBox_Alpha.Enabled = ThisBay.Truss.Truss == TrussParams.TrussType.none;
			// BT is editable only for a non-symmetric double roof, because symmetry fixes it at
			// B/2 and a single roof has no ridge position.
			rexEditBox_BT.Enabled = !checkBox_Symmetry.Checked && radioButton_DoubleRoof.Checked;
			((Control)controlSectMat_BeamsRight).Enabled = !checkBox_Symmetry.Checked;
			((Control)controlSectMat_ColumnsRight).Enabled = !checkBox_Symmetry.Checked;
			((Control)controlSupportType_Pb).Enabled = !checkBox_Symmetry.Checked;
			((Control)checkBox_Symmetry).Enabled = radioButton_DoubleRoof.Checked;
			if (ThisBay.IsReferencing)
			{
				DisableDialog();
			}
		}

		/// <summary>
		/// Roof-type changes also go through the shared geometry handler, in addition to the
		/// designer handlers that recompute HCR and refresh enabling.
		/// </summary>
		protected override void ConnectControlValidatedHandlers()
		{
			base.ConnectControlValidatedHandlers();
			checkBox_Symmetry.CheckedChanged += DialogBase_GeomControlValidated;
			radioButton_DoubleRoof.CheckedChanged += DialogBase_GeomControlValidated;
			radioButton_SingleRoof.CheckedChanged += DialogBase_GeomControlValidated;
		}

		/// <summary>
		/// Handles Validated for both rexEditBox_Alpha and rexEditBox_Fi. A new angle sets HR for a
		/// double roof or HCR for a single roof.
		/// </summary>
		private void rexEditBox_Fi_Validated(object sender, EventArgs e)
		{
			if (radioButton_DoubleRoof.Checked)
			{
				base.ThisExtension.DFM.SetDataBase("HR", GetRoofHeightFromOthers());
			}
			else
			{
				base.ThisExtension.DFM.SetDataBase("HCR", GetSingleRoofRightColumnHeightFromOthers());
			}
		}

		/// <summary>
		/// Wired to the HR box: a changed ridge height re-derives Alpha.
		/// </summary>
		private void rexEditBox_Hd_Validated(object sender, EventArgs e)
		{
			base.ThisExtension.DFM.SetDataBase("Alpha", GetRoofAngleFromOthers());
		}

		/// <summary>
		/// Wired to the BT box: a changed ridge position re-derives Alpha.
		/// </summary>
		private void rexEditBox_La_Validated(object sender, EventArgs e)
		{
			base.ThisExtension.DFM.SetDataBase("Alpha", GetRoofAngleFromOthers());
		}

		/// <summary>
		/// Support type changes are treated like any other geometry edit.
		/// </summary>
		private void controlSupportType_Pa_SelectedIndexChanged(object sender, EventArgs e)
		{
			DialogBase_GeomControlValidated(sender, e);
		}

		private void controlSupportType_Pb_SelectedIndexChanged(object sender, EventArgs e)
		{
			DialogBase_GeomControlValidated(sender, e);
		}

		/// <summary>
		/// Entering a left-side control calls OnEnterLeftSideControl, and the right-side handlers
		/// call OnEnterRightSideControl.
		/// </summary>
		private void controlSupportType_Pa_Enter(object sender, EventArgs e)
		{
			OnEnterLeftSideControl();
		}

		private void controlSupportType_Pb_Enter(object sender, EventArgs e)
		{
			OnEnterRightSideControl();
		}

		private void controlSectMat_ColumnsLeft_Enter(object sender, EventArgs e)
		{
			OnEnterLeftSideControl();
		}

		private void controlSectMat_ColumnsRight_Enter(object sender, EventArgs e)
		{
			OnEnterRightSideControl();
		}

		/// <summary>
		/// Switching radios fires CheckedChanged on both buttons; HCR is recomputed only by the
		/// handler whose button became checked.
		/// </summary>
		private void radioButton_SingleRoof_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_SingleRoof.Checked)
			{
				base.ThisExtension.DFM.SetDataBase("HCR", GetSingleRoofRightColumnHeightFromOthers());
			}
			UpdateGray();
		}

		private void radioButton_DoubleRoof_CheckedChanged(object sender, EventArgs e)
		{
			if (radioButton_DoubleRoof.Checked)
			{
				// For a double roof, HCR is derived from Alpha and the offset 2·BT − B instead of
				// the full span B.
				base.ThisExtension.DFM.SetDataBase("HCR", GetDoubleRoofRightColumnHeightFromOthers());
			}
			UpdateGray();
		}

		private void checkBox_Symmetry_CheckedChanged(object sender, EventArgs e)
		{
			// Symmetry only changes which right-side controls are editable; values are mirrored
			// when OnSetttingData runs.
			UpdateGray();
		}

		protected override void Dispose(bool disposing)
		{
			// components is released only when it is not null and disposal is explicit.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

        /// <summary>
        /// Applies localized resources and wires handlers while layout is suspended.
        /// SetChildIndex(…, 0) is applied in sequence, so the group box set last, groupBox_Beams,
        /// ends at the front of the z-order.
        /// </summary>
        private void InitializeComponent()
        {
                    ComponentResourceManager resources = new ComponentResourceManager(typeof(DialogGeometry2D));
                    this.groupBox_RoofType = new GroupBox();
                    this.checkBox_Symmetry = new CheckBox();
                    this.radioButton_DoubleRoof = new RadioButton();
                    this.radioButton_SingleRoof = new RadioButton();
                    this.groupBox_Dimmensions = new GroupBox();
                    this.label_BT = new REXIndexLabel();
                    this.label_HR = new REXIndexLabel();
                    this.label_HCR = new REXIndexLabel();
                    this.label_HFR = new REXIndexLabel();
                    this.label_B = new REXIndexLabel();
                    this.label_Alfa = new REXIndexLabel();
                    this.label_HCL = new REXIndexLabel();
                    this.label_HFL = new REXIndexLabel();
                    this.rexEditBox_BT = new REXEditBox();
                    this.rexEditBox_HR = new REXEditBox();
                    this.rexEditBox_HCR = new REXEditBox();
                    this.rexEditBox_HFR = new REXEditBox();
                    this.rexEditBox_B = new REXEditBox();
                    this.rexEditBox_Alpha = new REXEditBox();
                    this.rexEditBox_HCL = new REXEditBox();
                    this.rexEditBox_HFL = new REXEditBox();
                    this.groupBox_Supports = new SupportGroupBox();
                    this.controlSupportType_Pb = new ControlSupportTypePlaceholder();
                    this.controlSupportType_Pa = new ControlSupportTypePlaceholder();
                    this.label_Pb = new Label();
                    this.label_Pa = new Label();
                    this.groupBox_Columns = new GroupBox();
                    this.controlSectMat_ColumnsRight = new ControlSectMatPlaceholder();
                    this.controlSectMat_ColumnsLeft = new ControlSectMatPlaceholder();
                    this.controlSectMatDesc_Columns = new ControlSectMatDescPlaceholder();
                    this.groupBox_Beams = new GroupBox();
                    this.controlSectMat_BeamsLeft = new ControlSectMatPlaceholder();
                    this.controlSectMat_BeamsRight = new ControlSectMatPlaceholder();
                    this.controlSectMatDesc_Beams = new ControlSectMatDescPlaceholder();
                    this.label_Alpha = new REXIndexLabel();
                    this.rexEditBox_Fi = new REXEditBox();
                    ((Control)this.groupBox_RoofType).SuspendLayout();
                    ((Control)this.groupBox_Dimmensions).SuspendLayout();
                    ((Control)this.groupBox_Supports).SuspendLayout();
                    ((Control)this.groupBox_Columns).SuspendLayout();
                    ((Control)this.groupBox_Beams).SuspendLayout();
                    base.SuspendLayout();
                    resources.ApplyResources(this.controlPresentation, "controlPresentation");
                    ((Control)this.groupBox_RoofType).Controls.Add((Control)this.checkBox_Symmetry);
                    ((Control)this.groupBox_RoofType).Controls.Add((Control)this.radioButton_DoubleRoof);
                    ((Control)this.groupBox_RoofType).Controls.Add((Control)this.radioButton_SingleRoof);
                    resources.ApplyResources(this.groupBox_RoofType, "groupBox_RoofType");
                    ((Control)this.groupBox_RoofType).Name = "groupBox_RoofType";
                    this.groupBox_RoofType.TabStop = false;
                    resources.ApplyResources(this.checkBox_Symmetry, "checkBox_Symmetry");
                    ((Control)this.checkBox_Symmetry).Name = "checkBox_Symmetry";
                    ((ButtonBase)this.checkBox_Symmetry).UseVisualStyleBackColor = true;
                    this.checkBox_Symmetry.CheckedChanged+=new EventHandler(checkBox_Symmetry_CheckedChanged);
                    resources.ApplyResources(this.radioButton_DoubleRoof, "radioButton_DoubleRoof");
                    ((Control)this.radioButton_DoubleRoof).Name = "radioButton_DoubleRoof";
                    this.radioButton_DoubleRoof.TabStop = true;
                    ((ButtonBase)this.radioButton_DoubleRoof).UseVisualStyleBackColor = true;
                    this.radioButton_DoubleRoof.CheckedChanged+=new EventHandler(radioButton_DoubleRoof_CheckedChanged);
                    resources.ApplyResources(this.radioButton_SingleRoof, "radioButton_SingleRoof");
                    ((Control)this.radioButton_SingleRoof).Name = "radioButton_SingleRoof";
                    this.radioButton_SingleRoof.TabStop = true;
                    ((ButtonBase)this.radioButton_SingleRoof).UseVisualStyleBackColor = true;
                    this.radioButton_SingleRoof.CheckedChanged+=new EventHandler(radioButton_SingleRoof_CheckedChanged);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_BT);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_HR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_HCR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_HFR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_B);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_Alfa);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_HCL);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.label_HFL);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_BT);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_HR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_HCR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_HFR);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_B);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_Alpha);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_HCL);
                    ((Control)this.groupBox_Dimmensions).Controls.Add((Control)this.rexEditBox_HFL);
                    resources.ApplyResources(this.groupBox_Dimmensions, "groupBox_Dimmensions");
                    ((Control)this.groupBox_Dimmensions).Name = "groupBox_Dimmensions";
                    this.groupBox_Dimmensions.TabStop = false;
                    this.label_BT.IndexCoeff = 0.9;
                    this.label_BT.LeftAlign = true;
                    resources.ApplyResources(this.label_BT, "label_BT");
                    ((Control)this.label_BT).Name = "label_BT";
                    this.label_HR.IndexCoeff = 0.9;
                    this.label_HR.LeftAlign = true;
                    resources.ApplyResources(this.label_HR, "label_HR");
                    ((Control)this.label_HR).Name = "label_HR";
                    this.label_HCR.IndexCoeff = 0.9;
                    this.label_HCR.LeftAlign = true;
                    resources.ApplyResources(this.label_HCR, "label_HCR");
                    ((Control)this.label_HCR).Name = "label_HCR";
                    this.label_HFR.IndexCoeff = 0.9;
                    this.label_HFR.LeftAlign = true;
                    resources.ApplyResources(this.label_HFR, "label_HFR");
                    ((Control)this.label_HFR).Name = "label_HFR";
                    this.label_B.IndexCoeff = 0.9;
                    this.label_B.LeftAlign = true;
                    resources.ApplyResources(this.label_B, "label_B");
                    ((Control)this.label_B).Name = "label_B";
                    resources.ApplyResources(this.label_Alfa, "label_Alfa");
                    this.label_Alfa.IndexCoeff = 0.9;
                    this.label_Alfa.LeftAlign = true;
                    ((Control)this.label_Alfa).Name = "label_Alfa";
                    this.label_HCL.IndexCoeff = 0.9;
                    this.label_HCL.LeftAlign = true;
                    resources.ApplyResources(this.label_HCL, "label_HCL");
                    ((Control)this.label_HCL).Name = "label_HCL";
                    this.label_HFL.IndexCoeff = 0.9;
                    this.label_HFL.LeftAlign = true;
                    resources.ApplyResources(this.label_HFL, "label_HFL");
                    ((Control)this.label_HFL).Name = "label_HFL";
                    ((Control)this.rexEditBox_BT).BackColor = SystemColors.Window;
                    this.rexEditBox_BT.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_BT.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_BT.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_BT.Complex = false;
                    this.rexEditBox_BT.ComplexSpaceSeparator = false;
                    this.rexEditBox_BT.ComplexUnitOnEnd = false;
                    this.rexEditBox_BT.CorrectValue = "";
                    this.rexEditBox_BT.DataType = EControlType.Double;
                    this.rexEditBox_BT.Epsilon = 0.0;
                    this.rexEditBox_BT.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_BT, "rexEditBox_BT");
                    this.rexEditBox_BT.MaxTokens = 0;
                    this.rexEditBox_BT.MinTokens = 0;
                    ((Control)this.rexEditBox_BT).Name = "rexEditBox_BT";
                    this.rexEditBox_BT.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_BT.OriginalTextOnEnter = false;
                    this.rexEditBox_BT.RangeMax = 0.0;
                    this.rexEditBox_BT.RangeMin = 0.0;
                    this.rexEditBox_BT.RememberCorrect = true;
                    this.rexEditBox_BT.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_BT.RoundingIncrement = 1E-08;
                    this.rexEditBox_BT.Separator = ".";
                    ((Control)this.rexEditBox_BT).Validated+=new EventHandler(rexEditBox_La_Validated);
                    ((Control)this.rexEditBox_HR).BackColor = SystemColors.Window;
                    this.rexEditBox_HR.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_HR.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_HR.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_HR.Complex = false;
                    this.rexEditBox_HR.ComplexSpaceSeparator = false;
                    this.rexEditBox_HR.ComplexUnitOnEnd = false;
                    this.rexEditBox_HR.CorrectValue = "";
                    this.rexEditBox_HR.DataType = EControlType.Double;
                    this.rexEditBox_HR.Epsilon = 0.0;
                    this.rexEditBox_HR.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_HR, "rexEditBox_HR");
                    this.rexEditBox_HR.MaxTokens = 0;
                    this.rexEditBox_HR.MinTokens = 0;
                    ((Control)this.rexEditBox_HR).Name = "rexEditBox_HR";
                    this.rexEditBox_HR.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_HR.OriginalTextOnEnter = false;
                    this.rexEditBox_HR.RangeMax = 0.0;
                    this.rexEditBox_HR.RangeMin = 0.0;
                    this.rexEditBox_HR.RememberCorrect = true;
                    this.rexEditBox_HR.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_HR.RoundingIncrement = 1E-08;
                    this.rexEditBox_HR.Separator = ".";
                    ((Control)this.rexEditBox_HR).Validated+=new EventHandler(rexEditBox_Hd_Validated);
                    ((Control)this.rexEditBox_HCR).BackColor = SystemColors.Window;
                    this.rexEditBox_HCR.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_HCR.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_HCR.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_HCR.Complex = false;
                    this.rexEditBox_HCR.ComplexSpaceSeparator = false;
                    this.rexEditBox_HCR.ComplexUnitOnEnd = false;
                    this.rexEditBox_HCR.CorrectValue = "";
                    this.rexEditBox_HCR.DataType = EControlType.Double;
                    this.rexEditBox_HCR.Epsilon = 0.0;
                    this.rexEditBox_HCR.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_HCR, "rexEditBox_HCR");
                    this.rexEditBox_HCR.MaxTokens = 0;
                    this.rexEditBox_HCR.MinTokens = 0;
                    ((Control)this.rexEditBox_HCR).Name = "rexEditBox_HCR";
                    this.rexEditBox_HCR.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_HCR.OriginalTextOnEnter = false;
                    this.rexEditBox_HCR.RangeMax = 0.0;
                    this.rexEditBox_HCR.RangeMin = 0.0;
                    this.rexEditBox_HCR.RememberCorrect = true;
                    this.rexEditBox_HCR.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_HCR.RoundingIncrement = 1E-08;
                    this.rexEditBox_HCR.Separator = ".";
                    ((Control)this.rexEditBox_HFR).BackColor = SystemColors.Window;
                    this.rexEditBox_HFR.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_HFR.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_HFR.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_HFR.Complex = false;
                    this.rexEditBox_HFR.ComplexSpaceSeparator = false;
                    this.rexEditBox_HFR.ComplexUnitOnEnd = false;
                    this.rexEditBox_HFR.CorrectValue = "";
                    this.rexEditBox_HFR.DataType = EControlType.Double;
                    this.rexEditBox_HFR.Epsilon = 0.0;
                    this.rexEditBox_HFR.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_HFR, "rexEditBox_HFR");
                    this.rexEditBox_HFR.MaxTokens = 0;
                    this.rexEditBox_HFR.MinTokens = 0;
                    ((Control)this.rexEditBox_HFR).Name = "rexEditBox_HFR";
                    this.rexEditBox_HFR.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_HFR.OriginalTextOnEnter = false;
                    this.rexEditBox_HFR.RangeMax = 0.0;
                    this.rexEditBox_HFR.RangeMin = 0.0;
                    this.rexEditBox_HFR.RememberCorrect = true;
                    this.rexEditBox_HFR.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_HFR.RoundingIncrement = 1E-08;
                    this.rexEditBox_HFR.Separator = ".";
                    ((Control)this.rexEditBox_B).BackColor = SystemColors.Window;
                    this.rexEditBox_B.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_B.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_B.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_B.Complex = false;
                    this.rexEditBox_B.ComplexSpaceSeparator = false;
                    this.rexEditBox_B.ComplexUnitOnEnd = false;
                    this.rexEditBox_B.CorrectValue = "";
                    this.rexEditBox_B.DataType = EControlType.Double;
                    this.rexEditBox_B.Epsilon = 0.0;
                    this.rexEditBox_B.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_B, "rexEditBox_B");
                    this.rexEditBox_B.MaxTokens = 0;
                    this.rexEditBox_B.MinTokens = 0;
                    ((Control)this.rexEditBox_B).Name = "rexEditBox_B";
                    this.rexEditBox_B.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_B.OriginalTextOnEnter = false;
                    this.rexEditBox_B.RangeMax = 0.0;
                    this.rexEditBox_B.RangeMin = 0.0;
                    this.rexEditBox_B.RememberCorrect = true;
                    this.rexEditBox_B.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_B.RoundingIncrement = 1E-08;
                    this.rexEditBox_B.Separator = ".";
                    ((Control)this.rexEditBox_Alpha).BackColor = SystemColors.Window;
                    this.rexEditBox_Alpha.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_Alpha.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_Alpha.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_Alpha.Complex = false;
                    this.rexEditBox_Alpha.ComplexSpaceSeparator = false;
                    this.rexEditBox_Alpha.ComplexUnitOnEnd = false;
                    this.rexEditBox_Alpha.CorrectValue = "";
                    this.rexEditBox_Alpha.DataType = EControlType.Double;
                    this.rexEditBox_Alpha.Epsilon = 0.0;
                    this.rexEditBox_Alpha.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_Alpha, "rexEditBox_Alpha");
                    this.rexEditBox_Alpha.MaxTokens = 0;
                    this.rexEditBox_Alpha.MinTokens = 0;
                    ((Control)this.rexEditBox_Alpha).Name = "rexEditBox_Alpha";
                    this.rexEditBox_Alpha.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_Alpha.OriginalTextOnEnter = false;
                    this.rexEditBox_Alpha.RangeMax = 0.0;
                    this.rexEditBox_Alpha.RangeMin = 0.0;
                    this.rexEditBox_Alpha.RememberCorrect = true;
                    this.rexEditBox_Alpha.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_Alpha.RoundingIncrement = 1E-08;
                    this.rexEditBox_Alpha.Separator = ".";
                    ((Control)this.rexEditBox_Alpha).Validated+=new EventHandler(rexEditBox_Fi_Validated);
                    ((Control)this.rexEditBox_HCL).BackColor = SystemColors.Window;
                    this.rexEditBox_HCL.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_HCL.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_HCL.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_HCL.Complex = false;
                    this.rexEditBox_HCL.ComplexSpaceSeparator = false;
                    this.rexEditBox_HCL.ComplexUnitOnEnd = false;
                    this.rexEditBox_HCL.CorrectValue = "";
                    this.rexEditBox_HCL.DataType = EControlType.Double;
                    this.rexEditBox_HCL.Epsilon = 0.0;
                    this.rexEditBox_HCL.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_HCL, "rexEditBox_HCL");
                    this.rexEditBox_HCL.MaxTokens = 0;
                    this.rexEditBox_HCL.MinTokens = 0;
                    ((Control)this.rexEditBox_HCL).Name = "rexEditBox_HCL";
                    this.rexEditBox_HCL.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_HCL.OriginalTextOnEnter = false;
                    this.rexEditBox_HCL.RangeMax = 0.0;
                    this.rexEditBox_HCL.RangeMin = 0.0;
                    this.rexEditBox_HCL.RememberCorrect = true;
                    this.rexEditBox_HCL.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_HCL.RoundingIncrement = 1E-08;
                    this.rexEditBox_HCL.Separator = ".";
                    ((Control)this.rexEditBox_HFL).BackColor = SystemColors.Window;
                    this.rexEditBox_HFL.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_HFL.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_HFL.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_HFL.Complex = false;
                    this.rexEditBox_HFL.ComplexSpaceSeparator = false;
                    this.rexEditBox_HFL.ComplexUnitOnEnd = false;
                    this.rexEditBox_HFL.CorrectValue = "";
                    this.rexEditBox_HFL.DataType = EControlType.Double;
                    this.rexEditBox_HFL.Epsilon = 0.0;
                    this.rexEditBox_HFL.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_HFL, "rexEditBox_HFL");
                    this.rexEditBox_HFL.MaxTokens = 0;
                    this.rexEditBox_HFL.MinTokens = 0;
                    ((Control)this.rexEditBox_HFL).Name = "rexEditBox_HFL";
                    this.rexEditBox_HFL.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_HFL.OriginalTextOnEnter = false;
                    this.rexEditBox_HFL.RangeMax = 0.0;
                    this.rexEditBox_HFL.RangeMin = 0.0;
                    this.rexEditBox_HFL.RememberCorrect = true;
                    this.rexEditBox_HFL.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_HFL.RoundingIncrement = 1E-08;
                    this.rexEditBox_HFL.Separator = ".";
                    ((Control)this.groupBox_Supports).Controls.Add((Control)this.controlSupportType_Pb);
                    ((Control)this.groupBox_Supports).Controls.Add((Control)this.controlSupportType_Pa);
                    ((Control)this.groupBox_Supports).Controls.Add((Control)this.label_Pb);
                    ((Control)this.groupBox_Supports).Controls.Add((Control)this.label_Pa);
                    resources.ApplyResources(this.groupBox_Supports, "groupBox_Supports");
                    ((Control)this.groupBox_Supports).Name = "groupBox_Supports";
                    this.groupBox_Supports.TabStop = false;
                    ((Control)this.controlSupportType_Pb).BackColor = SystemColors.Control;
                    resources.ApplyResources(this.controlSupportType_Pb, "controlSupportType_Pb");
                    ((Control)this.controlSupportType_Pb).Name = "controlSupportType_Pb";
                    this.controlSupportType_Pb.SelectionChanged+=new EventHandler(controlSupportType_Pb_SelectedIndexChanged);
                    ((Control)this.controlSupportType_Pb).Enter+=new EventHandler(controlSupportType_Pb_Enter);
                    ((Control)this.controlSupportType_Pa).BackColor = SystemColors.Control;
                    resources.ApplyResources(this.controlSupportType_Pa, "controlSupportType_Pa");
                    ((Control)this.controlSupportType_Pa).Name = "controlSupportType_Pa";
                    this.controlSupportType_Pa.SelectionChanged+=new EventHandler(controlSupportType_Pa_SelectedIndexChanged);
                    ((Control)this.controlSupportType_Pa).Enter+=new EventHandler(controlSupportType_Pa_Enter);
                    resources.ApplyResources(this.label_Pb, "label_Pb");
                    ((Control)this.label_Pb).Name = "label_Pb";
                    resources.ApplyResources(this.label_Pa, "label_Pa");
                    ((Control)this.label_Pa).Name = "label_Pa";
                    ((Control)this.groupBox_Columns).Controls.Add((Control)this.controlSectMat_ColumnsRight);
                    ((Control)this.groupBox_Columns).Controls.Add((Control)this.controlSectMat_ColumnsLeft);
                    ((Control)this.groupBox_Columns).Controls.Add((Control)this.controlSectMatDesc_Columns);
                    resources.ApplyResources(this.groupBox_Columns, "groupBox_Columns");
                    ((Control)this.groupBox_Columns).Name = "groupBox_Columns";
                    this.groupBox_Columns.TabStop = false;
                    resources.ApplyResources(this.controlSectMat_ColumnsRight, "controlSectMat_ColumnsRight");
                    ((Control)this.controlSectMat_ColumnsRight).Name = "controlSectMat_ColumnsRight";
                    ((Control)this.controlSectMat_ColumnsRight).Enter+=new EventHandler(controlSectMat_ColumnsRight_Enter);
                    resources.ApplyResources(this.controlSectMat_ColumnsLeft, "controlSectMat_ColumnsLeft");
                    ((Control)this.controlSectMat_ColumnsLeft).Name = "controlSectMat_ColumnsLeft";
                    ((Control)this.controlSectMat_ColumnsLeft).Enter+=new EventHandler(controlSectMat_ColumnsLeft_Enter);
                    resources.ApplyResources(this.controlSectMatDesc_Columns, "controlSectMatDesc_Columns");
                    ((Control)this.controlSectMatDesc_Columns).Name = "controlSectMatDesc_Columns";
                    ((Control)this.groupBox_Beams).Controls.Add((Control)this.controlSectMat_BeamsLeft);
                    ((Control)this.groupBox_Beams).Controls.Add((Control)this.controlSectMat_BeamsRight);
                    ((Control)this.groupBox_Beams).Controls.Add((Control)this.controlSectMatDesc_Beams);
                    resources.ApplyResources(this.groupBox_Beams, "groupBox_Beams");
                    ((Control)this.groupBox_Beams).Name = "groupBox_Beams";
                    this.groupBox_Beams.TabStop = false;
                    resources.ApplyResources(this.controlSectMat_BeamsLeft, "controlSectMat_BeamsLeft");
                    ((Control)this.controlSectMat_BeamsLeft).Name = "controlSectMat_BeamsLeft";
                    resources.ApplyResources(this.controlSectMat_BeamsRight, "controlSectMat_BeamsRight");
                    ((Control)this.controlSectMat_BeamsRight).Name = "controlSectMat_BeamsRight";
                    resources.ApplyResources(this.controlSectMatDesc_Beams, "controlSectMatDesc_Beams");
                    ((Control)this.controlSectMatDesc_Beams).Name = "controlSectMatDesc_Beams";
                    resources.ApplyResources(this.label_Alpha, "label_Alpha");
                    this.label_Alpha.IndexCoeff = 0.9;
                    this.label_Alpha.LeftAlign = true;
                    ((Control)this.label_Alpha).Name = "label_Alpha";
                    ((Control)this.rexEditBox_Fi).BackColor = SystemColors.Window;
                    this.rexEditBox_Fi.ColorBackgroundDisabled = Color.LightGray;
                    this.rexEditBox_Fi.ColorBackgroundNeutral = SystemColors.Window;
                    this.rexEditBox_Fi.ColorBackgroundStandard = Color.LightGray;
                    this.rexEditBox_Fi.Complex = false;
                    this.rexEditBox_Fi.ComplexSpaceSeparator = false;
                    this.rexEditBox_Fi.ComplexUnitOnEnd = false;
                    this.rexEditBox_Fi.CorrectValue = "";
                    this.rexEditBox_Fi.DataType = EControlType.Double;
                    this.rexEditBox_Fi.Epsilon = 0.0;
                    this.rexEditBox_Fi.InvalidCharacters = "";
                    resources.ApplyResources(this.rexEditBox_Fi, "rexEditBox_Fi");
                    this.rexEditBox_Fi.MaxTokens = 0;
                    this.rexEditBox_Fi.MinTokens = 0;
                    ((Control)this.rexEditBox_Fi).Name = "rexEditBox_Fi";
                    this.rexEditBox_Fi.OnDisableAction = EOnDisable.LeaveText;
                    this.rexEditBox_Fi.OriginalTextOnEnter = false;
                    this.rexEditBox_Fi.RangeMax = 0.0;
                    this.rexEditBox_Fi.RangeMin = 0.0;
                    this.rexEditBox_Fi.RememberCorrect = false;
                    this.rexEditBox_Fi.RoundingFractional = EFractialRound.Round;
                    this.rexEditBox_Fi.RoundingIncrement = 1E-08;
                    this.rexEditBox_Fi.Separator = ".";
                    ((Control)this.rexEditBox_Fi).Validated+=new EventHandler(rexEditBox_Fi_Validated);
                    resources.ApplyResources(this, "$this");
                    base.AutoScaleMode = AutoScaleMode.Font;
                    base.Controls.Add((Control)this.groupBox_Beams);
                    base.Controls.Add((Control)this.groupBox_Columns);
                    base.Controls.Add((Control)this.groupBox_Supports);
                    base.Controls.Add((Control)this.groupBox_Dimmensions);
                    base.Controls.Add((Control)this.groupBox_RoofType);
                    base.Name = "DialogGeometry2D";
                    base.Controls.SetChildIndex((Control)this.controlPresentation, 0);
                    base.Controls.SetChildIndex((Control)this.baySelectorControl, 0);
                    base.Controls.SetChildIndex((Control)this.groupBox_RoofType, 0);
                    base.Controls.SetChildIndex((Control)this.groupBox_Dimmensions, 0);
                    base.Controls.SetChildIndex((Control)this.groupBox_Supports, 0);
                    base.Controls.SetChildIndex((Control)this.groupBox_Columns, 0);
                    base.Controls.SetChildIndex((Control)this.groupBox_Beams, 0);
                    ((Control)this.groupBox_RoofType).ResumeLayout(false);
                    ((Control)this.groupBox_RoofType).PerformLayout();
                    ((Control)this.groupBox_Dimmensions).ResumeLayout(false);
                    ((Control)this.groupBox_Dimmensions).PerformLayout();
                    ((Control)this.groupBox_Supports).ResumeLayout(false);
                    ((Control)this.groupBox_Supports).PerformLayout();
                    ((Control)this.groupBox_Columns).ResumeLayout(false);
                    ((Control)this.groupBox_Beams).ResumeLayout(false);
                    base.ResumeLayout(false);
        }
	}
}
