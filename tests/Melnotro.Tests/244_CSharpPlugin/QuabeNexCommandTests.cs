using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.QuabeNex
{
    /// <summary>
    /// Part 244 on the host stand-in: its commands run in the open document's view. On a board they
    /// look for PollEx in the machine variables, which are not set here (nor readable under Mono),
    /// so the setup dialog is shown; on another kind of document they warn and do nothing.
    /// </summary>
    public class QuabeNexCommandTests : IDisposable
    {
        private readonly string dir = Path.Combine(Path.GetTempPath(), "qn-" + Guid.NewGuid().ToString("N"));

        public void Dispose() => Directory.Delete(dir, true);

        private (int Code, string Output) Run(string document, string command)
        {
            string plugin = HostRun.CopyPlugin("QuabeNex.dll", dir);
            string file = Path.Combine(dir, document);
            File.WriteAllText(file, "document");
            return HostRun.Run("--document", file, plugin, "QuabeNex:" + command);
        }

        [Fact]
        public void Open_on_a_board_without_PollEx_shows_the_setup_dialog()
        {
            var (code, output) = Run("Board.PcbDoc", "OpenPollExPCB");

            Assert.True(code == 0, output);
            Assert.Contains("Host: dialog [Pelrolia PollEx] (PollExMessageBox) closed", output);
        }

        [Fact]
        public void Export_of_a_schematic_warns_and_writes_nothing()
        {
            var (code, output) = Run("Sheet.SchDoc", "ExportPollExPCB");

            Assert.True(code == 0, output);
            Assert.Contains("Host: warning [Warning] This is not a PCB Document!", output);
            Assert.DoesNotContain("dialog", output);
            Assert.Equal(2, Directory.GetFileSystemEntries(dir).Length);
        }
    }
}
