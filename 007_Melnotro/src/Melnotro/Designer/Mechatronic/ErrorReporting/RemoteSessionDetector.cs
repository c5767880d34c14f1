using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    /// <summary>
    /// Provides a method for detecting whether a process is running in a remote session.
    /// </summary>
    public class RemoteSessionDetector
    {
        #region Constants
        private const string TerminalServerRegistryKey = @"SYSTEM\CurrentControlSet\Control\Terminal Server\";
        private const string GlassSessionIdRegistryValue = "GlassSessionId";
        /// <summary>
        /// SM_REMOTESESSION; any non-zero value means a Remote Desktop session.
        /// </summary>
        private const int SystemMetricRemoteSession = 0x1000;
        #endregion Constants

        #region Native Methods
        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);
        #endregion Native Methods

        /// <summary>
        /// Attempts to determine whether or not the process is running in a remote session.
        /// </summary>
        /// <param name="value">Indicates whether or not the process is running in remote session.</param>
        /// <returns><c>true</c> if the value was determined, otherwise <c>false</c>.</returns>
        public static bool TryGetIsRemoteSession(out bool value)
        {
            // A negative answer from this metric isn't final, so the code falls back to comparing
            // session ids.
            if (0 != GetSystemMetrics(SystemMetricRemoteSession))
            {
                value = true;
                return true;
            }

            int glassSessionId;
            if (!TryGetGlassSessionId(out glassSessionId))
            {
                value = false;
                return false;
            }

            // Get the current process session ID and compare to the glass session ID
            Int32 currentSessionId = Process.GetCurrentProcess().SessionId;
            // The process counts as remote when its session is not the one attached to the
            // physical console.
            value = (currentSessionId != glassSessionId);
            return true;
        }

        private static bool TryGetGlassSessionId(out int value)
        {
            value = 0;
            try
            {
                // Protect in case we don't have access
                using (RegistryKey rootKey = Registry.LocalMachine)
                {
                    using (RegistryKey tsRegKey = rootKey.OpenSubKey(TerminalServerRegistryKey))
                    {
                        if (null == tsRegKey)
                            return false;

                        // GetValueKind throws when the value is missing, and the catch turns that
                        // into false.
                        if (tsRegKey.GetValueKind(GlassSessionIdRegistryValue) != RegistryValueKind.DWord)
                            return false;

                        value = (int)tsRegKey.GetValue(GlassSessionIdRegistryValue);
                        return true;
                    }
                }
            }
            catch
            {
                // Security error
                return false;
            }
        }
    }
}
