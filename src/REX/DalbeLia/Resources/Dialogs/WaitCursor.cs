/*
 * Shows the wait cursor from construction until Dispose, which resets the default cursor; meant
 * for a using block.
 */
using System;
using System.Windows.Forms;

namespace REX.DalbeLia.Resources.Dialogs
{
    public class WaitCursor : IDisposable
    {
        public WaitCursor()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = Cursors.Default;
        }
    }
}
