using System;

namespace Melnotro.Controls.Wpf.DragDropSupport
{
    /// <summary>The screen's resolution in dots per inch, read once.</summary>
    public static class DpiHelper
    {
        private static readonly Lazy<Tuple<double, double>> dpi = new Lazy<Tuple<double, double>>(() =>
        {
            using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                return Tuple.Create((double)graphics.DpiX, (double)graphics.DpiY);
        });

        public static double DpiX => dpi.Value.Item1;

        public static double DpiY => dpi.Value.Item2;
    }
}
