/*
 * Checks three helpers. BusyMonitor counts nested busy blocks. DeferredTaskRunner merges calls
 * that arrive within its delay into one run. AsyncTaskRunner.RunAsync completes normally even when
 * its action throws.
 */
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>BusyMonitor's nesting, DeferredTaskRunner's "last call wins" and AsyncTaskRunner's failure handling.</summary>
    public class HelperTests
    {
        [Fact]
        public void BusyMonitor_StaysBusyUntilTheLastBlockEnds()
        {
            var monitor = new BusyMonitor();
            var outer = monitor.DeclareBusyBlock();
            var inner = monitor.DeclareBusyBlock();

            inner.Dispose();
            // Disposing the same block twice counts once, so the outer block still keeps the
            // monitor busy.
            inner.Dispose();
            Assert.True(monitor.IsBusy);
            outer.Dispose();
            Assert.False(monitor.IsBusy);
        }

        [Fact]
        public async Task DeferredTaskRunner_RunsOnceForCallsWithinTheDelay()
        {
            var runs = 0;
            // Both calls below arrive within the delay of 100, so the action runs once and both
            // returned tasks complete.
            var runner = new DeferredTaskRunner(() => { runs++; return Task.CompletedTask; }, 100);

            var first = runner.ExecuteAsync();
            var second = runner.ExecuteAsync();
            await Task.WhenAll(first, second);

            Assert.Equal(1, runs);
            // After the earlier batch has finished, a new call starts a fresh run.
            await runner.ExecuteAsync();
            Assert.Equal(2, runs);
        }
    
        [Fact]
        public async Task AsyncTaskRunner_ReportsAFailure_InsteadOfPassingItOn()
        {
            var ran = false;

            // The throw comes after Task.Yield, so it surfaces in the returned task. Awaiting
            // RunAsync still completes without an exception.
            await AsyncTaskRunner.RunAsync(async () => { await Task.Yield(); ran = true; throw new System.InvalidOperationException(); });

            Assert.True(ran);
        }
    }
}
