// Stand-in for the DevExpress library (see the README's stand-ins table): only what the tree calls.
using System;
using DevExpress.Xpf.Core;

namespace DevExpress.Xpf.Bars.Native {
    /// <summary>Mouse messages that WPF does not see (they go to a hosted Win32 window).</summary>
    public static class WinFormsMessageFilter {
        const int WM_LBUTTONDOWN = 0x0201, WM_RBUTTONDOWN = 0x0204, WM_MBUTTONDOWN = 0x0207, WM_XBUTTONDOWN = 0x020B;
        const int WM_NCLBUTTONDOWN = 0x00A1, WM_NCRBUTTONDOWN = 0x00A4, WM_NCMBUTTONDOWN = 0x00A7, WM_NCXBUTTONDOWN = 0x00AB;
        /// <summary>
        /// A button press in a hosted window is a click outside every open popup menu: they close.
        /// Other messages change nothing.
        /// </summary>
        public static void ProcessMouseMessage(int message, IntPtr hwnd, EventListenerDecorator eventListener) {
            switch(message) {
                case WM_LBUTTONDOWN: case WM_RBUTTONDOWN: case WM_MBUTTONDOWN: case WM_XBUTTONDOWN:
                case WM_NCLBUTTONDOWN: case WM_NCRBUTTONDOWN: case WM_NCMBUTTONDOWN: case WM_NCXBUTTONDOWN:
                    PopupMenuManager.CloseAllPopups();
                    break;
            }
        }
    }
}
