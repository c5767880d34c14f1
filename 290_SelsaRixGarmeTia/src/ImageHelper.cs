/*
 * Cuts uniform background margins off an image and shrinks it to fit a maximum box while keeping
 * its proportions. Byte arrays are decoded into a Bitmap, passed to TimAndResizeImage and
 * re-encoded as PNG. TimAndResizeImage leaves images that already fit untouched. Otherwise it
 * calls TimImage, which picks a background colour from the four corners with GetMatchedBackColor
 * and finds the box of non-background pixels with GetImageBounds, and it calls ResizeImage only
 * when the cropped result is still too large. Colours match when each RGB channel is within 10
 * percent of the reference.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace SelsaRix.GarmeTia
{
    public class ImageHelper
    {
        private const int maxImageSize = 300;

        /// <summary>
        /// Returns null for a null or empty array; any other input must decode as an image, because
        /// the Bitmap constructor throws otherwise. The output is PNG whatever the input format
        /// was.
        /// </summary>
        public static byte[] TimAndResizeByteArrayImage(byte[] byteArrayImage, int maxImageWidth = 300, int maxImageHeight = 300)
        {
            if (byteArrayImage == null ||
                byteArrayImage.Length == 0)
            {
                return null;
            }

            InternalLogger.Log.Trace(
                "ImageHelper. TimAndResizeByteArrayImage(). Start. arrayLength:'{0}'. maxImageWidth:'{1}'. maxImageHeight:'{2}'",
                byteArrayImage.Length, maxImageWidth, maxImageHeight);

            using (var adoImage = new MemoryStream(byteArrayImage))
            {
                using (var bmp = new Bitmap(adoImage))
                {
                    using (var image = ImageHelper.TimAndResizeImage(bmp, maxImageWidth, maxImageHeight))
                    {
                        using (var ms = new MemoryStream())
                        {
                            image.Save(ms, ImageFormat.Png);

                            InternalLogger.Log.Trace(
                                "ImageHelper. TimAndResizeByteArrayImage(). Finish. arrayLength:'{0}'. newImageWidth:'{1}'. newImageHeight:'{2}'",
                                ms.Length, image.Size.Width, image.Size.Height);

                            return ms.ToArray();
                        }
                    }
                }
            }
        }
        
        /// <summary>
        /// Returns the same Bitmap instance, not a copy, when it already fits, so callers can get
        /// their own input back. Cropping runs before resizing so that background margins don't use
        /// up part of the target size.
        /// </summary>
        public static Image TimAndResizeImage(Bitmap bmp, int maxImageWidth = 300, int maxImageHeight = 300)
        {
            if (bmp == null)
            {
                return null;
            }

            // if image size is already suitable then return original image size
            if (maxImageWidth >= bmp.Size.Width &&
                maxImageHeight >= bmp.Size.Height)
            {
                return bmp;
            }

            InternalLogger.Log.Trace(
                "ImageHelper. TimAndResizeImage(). imageWidth:'{0}'. imageHeight:'{1}'. maxWidth:'{2}'. maxHeight:'{3}'",
                bmp.Size.Width, bmp.Size.Height, maxImageWidth, maxImageHeight);

            // first tim image from empty space
            bmp = ImageHelper.TimImage(bmp);

            // if image become small enough after tim then return it
            if (maxImageWidth >= bmp.Size.Width &&
                maxImageHeight >= bmp.Size.Height)
            {
                InternalLogger.Log.Debug(
                    "ImageHelper. TimAndResizeImage(). imageWidth:'{0}'. imageHeight:'{1}'. newWidth:'{2}'. newHeight:'{3}'",
                    bmp.Size.Width, bmp.Size.Height, bmp.Size.Width, bmp.Size.Height);

                return bmp;
            }

            // otherwise resize it
            return ImageHelper.ResizeImage(bmp, maxImageWidth, maxImageHeight);
        }

        /// <summary>
        /// Scales by the longer side: a landscape or square image gets width maxImageWidth, a
        /// portrait one gets height maxImageHeight, and the other side follows the original ratio,
        /// truncated to an int.
        /// </summary>
        public static Image ResizeImage(Image bmp, int maxImageWidth = 300, int maxImageHeight = 300)
        {
            if (bmp == null)
            {
                return null;
            }

            InternalLogger.Log.Trace(
                "ImageHelper. ResizeImage(). imageWidth:'{0}'. imageHeight:'{1}'. maxWidth:'{2}'. maxHeight:'{3}'",
                bmp.Size.Width, bmp.Size.Height, maxImageWidth, maxImageHeight);

            // if image size is already suitable then return original image size
            if (maxImageWidth >= bmp.Size.Width &&
                maxImageHeight >= bmp.Size.Height)
            {
                InternalLogger.Log.Debug(
                    "ImageHelper. ResizeImage(). imageWidth:'{0}'. imageHeight:'{1}'. newWidth:'{2}'. newHeight:'{3}'",
                    bmp.Size.Width, bmp.Size.Height, bmp.Size.Width, bmp.Size.Height);

                return bmp;
            }

            int newWidth, newHeight;
            if (bmp.Size.Width >= bmp.Size.Height)
            {
                newWidth = maxImageWidth;
                // Example with limits 300x300: a 600x400 image becomes 300 wide and 400*300/600 =
                // 200 high.
                newHeight = (int)((double)bmp.Size.Height * newWidth / bmp.Size.Width);
            }
            else
            {
                newHeight = maxImageHeight;
                // Example with limits 300x300: a 200x500 image becomes 300 high and 200*300/500 =
                // 120 wide.
                newWidth = (int)((double)bmp.Size.Width * newHeight / bmp.Size.Height);
            }

            InternalLogger.Log.Debug(
                "ImageHelper. ResizeImage(). imageWidth:'{0}'. imageHeight:'{1}'. newWidth:'{2}'. newHeight:'{3}'",
                bmp.Size.Width, bmp.Size.Height, newWidth, newHeight);

            return bmp.GetThumbnailImage(newWidth, newHeight, null, IntPtr.Zero);
        }

        /// <summary>
        /// Crops the bitmap to its non-background content, then widens the crop back toward the
        /// original aspect ratio and draws it into a new bitmap. When no corner colour is shared by
        /// at least three corners, the input is returned as is.
        /// </summary>
        public static Bitmap TimImage(Bitmap bmp)
        {
            // search the color of secondary pixels to find the background color
            // take into consideration that the image could have been tim, so the secondary pixels do not belong to the original image anymore
            Color? colorAtPoint = ImageHelper.GetMatchedBackColor(bmp);            
            if (!colorAtPoint.HasValue)
            {
                return bmp;
            }

            // get image bounds
            Point[] imageBounds = ImageHelper.GetImageBounds(bmp, colorAtPoint);

            // calculate image rectangle
            int newWidth = imageBounds[1].X - imageBounds[0].X + 1;
            // Bounds are inclusive pixel coordinates, hence the +1: X bounds 10 and 59 give a
            // width of 50.
            int newHeight = imageBounds[1].Y - imageBounds[0].Y + 1;

            // calculate original image ratio
            var ratio = ((double)bmp.Size.Height) / bmp.Size.Width;

            // make image ratio same as original to avoid stretching
            if (2 < newWidth * ratio - newHeight)
            {
                // if new height way smaller than the ratio requires then increase the height
                var correctedHeight = (int)(newWidth * ratio);	// corrected height
                // Example: an original of 400x200 (ratio 0.5) cropped to 100x20 gives 100*0.5-20 =
                // 30, above the 2-pixel tolerance, so the height becomes 50 and the top moves up
                // by 15, stopping at 0.
                imageBounds[0].Y = Math.Max(0, imageBounds[0].Y - (correctedHeight - newHeight) / 2);	// decrease Y in half of height difference
                newHeight = correctedHeight;								// save corrected height
            }
            else if (2 < newHeight / ratio - newWidth)
            {
                // if new width way smaller than the ratio requires then increase the width
                var correctedWidth = (int)(newHeight / ratio);				// corrected width
                // The same correction on the other axis, reached only when the height didn't need
                // it: the left edge moves left by half the extra width, clamped at 0.
                imageBounds[0].X = Math.Max(0, imageBounds[0].X - (correctedWidth - newWidth) / 2);		// decrease X in half of width difference
                newWidth = correctedWidth;								// save corrected width
            }

            // make image
            Bitmap timed = new Bitmap(newWidth, newHeight);
            // The source rectangle starts at the adjusted top-left corner and is copied at full
            // scale, so the result is a new bitmap of the crop size.
            Graphics graph = Graphics.FromImage(timed);
            Rectangle destination = new Rectangle(0, 0, timed.Width, timed.Height);
            Rectangle source = new Rectangle(imageBounds[0].X, imageBounds[0].Y, newWidth, newHeight);
            graph.DrawImage(bmp, destination, source, GraphicsUnit.Pixel);
            return timed;
        }

        /// <summary>
        /// Scans every pixel row by row and returns two points, the top-left and bottom-right
        /// corners of the box holding all pixels that differ from the background colour. If no
        /// pixel differs, both points stay at the default (0,0), which gives a 1x1 crop.
        /// </summary>
        private static Point[] GetImageBounds(Bitmap bmp, Color? backColor)
        {
            // bounds of real image
            Point[] imageBounds = new Point[2];

            // calculate real image bounds
            int width = bmp.Width;
            int height = bmp.Height;
            bool first = false;
            Color currentPixel;
            for (int top = 0; top < height; top++)
            {
                for (int left = 0; left < width; left++)
                {
                    // gradient background will not be detected
                    currentPixel = bmp.GetPixel(left, top);
                    // A pixel is background only when all three channels fall within 90 to 110
                    // percent of the background channel: for R = 200 that is 180 to 220, while a
                    // channel of 0 matches only 0.
                    if (!(currentPixel.R <= backColor.Value.R * 1.1 && currentPixel.R >= backColor.Value.R * 0.9
                        && currentPixel.G <= backColor.Value.G * 1.1 && currentPixel.G >= backColor.Value.G * 0.9
                        && currentPixel.B <= backColor.Value.B * 1.1 && currentPixel.B >= backColor.Value.B * 0.9))
                    {
                        // The first differing pixel lies on the topmost content row, so the top
                        // edge is never updated after this.
                        if (!first)
                        {
                            imageBounds[0] = new Point(left, top);
                            imageBounds[1] = new Point(left, top);
                            first = true;
                        }
                        else
                        {
                            if (left > imageBounds[1].X)
                            {
                                imageBounds[1].X = left;
                            }
                            else if (left < imageBounds[0].X)
                            {
                                imageBounds[0].X = left;
                            }
                            if (top >= imageBounds[1].Y)
                            {
                                imageBounds[1].Y = top;
                            }
                        }
                    }
                }
            }

            return imageBounds;
        }

        /// <summary>
        /// Tries each corner colour in turn as the candidate and returns the first one that at
        /// least three of the four corners match within the 10 percent tolerance, the candidate
        /// included; otherwise returns null. For example, three white corners and one dark corner
        /// yield white.
        /// </summary>
        private static Color? GetMatchedBackColor(Bitmap bmp)
        {
            Point[] backPoints = new Point[] {
                new Point(0,0),
                new Point(0,bmp.Height - 1),
                new Point(bmp.Width - 1,0),
                new Point(bmp.Width - 1,bmp.Height - 1)};

            for (int i = 0; i < 4; i++)
            {
                var count = 0;
                Color gradientBackColor = bmp.GetPixel(backPoints[i].X, backPoints[i].Y);
                for (int j = 0; j < 4; j++)
                {
                    // compare
                    Color backPixel = bmp.GetPixel(backPoints[j].X, backPoints[j].Y);
                    if (backPixel.R <= gradientBackColor.R * 1.1 && backPixel.R >= gradientBackColor.R * 0.9
                        && backPixel.G <= gradientBackColor.G * 1.1 && backPixel.G >= gradientBackColor.G * 0.9
                        && backPixel.B <= gradientBackColor.B * 1.1 && backPixel.B >= gradientBackColor.B * 0.9)
                    {
                        count++;
                    }
                }

                if (count > 2)
                {
                    return gradientBackColor;
                }
            }

            return null;
        }

    }
}
