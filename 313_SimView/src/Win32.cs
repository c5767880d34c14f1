// The Windows API calls the viewer makes (its double-buffered chart drawing, system colours and the
// SDK's dispatch entry), declared from its callers.
namespace SimView;

using System;
using System.Runtime.InteropServices;

internal static class Win32
{
    /// <summary>
    /// Raster-operation codes passed to BitBlt; SRCCOPY copies the source rectangle straight onto
    /// the destination.
    /// </summary>
    public enum TernaryRasterOperations : uint
    {
        SRCCOPY = 0x00CC0020
    }

    /// <summary>
    /// A DC obtained from GetDC goes back through ReleaseDC with the same window handle, not
    /// through DeleteDC.
    /// </summary>
    [DllImport("user32.dll")] public static extern IntPtr GetDC(IntPtr hWnd);
    [DllImport("user32.dll")] public static extern int ReleaseDC(IntPtr hWnd, IntPtr hDC);
    /// <summary>
    /// The out rectangle is marshalled by layout, so rt_basic.TRect has to match the four int
    /// fields of RECT in order: left, top, right, bottom.
    /// </summary>
    [DllImport("user32.dll")] public static extern bool GetClientRect(IntPtr hWnd, out rt_basic.TRect lpRect);
    [DllImport("user32.dll")] public static extern int GetSysColor(int nIndex);
    /// <summary>
    /// Off-screen drawing works in steps. A memory DC compatible with the window DC gets a
    /// compatible bitmap selected into it and is drawn on. BitBlt then copies it to the window.
    /// SelectObject returns the previous object, which goes back in before DeleteObject and
    /// DeleteDC free the bitmap and the DC.
    /// </summary>
    [DllImport("gdi32.dll")] public static extern IntPtr CreateCompatibleDC(IntPtr hdc);
    [DllImport("gdi32.dll")] public static extern IntPtr CreateCompatibleBitmap(IntPtr hdc, int cx, int cy);
    [DllImport("gdi32.dll")] public static extern IntPtr SelectObject(IntPtr hdc, IntPtr h);
    [DllImport("gdi32.dll")] public static extern bool BitBlt(IntPtr hdc, int x, int y, int cx, int cy, IntPtr hdcSrc, int x1, int y1, TernaryRasterOperations rop);
    [DllImport("gdi32.dll")] public static extern bool DeleteDC(IntPtr hdc);
    [DllImport("gdi32.dll")] public static extern bool DeleteObject(IntPtr ho);
    /// <summary>
    /// GetProcAddress exists only in an ANSI form, hence CharSet.Ansi on it while LoadLibrary binds
    /// to its Unicode form.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr LoadLibrary(string lpLibFileName);
    [DllImport("kernel32.dll", CharSet = CharSet.Ansi)] public static extern IntPtr GetProcAddress(IntPtr hModule, string lpProcName);
}
