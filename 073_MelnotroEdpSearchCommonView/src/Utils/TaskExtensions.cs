namespace Melnotro.Edp.Search.Common.View.Utils;

/// <summary>
/// Awaiting a task while leaving its failures aside: all of them, or only its cancellation.
/// </summary>
public static class TaskExtensions
{
    /// <summary>Completes when the task does, whether it ran to completion, failed or was cancelled.</summary>
    public static async Task IgnoreAllExceptions(this Task task)
    {
        try
        {
            await task.ConfigureAwait(false);
        }
        catch (Exception)
        {
        }
    }

    /// <summary>Completes when the task does; a cancellation ends it quietly, other failures are passed on.</summary>
    public static async Task IgnoreCancellation(this Task task)
    {
        try
        {
            await task.ConfigureAwait(false);
        }
        catch (OperationCanceledException)
        {
        }
    }
}
