using System;
using System.Drawing;

namespace Melnotro.VersionControl.Contracts.Models
{
    /// <summary>The screen's scaling: above 1.5 times the normal 96 dpi the icons are drawn at double size.</summary>
    public static class DpiScalingHelper
    {
        public static DpiScaling GetDpiScaling()
        {
            try
            {
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                    return graphics.DpiX > 96 * 1.5 ? DpiScaling.DpiScale2 : DpiScaling.DpiNormal;
            }
            catch (Exception)
            {
                // No screen to ask (a service or a machine without a display).
                return DpiScaling.DpiNormal;
            }
        }
    }
}
