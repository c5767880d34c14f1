/*
 * Adapts a raw window handle or a WPF Window to the Windows Forms IWin32Window interface, so
 * WinForms APIs can take it as an owner.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Interop;

namespace PDNAnalyzer.WPF.PickProbe
{
    public class WpfWindowWrapper : System.Windows.Forms.IWin32Window
    {
        private IntPtr hwnd;
        public WpfWindowWrapper(IntPtr handle)
        {
            hwnd = handle;
        }

        public WpfWindowWrapper(Window window)
        {
            // WindowInteropHelper returns a zero handle if the window has no native window yet.
            hwnd = new WindowInteropHelper(window).Handle;
        }

        public IntPtr Handle
        {
            get { return hwnd; }
        }
    }
}
