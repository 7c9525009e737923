/*
 * Dialog page that moves the purlin settings of the current bay between that bay's data and the
 * form's controls. OnCreateDialog registers the numeric edit boxes with DFM under string keys and
 * sets their minimum values. OnSettingDialog pushes bay values into DFM and the controls, rebuilds
 * the braces list, picks a layout image and then runs UpdateGray. OnSetttingData reads everything
 * back, taking the numeric values from DFM by the same keys rather than from the edit boxes, so
 * the keys must match across all three methods. UpdateGray enables or disables controls from the
 * bay state and the radio and check boxes.
 */
using System;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Other;
using REX.DalbeLia.Resources.Strings;
using Autodesk.REX.Framework;
using REX.Common;
using REX.Controls.Common;

namespace REX.DalbeLia.Resources.Dialogs;

internal partial class DialogPurlins : DialogForBayBase
{
    public DialogPurlins(REXExtension Ext, string title, string groupTitle)
               : base(Ext, title, groupTitle)
    {

        InitializeComponent();
    }   //DialogPurlins 

    protected override void OnSetttingData()
    {
        // The base settings are stored first, and then the purlin fields are overwritten from the
        // controls.
        base.OnSetttingData();

        ThisBay.Purlins.PurlinsEnabled = checkBox_Purlins.Checked;

        // Turning purlins off also resets the bay's bracing definition to the number mode.
        if (checkBox_Purlins.Checked == false)
        {
            ThisBay.Bracings.Bracing = BracingsParams.BracingDef.number;
        }

        // The spacing mode is chosen whenever the number radio button is not checked.
        if (radioButton_NumberOfPurlins.Checked)
        {
            ThisBay.Purlins.PurlinsP = PurlinsParams.PurlinsPlace.number;
        }
        else
        {
            ThisBay.Purlins.PurlinsP = PurlinsParams.PurlinsPlace.spacing;
        }
        // The (int) cast drops any fractional part, so a stored 3.7 becomes 3 purlins.
        ThisBay.Purlins.NPL = (int)ThisExtension.DFM.GetDataBase("NPL");
        ThisBay.Purlins.NPR = (int)ThisExtension.DFM.GetDataBase("NPR");
        ThisBay.Purlins.DPL = ThisExtension.DFM.GetDataBase("DPL");
        ThisBay.Purlins.DPR = ThisExtension.DFM.GetDataBase("DPR");
        ThisBay.Purlins.DPRL = ThisExtension.DFM.GetDataBase("DPRL");
        ThisBay.Purlins.DPRR = ThisExtension.DFM.GetDataBase("DPRR");
        ThisBay.Purlins.DPCL = ThisExtension.DFM.GetDataBase("DPCL");
        ThisBay.Purlins.DPCR = ThisExtension.DFM.GetDataBase("DPCR");

        if (radioButton_ContinousPurlins.Checked)
        {
            ThisBay.Purlins.PurlinsT = PurlinsParams.PurlinsType.continous;
        }
        else
        {
            ThisBay.Purlins.PurlinsT = PurlinsParams.PurlinsType.single;
        }

        // The list is cleared first so braces unchecked since the last save do not remain. It
        // stores zero-based item indices, so checking "Purlin 1" and "Purlin 3" stores 0 and 2.
        ThisBay.Purlins.PurlinsBraces.Clear();
        for (int i = 0; i < checkedListBox_PurlinsBraces.Items.Count; ++i)
        {
            if (checkedListBox_PurlinsBraces.GetItemChecked(i))
            {
                ThisBay.Purlins.PurlinsBraces.Add(i);
            }
        }

        ThisBay.Purlins.PurlinsSectMat.Value = controlSectMat_Purlins.SectMaterData;

        ThisBay.Purlins.CrestBeamEnabled = checkBox_CrestBeam.Checked;
        ThisBay.Purlins.CrestBeamSectMat.Value = controlSectMat_CrestBeam.SectMaterData;

        ThisBay.Purlins.LBeamEnabled = checkBox_BeamLeft.Checked;
        ThisBay.Purlins.LBeamSectMat.Value = controlSectMat_BeamLeft.SectMaterData;

        ThisBay.Purlins.RBeamEnabled = checkBox_BeamRight.Checked;
        ThisBay.Purlins.RBeamSectMat.Value = controlSectMat_BeamRight.SectMaterData;
    }   //OnSetttingData 

    protected override void OnSettingDialog(DialogBase.SetDialogSuppress suppression)
    {
        base.OnSettingDialog(suppression);

        checkBox_Purlins.Checked = ThisBay.Purlins.PurlinsEnabled;

        // These values reach the edit boxes registered under the same keys in OnCreateDialog.
        ThisExtension.DFM.SetDataBase("NPL", ThisBay.Purlins.NPL);
        ThisExtension.DFM.SetDataBase("NPR", ThisBay.Purlins.NPR);
        ThisExtension.DFM.SetDataBase("DPL", ThisBay.Purlins.DPL);
        ThisExtension.DFM.SetDataBase("DPR", ThisBay.Purlins.DPR);
        ThisExtension.DFM.SetDataBase("DPRL", ThisBay.Purlins.DPRL);
        ThisExtension.DFM.SetDataBase("DPRR", ThisBay.Purlins.DPRR);
        ThisExtension.DFM.SetDataBase("DPCL", ThisBay.Purlins.DPCL);
        ThisExtension.DFM.SetDataBase("DPCR", ThisBay.Purlins.DPCR);

        // Each radio button is set from its own comparison, so a placement value matching neither
        // mode leaves both unchecked.
        radioButton_NumberOfPurlins.Checked = ThisBay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.number;
        radioButton_PurlinsSpacing.Checked = ThisBay.Purlins.PurlinsP == PurlinsParams.PurlinsPlace.spacing;

        radioButton_ContinousPurlins.Checked = ThisBay.Purlins.PurlinsT == PurlinsParams.PurlinsType.continous;
        radioButton_SinglePurlins.Checked = ThisBay.Purlins.PurlinsT == PurlinsParams.PurlinsType.single;

        // The list is rebuilt from the purlin count of the current bay order. Saved indices at or
        // above n get no item, and the next OnSetttingData drops them because it rebuilds the
        // bay's list from the items.
        checkedListBox_PurlinsBraces.Items.Clear();
        int n = intermediateStructure.GetPurlinsCount(ThisData.Bays.CurrentBayOrder);
        for (int i = 0; i < n; ++i)
        {
            checkedListBox_PurlinsBraces.Items.Add(Texts.Purlin + " " + (i + 1).ToString());
            checkedListBox_PurlinsBraces.SetItemChecked(i, ThisBay.Purlins.PurlinsBraces.Contains(i));
        }

        controlSectMat_Purlins.SectMaterData = ThisBay.Purlins.PurlinsSectMat.Value;

        checkBox_CrestBeam.Checked = ThisBay.Purlins.CrestBeamEnabled;
        controlSectMat_CrestBeam.SectMaterData = ThisBay.Purlins.CrestBeamSectMat.Value;

        checkBox_BeamLeft.Checked = ThisBay.Purlins.LBeamEnabled;
        controlSectMat_BeamLeft.SectMaterData = ThisBay.Purlins.LBeamSectMat.Value;

        checkBox_BeamRight.Checked = ThisBay.Purlins.RBeamEnabled;
        controlSectMat_BeamRight.SectMaterData = ThisBay.Purlins.RBeamSectMat.Value;

        // A single roof uses the first layout image, and every other roof type uses the second.
        if (ThisBay.Geometry2D.Roof == RoofType.singleRoof)
        {
            PresentationControl.Image = Images.LayoutPurlins_1;
        }
        else
        {
            PresentationControl.Image = Images.LayoutPurlins_2;
        }

        // This runs last so that enablement reflects the values that were just loaded.
        UpdateGray();
    }   //OnSettingDialog

    protected override void OnCreateDialog()
    {
        base.OnCreateDialog();

        // Only NPL and NPR are registered as plain numbers. The other keys use the default unit
        // type of AddUnitObject.
        ThisExtension.DFM.AddUnitObject(rexEditBox_NPL, "NPL", EUnitType.Number);
        ThisExtension.DFM.AddUnitObject(rexEditBox_NPR, "NPR", EUnitType.Number);
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPL, "DPL");
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPR, "DPR");
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPRL, "DPRL");
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPRR, "DPRR");
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPCL, "DPCL");
        ThisExtension.DFM.AddUnitObject(rexEditBox_DPCR, "DPCR");

        // NPL and NPR may be 0, DPL and DPR must be at least 0.1, and the remaining distances may
        // be 0.
        ThisExtension.DFM.SetBaseMinValue("NPL", true, 0.0);
        ThisExtension.DFM.SetBaseMinValue("NPR", true, 0.0);
        ThisExtension.DFM.SetBaseMinValue("DPL", true, 0.1);
        ThisExtension.DFM.SetBaseMinValue("DPR", true, 0.1);
        ThisExtension.DFM.SetBaseMinValue("DPRL", true, 0.0);
        ThisExtension.DFM.SetBaseMinValue("DPRR", true, 0.0);
        ThisExtension.DFM.SetBaseMinValue("DPCL", true, 0.0);
        ThisExtension.DFM.SetBaseMinValue("DPCR", true, 0.0);

        PresentationControl.DefaultLookDirection = ControlPresentation.Direction.dir3D;
    }  //OnCreateDialog 

    /// <summary>
    /// The whole dialog is enabled first when the bay is not referencing. The per-control rules are
    /// then applied, and a referencing bay has everything disabled again at the end, whatever those
    /// rules set.
    /// </summary>
    private void UpdateGray()
    {
        if (ThisBay.IsReferencing == false)
        {
            EnableDialog();
        }
        rexEditBox_NPL.Enabled = radioButton_NumberOfPurlins.Checked;
        // The right-side count and spacing boxes need a roof type other than singleRoof, as do
        // DPRL and DPRR.
        rexEditBox_NPR.Enabled = radioButton_NumberOfPurlins.Checked && ThisBay.Geometry2D.Roof != RoofType.singleRoof;

        rexEditBox_DPL.Enabled = radioButton_PurlinsSpacing.Checked;
        rexEditBox_DPR.Enabled = radioButton_PurlinsSpacing.Checked && ThisBay.Geometry2D.Roof != RoofType.singleRoof;
        rexEditBox_DPRL.Enabled = ThisBay.Geometry2D.Roof != RoofType.singleRoof;
        rexEditBox_DPRR.Enabled = ThisBay.Geometry2D.Roof != RoofType.singleRoof;

        controlSectMat_CrestBeam.Enabled = checkBox_CrestBeam.Checked;
        controlSectMat_BeamLeft.Enabled = checkBox_BeamLeft.Checked;
        controlSectMat_BeamRight.Enabled = checkBox_BeamRight.Checked;

        // These two groups read the bay's stored PurlinsEnabled rather than checkBox_Purlins. They
        // also require the truss type to be none.
        groupBox_Definition.Enabled = ThisBay.Purlins.PurlinsEnabled && (ThisBay.Truss.Truss == TrussParams.TrussType.none);
        groupBox_Dimmensions.Enabled = ThisBay.Purlins.PurlinsEnabled && (ThisBay.Truss.Truss == TrussParams.TrussType.none);

        // The braces group is enabled only when purlins are enabled and the context product type
        // equals the value 4 cast to REXInterfaceType.
        groupBox_PurlinsBraces.Enabled = ThisBay.Purlins.PurlinsEnabled && (ThisExtension.Context.Product.Type == (REXInterfaceType)4);
        groupBox_PurlinsType.Enabled = ThisBay.Purlins.PurlinsEnabled;
        groupBox_Purlins.Enabled = ThisBay.Purlins.PurlinsEnabled;

        if (ThisBay.IsReferencing == true)
        {
            DisableDialog();
        }

    }   //UpdateGray + ThisBay.IsReferencing 

    /// <summary>
    /// Each radio and check box change raises the base geometry-validated handler, in addition to
    /// the base class subscriptions.
    /// </summary>
    protected override void ConnectControlValidatedHandlers()
    {
        base.ConnectControlValidatedHandlers();

        radioButton_PurlinsSpacing.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        radioButton_NumberOfPurlins.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        radioButton_ContinousPurlins.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        radioButton_SinglePurlins.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        checkBox_Purlins.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        checkBox_CrestBeam.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        checkBox_BeamLeft.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
        checkBox_BeamRight.CheckedChanged += new EventHandler(DialogBase_GeomControlValidated);
    }   //ConnectControlValidatedHandlers

    /// <summary>
    /// Re-evaluates enablement whenever a wired check or radio control changes.
    /// </summary>
    private void control_CheckedChanged(object sender, EventArgs e)
    {
        UpdateGray();
    }  //control_CheckedChanged 


    /// <summary>
    /// Focusing the left beam controls calls the base left-side handler, and the right beam
    /// controls below call the right-side one.
    /// </summary>
    private void checkBox_BeamLeft_Enter(object sender, EventArgs e)
    {
        OnEnterLeftSideControl();
    }   //checkBox_BeamLeft_Enter 

    private void checkBox_BeamRight_Enter(object sender, EventArgs e)
    {
        OnEnterRightSideControl();
    }   // checkBox_BeamRight_Enter 

    private void controlSectMat_BeamLeft_Enter(object sender, EventArgs e)
    {
        OnEnterLeftSideControl();
    }   //controlSectMat_BeamLeft_Enter 

    private void controlSectMat_BeamRight_Enter(object sender, EventArgs e)
    {
        OnEnterRightSideControl();
    }   //controlSectMat_BeamRight_Enter 

}   //DialogPurlins 
