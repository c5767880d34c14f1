using System;
using System.Windows;
using System.Windows.Interop;
using Melnotro.Infrastructure.Wpf.Services;

namespace Melnotro.Infrastructure.Wpf.Implementation
{
    /// <summary>
    /// Creates a plain dialog window centred on its owner, which is a WPF window or a native handle.
    /// </summary>
    public class WindowFactory : IWindowFactory
    {
        public Window CreateWindow(WindowReference owner)
        {
            var window = new Window
            {
                ShowInTaskbar = false,
                SizeToContent = SizeToContent.WidthAndHeight,
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                ResizeMode = ResizeMode.CanResizeWithGrip
            };
            owner?.SetAsOwnerFor(window);
            return window;
        }
    }
}
