using System;
using System.Diagnostics;
using System.Windows.Interop;

namespace Melnotro.Controls.Wpf
{
    /// <summary>
    /// A dialog window owned by the host program's native main window, so it stays above it and
    /// closes with it although the host is no WPF application.
    /// </summary>
    public class ExternallyOwnedWindow : Window
    {
        private readonly IntPtr parentWindow;

        public ExternallyOwnedWindow()
        {
        }

        /// <summary>A window owned by the native window <paramref name="parentWindow"/>; with IntPtr.Zero, by the process's main window.</summary>
        public ExternallyOwnedWindow(IntPtr parentWindow)
        {
            this.parentWindow = parentWindow;
        }

        /// <summary>The main window handle of this process (the host's frame); IntPtr.Zero when it has none.</summary>
        public static IntPtr GetCurrentProcessWindow()
        {
            using (var process = Process.GetCurrentProcess())
                return process.MainWindowHandle;
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (Owner != null)
                return;
            var helper = new WindowInteropHelper(this);
            if (helper.Owner == IntPtr.Zero)
                helper.Owner = parentWindow != IntPtr.Zero ? parentWindow : GetCurrentProcessWindow();
        }
    }
}
