/*
 * Works out whether the process runs in a remote desktop session. A nonzero remote-session system
 * metric settles it as remote. Otherwise the process's session id is compared with the
 * GlassSessionId DWORD under the Terminal Server registry key, and a mismatch means remote. The
 * method returns false only when neither source gives an answer.
 */
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Melnotro.CrashReport
{
    public class RemoteSessionDetector
    {
        private const string TerminalServerRegistryKey = @"SYSTEM\CurrentControlSet\Control\Terminal Server\";
        private const string GlassSessionIdRegistryValue = "GlassSessionId";

        private const int SystemMetricRemoteSession = 4096;

        /// <summary>
        /// The return value says whether the out value means anything. Metric 0, GlassSessionId 1
        /// and process session 2 give true with value true. Metric 0 with no readable registry
        /// value gives false, and the header then leaves out its remote-session line.
        /// </summary>
        public static bool TryGetIsRemoteSession(out bool value)
        {
            if (GetSystemMetrics(SystemMetricRemoteSession) != 0)
            {
                value = true;
                return true;
            }

            if (!TryGetGlassSessionId(out var glassSessionId))
            {
                value = false;
                return false;
            }

            value = Process.GetCurrentProcess().SessionId != glassSessionId;
            return true;
        }

        private static bool TryGetGlassSessionId(out int value)
        {
            value = 0;
            try
            {
                using var localMachine = Registry.LocalMachine;

                using var terminalServerKey = localMachine.OpenSubKey(TerminalServerRegistryKey);
                if (terminalServerKey == null)
                {
                    return false;
                }

                // Only a DWORD is accepted, so any other value kind returns false. A missing value
                // makes GetValueKind throw, and the catch returns false.
                if (terminalServerKey.GetValueKind(GlassSessionIdRegistryValue) != RegistryValueKind.DWord)
                {
                    return false;
                }

                value = (int)terminalServerKey.GetValue(GlassSessionIdRegistryValue);
                return true;
            }
            catch
            {
                return false;
            }
        }

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
    }
}
