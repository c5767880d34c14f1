/*
 * Declares P/Invoke entry points into user32, kernel32 and gdi32, with Unicode marshalling where
 * strings pass and marshalled Bool returns, plus a few GDI mode and index constants. Messages are
 * pumped by calling PeekMessage, TranslateMessage and DispatchMessage in that order. A device
 * context is saved with SaveDC before its mapping is changed, so that RestoreDC can undo every
 * change at once.
 */
using System.Runtime.InteropServices;

#pragma warning disable IDE1006 // Naming Styles

namespace WindowsApi;

/// <summary>
/// The Win32 functions the tree calls through WindowsApi.WinApi: the message pump of
/// WinApiHelper, MoveFileEx (012 FileUtils), the cursor and GDI calls of 004 CommentsGridLayer,
/// and the schematic data model's (141) messages, DLL folder and device-context mapping.
/// </summary>
public static partial class WinApi
{
    /// <summary>
    /// Unlike GetMessage, this returns at once: true when a message was available, false when the
    /// queue held none in the filter range.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool PeekMessage(out MSG lpMsg, nint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

    /// <summary>
    /// Posts a quit message to the calling thread's queue; the loop that peeks it is the one
    /// expected to stop.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern void PostQuitMessage(int nExitCode);

    /// <summary>
    /// Turns virtual-key messages into character messages. It must run before DispatchMessage, or
    /// windows receive key presses without the matching characters.
    /// </summary>
    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool TranslateMessage(ref MSG lpMsg);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern nint DispatchMessage(ref MSG lpMsg);

    /// <summary>
    /// A null new name with DelayUntilReboot deletes the file at the next restart.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool MoveFileEx(string lpExistingFileName, string lpNewFileName, MoveFileFlags dwFlags);

    /// <summary>
    /// Frees a GDI handle such as a pen, brush or bitmap; a handle still selected into a device
    /// context must be deselected first.
    /// </summary>
    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool DeleteObject(nint hObject);

    /// <summary>
    /// The position is in screen coordinates, not client coordinates.
    /// </summary>
    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetCursorPos(out POINT lpPoint);

    [DllImport("user32.dll", SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetCursorPos(int x, int y);

    /// <summary>
    /// Synchronous: it returns only after the target window's procedure has handled the message,
    /// and it returns that procedure's result.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern nint SendMessage(nint hWnd, uint msg, nint wParam, nint lParam);

    /// <summary>
    /// Converts the point in place from the window's client coordinates to screen coordinates.
    /// </summary>
    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool ClientToScreen(nint hWnd, ref System.Drawing.Point lpPoint);

    /// <summary>
    /// Adds one folder to the DLL search path for later loads; a null path restores the default
    /// search order.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetDllDirectory(string lpPathName);

    /// <summary>
    /// Returns the length written, not counting the terminator. When the buffer is too small it
    /// returns the size needed including the terminator, and on failure it returns 0.
    /// </summary>
    [DllImport("kernel32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern uint GetShortPathName(string lpszLongPath, System.Text.StringBuilder lpszShortPath, uint cchBuffer);

    /// <summary>The map mode in which one logical unit is one device pixel.</summary>
    public const int MM_TEXT = 1;

    /// <summary>
    /// Returns an identifier for the saved state, or 0 on failure; RestoreDC with -1 restores the
    /// most recent save.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern int SaveDC(nint hdc);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool RestoreDC(nint hdc, int nSavedDC);

    [DllImport("gdi32.dll")]
    public static extern int GetMapMode(nint hdc);

    /// <summary>
    /// Returns the previous map mode, so a caller can put it back without SaveDC; 0 means failure.
    /// </summary>
    [DllImport("gdi32.dll")]
    public static extern int SetMapMode(nint hdc, int iMode);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetWindowOrgEx(nint hdc, out System.Drawing.Point lppoint);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetWindowExtEx(nint hdc, out System.Drawing.Size lpsize);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetViewportOrgEx(nint hdc, out System.Drawing.Point lppoint);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetViewportExtEx(nint hdc, out System.Drawing.Size lpsize);

    /// <summary>
    /// The trailing pointer parameters of these four setters default to 0, which passes NULL, so
    /// the previous origin or extent is not returned.
    /// </summary>
    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetWindowOrgEx(nint hdc, int x, int y, nint lppt = 0);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetWindowExtEx(nint hdc, int x, int y, nint lpsz = 0);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetViewportOrgEx(nint hdc, int x, int y, nint lppt = 0);

    [DllImport("gdi32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool SetViewportExtEx(nint hdc, int x, int y, nint lpsz = 0);

    /// <summary>
    /// Index values for GetDeviceCaps. HORZSIZE and VERTSIZE give the physical size in millimetres,
    /// and HORZRES and VERTRES give it in pixels. For example, 1920 / 480 gives 4 pixels per
    /// millimetre across.
    /// </summary>
    public const int HORZSIZE = 4;
    public const int VERTSIZE = 6;
    public const int HORZRES = 8;
    public const int VERTRES = 10;

    [DllImport("gdi32.dll")]
    public static extern int GetDeviceCaps(nint hdc, int nIndex);
}
