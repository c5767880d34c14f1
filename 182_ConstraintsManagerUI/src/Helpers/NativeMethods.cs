/*
 * Win32 imports for a thread-local hook. They install a hook on the current thread, pass each call
 * on to the next hook, and find the window that has focus, its parents and their class names.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using ConstraintsManager.UI.Enums;

namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// The Windows hook and window functions the expression query frame calls.
    /// </summary>
    internal static class NativeMethods
    {
        public delegate IntPtr HookProc(int code, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// SetLastError lets a caller read the failure code with Marshal.GetLastWin32Error when the
        /// returned handle is zero. The delegate passed in must stay referenced for as long as the
        /// hook is installed.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        public static extern IntPtr SetWindowsHookEx(HookType hookType, HookProc lpfn, IntPtr hMod, uint dwThreadId);

        [DllImport("user32.dll", SetLastError = true)]
        public static extern bool UnhookWindowsHookEx(IntPtr hhk);

        [DllImport("user32.dll")]
        public static extern IntPtr CallNextHookEx(IntPtr hhk, int nCode, IntPtr wParam, IntPtr lParam);

        [DllImport("kernel32.dll")]
        public static extern uint GetCurrentThreadId();

        [DllImport("user32.dll")]
        public static extern IntPtr GetFocus();

        [DllImport("user32.dll")]
        public static extern IntPtr GetParent(IntPtr hWnd);

        /// <summary>
        /// The Unicode variant fills the builder with at most nMaxCount characters and returns the
        /// number copied, or 0 on failure.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern int GetClassName(IntPtr hWnd, StringBuilder lpClassName, int nMaxCount);
    }
}
