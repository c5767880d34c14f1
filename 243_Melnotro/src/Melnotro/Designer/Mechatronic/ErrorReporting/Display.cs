/*
 * Describes the primary display for error reports through Win32 calls. Identify reads the screen
 * width and height from GetSystemMetrics and the colour depth from the capabilities of a screen
 * device context. It formats them as text such as "1920 x 1080, 32 bit". Count returns the monitor
 * count from the same metric call.
 */
using System;

namespace Melnotro.Designer.Mechatronic.ErrorReporting
{
    internal static class Display
    {
        public static string Identify()
        {
            int x = NativeMethods.GetSystemMetrics(SystemMetric.ScreenWidth);
            int y = NativeMethods.GetSystemMetrics(SystemMetric.ScreenHeight);
            int depth = Display.GetBits();

            return string.Format("{0} x {1}, {2} bit", x, y, depth);
        }

        public static int Count()
        {
            return NativeMethods.GetSystemMetrics(SystemMetric.Monitors);
        }

        #region Private helper methods

        /// <summary>
        /// Colour depth is bits per pixel times colour planes, so 32 bits and 1 plane give 32.
        /// </summary>
        private static int GetBits()
        {
            // A null window handle makes GetDC return a device context for the whole screen.
            IntPtr hwnd = IntPtr.Zero;
            IntPtr hDC = NativeMethods.GetDeviceContext(hwnd);
            try
            {
                int bpp = NativeMethods.GetDeviceCapabilities(hDC, DeviceCapability.BitsPixel);
                int planes = NativeMethods.GetDeviceCapabilities(hDC, DeviceCapability.Planes);
                return bpp * planes;
            }
            finally
            {
                // A context from GetDC must be released with ReleaseDC on the same window handle,
                // and the finally does this even when a capability query throws.
                NativeMethods.ReleaseDeviceContext(hwnd, hDC);
            }
        }

        #endregion

        #region Native types

        // Metrics that can be retrieved via GetSystemMetrics
        private enum SystemMetric : int
        {
            /// <summary>
            /// These values are passed unchanged to GetSystemMetrics, so they must keep the Win32
            /// index numbering.
            /// </summary>
            ScreenWidth = 0,
            ScreenHeight = 1,
            Monitors = 80,
        }

        private enum DeviceCapability : int
        {
            /// <summary>
            /// Passed unchanged to GetDeviceCaps as capability indices, so they must keep the Win32
            /// numbering.
            /// </summary>
            BitsPixel = 12,
            Planes = 14,
        }

        #endregion

        #region Native methods

        private static class NativeMethods
        {
            // Return the result of an individual metric
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetSystemMetrics")]
            public static extern int GetSystemMetrics(SystemMetric metric);

            // Return a device context
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "GetDC")]
            public static extern IntPtr GetDeviceContext(IntPtr window);

            // Release the device context
            [System.Runtime.InteropServices.DllImport("user32.dll", EntryPoint = "ReleaseDC")]
            public static extern int ReleaseDeviceContext(IntPtr window, IntPtr context);

            // Returns a device capability
            [System.Runtime.InteropServices.DllImport("gdi32.dll", EntryPoint = "GetDeviceCaps")]
            public static extern int GetDeviceCapabilities(IntPtr context, DeviceCapability capability);
        }

        #endregion
    }
}
