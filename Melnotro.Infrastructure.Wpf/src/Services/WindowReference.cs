using System;
using System.Windows;
using System.Windows.Interop;

namespace Melnotro.Infrastructure.Wpf.Services
{
    /// <summary>
    /// Points at the window that owns the dialogs of a view: a WPF window or a native window handle
    /// (a WinForms host).
    /// </summary>
    public class WindowReference
    {
        public WindowReference(Window window)
        {
            Window = window;
        }

        public WindowReference(IntPtr handle)
        {
            this.handle = handle;
        }

        private readonly IntPtr handle;

        public Window Window { get; }

        public IntPtr Handle => Window != null ? new WindowInteropHelper(Window).Handle : handle;

        /// <summary>Makes the referenced window the owner of <paramref name="window"/>.</summary>
        public void SetAsOwnerFor(Window window)
        {
            if (Window != null)
                window.Owner = Window;
            else if (handle != IntPtr.Zero)
                new WindowInteropHelper(window).Owner = handle;
        }
    }
}
