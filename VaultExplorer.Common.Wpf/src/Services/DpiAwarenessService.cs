using System;
using System.Drawing;
using VaultExplorer.Common.Classes;

namespace VaultExplorer.Common.Wpf.Services
{
    /// <summary>The primary display's scale (its DPI over 96); 1 where the display cannot be read.</summary>
    public static class DpiAwarenessService
    {
        public static DPIInfo GetDpiScaleFactor()
        {
            try
            {
                using (var graphics = Graphics.FromHwnd(IntPtr.Zero))
                {
                    return DPIInfo.Create(graphics.DpiX / 96.0, graphics.DpiY / 96.0, true);
                }
            }
            catch (Exception)
            {
                return DPIInfo.Create(1, 1, true);
            }
        }
    }
}
