using System;
using System.Windows.Forms;
using REX.DalbeLia;
using REX.DalbeLia.Resources.Dialogs;

namespace Placeholders
{
    /// <summary>
    /// Placeholder panel that hosts a slab thickness control created later by
    /// SetupContextSpecificControl and re-raises its selection changes.
    /// </summary>
    class ControlSlabThickPlaceholder : ControlGeneralPlaceholder
    {
        /// <summary>
        /// Null until SetupContextSpecificControl runs, so ThicknessMaterialParams must not be used
        /// before then.
        /// </summary>
        private ControlSlabThick controlSlabThick;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// Initializes a new instance of the <see cref="ControlSlabThickPlaceholder"/> class.
        /// </summary>
        public ControlSlabThickPlaceholder()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Sets context to a <see cref="REX.Common.REXExtension"/>.
        /// </summary>
        /// <param name="context">The context as a <c>REXExtension</c>.</param>
        public override void SetupContextSpecificControl(REX.Common.REXExtension context)
        {
            base.SetupContextSpecificControl(context);
            // The cast assumes the factory returns a ControlSlabThick for this context; any other
            // type throws here.
            controlSlabThick = (ControlSlabThick)UIFactory.Factory.CreateControlSlabThick(context);
            Controls.Add(controlSlabThick);
            // Calling this method more than once adds another child control and another handler.
            controlSlabThick.SelectionChanged += controlSlabThick_SelectionChanged;
        }

        private void controlSlabThick_SelectionChanged(object sender, EventArgs e)
        {
            // Forwards the inner control as sender, so subscribers see the inner control rather
            // than this placeholder.
            if (SelectionChanged != null)
            {
                SelectionChanged(sender, e);
            }
        }

        /// <summary>
        /// Occurs when another thickness is selected.
        /// </summary>
        public event EventHandler SelectionChanged;
        
        /// <summary>
        /// Parameters wall thickness and wall material <see cref="IThicknessMaterialParams"/>.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public IThicknessMaterialParams ThicknessMaterialParams
        {
            set
            {
                controlSlabThick.SetThicknessMaterialParams(value);
            }
            get
            {
                return controlSlabThick.GetThicknessMaterialParams();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlSlabThickPlaceholder));
            this.SuspendLayout();
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ControlSlabThickPlaceholder";
            this.ResumeLayout(false);
        }
    }

}
