using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Control of the extension handed to the framework (GetControl); owner of the error list.
    /// </summary>
    internal class MainControl : REXExtensionControl
    {
        public MainControl(Extension Ext) : base(Ext)
        {
        }
    }
}
