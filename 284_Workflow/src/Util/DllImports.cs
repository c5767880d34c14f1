/*
 * Declares two user32 entry points and the constants needed to find a window by class or title and
 * ask it to close. The close request is sent as WM_SYSCOMMAND with SC_CLOSE.
 */
using System;
using System.Runtime.InteropServices;

namespace Workflow.Util
{
    class DllImports
    {
        /// <summary>
        /// SetLastError lets callers read the Win32 error through Marshal.GetLastWin32Error when no
        /// window is found and IntPtr.Zero comes back.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string? className, string? windowTitle);

        [DllImport("user32.dll")]
        public static extern int SendMessage(IntPtr hwnd, uint msg, int wParam, int lParam);

        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;
    }
}
