/*
 * Converts sizes between WPF device-independent units and physical pixels for WinForms windows
 * hosted in WPF, using a DPI scale factor cached in a static field. Every conversion reads the
 * factor that ResetDpiFactor last stored.
 */
using System.Windows;
using VaultExplorer.Common.Classes;
using VaultExplorer.Common.Wpf.Services;

namespace VaultExplorer.Wpf.Utilities
{
    public static class WinFormsWpfInteroperabilityHelper
    {
        /// <summary>
        /// Holds per-axis scale factors and is only refreshed by ResetDpiFactor, never by the
        /// conversions.
        /// </summary>
        private static DPIInfo dpiFactor;

        /// <summary>
        /// Call when window changes screen, WinForms interop windows don't get DPIChanged event.
        /// </summary>
        public static void ResetDpiFactor()
        {
            dpiFactor = DpiAwarenessService.GetDpiScaleFactor();
        }

        public static int GetWidthInPixelsFromDips(double width)
        {
            return (int)dpiFactor.ScaleToDpiX(width);
        }

        public static int GetHeightInPixelsFromDips(double height)
        {
            return (int)dpiFactor.ScaleToDpiY(height);
        }

        public static double GetWidthInDipsFromPixels(int width)
        {
            // The division result is cast to int, so fractions are dropped: 150 pixels at factor
            // 1.25 gives 120, and 151 pixels also gives 120.
            return (int)(width / dpiFactor.X);
        }

        public static double GetHeightInDipsFromPixels(int height)
        {
            return (int)(height / dpiFactor.Y);
        }
    }
}
