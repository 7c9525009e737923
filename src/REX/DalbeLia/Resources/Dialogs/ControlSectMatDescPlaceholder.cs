/*
 * Placeholder that runs its base setup with the extension and then adds the section-material
 * description control built by UIFactory as a child.
 */
using System.Windows.Forms;
using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    public partial class ControlSectMatDescPlaceholder : ControlGeneralPlaceholder
    {
        public ControlSectMatDescPlaceholder()
        {
            InitializeComponent();
        }

        public override void SetupContextSpecificControl(REXExtension Ext)
        {
            base.SetupContextSpecificControl(Ext);

            this.Controls.Add(UIFactory.Factory.CreateControlSectMatDesc());
        }
    }
}
