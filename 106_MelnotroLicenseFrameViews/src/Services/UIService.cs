/*
 * Builds WPF windows from factories the caller supplies. Before showing each window, it sets the
 * window's owner to the host client's main window handle, so the window stays tied to the host
 * window. Initialize must run before either Show method, because client is used without a check.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using RT_ClientServerInterface;
using DXP;

namespace Melnotro.License.FrameViews.Services
{
    internal class UIService : IUIService
    {
        private IClient client;

        public void Initialize(IClient initClient)
        {
            this.client = initClient;
        }

        public bool? ShowDialog(Func<Window> factory)
        {
            var window = factory();
            // WindowInteropHelper lets a WPF window be owned by a native window handle, and the
            // owner must be set before Show or ShowDialog.
            new WindowInteropHelper(window).Owner = client.GetMainWindowHandle();
            return window.ShowDialog();
        }

        public void Show(Func<Window> factory)
        {
            var window = factory();
            new WindowInteropHelper(window).Owner = client.GetMainWindowHandle();
            window.Show();
        }
    }
}
