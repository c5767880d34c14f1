/*
 * Platform-invoke declarations from user32.dll for the foreground window, the thread and process
 * that own a window, and the names of registered clipboard formats.
 */
using System.Runtime.InteropServices;
using System.Text;

namespace Melnotro.Performance.WinAPI;

/// <summary>
/// user32.dll functions used by the performance helpers.
/// </summary>
public static class User32
{
    [DllImport("user32.dll", SetLastError = true)]
    public static extern uint GetWindowThreadProcessId(IntPtr hWnd, out uint lpdwProcessId);

    [DllImport("user32.dll")]
    public static extern IntPtr GetForegroundWindow();

    /// <summary>
    /// Returns 0 for the predefined clipboard formats, which have no registered name.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern int GetClipboardFormatName(uint format, StringBuilder lpszFormatName, int cchMaxCount);
}
