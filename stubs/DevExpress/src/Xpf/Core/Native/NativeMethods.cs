// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using System.Runtime.InteropServices;

namespace DevExpress.Xpf.Core.Native {
    /// <summary>A point in screen pixels, as Win32 passes it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct POINT {
        public int x;
        public int y;
    }

    /// <summary>Win32 window styles (GWL_STYLE bits).</summary>
    [Flags]
    public enum WindowStyles : uint {
        OVERLAPPED = 0x00000000,
        CLIPCHILDREN = 0x02000000,
    }

    public static class WindowChromeWorker {
        const int GWL_STYLE = -16;
        /// <summary>
        /// Takes removeStyle off and puts addStyle on the window's style; true when the style
        /// changed.
        /// </summary>
        public static bool ModifyStyleInternal(IntPtr hwnd, WindowStyles removeStyle, WindowStyles addStyle) {
            uint style = unchecked((uint)GetWindowLong(hwnd, GWL_STYLE).ToInt64());
            uint newStyle = (style & ~(uint)removeStyle) | (uint)addStyle;
            if(style == newStyle)
                return false;
            SetWindowLong(hwnd, GWL_STYLE, new IntPtr(unchecked((int)newStyle)));
            return true;
        }
        static IntPtr GetWindowLong(IntPtr hwnd, int index) {
            return IntPtr.Size == 8 ? GetWindowLongPtr64(hwnd, index) : new IntPtr(GetWindowLong32(hwnd, index));
        }
        static IntPtr SetWindowLong(IntPtr hwnd, int index, IntPtr value) {
            return IntPtr.Size == 8 ? SetWindowLongPtr64(hwnd, index, value) : new IntPtr(SetWindowLong32(hwnd, index, value.ToInt32()));
        }
        [DllImport("user32.dll", EntryPoint = "GetWindowLong", SetLastError = true)]
        static extern int GetWindowLong32(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "GetWindowLongPtr", SetLastError = true)]
        static extern IntPtr GetWindowLongPtr64(IntPtr hWnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong", SetLastError = true)]
        static extern int SetWindowLong32(IntPtr hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowLongPtr", SetLastError = true)]
        static extern IntPtr SetWindowLongPtr64(IntPtr hWnd, int nIndex, IntPtr dwNewLong);
    }

    public static class WpfNotifyIconNativeMethods {
        /// <summary>The window under the mouse cursor, or zero.</summary>
        public static IntPtr GetWindowUnderCursor() {
            POINT point;
            if(!GetCursorPos(out point))
                return IntPtr.Zero;
            return WindowFromPoint(point);
        }
        [DllImport("user32.dll", SetLastError = true)]
        static extern bool GetCursorPos(out POINT lpPoint);
        [DllImport("user32.dll")]
        static extern IntPtr WindowFromPoint(POINT point);
    }
}
