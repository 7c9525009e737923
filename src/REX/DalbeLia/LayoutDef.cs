/*
 * Bundles one layout page: its dialog, internal name, group name and icon. All four are set once
 * by the constructor and exposed as public fields.
 */
using REX.DalbeLia.Resources.Dialogs;
using System.Drawing;

namespace REX.DalbeLia
{
    internal class LayoutDef
    {
        public DialogBase dialog;
        public string internalName;
        public string internalGroupName;
        public Image icon;

        public LayoutDef(DialogBase dialog_, string internalName_, string internalGroupName_, Image icon_)
        {
            dialog = dialog_;
            internalName = internalName_;
            internalGroupName = internalGroupName_;
            icon = icon_;
        }
    }
}
