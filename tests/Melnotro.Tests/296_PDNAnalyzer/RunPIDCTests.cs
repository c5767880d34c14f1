/*
 * Runs the PDNAnalyzer plugin's RunPIDC command through the host runner, against a small board and
 * a project file written into a fresh temporary folder, and checks which error the command
 * reports. A project that names a PCB document reaches the licence check, while one that names
 * only a schematic stops earlier. Each test gets its own folder, which Dispose removes.
 */
using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.PDNAnalyzer296
{
    /// <summary>
    /// Part 296 on the host stand-in (module PDNAnalyzer): RunPIDC checks the workspace's focused
    /// project and the licence before it shows its panel.
    /// </summary>
    public class RunPIDCTests : IDisposable
    {
        /// <summary>
        /// The GUID in "N" format gives each test instance its own folder, so tests never share
        /// plugin copies or documents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "pdn296-" + Guid.NewGuid().ToString("N"));

        public void Dispose()
        {
            if (Directory.Exists(dir))
                Directory.Delete(dir, true);
        }

        /// <summary>
        /// The project file's second line is the document the project lists. The board document is
        /// always written, so that line alone decides whether the project holds a PCB.
        /// </summary>
        private (int Code, string Output) RunPIDC(string projectDocument)
        {
            string plugin = HostRun.CopyPlugin("PDNAnalyzer.dll", dir);
            File.WriteAllText(Path.Combine(dir, "Board.PcbDoc"), "net VCC\nnet GND\ntrack VCC 0 0 1000 0 10\n");
            File.WriteAllText(Path.Combine(dir, "Board.PrjPcb"), "R1\tUNIQ1\n" + projectDocument + "\n");
            return HostRun.Run("--project", Path.Combine(dir, "Board.PrjPcb"), "--document", Path.Combine(dir, "Board.PcbDoc"),
                plugin, "PDNAnalyzer:RunPIDC");
        }

        [Fact]
        public void RunPIDC_on_a_project_with_a_board_stops_at_the_licence_check()
        {
            var (code, output) = RunPIDC("Board.PcbDoc");

            // The host exits with code 0 even when the command reports an error, so the result is
            // read from the output, which also serves as the failure message.
            Assert.True(code == 0, output);
            Assert.Contains("Host: loaded", output);
            Assert.Contains("Host: error [PDN Analyzer] PDN Analyzer functionality is not activated", output);
        }

        [Fact]
        public void RunPIDC_on_a_project_without_a_board_says_so_before_the_licence_is_asked()
        {
            var (code, output) = RunPIDC("Sheet1.SchDoc");

            Assert.True(code == 0, output);
            Assert.Contains("Host: error [PDN Analyzer] Error: There is no PCB document opened in current project.", output);
            Assert.DoesNotContain("not activated", output);
        }
    }
}
