/*
 * Small image and geometry helpers that pack float RGB into an opaque ARGB value, crop a bitmap to
 * a centred region of a given aspect ratio, and pick one quarter of a bounding rectangle.
 */
using PDNAnalyzer.DataModel.Primitives;
using System.Drawing;

namespace PDNAnalyzer.Helpers
{
    public static class GraphicHelper
    {
        /// <summary>
        /// Components are expected in the range 0 to 1; each is scaled to 255, truncated and masked
        /// to eight bits, and alpha is fixed at 255. For example, (1, 0.5, 0) gives 0xFFFF7F00.
        /// </summary>
        public static uint ToUIntColor(float r, float g, float b)
            => 0xff000000 | ((uint)(r * 255) & 255) << 16 | ((uint)(g * 255) & 255) << 8 | (uint)(b * 255) & 255;

        /// <summary>
        /// proportion is width over height. A wider target keeps full width and uses Width /
        /// proportion rows; otherwise the crop keeps full height and Height * proportion columns.
        /// For example, a 200x100 bitmap with proportion 1 gives a 100x100 region at x 50.
        /// </summary>
        public static System.Drawing.Bitmap CropCentralRectInProportion(this System.Drawing.Bitmap bitmap, double proportion)
        {
            double baseProp = (double)bitmap.Width / bitmap.Height;
            if (proportion > baseProp)
            {
                var newWidth = (int)(bitmap.Height * (baseProp / proportion));
                var padding = (bitmap.Height - newWidth) / 2;
                return bitmap.Clone(new Rectangle(0, padding, bitmap.Width, newWidth), bitmap.PixelFormat);
            }
            else
            {
                var newHeight = (int)(bitmap.Width * (proportion / baseProp));
                var padding = (bitmap.Width - newHeight) / 2;
                return bitmap.Clone(new Rectangle(padding, 0, newHeight, bitmap.Height), bitmap.PixelFormat);
            }
       }

        /// <summary>
        /// Quarters 1 to 4 are the min-X/min-Y, max-X/min-Y, max-X/max-Y and min-X/max-Y corners;
        /// any other number gives a default rectangle.
        /// </summary>
        public static IntPointBoundRect GetSubRect(IntPointBoundRect rect, int subRectNum)
        {
            double halfWidth = rect.Width / 2d;
            double halfHeight = rect.Height / 2d;
            switch (subRectNum)
            {
                case 1:
                    return new IntPointBoundRect(rect.MinX, rect.MinY, rect.MinX + halfWidth, rect.MinY + halfHeight);
                case 2:
                    return new IntPointBoundRect(rect.MinX + halfWidth, rect.MinY, rect.MaxX, rect.MinY + halfHeight);
                case 3:
                    return new IntPointBoundRect(rect.MinX + halfWidth, rect.MinY + halfHeight, rect.MaxX, rect.MaxY);
                case 4:
                    return new IntPointBoundRect(rect.MinX, rect.MinY + halfHeight, rect.MinX + halfWidth, rect.MaxY);
                default:
                    return new IntPointBoundRect();
            }
        }
    }
}
