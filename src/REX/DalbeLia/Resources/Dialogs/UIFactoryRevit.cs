/*
 * Revit counterpart that creates the same four kinds of controls; only the section-material
 * control receives the extension.
 */
using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    public class UIFactoryRevit : IUIFactory
    {
        public System.Windows.Forms.UserControl CreateControlSectMat(REXExtension Ext) { return new ControlSectMatRevit(Ext); }
        public System.Windows.Forms.UserControl CreateControlSectMatDesc() { return new ControlSectMatDescRevit(); }
        public System.Windows.Forms.UserControl CreateControlSlabThick(REXExtension Ext) { return new ControlSlabThickRevit(); }
        public System.Windows.Forms.UserControl CreateControlSupportType(REXExtension Ext) { return new ControlSupportTypeRevit(); }
    }
}
