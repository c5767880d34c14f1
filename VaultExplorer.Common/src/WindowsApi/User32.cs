using System;
using System.Runtime.InteropServices;

namespace VaultExplorer.Common.WindowsApi
{
    /// <summary>
    /// The Windows user32 calls the explorer's plug-ins make.
    /// </summary>
    public static class User32
    {
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);
    }
}
