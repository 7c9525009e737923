/*
 * Base user control for the extension's dialogs that moves values between the data model and the
 * controls in both directions. SetDialog fills the controls through OnSettingDialog, and SetData
 * reads them back through OnSetttingData and then runs OnAfterDataSet. While controls are being
 * filled or built, ValidationSuspended is raised so the validation handlers ignore changes made by
 * code. When the user edits a wired control, a handler stores the data and refreshes the dialog,
 * skipping the parts named by SetDialogSuppress flags.
 */
using System;
using System.Windows.Forms;
using REX.Common;
using REX.Controls.Forms;
using REX.DalbeLia;

namespace REX.DalbeLia.Resources.Dialogs
{
    class DialogBase : REXExtensionControl
    {
        /// <summary>
        /// While this is true, both validation handlers return without storing data or refreshing.
        /// </summary>
        bool bValidationSuspended;
        [System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool ValidationSuspended
        {
            get { return bValidationSuspended; }
            set { bValidationSuspended = value; }
        }

        public string Title
        {
            get { return title; }
        }

        /// <summary>
        /// Stays empty when the parameterless constructor is used.
        /// </summary>
        string title = "";

        public DialogBase(REXExtension Ext, string title_, string groupTitle_) : base(Ext)
        {
            title = title_;
        }

        public DialogBase() : base()
        {
        }

        internal void SetDialog()
        {
            SetDialog(SetDialogSuppress.none);
        }

        internal void SetDialog(SetDialogSuppress suppression)
        {
            // suppress all typing flags to prevent unwanted effects
            ValidationSuspended = true;

            // Any control change an override makes here fires the validation handlers, which see
            // the raised flag and return instead of calling SetData and SetDialog again.
            OnSettingDialog(suppression);
            ValidationSuspended = false;
        }

        /// <summary>
        /// Overrides copy model values into controls and should skip the parts whose flags are set
        /// in suppression.
        /// </summary>
        protected virtual void OnSettingDialog(SetDialogSuppress suppression)
        {
        }

        /// <summary>
        /// Reads the controls into the data first, then gives subclasses a hook that runs after the
        /// data is updated.
        /// </summary>
        internal void SetData()
        {
            OnSetttingData();
            OnAfterDataSet();
        }

        protected virtual void OnAfterDataSet()
        {
        }

        protected virtual void OnSetttingData()
        { 
        }

        /// <summary>
        /// Values combine bitwise, so all (1 | 2 = 3) suppresses both geometry and bay selection.
        /// </summary>
        [Flags]
        internal enum SetDialogSuppress
        {
            none = 0,
            geometry    = 1<<0,
            baySelection = 1<<1,
            all = geometry | baySelection,
        }

        /// <summary>
        /// Shows the wait cursor while a subclass builds its controls, with validation handlers
        /// held off for that time.
        /// </summary>
        internal void CreateDialog()
        {
            using (new WaitCursor())
            {
                ValidationSuspended = true;
                OnCreateDialog();
                ValidationSuspended = false;
            }
        }

        /// <summary>
        /// Overrides that call base keep the context-specific setup of every nested control.
        /// </summary>
        protected virtual void OnCreateDialog()
        {
            this.SetupContextSpecificControls();
        }

        /// <summary>
        /// Depth-first walk: a control that implements IContextSpecificControl receives the
        /// extension, then each child is visited the same way.
        /// </summary>
        static void SetupContextSpecificControls(Control c, REXExtension Ext)
        {
            if (c is IContextSpecificControl)
                (c as IContextSpecificControl).SetupContextSpecificControl(Ext);

            foreach (Control cc in c.Controls)
                SetupContextSpecificControls(cc, Ext);
        }

        void SetupContextSpecificControls()
        {
            SetupContextSpecificControls(this, ThisExtension);
        }

        /// <summary>
        /// Requires ThisExtension to be an Extension, since the as-cast yields null otherwise and
        /// reading DataFrame3D then throws.
        /// </summary>
        public DataFrame3D ThisData
        {
            get
            {
                return (ThisExtension as Extension).DataFrame3D;
            }
        }

        /// <summary>
        /// Activation refreshes every part of the dialog; deactivation first validates the focused
        /// control so a pending edit is committed, then stores the data.
        /// </summary>
        internal virtual void OnActivate(bool Activate)
        {
            if (Activate)
                SetDialog();
            else
            {
                Validate();
                SetData();
            }
        }

        /// <summary>
        /// Each REXEditBox in the tree gets the geometry handler for Validated and the Enter-key
        /// handler.
        /// </summary>
        private void ConnectREXEditBoxValidatedHandlers(Control control)
        {
            if (control is REXEditBox)
            {
                (control as REXEditBox).Validated += new EventHandler(DialogBase_GeomControlValidated);
                (control as REXEditBox).KeyDown += new KeyEventHandler(editBox_KeyDown); // Check for Enter Key
            }

            foreach (Control subc in control.Controls)
            {
                ConnectREXEditBoxValidatedHandlers(subc);
            }
        }

        void editBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs validation, so the edit is committed without moving focus away.
            if (e.KeyCode == Keys.Enter)
            {
                Validate();
            }
        }

        /// <summary>
        /// Selection changes in section placeholders go to the non-geometry handler.
        /// </summary>
        private void ConnectBarSectionValidatedHandlers(Control control)
        {
            if (control is ControlSectMatPlaceholder)
                (control as ControlSectMatPlaceholder).SelectionChanged += new EventHandler(DialogBase_NonGeomControlValidated);

            foreach (Control subc in control.Controls)
            {
                ConnectBarSectionValidatedHandlers(subc);
            }
        }

        private void ConnectPanelThicknessValidatedHandlers(Control control)
        {
            if (control is ControlSlabThickPlaceholder)
                (control as ControlSlabThickPlaceholder).SelectionChanged += new EventHandler(DialogBase_NonGeomControlValidated);

            foreach (Control subc in control.Controls)
            {
                ConnectPanelThicknessValidatedHandlers(subc);
            }
        }

        /// <summary>
        /// Walks the control tree once for each of the three control kinds; overrides can add more
        /// wiring.
        /// </summary>
        protected virtual void ConnectControlValidatedHandlers()
        {
            ConnectREXEditBoxValidatedHandlers(this);
            ConnectBarSectionValidatedHandlers(this);
            ConnectPanelThicknessValidatedHandlers(this);
        }

        /// <summary>
        /// Validate handler for UI elements unrelated to the bay selection.
        /// Does not attepmpt to re-initialize the UI.
        /// </summary>
        protected void DialogBase_NonGeomControlValidated(object sender, EventArgs e)
        {
            if (!ValidationSuspended)
            {
                // A radio change fires for both the button being cleared and the one being
                // checked; only the checked one goes on, so the data is stored once.
                if (sender is RadioButton) // ignore checking/unchecking of radiobuttons. Don't re-execute code for all buttons.
                    if (!(sender as RadioButton).Checked)
                        return;

                SetData();
                // Suppresses all parts, so neither geometry nor bay selection is rebuilt.
                SetDialog(SetDialogSuppress.all);
            }
        }

        /// <summary>
        /// Validate handler for UI elements that contain related to the bay selection.
        /// </summary>
        protected void DialogBase_GeomControlValidated(object sender, EventArgs e)
        {
            if (!ValidationSuspended)
            {
                if (sender is RadioButton) // ignore checking/unchecking of radiobuttons. Don't re-execute code for all buttons.
                    if (!(sender as RadioButton).Checked)
                        return;

               SetData();
               // Only bay selection is suppressed, so geometry parts are refreshed after a
               // geometric edit.
               SetDialog(SetDialogSuppress.baySelection);
            }
        }

        ///<summary>For sub-control to generate a presentation output</summary>
        protected virtual ControlPresentation PresentationControl
        {
            get
            {
                // Subclasses that produce presentation output override this.
                return null;
            }
        }

        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DialogBase
            // 
            this.Name = "DialogBase";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
