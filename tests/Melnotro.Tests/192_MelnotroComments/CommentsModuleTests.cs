using System;
using System.IO;
using System.Linq;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.CommentsModule
{
    public class CommentsModuleTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "cmt-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir)) Directory.Delete(dir, true);
        }

        // The host stand-in starts the plug-in (its panel registered as a view) and shows the comments
        // panel; asked again while the panel shows, the module leaves it as it is.
        [Fact]
        public void Show_comments_panel_shows_the_panel_once()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Comments.ServerModule.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Comments:ShowCommentsPanel", "Comments:ShowCommentsPanel");

            Assert.True(code == 0, output);
            Assert.Contains("Host: view Comments added", output);
            Assert.Single(output.Split('\n').Where(line => line.Trim() == "Host: panel Comments visible"));
        }

        // PlaceComment asks for the focused document through the host's native workspace library
        // (060's EDP.GlobalVars.EDPWorkspace, loaded with kernel32's LoadLibrary), which Mono cannot load.
        [Fact]
        public void Place_comment_stops_at_the_native_workspace()
        {
            string plugin = HostRun.CopyPlugin("Melnotro.Comments.ServerModule.dll", dir);

            var (code, output) = HostRun.Run(plugin, "Comments:PlaceComment");

            Assert.True(code == 3, output);
            Assert.Contains("Host: Comments:PlaceComment: failed: EntryPointNotFoundException: LoadLibrary", output);
        }
    }
}
