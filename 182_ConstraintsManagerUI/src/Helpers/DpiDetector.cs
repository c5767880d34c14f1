using System;

namespace ConstraintsManager.UI.Helpers
{
    /// <summary>
    /// The screen's scale against 96 DPI, horizontally and vertically (1 where it cannot be read).
    /// </summary>
    internal static class DpiDetector
    {
        private static readonly Lazy<(double X, double Y)> Scale = new Lazy<(double X, double Y)>(() =>
        {
            try
            {
                using (var graphics = System.Drawing.Graphics.FromHwnd(IntPtr.Zero))
                {
                    return (graphics.DpiX / 96.0, graphics.DpiY / 96.0);
                }
            }
            catch (Exception)
            {
                return (1.0, 1.0);
            }
        });

        public static double DpiXKoef => Scale.Value.X;

        public static double DpiYKoef => Scale.Value.Y;
    }
}
