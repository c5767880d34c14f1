/*
 * Wraps a raw window handle as a Windows Forms IWin32Window, returning it unchanged from Handle.
 */
using System;
using System.Windows.Forms;

namespace Melnotro.Designer.Mechatronic.UI
{
    public class WindowWrapper : IWin32Window
    {
        private readonly IntPtr hwnd;

        public WindowWrapper(IntPtr handle)
        {
            this.hwnd = handle;
        }

        public IntPtr Handle { get { return this.hwnd; } }
    }
}
