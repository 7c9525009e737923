/*
 * Edits a bay's left and right eaves and attics: on/off flags, section and material choices, and
 * the lengths and angles entered in the edit boxes. OnCreateDialog registers the edit boxes with
 * the extension's DFM under string keys and sets their minimum and maximum values. OnSettingDialog
 * copies the bay's Eaves data into the DFM and controls, and OnSetttingData reads it back, using
 * the same keys in both directions. UpdateGray keeps each side's inputs enabled only while its
 * checkbox is ticked, and the whole dialog stays disabled while the bay is referencing.
 */
using System;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls.Common;
using REX.DalbeLia.Resources.Other;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Dialog for setting eaves.
    /// </summary>
    internal partial class DialogEavesAndAttics : DialogForBayBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public DialogEavesAndAttics(REXExtension Ext, string title, string groupTitle)
            : base(Ext, title, groupTitle)
        {
            // Builds the controls and subscribes the designer's CheckedChanged and Enter handlers.
            InitializeComponent();
        }

        #region Private Methods
        /// <summary>
        /// On setting data.
        /// </summary>
        protected override void OnSetttingData()
        {
            // The base class runs first, then each value is read back into ThisBay.Eaves from the
            // DFM store under the key registered in OnCreateDialog.
            base.OnSetttingData();
            ThisBay.Eaves.HEL = ThisExtension.DFM.GetDataBase("HEL");
            ThisBay.Eaves.HER = ThisExtension.DFM.GetDataBase("HER");
            ThisBay.Eaves.BEL = ThisExtension.DFM.GetDataBase("BEL");
            ThisBay.Eaves.BER = ThisExtension.DFM.GetDataBase("BER");
            ThisBay.Eaves.AlphaEL = ThisExtension.DFM.GetDataBase("AlphaEL");
            ThisBay.Eaves.AlphaER = ThisExtension.DFM.GetDataBase("AlphaER");
            ThisBay.Eaves.HAL = ThisExtension.DFM.GetDataBase("HAL");
            ThisBay.Eaves.HAR = ThisExtension.DFM.GetDataBase("HAR");
            ThisBay.Eaves.LEaveEnabled = checkBox_EavesLeft.Checked;
            ThisBay.Eaves.REaveEnabled = checkBox_EavesRight.Checked;
            ThisBay.Eaves.LAtticEnabled = checkBox_AtticsLeft.Checked;
            ThisBay.Eaves.RAtticEnabled = checkBox_AtticsRight.Checked;
            // Section and material selections are written through the Value property of each
            // side's holder, not by replacing the holder.
            ThisBay.Eaves.LEaveSectMat.Value = controlSectMat_EavesLeft.SectMaterData;
            ThisBay.Eaves.REaveSectMat.Value = controlSectMat_EavesRight.SectMaterData;
            ThisBay.Eaves.LAtticSectMat.Value = controlSectMat_AtticsLeft.SectMaterData;
            ThisBay.Eaves.RAtticSectMat.Value = controlSectMat_AtticsRight.SectMaterData;
        }

        /// <summary>
        /// On setting dialog data.
        /// </summary>
        /// <param name="suppression">Suppression setting.</param>
        protected override void OnSettingDialog(SetDialogSuppress suppression)
        {
            base.OnSettingDialog(suppression);
            // Values go into the DFM, not straight into the edit boxes, so the DFM applies the
            // unit conversion set up in OnCreateDialog.
            ThisExtension.DFM.SetDataBase("HEL", ThisBay.Eaves.HEL);
            ThisExtension.DFM.SetDataBase("HER", ThisBay.Eaves.HER);
            ThisExtension.DFM.SetDataBase("BEL", ThisBay.Eaves.BEL);
            ThisExtension.DFM.SetDataBase("BER", ThisBay.Eaves.BER);
            ThisExtension.DFM.SetDataBase("AlphaEL", ThisBay.Eaves.AlphaEL);
            ThisExtension.DFM.SetDataBase("AlphaER", ThisBay.Eaves.AlphaER);
            ThisExtension.DFM.SetDataBase("HAL", ThisBay.Eaves.HAL);
            ThisExtension.DFM.SetDataBase("HAR", ThisBay.Eaves.HAR);
            // Setting Checked raises CheckedChanged only when the value changes, so UpdateGray may
            // or may not run at this point.
            checkBox_EavesLeft.Checked = ThisBay.Eaves.LEaveEnabled;
            checkBox_EavesRight.Checked = ThisBay.Eaves.REaveEnabled;
            checkBox_AtticsLeft.Checked = ThisBay.Eaves.LAtticEnabled;
            checkBox_AtticsRight.Checked = ThisBay.Eaves.RAtticEnabled;
            controlSectMat_EavesLeft.SectMaterData = ThisBay.Eaves.LEaveSectMat.Value;
            controlSectMat_EavesRight.SectMaterData = ThisBay.Eaves.REaveSectMat.Value;
            controlSectMat_AtticsLeft.SectMaterData = ThisBay.Eaves.LAtticSectMat.Value;
            controlSectMat_AtticsRight.SectMaterData = ThisBay.Eaves.RAtticSectMat.Value;
            // Needed because none of the checkboxes may have changed, and then no CheckedChanged
            // event refreshed the enabled state.
            UpdateGray();
        }

        /// <summary>
        /// Updates colors of controls based on their values.
        /// </summary>
        private void UpdateGray()
        {
            // Enabling first lets the per-side rules below start from an enabled dialog.
            if (!ThisBay.IsReferencing)
                EnableDialog();

            // Chained assignment: each Enabled property on the line gets
            // checkBox_EavesLeft.Checked, so unticking it disables the left section/material
            // control and the BEL, AlphaEL and HEL boxes.
            controlSectMat_EavesLeft.Enabled = rexEditBox_BEL.Enabled = rexEditBox_AlphaEL.Enabled
                = rexEditBox_HEL.Enabled = checkBox_EavesLeft.Checked;
            controlSectMat_EavesRight.Enabled = rexEditBox_BER.Enabled = rexEditBox_AlphaER.Enabled
                = rexEditBox_HER.Enabled = checkBox_EavesRight.Checked;
            // Attics have one dimension per side, so only the HAL or HAR box follows the checkbox.
            controlSectMat_AtticsLeft.Enabled = rexEditBox_HAL.Enabled = checkBox_AtticsLeft.Checked;
            controlSectMat_AtticsRight.Enabled = rexEditBox_HAR.Enabled = checkBox_AtticsRight.Checked;
            // Runs last so a referencing bay stays fully disabled even where the lines above set
            // Enabled to true.
            if (ThisBay.IsReferencing)
                DisableDialog();
        }

        /// <summary>
        /// On the dialog creation.
        /// </summary>
        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();
            // These keys must match the ones read and written in OnSetttingData and
            // OnSettingDialog. The boxes use Length units, except the two Alpha boxes, which use
            // Angle units.
            ThisExtension.DFM.AddUnitObject(rexEditBox_HEL, "HEL", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HER, "HER", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BEL, "BEL", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BER, "BER", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_AlphaEL, "AlphaEL", EUnitType.Angle, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_AlphaER, "AlphaER", EUnitType.Angle, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HAL, "HAL", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HAR, "HAR", EUnitType.Length, 1);
            // Length values must be at least 0.01 in base units.
            ThisExtension.DFM.SetBaseMinValue("HEL", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HER", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BEL", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BER", true, 0.01);
            // Alpha angles are limited to the range -π/2 to π/2, about -1.5708 to 1.5708 in base
            // units.
            ThisExtension.DFM.SetBaseMinValue("AlphaEL", true, -Math.PI / 2);
            ThisExtension.DFM.SetBaseMaxValue("AlphaEL", true, Math.PI / 2);
            ThisExtension.DFM.SetBaseMinValue("AlphaER", true, -Math.PI / 2);
            ThisExtension.DFM.SetBaseMaxValue("AlphaER", true, Math.PI / 2);
            ThisExtension.DFM.SetBaseMinValue("HAL", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HAR", true, 0.01);
            // Shows the eaves and attics layout picture in the inherited presentation control.
            PresentationControl.Image = Images.LayoutEaves_and_Acroteriums;
        }

        /// <summary>
        /// On chehckbox checked changed.
        /// </summary>
        private void checkBox_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by all four checkboxes through the designer's subscriptions.
            UpdateGray();
        }

        /// <summary>
        /// Connects control's validated event handlers.
        /// </summary>
        protected override void ConnectControlValidatedHandlers()
        {
            base.ConnectControlValidatedHandlers();
            // Gives each checkbox a second CheckedChanged handler, so a toggle both refreshes the
            // enabled state and goes through the base geometry-validated handling.
            checkBox_AtticsLeft.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_AtticsRight.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_EavesLeft.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_EavesRight.CheckedChanged += DialogBase_GeomControlValidated;
        }

        /// <summary>
        /// On Enter for the left control.
        /// </summary>
        private void checkBox_AtticsLeft_Enter(object sender, EventArgs e)
        {
            // Entering an attic checkbox or attic section control tells the base class which side
            // is being edited.
            OnEnterLeftSideControl();
        }

        /// <summary>
        /// On Enter for the right control.
        /// </summary>
        private void checkBox_AtticsRight_Enter(object sender, EventArgs e)
        {
            OnEnterRightSideControl();
        }

        /// <summary>
        /// On Enter for the left control.
        /// </summary>
        private void controlSectMat_AtticsLeft_Enter(object sender, EventArgs e)
        {
            OnEnterLeftSideControl();
        }

        /// <summary>
        /// On Enter for the right control.
        /// </summary>
        private void controlSectMat_AtticsRight_Enter(object sender, EventArgs e)
        {
            OnEnterRightSideControl();
        }
        #endregion
    }
}
