/*
 * Shows and edits the loads of one bay: roof, eaves and slab load values, each with its own enable
 * check box, an optional crane with its dimensions, min/max forces in X, Y and Z and a
 * section/material, plus a project-wide climatic-loads flag. OnCreateDialog binds each edit box to
 * a DFM key with a unit type. OnSettingDialog pushes the bay's values into DFM under those keys
 * and into the check boxes, then refreshes the picture and the enabled state. OnSetttingData reads
 * them back the same way, so the key strings must be identical in all three methods. UpdateGray's
 * climatic rule also asks the running Robot application for its active climatic code.
 */
using System.Windows.Forms;
using System;
using Autodesk.REX.Framework;
using REX.DalbeLia.Resources.Other;
using REX.Controls;
using REX.Controls.Forms;
using REXIndexLabel = REX.Common.Engine.Controls.REXIndexLabel;
using REX.Controls.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
	/// <summary>
	/// Per-bay loads page built on DialogForBayBase, which supplies ThisBay, ThisData,
	/// ThisExtension and the enable/disable helpers used here.
	/// </summary>
	internal class DialogLoads : DialogForBayBase
	{
		/// <summary>
		/// Only creates the controls; their binding to DFM keys and units happens later, in
		/// OnCreateDialog.
		/// </summary>
		public DialogLoads(REX.Common.REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle)
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Load values are read through DFM by key, not from the edit boxes, so they come back in
		/// the units DFM converts to. Each value is read even when its check box is cleared, so a
		/// value and its flag are stored independently.
		/// </summary>
		protected override void OnSetttingData()
		{
			base.OnSetttingData();
			this.ThisBay.Loads.RoofDead = this.ThisExtension.DFM.GetDataBase("RoofDeadLoad");
			this.ThisBay.Loads.RoofDeadx = this.checkBox_RoofDeadLoad.Checked;
			this.ThisBay.Loads.RoofLive = this.ThisExtension.DFM.GetDataBase("RoofLiveLoad");
			this.ThisBay.Loads.RoofLivex = this.checkBox_RoofLiveLoad.Checked;
			this.ThisBay.Loads.EavesDead = this.ThisExtension.DFM.GetDataBase("EavesDeadLoad");
			this.ThisBay.Loads.EavesDeadx = this.checkBox_EavesDeadLoad.Checked;
			this.ThisBay.Loads.EavesLive = this.ThisExtension.DFM.GetDataBase("EavesLiveLoad");
			this.ThisBay.Loads.EavesLivex = this.checkBox_EavesLiveLoad.Checked;
			this.ThisBay.Loads.SlabDead = this.ThisExtension.DFM.GetDataBase("SlabDeadLoad");
			this.ThisBay.Loads.SlabDeadx = this.checkBox_SlabDeadLoad.Checked;
			this.ThisBay.Loads.SlabLive = this.ThisExtension.DFM.GetDataBase("SlabLiveLoad");
			this.ThisBay.Loads.SlabLivex = this.checkBox_SlabLiveLoad.Checked;
			this.ThisBay.Loads.CraneEnabled = this.checkBox_Crane.Checked;
			// HM and LM have a minimum of 0.01 set in OnCreateDialog, so hc and lc come from a
			// range that starts there.
			this.ThisBay.Loads.hc = this.ThisExtension.DFM.GetDataBase("HM");
			this.ThisBay.Loads.lc = this.ThisExtension.DFM.GetDataBase("LM");
			this.ThisBay.Loads.MinX = this.ThisExtension.DFM.GetDataBase("DirXMin");
			this.ThisBay.Loads.MaxX = this.ThisExtension.DFM.GetDataBase("DirXMax");
			this.ThisBay.Loads.MinY = this.ThisExtension.DFM.GetDataBase("DirYMin");
			this.ThisBay.Loads.MaxY = this.ThisExtension.DFM.GetDataBase("DirYMax");
			this.ThisBay.Loads.MinZ = this.ThisExtension.DFM.GetDataBase("DirZMin");
			this.ThisBay.Loads.MaxZ = this.ThisExtension.DFM.GetDataBase("DirZMax");
			// The crane section/material skips DFM and is copied straight from the control.
			this.ThisBay.Loads.CraneSectMat.Value = this.controlSectMat_Crane.SectMaterData;
			// This flag is stored on ThisData.Analysis rather than on the bay, so every bay shown
			// in this dialog shares it.
			ThisData.Analysis.ClimaticLoadsEnabled = checkBox_ClimaticLoads.Checked;
		}

		/// <summary>
		/// Inverse of OnSetttingData, using the same keys.
		/// </summary>
		protected override void OnSettingDialog(DialogBase.SetDialogSuppress suppression)
		{
			base.OnSettingDialog(suppression);
			this.ThisExtension.DFM.SetDataBase("RoofDeadLoad", this.ThisBay.Loads.RoofDead);
			this.checkBox_RoofDeadLoad.Checked = this.ThisBay.Loads.RoofDeadx;
			this.ThisExtension.DFM.SetDataBase("RoofLiveLoad", this.ThisBay.Loads.RoofLive);
			this.checkBox_RoofLiveLoad.Checked = this.ThisBay.Loads.RoofLivex;
			this.ThisExtension.DFM.SetDataBase("EavesDeadLoad", this.ThisBay.Loads.EavesDead);
			this.checkBox_EavesDeadLoad.Checked = this.ThisBay.Loads.EavesDeadx;
			this.ThisExtension.DFM.SetDataBase("EavesLiveLoad", this.ThisBay.Loads.EavesLive);
			this.checkBox_EavesLiveLoad.Checked = this.ThisBay.Loads.EavesLivex;
			this.ThisExtension.DFM.SetDataBase("SlabDeadLoad", this.ThisBay.Loads.SlabDead);
			this.checkBox_SlabDeadLoad.Checked = this.ThisBay.Loads.SlabDeadx;
			this.ThisExtension.DFM.SetDataBase("SlabLiveLoad", this.ThisBay.Loads.SlabLive);
			this.checkBox_SlabLiveLoad.Checked = this.ThisBay.Loads.SlabLivex;
			this.checkBox_Crane.Checked = this.ThisBay.Loads.CraneEnabled;
			this.ThisExtension.DFM.SetDataBase("HM", this.ThisBay.Loads.hc);
			this.ThisExtension.DFM.SetDataBase("LM", this.ThisBay.Loads.lc);
			this.ThisExtension.DFM.SetDataBase("DirXMin", this.ThisBay.Loads.MinX);
			this.ThisExtension.DFM.SetDataBase("DirXMax", this.ThisBay.Loads.MaxX);
			this.ThisExtension.DFM.SetDataBase("DirYMin", this.ThisBay.Loads.MinY);
			this.ThisExtension.DFM.SetDataBase("DirYMax", this.ThisBay.Loads.MaxY);
			this.ThisExtension.DFM.SetDataBase("DirZMin", this.ThisBay.Loads.MinZ);
			this.ThisExtension.DFM.SetDataBase("DirZMax", this.ThisBay.Loads.MaxZ);
			this.controlSectMat_Crane.SectMaterData = this.ThisBay.Loads.CraneSectMat.Value;
			checkBox_ClimaticLoads.Checked=ThisData.Analysis.ClimaticLoadsEnabled;

			// Both refreshes run last because UpdateGray reads the Checked states and the bay data
			// set just above.
			this.UpdateImage();
			this.UpdateGray();
		}

		/// <summary>
		/// Chooses the illustration. The crane picture wins whenever the notifier reports being
		/// inside the crane group. Otherwise a whole slab gives LayoutLoad_2 and any other slab
		/// kind, including none, gives LayoutLoad_2s.
		/// </summary>
		private void UpdateImage()
		{
			if (craneGroupNotifier.IsInGroup)
			{
				this.PresentationControl.Image = Images.LayoutLoad_Crane;
				return;
			}
			if (this.ThisBay.Slab.slabKind == SlabParams.SlabKind.whole)
			{
				this.PresentationControl.Image = Images.LayoutLoad_2;
			}
			else
			{
				this.PresentationControl.Image = Images.LayoutLoad_2s;
			}
		}

		/// <summary>
		/// Climatic code numbers for which the climatic check box may be enabled; they are compared
		/// as plain integers against Robot's active climatic code.
		/// </summary>
		int[] supportedClimaticCodes = new int[] {253, 233, 250, 237, 238, 239, 234, 240, 249, 241, 242, 243, 251, 244, 245, 246, 252, 247, 248, 236, 235, 225, 212, 227, 226, 228, 218, 260, 261, 203};

		/// <summary>
		/// Asks Robot on every call, so the result follows the project's current preferences. It is
		/// a linear scan that stops at the first match and returns false when nothing matches.
		/// </summary>
		private bool isClimaticCodeSupported()
		{
			bool bRet=false;
			RobotOM.RobotApplication roApp = this.ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;
			int nCode = roApp.Project.Preferences.GetActiveCodeNumber(RobotOM.IRobotCodeType.I_CT_CLIMATIC);
			foreach (int supportedClimaticCode in supportedClimaticCodes)
			{
				if (nCode==supportedClimaticCode)
				{
					bRet=true;
					break;
				}
			}
			return bRet;
		}

		/// <summary>
		/// The per-control rules below run between EnableDialog and DisableDialog. While the bay is
		/// referencing, DisableDialog comes after those rules, so they cannot override it.
		/// </summary>
		private void UpdateGray()
		{
			if (base.ThisBay.IsReferencing == false)
			{
				this.EnableDialog();
			}
			// Only direct children of the crane group are visited. The nested forces and dimension
			// groups are toggled as wholes, and WinForms disables their contents with them. The
			// crane check box is skipped so the crane can be switched back on.
			foreach (System.Windows.Forms.Control control in this.groupBox_Crane.Controls)
			{
				if (control != this.checkBox_Crane)
				{
					control.Enabled = this.checkBox_Crane.Checked;
				}
			}
			this.rexEditBox_RoofDeadLoad.Enabled = this.checkBox_RoofDeadLoad.Checked;
			this.rexEditBox_RoofLiveLoad.Enabled = this.checkBox_RoofLiveLoad.Checked;
			this.rexEditBox_EavesDeadLoad.Enabled = this.checkBox_EavesDeadLoad.Checked;
			this.rexEditBox_EavesLiveLoad.Enabled = this.checkBox_EavesLiveLoad.Checked;
			this.rexEditBox_SlabDeadLoad.Enabled = this.checkBox_SlabDeadLoad.Checked;
			this.rexEditBox_SlabLiveLoad.Enabled = this.checkBox_SlabLiveLoad.Checked;
			if (base.ThisBay.IsReferencing == true)
			{
				this.DisableDialog();
			}

			// All three conditions must hold. For example, with a new structure and equal spans
			// but an active code not in the list, the box is disabled, and so is the button below
			// even if the box is checked.
			this.checkBox_ClimaticLoads.Enabled = this.ThisData.ProjectOptions.bNewStructure
				&& this.ThisData.BaysCollectionParams.bDefinedAsEqualSpans
				&& isClimaticCodeSupported();
			this.button_ClimaticLoads.Enabled = checkBox_ClimaticLoads.Enabled & checkBox_ClimaticLoads.Checked;

			// The eaves group stays usable if either eave exists; the slab group is usable unless
			// the slab kind is none.
			this.groupBox_EavesLoads.Enabled = this.ThisBay.Eaves.LEaveEnabled || this.ThisBay.Eaves.REaveEnabled;
			this.groupBox_SlabLoads.Enabled = this.ThisBay.Slab.slabKind != SlabParams.SlabKind.none;
		}

		/// <summary>
		/// The crane check box goes to the geometry handler and every other check box to the
		/// non-geometry one. The difference between the two is handled in the base class.
		/// </summary>
		protected override void ConnectControlValidatedHandlers()
		{
			base.ConnectControlValidatedHandlers();
			this.checkBox_Crane.CheckedChanged += new EventHandler(this.DialogBase_GeomControlValidated);
			this.checkBox_RoofDeadLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_RoofLiveLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_EavesDeadLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_EavesLiveLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_SlabDeadLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_SlabLiveLoad.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
			this.checkBox_ClimaticLoads.CheckedChanged += new EventHandler(this.DialogBase_NonGeomControlValidated);
		}

		/// <summary>
		/// Registers each edit box under the key used by the get/set methods. Load values are
		/// coefficients and the crane values are forces. Changing a key here means changing it in
		/// OnSettingDialog and OnSetttingData too.
		/// </summary>
		protected override void OnCreateDialog()
		{
			base.OnCreateDialog();
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_RoofDeadLoad, "RoofDeadLoad", EUnitType.Coefficient, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_RoofLiveLoad, "RoofLiveLoad", EUnitType.Coefficient, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_EavesDeadLoad, "EavesDeadLoad", EUnitType.Coefficient, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_EavesLiveLoad, "EavesLiveLoad", EUnitType.Coefficient, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_SlabDeadLoad, "SlabDeadLoad", EUnitType.Coefficient, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_SlabLiveLoad, "SlabLiveLoad", EUnitType.Coefficient, 1);
			// Both crane dimensions are lengths.
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_hc, "HM", EUnitType.Length, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_lc, "LM", EUnitType.Length, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirXMin, "DirXMin", EUnitType.Force, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirXMax, "DirXMax", EUnitType.Force, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirYMin, "DirYMin", EUnitType.Force, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirYMax, "DirYMax", EUnitType.Force, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirZMin, "DirZMin", EUnitType.Force, 1);
			this.ThisExtension.DFM.AddUnitObject(this.rexEditBox_DirZMax, "DirZMax", EUnitType.Force, 1);
			this.ThisExtension.DFM.SetBaseMinValue("HM", true, 0.01);
			this.ThisExtension.DFM.SetBaseMinValue("LM", true, 0.01);


			// Both enter and leave re-run UpdateImage, so the picture switches as soon as the
			// notifier reports a change.
			this.craneGroupNotifier.AddAllChildrenOf(this.groupBox_Crane);
			this.craneGroupNotifier.EnterGroup += new EventHandler(this.entrerLeaveNotifier_EnterGroup);
			this.craneGroupNotifier.LeaveGroup += new EventHandler(this.entrerLeaveNotifier_LeaveGroup);

		}

		private void entrerLeaveNotifier_EnterGroup(object sender, EventArgs e)
		{
			this.UpdateImage();
		}

		private void entrerLeaveNotifier_LeaveGroup(object sender, EventArgs e)
		{
			this.UpdateImage();
		}

		/// <summary>
		/// Opens Robot's snow/wind parameters dialog for the current project's load cases.
		/// </summary>
		private void button_ClimaticLoads_Click(object sender, EventArgs e)
		{
			RobotOM.RobotApplication cRobotApplication = this.ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;
			RobotOM.IRobotSnowWindEngine robotSnowWindEngine = (RobotOM.IRobotSnowWindEngine)cRobotApplication.Project.Structure.Cases.SnowWindEngine;
			robotSnowWindEngine.ShowParamsDlg();
		}

		/// <summary>
		/// The timer is stopped before the dialog opens, so one start of the timer gives one
		/// dialog.
		/// </summary>
		private void timerShowClimaticDialog_Tick(object sender, EventArgs e)
		{
			System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender;
			timer.Stop();
			RobotOM.RobotApplication cRobotApplication = this.ThisExtension.Robot.RobotApplication as RobotOM.RobotApplication;
			RobotOM.IRobotSnowWindEngine robotSnowWindEngine = (RobotOM.IRobotSnowWindEngine)cRobotApplication.Project.Structure.Cases.SnowWindEngine;
			robotSnowWindEngine.ShowParamsDlg();
		}

		/// <summary>
		/// The designer container is disposed only on an explicit dispose, never from a finalizer
		/// pass.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every REXEditBox gets the same settings: Double data, "." separator, 1E-08 rounding
		/// increment, and Clear as its OnDisableAction. Each SetChildIndex call moves its control
		/// to index 0, the front of the z-order, so the last one called, the climatic check box,
		/// ends up in front.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DialogLoads));
			this.groupBox_RoofLoads = new System.Windows.Forms.GroupBox();
			this.rexEditBox_RoofLiveLoad = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_RoofDeadLoad = new REX.Controls.Forms.REXEditBox();
			this.checkBox_RoofLiveLoad = new System.Windows.Forms.CheckBox();
			this.checkBox_RoofDeadLoad = new System.Windows.Forms.CheckBox();
			this.groupBox_EavesLoads = new System.Windows.Forms.GroupBox();
			this.rexEditBox_EavesLiveLoad = new REX.Controls.Forms.REXEditBox();
			this.checkBox_EavesDeadLoad = new System.Windows.Forms.CheckBox();
			this.rexEditBox_EavesDeadLoad = new REX.Controls.Forms.REXEditBox();
			this.checkBox_EavesLiveLoad = new System.Windows.Forms.CheckBox();
			this.groupBox_SlabLoads = new System.Windows.Forms.GroupBox();
			this.rexEditBox_SlabLiveLoad = new REX.Controls.Forms.REXEditBox();
			this.checkBox_SlabDeadLoad = new System.Windows.Forms.CheckBox();
			this.rexEditBox_SlabDeadLoad = new REX.Controls.Forms.REXEditBox();
			this.checkBox_SlabLiveLoad = new System.Windows.Forms.CheckBox();
			this.groupBox_Crane = new System.Windows.Forms.GroupBox();
			this.controlSectMat_Crane = new REX.DalbeLia.Resources.Dialogs.ControlSectMatPlaceholder();
			this.controlSectMatDesc_Crane = new REX.DalbeLia.Resources.Dialogs.ControlSectMatDescPlaceholder();
			this.groupBox_Forces = new System.Windows.Forms.GroupBox();
			this.label_DirZ = new System.Windows.Forms.Label();
			this.label_DirY = new System.Windows.Forms.Label();
			this.label_DirX = new System.Windows.Forms.Label();
			this.rexEditBox_DirZMax = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DirYMax = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DirXMax = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DirZMin = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DirYMin = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_DirXMin = new REX.Controls.Forms.REXEditBox();
			this.groupBox_Dimmension = new System.Windows.Forms.GroupBox();
			this.label_lc = new REX.Common.Engine.Controls.REXIndexLabel();
			this.label_hc = new REX.Common.Engine.Controls.REXIndexLabel();
			this.rexEditBox_lc = new REX.Controls.Forms.REXEditBox();
			this.rexEditBox_hc = new REX.Controls.Forms.REXEditBox();
			this.checkBox_Crane = new System.Windows.Forms.CheckBox();
			this.checkBox1 = new System.Windows.Forms.CheckBox();
			this.button_ClimaticLoads = new System.Windows.Forms.Button();
			this.checkBox_ClimaticLoads = new System.Windows.Forms.CheckBox();
			this.groupBox_RoofLoads.SuspendLayout();
			this.groupBox_EavesLoads.SuspendLayout();
			this.groupBox_SlabLoads.SuspendLayout();
			this.groupBox_Crane.SuspendLayout();
			this.groupBox_Forces.SuspendLayout();
			this.groupBox_Dimmension.SuspendLayout();
			base.SuspendLayout();
			resources.ApplyResources(this.controlPresentation, "controlPresentation");
			this.groupBox_RoofLoads.Controls.Add(this.rexEditBox_RoofLiveLoad);
			this.groupBox_RoofLoads.Controls.Add(this.rexEditBox_RoofDeadLoad);
			this.groupBox_RoofLoads.Controls.Add(this.checkBox_RoofLiveLoad);
			this.groupBox_RoofLoads.Controls.Add(this.checkBox_RoofDeadLoad);
			resources.ApplyResources(this.groupBox_RoofLoads, "groupBox_RoofLoads");
			this.groupBox_RoofLoads.Name = "groupBox_RoofLoads";
			this.groupBox_RoofLoads.TabStop = false;
			this.rexEditBox_RoofLiveLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_RoofLiveLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_RoofLiveLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_RoofLiveLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_RoofLiveLoad.Complex = false;
			this.rexEditBox_RoofLiveLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_RoofLiveLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_RoofLiveLoad.CorrectValue = "";
			this.rexEditBox_RoofLiveLoad.DataType = EControlType.Double;
			this.rexEditBox_RoofLiveLoad.Epsilon = 0.0;
			this.rexEditBox_RoofLiveLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_RoofLiveLoad, "rexEditBox_RoofLiveLoad");
			this.rexEditBox_RoofLiveLoad.MaxTokens = 0;
			this.rexEditBox_RoofLiveLoad.MinTokens = 0;
			this.rexEditBox_RoofLiveLoad.Name = "rexEditBox_RoofLiveLoad";
			this.rexEditBox_RoofLiveLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_RoofLiveLoad.OriginalTextOnEnter = false;
			this.rexEditBox_RoofLiveLoad.RangeMax = 0.0;
			this.rexEditBox_RoofLiveLoad.RangeMin = 0.0;
			this.rexEditBox_RoofLiveLoad.RememberCorrect = true;
			this.rexEditBox_RoofLiveLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_RoofLiveLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_RoofLiveLoad.Separator = ".";
			this.rexEditBox_RoofDeadLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_RoofDeadLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_RoofDeadLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_RoofDeadLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_RoofDeadLoad.Complex = false;
			this.rexEditBox_RoofDeadLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_RoofDeadLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_RoofDeadLoad.CorrectValue = "";
			this.rexEditBox_RoofDeadLoad.DataType = EControlType.Double;
			this.rexEditBox_RoofDeadLoad.Epsilon = 0.0;
			this.rexEditBox_RoofDeadLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_RoofDeadLoad, "rexEditBox_RoofDeadLoad");
			this.rexEditBox_RoofDeadLoad.MaxTokens = 0;
			this.rexEditBox_RoofDeadLoad.MinTokens = 0;
			this.rexEditBox_RoofDeadLoad.Name = "rexEditBox_RoofDeadLoad";
			this.rexEditBox_RoofDeadLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_RoofDeadLoad.OriginalTextOnEnter = false;
			this.rexEditBox_RoofDeadLoad.RangeMax = 0.0;
			this.rexEditBox_RoofDeadLoad.RangeMin = 0.0;
			this.rexEditBox_RoofDeadLoad.RememberCorrect = true;
			this.rexEditBox_RoofDeadLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_RoofDeadLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_RoofDeadLoad.Separator = ".";
			resources.ApplyResources(this.checkBox_RoofLiveLoad, "checkBox_RoofLiveLoad");
			this.checkBox_RoofLiveLoad.Name = "checkBox_RoofLiveLoad";
			this.checkBox_RoofLiveLoad.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBox_RoofDeadLoad, "checkBox_RoofDeadLoad");
			this.checkBox_RoofDeadLoad.Name = "checkBox_RoofDeadLoad";
			this.checkBox_RoofDeadLoad.UseVisualStyleBackColor = true;
			this.groupBox_EavesLoads.Controls.Add(this.rexEditBox_EavesLiveLoad);
			this.groupBox_EavesLoads.Controls.Add(this.checkBox_EavesDeadLoad);
			this.groupBox_EavesLoads.Controls.Add(this.rexEditBox_EavesDeadLoad);
			this.groupBox_EavesLoads.Controls.Add(this.checkBox_EavesLiveLoad);
			resources.ApplyResources(this.groupBox_EavesLoads, "groupBox_EavesLoads");
			this.groupBox_EavesLoads.Name = "groupBox_EavesLoads";
			this.groupBox_EavesLoads.TabStop = false;
			this.rexEditBox_EavesLiveLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_EavesLiveLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_EavesLiveLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_EavesLiveLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_EavesLiveLoad.Complex = false;
			this.rexEditBox_EavesLiveLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_EavesLiveLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_EavesLiveLoad.CorrectValue = "";
			this.rexEditBox_EavesLiveLoad.DataType = EControlType.Double;
			this.rexEditBox_EavesLiveLoad.Epsilon = 0.0;
			this.rexEditBox_EavesLiveLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_EavesLiveLoad, "rexEditBox_EavesLiveLoad");
			this.rexEditBox_EavesLiveLoad.MaxTokens = 0;
			this.rexEditBox_EavesLiveLoad.MinTokens = 0;
			this.rexEditBox_EavesLiveLoad.Name = "rexEditBox_EavesLiveLoad";
			this.rexEditBox_EavesLiveLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_EavesLiveLoad.OriginalTextOnEnter = false;
			this.rexEditBox_EavesLiveLoad.RangeMax = 0.0;
			this.rexEditBox_EavesLiveLoad.RangeMin = 0.0;
			this.rexEditBox_EavesLiveLoad.RememberCorrect = true;
			this.rexEditBox_EavesLiveLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_EavesLiveLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_EavesLiveLoad.Separator = ".";
			resources.ApplyResources(this.checkBox_EavesDeadLoad, "checkBox_EavesDeadLoad");
			this.checkBox_EavesDeadLoad.Name = "checkBox_EavesDeadLoad";
			this.checkBox_EavesDeadLoad.UseVisualStyleBackColor = true;
			this.rexEditBox_EavesDeadLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_EavesDeadLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_EavesDeadLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_EavesDeadLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_EavesDeadLoad.Complex = false;
			this.rexEditBox_EavesDeadLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_EavesDeadLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_EavesDeadLoad.CorrectValue = "";
			this.rexEditBox_EavesDeadLoad.DataType = EControlType.Double;
			this.rexEditBox_EavesDeadLoad.Epsilon = 0.0;
			this.rexEditBox_EavesDeadLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_EavesDeadLoad, "rexEditBox_EavesDeadLoad");
			this.rexEditBox_EavesDeadLoad.MaxTokens = 0;
			this.rexEditBox_EavesDeadLoad.MinTokens = 0;
			this.rexEditBox_EavesDeadLoad.Name = "rexEditBox_EavesDeadLoad";
			this.rexEditBox_EavesDeadLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_EavesDeadLoad.OriginalTextOnEnter = false;
			this.rexEditBox_EavesDeadLoad.RangeMax = 0.0;
			this.rexEditBox_EavesDeadLoad.RangeMin = 0.0;
			this.rexEditBox_EavesDeadLoad.RememberCorrect = true;
			this.rexEditBox_EavesDeadLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_EavesDeadLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_EavesDeadLoad.Separator = ".";
			resources.ApplyResources(this.checkBox_EavesLiveLoad, "checkBox_EavesLiveLoad");
			this.checkBox_EavesLiveLoad.Name = "checkBox_EavesLiveLoad";
			this.checkBox_EavesLiveLoad.UseVisualStyleBackColor = true;
			this.groupBox_SlabLoads.Controls.Add(this.rexEditBox_SlabLiveLoad);
			this.groupBox_SlabLoads.Controls.Add(this.checkBox_SlabDeadLoad);
			this.groupBox_SlabLoads.Controls.Add(this.rexEditBox_SlabDeadLoad);
			this.groupBox_SlabLoads.Controls.Add(this.checkBox_SlabLiveLoad);
			resources.ApplyResources(this.groupBox_SlabLoads, "groupBox_SlabLoads");
			this.groupBox_SlabLoads.Name = "groupBox_SlabLoads";
			this.groupBox_SlabLoads.TabStop = false;
			this.rexEditBox_SlabLiveLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_SlabLiveLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_SlabLiveLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_SlabLiveLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_SlabLiveLoad.Complex = false;
			this.rexEditBox_SlabLiveLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_SlabLiveLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_SlabLiveLoad.CorrectValue = "";
			this.rexEditBox_SlabLiveLoad.DataType = EControlType.Double;
			this.rexEditBox_SlabLiveLoad.Epsilon = 0.0;
			this.rexEditBox_SlabLiveLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_SlabLiveLoad, "rexEditBox_SlabLiveLoad");
			this.rexEditBox_SlabLiveLoad.MaxTokens = 0;
			this.rexEditBox_SlabLiveLoad.MinTokens = 0;
			this.rexEditBox_SlabLiveLoad.Name = "rexEditBox_SlabLiveLoad";
			this.rexEditBox_SlabLiveLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_SlabLiveLoad.OriginalTextOnEnter = false;
			this.rexEditBox_SlabLiveLoad.RangeMax = 0.0;
			this.rexEditBox_SlabLiveLoad.RangeMin = 0.0;
			this.rexEditBox_SlabLiveLoad.RememberCorrect = true;
			this.rexEditBox_SlabLiveLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_SlabLiveLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_SlabLiveLoad.Separator = ".";
			resources.ApplyResources(this.checkBox_SlabDeadLoad, "checkBox_SlabDeadLoad");
			this.checkBox_SlabDeadLoad.Name = "checkBox_SlabDeadLoad";
			this.checkBox_SlabDeadLoad.UseVisualStyleBackColor = true;
			this.rexEditBox_SlabDeadLoad.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_SlabDeadLoad.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_SlabDeadLoad.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_SlabDeadLoad.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_SlabDeadLoad.Complex = false;
			this.rexEditBox_SlabDeadLoad.ComplexSpaceSeparator = false;
			this.rexEditBox_SlabDeadLoad.ComplexUnitOnEnd = false;
			this.rexEditBox_SlabDeadLoad.CorrectValue = "";
			this.rexEditBox_SlabDeadLoad.DataType = EControlType.Double;
			this.rexEditBox_SlabDeadLoad.Epsilon = 0.0;
			this.rexEditBox_SlabDeadLoad.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_SlabDeadLoad, "rexEditBox_SlabDeadLoad");
			this.rexEditBox_SlabDeadLoad.MaxTokens = 0;
			this.rexEditBox_SlabDeadLoad.MinTokens = 0;
			this.rexEditBox_SlabDeadLoad.Name = "rexEditBox_SlabDeadLoad";
			this.rexEditBox_SlabDeadLoad.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_SlabDeadLoad.OriginalTextOnEnter = false;
			this.rexEditBox_SlabDeadLoad.RangeMax = 0.0;
			this.rexEditBox_SlabDeadLoad.RangeMin = 0.0;
			this.rexEditBox_SlabDeadLoad.RememberCorrect = true;
			this.rexEditBox_SlabDeadLoad.RoundingFractional = EFractialRound.None;
			this.rexEditBox_SlabDeadLoad.RoundingIncrement = 1E-08;
			this.rexEditBox_SlabDeadLoad.Separator = ".";
			resources.ApplyResources(this.checkBox_SlabLiveLoad, "checkBox_SlabLiveLoad");
			this.checkBox_SlabLiveLoad.Name = "checkBox_SlabLiveLoad";
			this.checkBox_SlabLiveLoad.UseVisualStyleBackColor = true;
			this.groupBox_Crane.Controls.Add(this.controlSectMat_Crane);
			this.groupBox_Crane.Controls.Add(this.controlSectMatDesc_Crane);
			this.groupBox_Crane.Controls.Add(this.groupBox_Forces);
			this.groupBox_Crane.Controls.Add(this.groupBox_Dimmension);
			this.groupBox_Crane.Controls.Add(this.checkBox_Crane);
			resources.ApplyResources(this.groupBox_Crane, "groupBox_Crane");
			this.groupBox_Crane.Name = "groupBox_Crane";
			this.groupBox_Crane.TabStop = false;
			resources.ApplyResources(this.controlSectMat_Crane, "controlSectMat_Crane");
			this.controlSectMat_Crane.Name = "controlSectMat_Crane";
			resources.ApplyResources(this.controlSectMatDesc_Crane, "controlSectMatDesc_Crane");
			this.controlSectMatDesc_Crane.Name = "controlSectMatDesc_Crane";
			this.groupBox_Forces.Controls.Add(this.label_DirZ);
			this.groupBox_Forces.Controls.Add(this.label_DirY);
			this.groupBox_Forces.Controls.Add(this.label_DirX);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirZMax);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirYMax);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirXMax);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirZMin);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirYMin);
			this.groupBox_Forces.Controls.Add(this.rexEditBox_DirXMin);
			resources.ApplyResources(this.groupBox_Forces, "groupBox_Forces");
			this.groupBox_Forces.Name = "groupBox_Forces";
			this.groupBox_Forces.TabStop = false;
			resources.ApplyResources(this.label_DirZ, "label_DirZ");
			this.label_DirZ.Name = "label_DirZ";
			resources.ApplyResources(this.label_DirY, "label_DirY");
			this.label_DirY.Name = "label_DirY";
			resources.ApplyResources(this.label_DirX, "label_DirX");
			this.label_DirX.Name = "label_DirX";
			this.rexEditBox_DirZMax.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirZMax.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirZMax.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirZMax.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirZMax.Complex = false;
			this.rexEditBox_DirZMax.ComplexSpaceSeparator = false;
			this.rexEditBox_DirZMax.ComplexUnitOnEnd = false;
			this.rexEditBox_DirZMax.CorrectValue = "";
			this.rexEditBox_DirZMax.DataType = EControlType.Double;
			this.rexEditBox_DirZMax.Epsilon = 0.0;
			this.rexEditBox_DirZMax.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirZMax, "rexEditBox_DirZMax");
			this.rexEditBox_DirZMax.MaxTokens = 0;
			this.rexEditBox_DirZMax.MinTokens = 0;
			this.rexEditBox_DirZMax.Name = "rexEditBox_DirZMax";
			this.rexEditBox_DirZMax.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirZMax.OriginalTextOnEnter = false;
			this.rexEditBox_DirZMax.RangeMax = 0.0;
			this.rexEditBox_DirZMax.RangeMin = 0.0;
			this.rexEditBox_DirZMax.RememberCorrect = true;
			this.rexEditBox_DirZMax.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirZMax.RoundingIncrement = 1E-08;
			this.rexEditBox_DirZMax.Separator = ".";
			this.rexEditBox_DirYMax.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirYMax.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirYMax.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirYMax.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirYMax.Complex = false;
			this.rexEditBox_DirYMax.ComplexSpaceSeparator = false;
			this.rexEditBox_DirYMax.ComplexUnitOnEnd = false;
			this.rexEditBox_DirYMax.CorrectValue = "";
			this.rexEditBox_DirYMax.DataType = EControlType.Double;
			this.rexEditBox_DirYMax.Epsilon = 0.0;
			this.rexEditBox_DirYMax.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirYMax, "rexEditBox_DirYMax");
			this.rexEditBox_DirYMax.MaxTokens = 0;
			this.rexEditBox_DirYMax.MinTokens = 0;
			this.rexEditBox_DirYMax.Name = "rexEditBox_DirYMax";
			this.rexEditBox_DirYMax.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirYMax.OriginalTextOnEnter = false;
			this.rexEditBox_DirYMax.RangeMax = 0.0;
			this.rexEditBox_DirYMax.RangeMin = 0.0;
			this.rexEditBox_DirYMax.RememberCorrect = true;
			this.rexEditBox_DirYMax.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirYMax.RoundingIncrement = 1E-08;
			this.rexEditBox_DirYMax.Separator = ".";
			this.rexEditBox_DirXMax.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirXMax.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirXMax.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirXMax.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirXMax.Complex = false;
			this.rexEditBox_DirXMax.ComplexSpaceSeparator = false;
			this.rexEditBox_DirXMax.ComplexUnitOnEnd = false;
			this.rexEditBox_DirXMax.CorrectValue = "";
			this.rexEditBox_DirXMax.DataType = EControlType.Double;
			this.rexEditBox_DirXMax.Epsilon = 0.0;
			this.rexEditBox_DirXMax.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirXMax, "rexEditBox_DirXMax");
			this.rexEditBox_DirXMax.MaxTokens = 0;
			this.rexEditBox_DirXMax.MinTokens = 0;
			this.rexEditBox_DirXMax.Name = "rexEditBox_DirXMax";
			this.rexEditBox_DirXMax.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirXMax.OriginalTextOnEnter = false;
			this.rexEditBox_DirXMax.RangeMax = 0.0;
			this.rexEditBox_DirXMax.RangeMin = 0.0;
			this.rexEditBox_DirXMax.RememberCorrect = true;
			this.rexEditBox_DirXMax.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirXMax.RoundingIncrement = 1E-08;
			this.rexEditBox_DirXMax.Separator = ".";
			this.rexEditBox_DirZMin.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirZMin.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirZMin.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirZMin.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirZMin.Complex = false;
			this.rexEditBox_DirZMin.ComplexSpaceSeparator = false;
			this.rexEditBox_DirZMin.ComplexUnitOnEnd = false;
			this.rexEditBox_DirZMin.CorrectValue = "";
			this.rexEditBox_DirZMin.DataType = EControlType.Double;
			this.rexEditBox_DirZMin.Epsilon = 0.0;
			this.rexEditBox_DirZMin.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirZMin, "rexEditBox_DirZMin");
			this.rexEditBox_DirZMin.MaxTokens = 0;
			this.rexEditBox_DirZMin.MinTokens = 0;
			this.rexEditBox_DirZMin.Name = "rexEditBox_DirZMin";
			this.rexEditBox_DirZMin.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirZMin.OriginalTextOnEnter = false;
			this.rexEditBox_DirZMin.RangeMax = 0.0;
			this.rexEditBox_DirZMin.RangeMin = 0.0;
			this.rexEditBox_DirZMin.RememberCorrect = true;
			this.rexEditBox_DirZMin.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirZMin.RoundingIncrement = 1E-08;
			this.rexEditBox_DirZMin.Separator = ".";
			this.rexEditBox_DirYMin.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirYMin.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirYMin.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirYMin.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirYMin.Complex = false;
			this.rexEditBox_DirYMin.ComplexSpaceSeparator = false;
			this.rexEditBox_DirYMin.ComplexUnitOnEnd = false;
			this.rexEditBox_DirYMin.CorrectValue = "";
			this.rexEditBox_DirYMin.DataType = EControlType.Double;
			this.rexEditBox_DirYMin.Epsilon = 0.0;
			this.rexEditBox_DirYMin.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirYMin, "rexEditBox_DirYMin");
			this.rexEditBox_DirYMin.MaxTokens = 0;
			this.rexEditBox_DirYMin.MinTokens = 0;
			this.rexEditBox_DirYMin.Name = "rexEditBox_DirYMin";
			this.rexEditBox_DirYMin.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirYMin.OriginalTextOnEnter = false;
			this.rexEditBox_DirYMin.RangeMax = 0.0;
			this.rexEditBox_DirYMin.RangeMin = 0.0;
			this.rexEditBox_DirYMin.RememberCorrect = true;
			this.rexEditBox_DirYMin.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirYMin.RoundingIncrement = 1E-08;
			this.rexEditBox_DirYMin.Separator = ".";
			this.rexEditBox_DirXMin.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirXMin.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_DirXMin.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_DirXMin.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_DirXMin.Complex = false;
			this.rexEditBox_DirXMin.ComplexSpaceSeparator = false;
			this.rexEditBox_DirXMin.ComplexUnitOnEnd = false;
			this.rexEditBox_DirXMin.CorrectValue = "";
			this.rexEditBox_DirXMin.DataType = EControlType.Double;
			this.rexEditBox_DirXMin.Epsilon = 0.0;
			this.rexEditBox_DirXMin.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_DirXMin, "rexEditBox_DirXMin");
			this.rexEditBox_DirXMin.MaxTokens = 0;
			this.rexEditBox_DirXMin.MinTokens = 0;
			this.rexEditBox_DirXMin.Name = "rexEditBox_DirXMin";
			this.rexEditBox_DirXMin.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_DirXMin.OriginalTextOnEnter = false;
			this.rexEditBox_DirXMin.RangeMax = 0.0;
			this.rexEditBox_DirXMin.RangeMin = 0.0;
			this.rexEditBox_DirXMin.RememberCorrect = true;
			this.rexEditBox_DirXMin.RoundingFractional = EFractialRound.None;
			this.rexEditBox_DirXMin.RoundingIncrement = 1E-08;
			this.rexEditBox_DirXMin.Separator = ".";
			this.groupBox_Dimmension.Controls.Add(this.label_lc);
			this.groupBox_Dimmension.Controls.Add(this.label_hc);
			this.groupBox_Dimmension.Controls.Add(this.rexEditBox_lc);
			this.groupBox_Dimmension.Controls.Add(this.rexEditBox_hc);
			resources.ApplyResources(this.groupBox_Dimmension, "groupBox_Dimmension");
			this.groupBox_Dimmension.Name = "groupBox_Dimmension";
			this.groupBox_Dimmension.TabStop = false;
			this.label_lc.IndexCoeff = 0.9;
			this.label_lc.LeftAlign = true;
			resources.ApplyResources(this.label_lc, "label_lc");
			this.label_lc.Name = "label_lc";
			this.label_hc.IndexCoeff = 0.9;
			this.label_hc.LeftAlign = true;
			resources.ApplyResources(this.label_hc, "label_hc");
			this.label_hc.Name = "label_hc";
			this.rexEditBox_lc.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_lc.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_lc.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_lc.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_lc.Complex = false;
			this.rexEditBox_lc.ComplexSpaceSeparator = false;
			this.rexEditBox_lc.ComplexUnitOnEnd = false;
			this.rexEditBox_lc.CorrectValue = "";
			this.rexEditBox_lc.DataType = EControlType.Double;
			this.rexEditBox_lc.Epsilon = 0.0;
			this.rexEditBox_lc.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_lc, "rexEditBox_lc");
			this.rexEditBox_lc.MaxTokens = 0;
			this.rexEditBox_lc.MinTokens = 0;
			this.rexEditBox_lc.Name = "rexEditBox_lc";
			this.rexEditBox_lc.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_lc.OriginalTextOnEnter = false;
			this.rexEditBox_lc.RangeMax = 0.0;
			this.rexEditBox_lc.RangeMin = 0.0;
			this.rexEditBox_lc.RememberCorrect = true;
			this.rexEditBox_lc.RoundingFractional = EFractialRound.None;
			this.rexEditBox_lc.RoundingIncrement = 1E-08;
			this.rexEditBox_lc.Separator = ".";
			this.rexEditBox_hc.BackColor = System.Drawing.SystemColors.Window;
			this.rexEditBox_hc.ColorBackgroundDisabled = System.Drawing.Color.LightGray;
			this.rexEditBox_hc.ColorBackgroundNeutral = System.Drawing.SystemColors.Window;
			this.rexEditBox_hc.ColorBackgroundStandard = System.Drawing.Color.LightGray;
			this.rexEditBox_hc.Complex = false;
			this.rexEditBox_hc.ComplexSpaceSeparator = false;
			this.rexEditBox_hc.ComplexUnitOnEnd = false;
			this.rexEditBox_hc.CorrectValue = "";
			this.rexEditBox_hc.DataType = EControlType.Double;
			this.rexEditBox_hc.Epsilon = 0.0;
			this.rexEditBox_hc.InvalidCharacters = "";
			resources.ApplyResources(this.rexEditBox_hc, "rexEditBox_hc");
			this.rexEditBox_hc.MaxTokens = 0;
			this.rexEditBox_hc.MinTokens = 0;
			this.rexEditBox_hc.Name = "rexEditBox_hc";
			this.rexEditBox_hc.OnDisableAction = EOnDisable.Clear;
			this.rexEditBox_hc.OriginalTextOnEnter = false;
			this.rexEditBox_hc.RangeMax = 0.0;
			this.rexEditBox_hc.RangeMin = 0.0;
			this.rexEditBox_hc.RememberCorrect = true;
			this.rexEditBox_hc.RoundingFractional = EFractialRound.None;
			this.rexEditBox_hc.RoundingIncrement = 1E-08;
			this.rexEditBox_hc.Separator = ".";
			resources.ApplyResources(this.checkBox_Crane, "checkBox_Crane");
			this.checkBox_Crane.Name = "checkBox_Crane";
			this.checkBox_Crane.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.checkBox1, "checkBox1");
			this.checkBox1.Name = "checkBox1";
			this.checkBox1.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.button_ClimaticLoads, "button_ClimaticLoads");
			this.button_ClimaticLoads.Name = "button_ClimaticLoads";
			this.button_ClimaticLoads.UseVisualStyleBackColor = true;
			this.button_ClimaticLoads.Click += new System.EventHandler(this.button_ClimaticLoads_Click);
			resources.ApplyResources(this.checkBox_ClimaticLoads, "checkBox_ClimaticLoads");
			this.checkBox_ClimaticLoads.Name = "checkBox_ClimaticLoads";
			this.checkBox_ClimaticLoads.UseVisualStyleBackColor = true;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.checkBox_ClimaticLoads);
			base.Controls.Add(this.button_ClimaticLoads);
			base.Controls.Add(this.groupBox_Crane);
			base.Controls.Add(this.groupBox_SlabLoads);
			base.Controls.Add(this.groupBox_EavesLoads);
			base.Controls.Add(this.groupBox_RoofLoads);
			base.Name = "DialogLoads";
			base.Controls.SetChildIndex(this.controlPresentation, 0);
			base.Controls.SetChildIndex(this.baySelectorControl, 0);
			base.Controls.SetChildIndex(this.groupBox_RoofLoads, 0);
			base.Controls.SetChildIndex(this.groupBox_EavesLoads, 0);
			base.Controls.SetChildIndex(this.groupBox_SlabLoads, 0);
			base.Controls.SetChildIndex(this.groupBox_Crane, 0);
			base.Controls.SetChildIndex(this.button_ClimaticLoads, 0);
			base.Controls.SetChildIndex(this.checkBox_ClimaticLoads, 0);
			this.groupBox_RoofLoads.ResumeLayout(false);
			this.groupBox_RoofLoads.PerformLayout();
			this.groupBox_EavesLoads.ResumeLayout(false);
			this.groupBox_EavesLoads.PerformLayout();
			this.groupBox_SlabLoads.ResumeLayout(false);
			this.groupBox_SlabLoads.PerformLayout();
			this.groupBox_Crane.ResumeLayout(false);
			this.groupBox_Crane.PerformLayout();
			this.groupBox_Forces.ResumeLayout(false);
			this.groupBox_Forces.PerformLayout();
			this.groupBox_Dimmension.ResumeLayout(false);
			this.groupBox_Dimmension.PerformLayout();
			base.ResumeLayout(false);
			base.PerformLayout();
		}

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.GroupBox groupBox_RoofLoads;

		private System.Windows.Forms.GroupBox groupBox_EavesLoads;

		private System.Windows.Forms.GroupBox groupBox_SlabLoads;

		private System.Windows.Forms.GroupBox groupBox_Crane;

		private REXEditBox rexEditBox_RoofLiveLoad;

		private REXEditBox rexEditBox_RoofDeadLoad;

		private System.Windows.Forms.CheckBox checkBox_RoofLiveLoad;

		private System.Windows.Forms.CheckBox checkBox_RoofDeadLoad;

		private REXEditBox rexEditBox_EavesLiveLoad;

		private System.Windows.Forms.CheckBox checkBox_EavesDeadLoad;

		private REXEditBox rexEditBox_EavesDeadLoad;

		private System.Windows.Forms.CheckBox checkBox_EavesLiveLoad;

		private REXEditBox rexEditBox_SlabLiveLoad;

		private System.Windows.Forms.CheckBox checkBox_SlabDeadLoad;

		private REXEditBox rexEditBox_SlabDeadLoad;

		private System.Windows.Forms.CheckBox checkBox_SlabLiveLoad;

		private System.Windows.Forms.GroupBox groupBox_Forces;

		private System.Windows.Forms.GroupBox groupBox_Dimmension;

		private System.Windows.Forms.CheckBox checkBox_Crane;

		private System.Windows.Forms.Label label_DirZ;

		private System.Windows.Forms.Label label_DirY;

		private System.Windows.Forms.Label label_DirX;

		private REXEditBox rexEditBox_DirZMax;

		private REXEditBox rexEditBox_DirYMax;

		private REXEditBox rexEditBox_DirXMax;

		private REXEditBox rexEditBox_DirZMin;

		private REXEditBox rexEditBox_DirYMin;

		private REXEditBox rexEditBox_DirXMin;

		private REXIndexLabel label_lc;

		private REXIndexLabel label_hc;

		private REXEditBox rexEditBox_lc;

		private REXEditBox rexEditBox_hc;

		private ControlSectMatPlaceholder controlSectMat_Crane;

		private ControlSectMatDescPlaceholder controlSectMatDesc_Crane;

		/// <summary>
		/// Created by the field initializer, so it already exists when OnCreateDialog adds the
		/// crane group's children to it.
		/// </summary>
		private EnterLeaveNotifier craneGroupNotifier = new EnterLeaveNotifier();

		private System.Windows.Forms.CheckBox checkBox1;

		private System.Windows.Forms.Button button_ClimaticLoads;
		/// <summary>
		/// Its state is saved to ThisData.Analysis, not to the bay.
		/// </summary>
		private System.Windows.Forms.CheckBox checkBox_ClimaticLoads;
	}
}
