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
    }
}
