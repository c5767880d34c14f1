/*
 * Converts sizes designed at 96 DPI into screen sizes. The scale factor comes from a Graphics
 * object of the control, and sizes and image sizes are multiplied by it. ResizeImage redraws an
 * image into a new bitmap of the target size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Melnotro.Controls.Custom
{
    /// <summary>Scaling of sizes and images to the screen's DPI (96 DPI is scale 1).</summary>
    public static class DpiUtils
    {
        public static double GetMultiplyScaleIndex(Control control)
        {
            using (var graphics = control.CreateGraphics())
            {
                // At 144 DPI this gives 1.5.
                return graphics.DpiX / 96.0;
            }
        }

        /// <summary>A size (or length) scaled to the control's screen DPI.</summary>
        public static int ScaleSize(Control control, int size)
        {
            // The cast truncates, so 15 at scale 1.25 gives 18.75 and returns 18.
            return (int)(size * GetMultiplyScaleIndex(control));
        }

        public static Size GetScaledSize(double scaleIndex, Image image)
        {
            return GetScaledSize(scaleIndex, image.Size);
        }

        public static Size GetScaledSize(double scaleIndex, Size size)
        {
            return new Size((int)(size.Width * scaleIndex), (int)(size.Height * scaleIndex));
        }

        public static Image ResizeImage(Image image, Size size)
        {
            // The source image is left as is, and the returned bitmap is a new object the caller
            // holds.
            var result = new Bitmap(size.Width, size.Height);
            using (var graphics = Graphics.FromImage(result))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The image is stretched to fill the rectangle, so its aspect ratio is kept only
                // if the size keeps it.
                graphics.DrawImage(image, new Rectangle(Point.Empty, size));
            }
            return result;
        }
    }
}
