using System.Windows.Forms;
using REX.Common;
using REX.DalbeLia.Main;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Base of the pages that edit one bay: it owns the preview and the bay tabs, and keeps the
    /// current bay and the intermediate structure of the preview for the pages.
    /// </summary>
    internal class DialogForBayBase : DialogBase
    {
        protected ControlPresentation controlPresentation;
        protected ControlBayTabSelect baySelectorControl;
        protected IntermediateStructure intermediateStructure;
        bool handlersConnected;

        /// <summary>
        /// Both controls are children before the page's InitializeComponent, which lays them out
        /// and orders them.
        /// </summary>
        public DialogForBayBase(REXExtension Ext, string title, string groupTitle) : base(Ext, title, groupTitle)
        {
            controlPresentation = new ControlPresentation();
            controlPresentation.Name = "controlPresentation";
            baySelectorControl = new ControlBayTabSelect();
            baySelectorControl.Name = "baySelectorControl";
            baySelectorControl.Dock = DockStyle.Top;
            Controls.Add(controlPresentation);
            Controls.Add(baySelectorControl);
        }

        protected GeneralBay ThisBay
        {
            get { return ThisData.Bays.CurrentBay; }
        }

        protected override ControlPresentation PresentationControl
        {
            get { return controlPresentation; }
        }

        protected override void OnCreateDialog()
        {
            base.OnCreateDialog();
            controlPresentation.Extension = ThisExtension;
            controlPresentation.BayClicked += bay_Selected;
            baySelectorControl.SelectedBayChanged += bay_Selected;
        }

        /// <summary>
        /// The pages register their unit objects after this base's OnCreateDialog, so the
        /// validated handlers are connected at the first fill, behind the unit objects' own.
        /// </summary>
        protected override void OnSettingDialog(SetDialogSuppress suppression)
        {
            base.OnSettingDialog(suppression);
            if (!handlersConnected)
            {
                handlersConnected = true;
                ConnectControlValidatedHandlers();
            }

            // As on the bays page, the preview is built without the project rotation.
            Structure structure = new Structure();
            double oldRotation = ThisData.ProjectOptions.Rotation;
            ThisData.ProjectOptions.Rotation = 0.0;
            structure.FillFromParams(ThisData, out intermediateStructure);
            ThisData.ProjectOptions.Rotation = oldRotation;
            controlPresentation.SetDialog(ThisData, structure, suppression);

            if ((suppression & SetDialogSuppress.baySelection) == 0)
                baySelectorControl.SetBaysList(ThisExtension as Extension);
        }

        /// <summary>
        /// Bays that copy the current bay get its new values.
        /// </summary>
        protected override void OnAfterDataSet()
        {
            base.OnAfterDataSet();
            ThisData.Bays.PropagateParametersToReferencingBays(ThisData.Bays.CurrentBayId);
        }

        /// <summary>
        /// A bay clicked in the preview or a bay tab chosen becomes the current bay.
        /// </summary>
        void bay_Selected(object sender, BayEventArgs e)
        {
            if (!ValidationSuspended && e.BayOrder >= 0 && e.BayOrder < ThisData.Bays.Count)
            {
                ThisData.Bays.CurrentBayOrder = e.BayOrder;
                SetDialog();
            }
        }

        protected void EnableDialog()
        {
            SetPageEnabled(true);
        }

        /// <summary>
        /// The bay tabs and the preview stay usable, so another bay can still be chosen.
        /// </summary>
        protected void DisableDialog()
        {
            SetPageEnabled(false);
        }

        void SetPageEnabled(bool enabled)
        {
            foreach (Control c in Controls)
                if (c != baySelectorControl && c != controlPresentation)
                    c.Enabled = enabled;
        }

        protected void OnEnterLeftSideControl()
        {
            controlPresentation.LookFromSide(false);
        }

        protected void OnEnterRightSideControl()
        {
            controlPresentation.LookFromSide(true);
        }
    }
}
