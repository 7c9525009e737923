using System;
using System.Windows.Forms;
using REX.DalbeLia.Resources.Dialogs;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// In Revit Architecture this group box is held disabled. In every other context it follows
    /// Enabled as usual.
    /// </summary>
    internal class SupportGroupBox : System.Windows.Forms.GroupBox, IContextSpecificControl
    {
        /// <summary>
        /// ovlivňuje, jestli se vzepře restrikci GUI 
        /// výpočetního prostředí REVIT ARCHITECTURE
        /// </summary>
        private bool IsRAC;

        void IContextSpecificControl.SetupContextSpecificControl(REX.Common.REXExtension Ext)
        {
            // IsRAC stays false until this setup runs, so the box can be enabled before then.
            this.IsRAC = Ext.Context.Product.Type == Autodesk.REX.Framework.REXInterfaceType.REXInterfaceType_Revit && Ext.Revit.IsArchitecture;
            UpdateEnabled();
        }

        private void UpdateEnabled()
        {
            if (this.Enabled & IsRAC)
            {
                // It should be always false and it shouldn't be changeable.
                this.Enabled = false;
            }
        }

        /// <summary>
        /// Runs the check again after every Enabled change, so setting Enabled = true under RAC
        /// turns straight back to false.
        /// </summary>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            UpdateEnabled();
        }
    }
}
