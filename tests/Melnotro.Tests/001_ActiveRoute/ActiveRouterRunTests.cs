using System;
using System.IO;
using Melnotro.Tests.HostTests;
using Xunit;

namespace Melnotro.Tests.ActiveRoute
{
    /// <summary>
    /// The routing session the PCB editor runs on its open board (ActiveRouter.Run, on the host stand-in): the
    /// session reads the board's layers and objects, then stops under Mono at its first Windows call (user32's
    /// key state, its Esc check).
    /// </summary>
    public class ActiveRouterRunTests
    {
        [Fact]
        public void The_session_on_the_open_board_stops_at_its_first_Windows_call()
        {
            string board = Path.Combine(Path.GetTempPath(), "ar-" + Guid.NewGuid().ToString("N") + ".PcbDoc");
            File.WriteAllLines(board, new[] { "net VCC", "track VCC 0 0 100 0 10" });
            try
            {
                var (code, output) = HostRun.Run("--document", board, "--create", "ActiveRoute.ActiveRouter", Path.Combine(HostRun.OutputFolder, "ActiveRoute.dll"), "Run");

                Assert.Equal(3, code);
                Assert.Contains("Host: ActiveRoute.ActiveRouter.Run failed: EntryPointNotFoundException: GetAsyncKeyState", output);
            }
            finally
            {
                File.Delete(board);
            }
        }
    }
}
