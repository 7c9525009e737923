/*
 * Hosts the section-material control that UIFactory builds for the extension and exposes it
 * through one interface. It forwards the child's selection events, its data and its read-only
 * material flag. SetupContextSpecificControl must run before SectMaterData or ReadonlyMaterial is
 * used, because both go straight to the created control.
 */
using System;
using System.Windows.Forms;
using REX.Common;
using System.ComponentModel;

namespace REX.DalbeLia.Resources.Dialogs
{
    internal partial class ControlSectMatPlaceholder : ControlGeneralPlaceholder
    {
        public ControlSectMatPlaceholder()
        {
            InitializeComponent();
        }

        ISectionMaterialParamsControl control;

        public override void SetupContextSpecificControl(REXExtension Ext)
        {
            base.SetupContextSpecificControl(Ext);
            this.control = (ISectionMaterialParamsControl)UIFactory.Factory.CreateControlSectMat(Ext);
            this.Controls.Add((Control)this.control);
            // Relays the child's event with the child's own sender, so handlers see the inner
            // control that raised it and not this placeholder.
            this.control.SelectionChanged += new EventHandler(control_SelectionChanged);
        }

        public event EventHandler SelectionChanged;

        void control_SelectionChanged(object sender, EventArgs e)
        {
            if (this.SelectionChanged != null)
                this.SelectionChanged(sender, e);
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public ISectionMaterialParams SectMaterData
        {
            get
            {
                // Each read asks the child to build a params object from its current selection.
                return control.GetSectionMaterialParams();
            }
            set
            {
                control.SetSectionMaterialParams(value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ReadonlyMaterial
        {
            get
            {
                return control.ReadonlyMaterial;
            }
            set
            {
                control.ReadonlyMaterial = value;
            }
        }
    }
}
