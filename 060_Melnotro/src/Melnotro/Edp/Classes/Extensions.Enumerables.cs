namespace Melnotro.Edp.Classes;

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

/// <summary>
/// Index ranges and indexed getters of the host's lists as sequences, and tasks on the caller's
/// synchronization context.
/// </summary>
public static partial class Extensions
{
    /// <summary>
    /// The indices 0 to count - 1; none for a count of 0 or less.
    /// </summary>
    public static IEnumerable<int> GetEnumerable(this int count)
    {
        for (var i = 0; i < count; i++)
            yield return i;
    }

    /// <summary>
    /// The items the getter returns for the indices 0 to count - 1.
    /// </summary>
    public static IEnumerable<T> GetEnumerable<T>(this int count, Func<int, T> getItem)
    {
        for (var i = 0; i < count; i++)
            yield return getItem(i);
    }

    /// <summary>
    /// Starts the function on the current synchronization context (the UI thread when called
    /// from it), or on the current scheduler when there is none.
    /// </summary>
    public static Task<T> StartInCurrentSyncContext<T>(this TaskFactory factory, Func<T> function)
    {
        var scheduler = SynchronizationContext.Current != null
                            ? TaskScheduler.FromCurrentSynchronizationContext()
                            : TaskScheduler.Current;
        return factory.StartNew(function, CancellationToken.None, TaskCreationOptions.None, scheduler);
    }
}
