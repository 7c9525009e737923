/*
 * Keeps one IUIFactory in a static property that dialogs use to create host-specific controls for
 * section and material, its description, slab thickness and support type. The getter returns null
 * until a factory such as the Robot one below is assigned.
 */
using System.Windows.Forms;
using REX.Common;
using REX.DalbeLia;

namespace REX.DalbeLia.Resources.Dialogs
{
    public class UIFactory
    {
        /// <summary>
        /// Static, so every caller shares the one assigned factory.
        /// </summary>
        static IUIFactory instance;
        public static IUIFactory Factory
        {
            get
            {
                return instance;
            }
            set
            {
                instance = value;
            }
        }
    }

    public class UIFactoryRobot : IUIFactory
    {
        /// <summary>
        /// The Robot variant passes the extension to each control except the description one.
        /// </summary>
        public System.Windows.Forms.UserControl CreateControlSectMat(REXExtension Ext) {return new ControlSectMatRobot(Ext); }
        public System.Windows.Forms.UserControl CreateControlSectMatDesc() { return new ControlSectMatDescRobot(); }
        public System.Windows.Forms.UserControl CreateControlSlabThick(REXExtension Ext) { return new ControlSlabThickRobot(Ext); }
        public System.Windows.Forms.UserControl CreateControlSupportType(REXExtension Ext) { return new ControlSupportTypeRobot(Ext); }
    }
}
