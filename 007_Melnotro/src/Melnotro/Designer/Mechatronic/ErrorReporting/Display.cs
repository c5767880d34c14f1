/*
 * Describes the screen for the error report through Win32 calls. Identify combines the primary
 * screen's pixel size from GetSystemMetrics with a colour depth read from the screen device
 * context, and Count returns the number of monitors. GetBits acquires a device context for the
 * whole screen and releases it in a finally block, so the context is returned even if a capability
 * query throws.
 */
using System;
using System.Runtime.InteropServices;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class Display
    {
        private enum DeviceCapability : int
        {
            /// <summary>
            /// Number of bits per pixel.
            /// </summary>
            BitsPixel = 12,
            /// <summary>
            /// Number of planes.
            /// </summary>
            Planes = 14
        }

        private enum SystemMetric : int
        {
            ScreenWidth = 0, // SM_CXSCREEN
            ScreenHeight = 1, // SM_CYSCREEN
            Monitors = 80 // SM_CMONITORS
        }

        private static class NativeMethods
        {
            [DllImport("user32.dll")]
            public static extern int GetSystemMetrics(SystemMetric metric);

            [DllImport("user32.dll")]
            public static extern IntPtr GetDC(IntPtr window);

            [DllImport("user32.dll")]
            public static extern int ReleaseDC(IntPtr window, IntPtr context);

            [DllImport("gdi32.dll")]
            public static extern int GetDeviceCaps(IntPtr context, DeviceCapability capability);
        }


        public static string Identify()
        {
            int width = NativeMethods.GetSystemMetrics(SystemMetric.ScreenWidth);
            int height = NativeMethods.GetSystemMetrics(SystemMetric.ScreenHeight);
            int bits = GetBits();
            // Example: a width of 1920, a height of 1080 and 32 bits give "1920 x 1080, 32 bit".
            return $"{width} x {height}, {bits} bit";
        }


        public static int Count()
        {
            return NativeMethods.GetSystemMetrics(SystemMetric.Monitors);
        }

        static int GetBits()
        {
            /* There are several ways to obtain the number of bit per pixel
             * it may be done via the DEVMODE structure of EnumDisplaySettings
             * 
             * But I prefer GetDeviceCaps. */

            IntPtr window = new IntPtr(0);
            // A zero window handle asks GetDC for the device context of the entire screen.
            IntPtr context = NativeMethods.GetDC(window);

            try
            {
                int colorDepth = NativeMethods.GetDeviceCaps(context, DeviceCapability.BitsPixel);
                int planeCount = NativeMethods.GetDeviceCaps(context, DeviceCapability.Planes);
                // Total bits per pixel is the per-plane depth times the plane count, e.g. 32 bits
                // on 1 plane gives 32.
                return colorDepth * planeCount;
            }
            finally
            {
                NativeMethods.ReleaseDC(window, context);
            }
        }
    }
}
