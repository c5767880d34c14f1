using System;
using System.Runtime.InteropServices;

namespace Melnotro.Common.Dialogs.PrintPreviewDialog.Helpers
{
    /// <summary>
    /// The Win32 window calls the print preview makes to hide its window and free the host's main
    /// window while the host runs a print job.
    /// </summary>
    public static class NativeMethods
    {
        public const int SW_HIDE = 0;
        public const int SW_SHOW = 5;

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);

        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableWindow(IntPtr hWnd, [MarshalAs(UnmanagedType.Bool)] bool bEnable);
    }
}
