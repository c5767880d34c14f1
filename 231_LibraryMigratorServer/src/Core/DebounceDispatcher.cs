using System;
using System.Windows.Threading;

namespace LibraryMigrator.Server.Core;

public class DebounceDispatcher
{
    private DispatcherOperation operation;

    /// <summary>
    /// Only the last action queued before the dispatcher reaches it runs; an operation that has
    /// already started cannot be aborted.
    /// </summary>
    public void Debounce(Action action, DispatcherPriority priority = DispatcherPriority.Normal)
    {
        // Cancel prior request if one exists
        operation?.Abort();

        // Set up a new delayed request
        operation = Dispatcher.CurrentDispatcher.BeginInvoke((Delegate)action, priority, Array.Empty<object>());
    }
}
