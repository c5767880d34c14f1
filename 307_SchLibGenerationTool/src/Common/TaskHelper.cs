/*
 * Forwards to Task.Delay, whose task ends cancelled if the token fires first.
 */
using System.Threading;
using System.Threading.Tasks;

namespace SchLibGenerationTool.Common
{
    public static class TaskHelper
    {
        public static Task Delay(int millisecondsDelay, CancellationToken token) => Task.Delay(millisecondsDelay, token);
    }
}
