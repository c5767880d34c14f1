using System.Runtime.InteropServices;

namespace WindowsApi;

/// <summary>
/// The message calls the schematic editor's command runner (137) runs its own message loop with:
/// a window message as its native record (its fields under the runner's names) and as the host's
/// TMsg, the queue, capture, key state and a window's rectangle.
/// </summary>
public static partial class WinApi
{
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeMessage
    {
        public nint handle;
        public uint msg;
        public nint wParam;
        public nint lParam;
        public uint time;
        public POINT p;

        /// <summary>Empties the message (every field zero) before it is filled again.</summary>
        public void Clear() => this = default;
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// A native message as the host's message record.
    /// </summary>
    public class Message
    {
        public NativeMessage NativeMessage { get; set; }

        public rt_basic.TMsg Msg => new rt_basic.TMsg
        {
            Hwnd = NativeMessage.handle,
            Msg = NativeMessage.msg,
            WParam = (nuint)(nint)NativeMessage.wParam,
            LParam = NativeMessage.lParam,
            Time = NativeMessage.time,
            Pt = new Basic.TPoint(NativeMessage.p.X, NativeMessage.p.Y),
        };
    }

    /// <summary>
    /// The word parameter made of a low and a high word.
    /// </summary>
    public static nint MakeWParam(ushort low, ushort high) => (nint)((high << 16) | low);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool PeekMessage(ref NativeMessage lpMsg, nint hWnd, uint wMsgFilterMin, uint wMsgFilterMax, uint wRemoveMsg);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool TranslateMessage(ref NativeMessage lpMsg);

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    public static extern nint DispatchMessage(ref NativeMessage lpMsg);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool WaitMessage();

    [DllImport("user32.dll", CharSet = CharSet.Unicode)]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool PostMessage(nint hWnd, uint msg, nint wParam, nint lParam);

    [DllImport("user32.dll")]
    public static extern nint SetCapture(nint hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool ReleaseCapture();

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool IsWindowVisible(nint hWnd);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool UpdateWindow(nint hWnd);

    [DllImport("user32.dll")]
    public static extern short GetKeyState(int nVirtKey);

    [DllImport("user32.dll")]
    [return: MarshalAs(UnmanagedType.Bool)]
    public static extern bool GetWindowRect(nint hWnd, out RECT lpRect);
}
