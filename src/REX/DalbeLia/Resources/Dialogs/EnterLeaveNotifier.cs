using System;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    // -----------------------------------------------------------------------
    // Trida umoznujici zjistit pri obsluze udalosti Enter, zda se pokusime
    // vstoupit do libovolneho controlu ze skupiny controlu.
    // -----------------------------------------------------------------------
    class EnterLeaveNotifier
    {
        /// <summary>
        /// Only the handlers below change this flag. It starts false, so IsInGroup reads false
        /// until the first Enter, even if focus already sits in the group.
        /// </summary>
        private bool bIsInGroup = false;

        public bool IsInGroup
        {
            get { return bIsInGroup; }
        }

        public event EventHandler EnterGroup;

        public event EventHandler LeaveGroup;

        internal void AddAllChildrenOf(Control parent)
        {
            foreach (Control ctl in parent.Controls)
            {
                AddToGroup(ctl);
                // Recursion hooks every nested descendant, not just direct children. The parent
                // itself is never hooked.
                AddAllChildrenOf(ctl); // rekurze
            }
        }

        private void AddToGroup(Control control)
        {
            control.Enter += new EventHandler(control_Enter);
            control.Leave += new EventHandler(control_Leave);
        }

        // Handler Enter pripojuji k libovolnemu controlu
        private void control_Enter(object sender, EventArgs e)
        {
            bIsInGroup = true;
            if (EnterGroup != null)
            {
                EnterGroup(sender, e);
            }
        }

        // Handler Leave pripojuji k libovolnemu controlu
        private void control_Leave(object sender, EventArgs e)
        {
            // Moving focus between two members raises Leave then Enter, so the flag briefly reads
            // false and LeaveGroup fires before EnterGroup.
            bIsInGroup = false;
            if (LeaveGroup != null)
            {
                LeaveGroup(sender, e);
            }
        }
    }
}
