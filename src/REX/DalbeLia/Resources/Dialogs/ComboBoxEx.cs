using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    /// <summary>
    /// Combo box that asks SelectedIndexChanging before a new selection takes effect. The
    /// handler sees the new item; when it cancels, the previous item is selected again and
    /// SelectedIndexChanged is not raised.
    /// </summary>
    public class ComboBoxEx : ComboBox
    {
        int previousIndex = -1;
        bool restoring;

        public event CancelEventHandler SelectedIndexChanging;

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (restoring)
                return;

            if (SelectedIndexChanging != null)
            {
                CancelEventArgs args = new CancelEventArgs();
                SelectedIndexChanging(this, args);
                if (args.Cancel)
                {
                    restoring = true;
                    SelectedIndex = previousIndex < Items.Count ? previousIndex : -1;
                    restoring = false;
                    return;
                }
            }
            previousIndex = SelectedIndex;
            base.OnSelectedIndexChanged(e);
        }
    }
}
