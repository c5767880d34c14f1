/*
 * Brings a running process's main window to the front through user32. A minimized window is
 * restored, any other window is shown normally, and then it is made the foreground window.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace SelsaRix.Monitor.DataModel.Helpers
{
    public static class ApplicationHelper
    {
        [DllImport("user32.dll")]
        static extern bool SetForegroundWindow(IntPtr hWnd);
        [DllImport("user32.dll")]
        static extern bool ShowWindowAsync(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        static extern bool IsIconic(IntPtr hWnd);

        private const int SW_SHOWNORMAL = 1;
        private const int SW_RESTORE = 9;

        public static bool ShowRunningApp(Process activeProcess)
        {
            IntPtr processHandle = activeProcess.MainWindowHandle;
            // A zero handle means the process has no main window, so false is returned without any
            // Win32 call.
            if (processHandle == IntPtr.Zero)
                return false;

            if (IsIconic(processHandle))
                ShowWindowAsync(processHandle, SW_RESTORE);
            else
                ShowWindowAsync(processHandle, SW_SHOWNORMAL);

            return SetForegroundWindow(processHandle);
        }
    }
}
