using System;
using System.Windows;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>
    /// The screen's resolution in dots per inch, read once, and conversions between device pixels and
    /// WPF's logical units (1/96 inch).
    /// </summary>
    public static class DpiHelper
    {
        private const double LogicalDpi = 96.0;

        private static readonly Lazy<Tuple<double, double>> dpi = new Lazy<Tuple<double, double>>(() =>
        {
            using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                return Tuple.Create((double)graphics.DpiX, (double)graphics.DpiY);
        });

        public static double DpiX => dpi.Value.Item1;

        public static double DpiY => dpi.Value.Item2;

        /// <summary>A point in device pixels as logical units; at 144 dpi (150 %), (150, 300) becomes (100, 200).</summary>
        public static Point DevicePixelsToLogical(Point devicePoint)
        {
            return new Point(devicePoint.X * LogicalDpi / DpiX, devicePoint.Y * LogicalDpi / DpiY);
        }

        /// <summary>A size in logical units as device pixels; at 144 dpi, 100 x 200 becomes 150 x 300.</summary>
        public static Size LogicalSizeToDevice(Size logicalSize)
        {
            return new Size(logicalSize.Width * DpiX / LogicalDpi, logicalSize.Height * DpiY / LogicalDpi);
        }
    }
}
