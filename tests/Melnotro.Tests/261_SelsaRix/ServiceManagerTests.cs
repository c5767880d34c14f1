using System;
using System.Diagnostics;
using System.Threading.Tasks;
using SelsaRix.Monitor.DataModel.Helpers;
using SelsaRix.Monitor.UploaderServiceReference;
using Xunit;

namespace Melnotro.Tests.SelsaRixMonitor
{
    public class ServiceManagerTests
    {
        /// <summary>
        /// The monitor's poll with no uploader service on the pipe: each tick hands the callback
        /// null (the window then shows the exception view), and a start/stop request is dropped
        /// without running its callback.
        /// </summary>
        [Fact]
        public async Task WithoutServiceThePollReportsNullAndRequestsAreDropped()
        {
            var polled = new TaskCompletionSource<GetUploadsState>();
            ServiceManager.StartMonitoring(state =>
            {
                polled.TrySetResult(state);
                return Task.CompletedTask;
            });
            try
            {
                var first = await Task.WhenAny(polled.Task, Task.Delay(15000));
                Assert.Same(polled.Task, first);
                Assert.Null(await polled.Task);

                bool ran = false;
                ServiceManager.SetActiveState(true, () => ran = true);
                Assert.False(ran);
            }
            finally
            {
                try
                {
                    ServiceManager.CloseServiceConnection();
                }
                catch (InvalidOperationException)
                {
                    // Mono's WCF builds no net.pipe channel, so aborting the never-opened client
                    // throws there; the poll timer is already stopped by then.
                }
            }
        }

        [Fact]
        public void AProcessWithoutAMainWindowIsNotBroughtToTheFront()
        {
            Assert.False(ApplicationHelper.ShowRunningApp(Process.GetCurrentProcess()));
        }
    }
}
