/*
 * Wraps a raw window handle as an IWin32Window so it can be passed wherever WinForms expects an
 * owner window.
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
            hwnd = handle;
        }

        public IntPtr Handle
        {
            get { return hwnd; }
        }

    }
}
