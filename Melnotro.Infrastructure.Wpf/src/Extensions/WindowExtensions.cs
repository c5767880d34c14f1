using System;
using System.Windows;
using System.Windows.Interop;

namespace Melnotro.Infrastructure.Wpf.Extensions
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Makes the native window <paramref name="ownerHandle"/> (the host program's main window)
        /// the owner of <paramref name="window"/>, so the window stays above it and a modal one
        /// disables it.
        /// </summary>
        public static void SetOwnerWindow(this Window window, IntPtr ownerHandle)
        {
            new WindowInteropHelper(window).Owner = ownerHandle;
        }
    }
}
