/*
 * Uses a TaskCompletionSource as a gate to hold each AsyncCommand run open, so CanExecute and
 * repeat calls can be seen mid-run. The gate is then completed. The non-parallel form refuses a
 * second run while one is pending. The parallel form lets runs overlap and still filters each one
 * by its test.
 */
using System.Threading.Tasks;
using Melnotro.Controls.Wpf;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>A task command runs once at a time unless parallel runs are allowed.</summary>
    public class AsyncCommandTests
    {
        [Fact]
        public async Task WhileRunning_ItCannotRunAgain_ThenItCan()
        {
            var gate = new TaskCompletionSource<bool>();
            var runs = 0;
            // The third argument is false here, and the assertions show that it forbids
            // overlapping runs.
            var command = new AsyncCommand(() => { runs++; return gate.Task; }, () => true, false);

            Task first = command.ExecuteAsync(null);
            Assert.False(command.CanExecute(null));
            // While the gate is open, this call does not invoke the action: runs stays 1 and the
            // await still finishes.
            await command.ExecuteAsync(null);
            Assert.Equal(1, runs);

            gate.SetResult(true);
            await first;
            Assert.True(command.CanExecute(null));
        }

        [Fact]
        public async Task ParallelExecuting_LetsRunsOverlap_AndCanExecuteStillDecides()
        {
            var gate = new TaskCompletionSource<bool>();
            var runs = 0;
            // Both 1 and 2 run although the first has not finished. -5 fails x > 0 and is skipped,
            // so runs is 1 + 2 = 3.
            var command = new AsyncCommand<int>(x => { runs += x; return gate.Task; }, x => x > 0, parallelExecuting: true);

            Task first = command.ExecuteAsync(1);
            Task second = command.ExecuteAsync(2);
            await command.ExecuteAsync(-5);
            gate.SetResult(true);
            await Task.WhenAll(first, second);

            Assert.Equal(3, runs);
        }
    }
}
