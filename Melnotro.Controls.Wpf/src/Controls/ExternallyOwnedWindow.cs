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
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            if (Owner != null)
                return;
            var helper = new WindowInteropHelper(this);
            if (helper.Owner == IntPtr.Zero)
                helper.Owner = Process.GetCurrentProcess().MainWindowHandle;
        }
    }
}
