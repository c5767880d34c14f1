/*
 * Tests SingleTaskMultipleAwaiters, which runs a task factory once for all callers that arrive
 * while that run is pending. It also tests SimModelFile, which reads a server simulation model's
 * text from a models folder next to the model file. The shared-run tests hold the factory's task
 * open with a TaskCompletionSource, so both calls overlap before it completes.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Melnotro.Edp.Search.Common.X2;
using Melnotro.Edp.Search.Common.X2.SimModelSupport;
using Xunit;

namespace Melnotro.Tests.SearchCommonX2
{
    /// <summary>
    /// One shared run for callers that ask at once (the session login of a vault), and the model
    /// text of a server simulation model read from its folder.
    /// </summary>
    public class SearchCommonX2Tests
    {
        [Fact]
        public async Task ParallelCallersShareOneRunUntilItEnds()
        {
            var runs = 0;
            var release = new TaskCompletionSource<string>();
            // The factory counts runs atomically and returns the pending task, so both calls
            // arrive before it completes.
            var shared = new SingleTaskMultipleAwaiters<string>(() => { Interlocked.Increment(ref runs); return release.Task; });

            var first = shared.RunOnDispatcher(null);
            var second = shared.RunOnDispatcher(null);
            release.SetResult("session");
            Assert.Equal(new[] { "session", "session" }, await Task.WhenAll(first, second));
            Assert.Equal(1, runs);

            // With auto-reset the next call runs the factory again; without it the first result stays.
            await shared.RunOnDispatcher(null);
            Assert.Equal(2, runs);
            // With autoReset false the first stored result is returned again, so both awaits see
            // the same number.
            var kept = new SingleTaskMultipleAwaiters<int>(() => Task.FromResult(Interlocked.Increment(ref runs)), autoReset: false);
            Assert.Equal(await kept.RunOnDispatcher(null), await kept.RunOnDispatcher(null));
        }

        [Fact]
        public async Task AFailedRunFailsEveryCaller()
        {
            var release = new TaskCompletionSource<string>();
            var shared = new SingleTaskMultipleAwaiters<string>(() => release.Task);
            var first = shared.RunOnDispatcher(null);
            var second = shared.RunOnDispatcher(null);
            // The one exception from the shared task reaches both awaiting callers.
            release.SetException(new InvalidOperationException("login failed"));
            await Assert.ThrowsAsync<InvalidOperationException>(() => first);
            await Assert.ThrowsAsync<InvalidOperationException>(() => second);
        }

        [Fact]
        public void ServerModelTextIsTheModelFileInTheDownloadedFolder()
        {
            var folder = Path.Combine(Path.GetTempPath(), "melnotro-simmodel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(folder, "models"));
            try
            {
                var simModel = Path.Combine(folder, "R.SimModel");
                File.WriteAllText(simModel, "<SimModel/>");
                // Read before any model file exists, the content is the fallback text.
                var notAvailable = SimModelFile.ReadServerSimModelContent(simModel);

                // The file r.MDL in the models subfolder is the one read for R.SimModel.
                File.WriteAllText(Path.Combine(folder, "models", "r.MDL"), ".MODEL R RES(R=1)");
                Assert.Equal(".MODEL R RES(R=1)", SimModelFile.ReadServerSimModelContent(simModel));
                Assert.Equal("Model text is not available", notAvailable);
                // A SimModel path that does not exist gives the same fallback text, not an
                // exception.
                Assert.Equal(notAvailable, SimModelFile.ReadServerSimModelContent(Path.Combine(folder, "missing.SimModel")));
            }
            finally
            {
                // The delete runs in finally, so the temporary folder is removed even when an
                // assertion fails.
                Directory.Delete(folder, true);
            }
        }
    }
}
