/*
 * Declares Win32 imports for getting the desktop window, obtaining and releasing its device
 * context, and querying device capabilities, with handles passed as int.
 */
using System.Runtime.InteropServices;

namespace PDNAnalyzer.UI.Controls.ExtendedNetsGraphControl;

public static class NativeMethods
{
    [DllImport("GDI32.dll")]
    public static extern int GetDeviceCaps(int hdc, int nIndex);

    [DllImport("User32.dll")]
    public static extern int GetDesktopWindow();

    [DllImport("User32.dll")]
    public static extern int GetWindowDC(int hWnd);

    [DllImport("User32.dll")]
    public static extern int ReleaseDC(int hWnd, int hDc);
}
