/*
 * Checks DpiHelper's conversions against its own DpiX and DpiY rather than fixed numbers, so the
 * test holds on any screen. A logical unit is device pixels times 96 divided by dpi, and the
 * reverse holds for sizes.
 */
using System.Windows;
using Melnotro.Controls.Wpf.DragDropSupport;
using Xunit;

namespace Melnotro.Tests.ControlsWpf
{
    /// <summary>Device pixels and logical units (1/96 inch) convert through the screen's dpi.</summary>
    public class DpiHelperTests
    {
        [Fact]
        public void OneInchOfDevicePixels_Is96LogicalUnits_AndSizesConvertBack()
        {
            // DpiX device pixels gives 96 logical units. 2 × DpiY gives 192.
            var logical = DpiHelper.DevicePixelsToLogical(new Point(DpiHelper.DpiX, 2 * DpiHelper.DpiY));
            Assert.Equal(96.0, logical.X, 6);
            Assert.Equal(192.0, logical.Y, 6);

            // 96 logical units is one inch, which is DpiX pixels. 48 is half an inch, which is
            // DpiY / 2.
            var device = DpiHelper.LogicalSizeToDevice(new Size(96, 48));
            Assert.Equal(DpiHelper.DpiX, device.Width, 6);
            Assert.Equal(DpiHelper.DpiY / 2, device.Height, 6);
        }
    }
}
