/*
 * Moves the current bay's platform settings between ThisBay.Slab and the dialog's controls in both
 * directions: OnSettingDialog fills the radio buttons, check boxes, section/material and support
 * controls and the length boxes from the data, and OnSetttingData reads them back. The six length
 * boxes are bound to the data-form manager under ids registered in OnCreateDialog, so their values
 * pass through DFM rather than the boxes themselves. UpdateGray enables each control from the
 * selected platform kind and the column and slab check boxes, and locks the whole dialog while the
 * bay is referencing. Changes to the kind, the check boxes and the support types go to the base
 * class's geometry-validated handler.
 */
using System;
using Autodesk.REX.Framework;
using REX.Common;
using REX.DalbeLia.Resources.Other;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Dialog for setting the platforms (slabs) of the current bay.
    /// </summary>
    internal partial class DialogSlab : DialogForBayBase
    {
        public DialogSlab(REXExtension Ext, string title, string groupTitle)
            : base(Ext, title, groupTitle)
        {
            InitializeComponent();
        }

        protected override void OnSetttingData()
        {
            base.OnSetttingData();
            // The kind comes from the radio buttons, not from stored data; if no kind button is
            // checked it falls back to none.
            ThisBay.Slab.slabKind = GetSlabKind();
            // All six lengths are read whatever the kind, so a disabled box still writes its last
            // value back into the bay.
            ThisBay.Slab.HSL = ThisExtension.DFM.GetDataBase("HSL");
            ThisBay.Slab.HSR = ThisExtension.DFM.GetDataBase("HSR");
            ThisBay.Slab.BSL = ThisExtension.DFM.GetDataBase("BSL");
            ThisBay.Slab.BSR = ThisExtension.DFM.GetDataBase("BSR");
            ThisBay.Slab.DSB = ThisExtension.DFM.GetDataBase("DSB");
            ThisBay.Slab.HSF = ThisExtension.DFM.GetDataBase("HSF");
            ThisBay.Slab.LBeamSectMat.Value = controlSectMat_BeamLeft.SectMaterData;
            ThisBay.Slab.RBeamSectMat.Value = controlSectMat_BeamRight.SectMaterData;
            ThisBay.Slab.LColumnEnabled = checkBox_ColumnLeft.Checked;
            ThisBay.Slab.RColumnEnabled = checkBox_ColumnRight.Checked;
            ThisBay.Slab.LColumnSectMat.Value = controlSectMat_ColumnLeft.SectMaterData;
            ThisBay.Slab.RColumnSectMat.Value = controlSectMat_ColumnRight.SectMaterData;
            ThisBay.Slab.PaSupp.Value = controlSupportType_Pa.SupportType;
            ThisBay.Slab.PbSupp.Value = controlSupportType_Pb.SupportType;
            ThisBay.Slab.Slab = checkBox_Slab.Checked;
            ThisBay.Slab.SlabMaterialThickMat.Value = controlSlabThick.ThicknessMaterData;
        }

        protected override void OnSettingDialog(SetDialogSuppress suppression)
        {
            base.OnSettingDialog(suppression);
            // Each kind matches exactly one button. If slabKind holds none of these five values,
            // no button is checked and GetSlabKind later reads it as none.
            radioButton_None.Checked = ThisBay.Slab.slabKind == SlabParams.SlabKind.none;
            radioButton_Left.Checked = ThisBay.Slab.slabKind == SlabParams.SlabKind.left;
            radioButton_Right.Checked = ThisBay.Slab.slabKind == SlabParams.SlabKind.right;
            radioButton_Both.Checked = ThisBay.Slab.slabKind == SlabParams.SlabKind.both;
            radioButton_Whole.Checked = ThisBay.Slab.slabKind == SlabParams.SlabKind.whole;
            // The values go through the manager under the ids bound in OnCreateDialog, which
            // refreshes the boxes' text.
            ThisExtension.DFM.SetDataBase("HSL", ThisBay.Slab.HSL);
            ThisExtension.DFM.SetDataBase("HSR", ThisBay.Slab.HSR);
            ThisExtension.DFM.SetDataBase("BSL", ThisBay.Slab.BSL);
            ThisExtension.DFM.SetDataBase("BSR", ThisBay.Slab.BSR);
            ThisExtension.DFM.SetDataBase("DSB", ThisBay.Slab.DSB);
            ThisExtension.DFM.SetDataBase("HSF", ThisBay.Slab.HSF);
            controlSectMat_BeamLeft.SectMaterData = ThisBay.Slab.LBeamSectMat.Value;
            controlSectMat_BeamRight.SectMaterData = ThisBay.Slab.RBeamSectMat.Value;
            checkBox_ColumnLeft.Checked = ThisBay.Slab.LColumnEnabled;
            checkBox_ColumnRight.Checked = ThisBay.Slab.RColumnEnabled;
            controlSectMat_ColumnLeft.SectMaterData = ThisBay.Slab.LColumnSectMat.Value;
            controlSectMat_ColumnRight.SectMaterData = ThisBay.Slab.RColumnSectMat.Value;
            controlSupportType_Pa.SupportType = ThisBay.Slab.PaSupp.Value;
            controlSupportType_Pb.SupportType = ThisBay.Slab.PbSupp.Value;
            checkBox_Slab.Checked = ThisBay.Slab.Slab;
            controlSlabThick.ThicknessMaterData = ThisBay.Slab.SlabMaterialThickMat.Value;
            // This must run after the radio buttons and check boxes are set, because UpdateGray
            // reads the controls, not ThisBay.Slab.
            UpdateGray();
        }

        private SlabParams.SlabKind GetSlabKind()
        {
            // The first checked button in this order wins. Both radioButton_None and the case with
            // nothing checked give none.
            if (radioButton_Left.Checked) return SlabParams.SlabKind.left;
            if (radioButton_Right.Checked) return SlabParams.SlabKind.right;
            if (radioButton_Both.Checked) return SlabParams.SlabKind.both;
            if (radioButton_Whole.Checked) return SlabParams.SlabKind.whole;
            return SlabParams.SlabKind.none;
        }

        /// <summary>
        /// A side is open when the platform kind has it. A whole-span platform has one level
        /// (HSL) and one beam (the left one), and may stand on columns at both ends.
        /// </summary>
        private void UpdateGray()
        {
            // Everything is enabled first and then narrowed below. A referencing bay skips this
            // and is fully disabled at the end, so the per-control settings have no effect for it.
            if (!ThisBay.IsReferencing)
                EnableDialog();

            SlabParams.SlabKind kind = GetSlabKind();
            // Left is open for left, both and whole; right is open for right, both and whole. For
            // whole, the left level, left width, left beam and left column check box are enabled,
            // along with the right width and right column check box, while HSR and the right beam
            // stay off.
            bool left = kind != SlabParams.SlabKind.none && kind != SlabParams.SlabKind.right;
            bool right = kind != SlabParams.SlabKind.none && kind != SlabParams.SlabKind.left;
            bool whole = kind == SlabParams.SlabKind.whole;

            rexEditBox_HSL.Enabled = rexEditBox_BSL.Enabled = controlSectMat_BeamLeft.Enabled = checkBox_ColumnLeft.Enabled = left;
            rexEditBox_BSR.Enabled = checkBox_ColumnRight.Enabled = right;
            rexEditBox_HSR.Enabled = controlSectMat_BeamRight.Enabled = right && !whole;
            // A column's section and its support type need both the side open and that side's
            // column box checked. With kind both and the left column unchecked,
            // controlSectMat_ColumnLeft and controlSupportType_Pa are disabled.
            controlSectMat_ColumnLeft.Enabled = controlSupportType_Pa.Enabled = left && checkBox_ColumnLeft.Checked;
            controlSectMat_ColumnRight.Enabled = controlSupportType_Pb.Enabled = right && checkBox_ColumnRight.Checked;
            // These controls apply to every kind except none.
            rexEditBox_DSB.Enabled = rexEditBox_HSF.Enabled = checkBox_Slab.Enabled = kind != SlabParams.SlabKind.none;
            // The thickness/material control also needs the slab box checked.
            controlSlabThick.Enabled = kind != SlabParams.SlabKind.none && checkBox_Slab.Checked;

            if (ThisBay.IsReferencing)
                DisableDialog();
        }

        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();
            // Each length box is a Length unit shown with one decimal. The id is the key that
            // OnSettingDialog and OnSetttingData use to move its value.
            ThisExtension.DFM.AddUnitObject(rexEditBox_HSL, "HSL", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HSR, "HSR", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BSL, "BSL", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_BSR, "BSR", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_DSB, "DSB", EUnitType.Length, 1);
            ThisExtension.DFM.AddUnitObject(rexEditBox_HSF, "HSF", EUnitType.Length, 1);
            // Levels and widths must be at least 0.01 in base units; the beam buckling length
            // DSB and the foundation offset HSF may be zero.
            ThisExtension.DFM.SetBaseMinValue("HSL", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("HSR", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BSL", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("BSR", true, 0.01);
            ThisExtension.DFM.SetBaseMinValue("DSB", true, 0.0);
            ThisExtension.DFM.SetBaseMinValue("HSF", true, 0.0);
            // The layout image is set once, when the dialog is created, not on each refresh.
            PresentationControl.Image = Images.LayoutSlab;
        }

        protected override void ConnectControlValidatedHandlers()
        {
            base.ConnectControlValidatedHandlers();
            // Every kind button is hooked. In WinForms, switching the selection raises
            // CheckedChanged on both the button being cleared and the one being checked, so the
            // handler runs twice per switch.
            radioButton_None.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_Left.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_Right.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_Both.CheckedChanged += DialogBase_GeomControlValidated;
            radioButton_Whole.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_ColumnLeft.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_ColumnRight.CheckedChanged += DialogBase_GeomControlValidated;
            checkBox_Slab.CheckedChanged += DialogBase_GeomControlValidated;
        }

        /// <summary>
        /// Sends a support-type change to the same geometry handler the check boxes and radio
        /// buttons use.
        /// </summary>
        private void controlSupportType_SelectionChanged(object sender, EventArgs e)
        {
            DialogBase_GeomControlValidated(sender, e);
        }
    }
}
