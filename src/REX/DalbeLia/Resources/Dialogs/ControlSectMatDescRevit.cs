/*
 * Revit variant of a static panel holding material and section column labels.
 */
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    public partial class ControlSectMatDescRevit : UserControl
    {
        

        public ControlSectMatDescRevit()
        {
            InitializeComponent();
        }
    }
}
