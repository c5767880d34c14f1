using System;
using System.Diagnostics;
using System.Threading.Tasks;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// Starts work that nobody awaits (loading behind a view, for example) so that its failure is
    /// reported instead of going unobserved: the returned task always completes successfully.
    /// </summary>
    public static class AsyncTaskRunner
    {
        public static async Task RunAsync(Func<Task> action)
        {
            if (action == null)
                throw new ArgumentNullException(nameof(action));
            try
            {
                await action();
            }
            catch (Exception ex)
            {
                Trace.TraceError("Background task failed: " + ex);
            }
        }
    }
}
