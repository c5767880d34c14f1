/*
 * Blocks the caller until a condition holds or a timeout expires. WaitFor polls the condition on a
 * background task and waits on it through TimeoutAfter, which races the task against a delay.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Melnotro.Sch.Core.Utils;

public static class TaskHelper
{
    public static void WaitFor(Func<bool> breakConditionFunction, int timeoutInSecs)
    {
        using var cts = new CancellationTokenSource();
        CancellationToken token = cts.Token;
        Task task = Task.Factory.StartNew(() =>
        {
            bool breakCondition = false;
            do
            {
                // Polls every 10 ms, so the condition is checked at most about a hundred times a
                // second.
                Thread.Sleep(10);
                breakCondition = breakConditionFunction();
            } while (!breakCondition && !token.IsCancellationRequested);
        });
        try
        {
            task.TimeoutAfter(timeoutInSecs).GetAwaiter().GetResult();
        }
        finally
        {
            // A timeout does not stop the polling task, so cancelling here ends its loop; on
            // timeout the TimeoutException still propagates.
            cts.Cancel();
        }
    }

    public static async Task TimeoutAfter(this Task task, int timeoutInSecs)
    {
        // A timeout of 5 gives a 5000 ms delay; awaiting the finished task rethrows any exception
        // it raised.
        if (task == await Task.WhenAny(task, Task.Delay(timeoutInSecs * 1000)))
        {
            await task;
        }
        else
        {
            throw new TimeoutException();
        }
    }
}
