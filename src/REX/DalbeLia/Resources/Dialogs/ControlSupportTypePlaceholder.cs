/*
 * Stands in for a support-type editor that is created only when SetupContextSpecificControl runs.
 * From then on, SupportType and SelectionChanged go straight through to that editor. Before setup
 * the control field is still null, so any use of SupportType throws a NullReferenceException.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Dialogs;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Takes the place of ISupportTypeParamsControl
    /// This is just for the designer. 
    /// </summary>
    internal class ControlSupportTypePlaceholder : ControlGeneralPlaceholder
    {
        private ISupportTypeParamsControl control;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Inicializace komponenty
        /// </summary>
        public ControlSupportTypePlaceholder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Basically in the form constructor.
        /// Gets rid of parent dependency.
        /// </summary>
        public override void SetupContextSpecificControl(REX.Common.REXExtension Ext)
        {
            base.SetupContextSpecificControl(Ext);
            // The factory result is cast both to ISupportTypeParamsControl and to Control, so it
            // has to implement both.
            control = (ISupportTypeParamsControl)UIFactory.Factory.CreateControlSupportType(Ext);
            // The inner editor is added as a child and then given this placeholder's size as it is
            // at setup time.
            this.Controls.Add((Control)control);
            ((Control)control).Size = this.Size;
            control.SelectionChanged += new System.EventHandler(control_SelectionChanged);
        }

        /// <summary>
        /// Passes the inner editor's event on unchanged, including its sender.
        /// </summary>
        private void control_SelectionChanged(object sender, EventArgs e)
        {
            if (SelectionChanged != null)
                SelectionChanged(sender, e);
        }

        public event EventHandler SelectionChanged;

        /// <summary>
        /// Hidden from the property grid but kept in designer serialization; both accessors go to
        /// the inner editor, so they only work after setup.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [System.ComponentModel.Browsable(false)]
        public ISupportTypeParams SupportType
        {
            get
            {
                return control.GetSupportTypeParams();
            }
            set
            {
                control.SetSupportTypeParams(value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSupportTypePlaceholder));
            this.SuspendLayout();
            // 
            // ControlSupportTypePlaceholder
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "ControlSupportTypePlaceholder";
            this.ResumeLayout(false);
        }
    }
}
