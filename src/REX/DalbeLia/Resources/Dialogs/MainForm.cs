using REX.Common;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Main window of the extension: the framework window with the layout pages; its
    /// content-generator command opens the extension's content generator.
    /// </summary>
    internal class MainForm : REXExtensionForm
    {
        public MainForm(Extension Ext) : base(Ext)
        {
        }

        /// <summary>
        /// Reloads the current page's controls from the data.
        /// </summary>
        internal void RefreshCurrentDialogData()
        {
            (ThisExtension.Layout.Current?.Dialog as DialogBase)?.SetDialog();
        }

        protected override void OnContentGenerator()
        {
            ((Extension)ThisExtension).ShowContentGeneratorDialog();
        }
    }
}
