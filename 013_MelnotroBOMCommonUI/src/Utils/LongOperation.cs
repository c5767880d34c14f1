/*
 * Shows a wait cursor until the returned object is disposed. Off the application UI thread it
 * returns a disposable that does nothing.
 */
using System;
using System.Threading;
using Melnotro.Controls.Wpf;

namespace Melnotro.BOM.Common.UI.Utils
{
    public static class LongOperation
    {
        public static IDisposable BeginEnd()
        {
            var currentThread = Thread.CurrentThread;
            if (!currentThread.GetIsAppUiThread())
            {
                return TryFinally.Nothing();
            }

            var waitCursor = new WaitCursor();
            return waitCursor;
        }
    }
}
