/*
 * Runs the host through HostRun with deliberately bad input and checks the returned exit code and
 * the text it printed. It covers a module or command that a loaded plugin cannot route, a member
 * call the host does not make on a class built with --create, and a project path that does not
 * exist. Each test gets its own temporary folder, and Dispose deletes that folder when the test
 * ends.
 */
using System;
using System.IO;
using Xunit;

namespace Melnotro.Tests.HostTests
{
    /// <summary>The host's command loop: a command line it cannot route is reported, the run goes on.</summary>
    public class HostCommandTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own GUID folder.
        /// The "N" format is 32 hex digits with no hyphens.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "host-" + Guid.NewGuid().ToString("N"));

        /// <summary>
        /// Directory.Delete throws DirectoryNotFoundException on a missing folder, so every test
        /// must create dir, either through CopyPlugin or CreateDirectory.
        /// </summary>
        public void Dispose() => Directory.Delete(dir, true);

        [Fact]
        public void UnknownModuleAndCommandAreReportedNotThrown()
        {
            // The returned path is the one the host echoes in its "loaded ... as module" line.
            string plugin = HostRun.CopyPlugin("MicrochipTouchSensor22.dll", dir);

            // The first failure does not stop the run, so all three commands are reported. The
            // "=A=1" argument part is left out of the reported name, as the third assertion
            // expects.
            var (code, output) = HostRun.Run(plugin, "NoSuchModule:Run", "MicrochipTouchSensor22:NoSuchCommand=A=1", "MicrochipTouchSensor22:NoSuchCommand2");

            Assert.Equal(3, code);
            Assert.Contains("loaded " + plugin + " as module MicrochipTouchSensor22", output);
            Assert.Contains("NoSuchModule:Run: unknown module NoSuchModule", output);
            Assert.Contains("MicrochipTouchSensor22:NoSuchCommand: unknown command", output);
            Assert.Contains("MicrochipTouchSensor22:NoSuchCommand2: unknown command", output);
        }
    
        [Fact]
        public void A_call_the_host_does_not_make_on_a_created_class_is_reported()
        {
            Directory.CreateDirectory(dir);

            // The arguments to --create are the class's full name, the assembly path and then the
            // member to call.
            var (code, output) = HostRun.Run("--create", "ADFootprintModeler.FootprintModeler", Path.Combine(HostRun.OutputFolder, "ADFootprintModeler.dll"), "Run");

            Assert.Equal(3, code);
            Assert.Contains("Host: created ADFootprintModeler.FootprintModeler from", output);
            Assert.Contains("Host: ADFootprintModeler.FootprintModeler.Run: the host makes no such call", output);
        }

        [Fact]
        public void A_project_file_that_is_not_there_is_reported_under_its_own_name()
        {
            Directory.CreateDirectory(dir);
            string document = Path.Combine(dir, "Sheet1.SchDoc");
            // The document exists but is empty, so only the project path fails.
            File.WriteAllText(document, "");
            string project = Path.Combine(dir, "Missing.PrjPcb");

            var (code, output) = HostRun.Run("--document", document, "--project", project, "PCB:ReportNetlistStatus");

            // This case gives exit code 2, where the command failures above give 3.
            Assert.Equal(2, code);
            Assert.Contains("Host: project " + project + " could not be opened: FileNotFoundException", output);
        }
    }
}
