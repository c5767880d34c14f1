/*
 * Gives the thread with managed id 1 a dispatcher synchronization context when it has none, so
 * continuations captured there post back through its dispatcher; other threads are left alone.
 */
using System.Threading;
using System.Windows.Threading;

namespace Melnotro.Comments.Helpers;

internal static class SynchronizationContextHelper
{
    private const int UiThreadManagedId = 1;

    public static void EnsureUiCurrentContextHasBeenSetup()
    {
        if (Thread.CurrentThread.ManagedThreadId == UiThreadManagedId &&
            SynchronizationContext.Current == null)
        {
            SynchronizationContext.SetSynchronizationContext(new DispatcherSynchronizationContext(Dispatcher.CurrentDispatcher));
        }
    }
}
