using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.Engagement
{
    /// <summary>
    /// Part 041 started by the host stand-in, which works offline: the home page's address is
    /// never looked up, so no page is open.
    /// </summary>
    public class EngagementModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "eng-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void Opening_the_page_with_none_open_asks_the_workspace_manager_for_one()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Designer.Engagement.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Engagement:OpenEngagementPage", "Engagement:OpenBrowser_URL");

            Assert.True(code == 0, output);
            Assert.Contains("no-restore kind Engagement", output);
            // The module's document factory makes no page without the page's address (offline).
            Assert.Contains("WorkspaceManager:OpenObject: failed: InvalidOperationException: server Engagement made no Engagement document", output);
        }

        [Fact]
        public void Login_signs_in_to_the_portal()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Designer.Engagement.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Engagement:Login_URL");

            Assert.True(code == 0, output);
            Assert.Contains("Host: portal sign-in: no portal, signed out", output);
        }
    }
}
