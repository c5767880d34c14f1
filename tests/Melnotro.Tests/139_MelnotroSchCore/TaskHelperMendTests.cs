/*
 * Checks that TaskHelper.WaitFor stops calling its condition once it has thrown TimeoutException.
 */
using System;
using System.Threading;
using Melnotro.Sch.Core.Utils;
using Xunit;

namespace Melnotro.Tests.SchCore
{
    public class TaskHelperMendTests
    {
        [Fact]
        public void WaitForStopsAskingTheConditionOnceItHasTimedOut()
        {
            var calls = 0;

            // The condition always returns false, so only the timeout of 1 can end the wait. calls
            // is updated with Interlocked and read with Volatile because the condition may run on
            // another thread.
            Assert.Throws<TimeoutException>(() => TaskHelper.WaitFor(() => { Interlocked.Increment(ref calls); return false; }, 1));

            // The count is sampled after 200 ms and must not grow over the next 300 ms.
            Thread.Sleep(200);
            var callsAfterTimeout = Volatile.Read(ref calls);
            Thread.Sleep(300);
            Assert.Equal(callsAfterTimeout, Volatile.Read(ref calls));
        }
    }
}
