/*
 * Both imports marshal the native four-byte BOOL result to a C# bool, so false means the call
 * failed.
 */
using System.Runtime.InteropServices;

namespace Melnotro.Comments.UI.Utilities
{
    /// <summary>The Win32 calls of the comments layer: a window's rectangle, a GDI object's release.</summary>
    internal static class WinApi
    {
        /// <summary>
        /// Sequential layout keeps Left, Top, Right and Bottom in the order the native RECT holds
        /// them.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct RECT
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// SetLastError keeps the failure code for Marshal.GetLastWin32Error after a false result.
        /// </summary>
        [DllImport("user32.dll", SetLastError = true)]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool GetWindowRect(HandleRef hWnd, out RECT lpRect);

        [DllImport("gdi32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool DeleteObject(IntPtr hObject);
    }
}
