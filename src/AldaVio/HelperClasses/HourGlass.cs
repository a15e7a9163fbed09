using System;
using System.Windows.Forms;

namespace AldaVio.HelperClasses
{
    /// <summary>
    /// Shows the wait cursor until disposed, then puts the previous cursor back.
    /// </summary>
    public sealed class HourGlass : IDisposable
    {
        private readonly Cursor previous;

        public HourGlass()
        {
            previous = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose()
        {
            Cursor.Current = previous;
        }
    }
}
