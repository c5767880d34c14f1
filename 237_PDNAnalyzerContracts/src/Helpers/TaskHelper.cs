/*
 * Throws OperationCanceledException once cancellation is requested on the token; otherwise it
 * returns and does nothing.
 */
namespace PDNAnalyzer.Contracts.Helpers;

using System.Threading;

public static class TaskHelper
{
    public static void CheckCancellation(this CancellationToken cancellationToken)
    {
        if (cancellationToken.IsCancellationRequested)
        {
            cancellationToken.ThrowIfCancellationRequested();
        }
    }
}
