using System;
using System.Windows.Forms;

namespace SelsaRix.UI
{
    /// <summary>
    /// A native window handle (the CAD host's main window) as the owner of a Windows Forms dialog.
    /// A handle converts to it directly, so callers pass an IntPtr or an int where an owner is asked.
    /// </summary>
    public class WindowWrapper : IWin32Window
    {
        public WindowWrapper(IntPtr handle)
        {
            Handle = handle;
        }

        public IntPtr Handle { get; }

        public static implicit operator WindowWrapper(IntPtr handle)
        {
            return new WindowWrapper(handle);
        }

        public static explicit operator WindowWrapper(int handle)
        {
            return new WindowWrapper(new IntPtr(handle));
        }
    }
}
