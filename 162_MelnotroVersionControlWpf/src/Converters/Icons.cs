/*
 * Loads SVG icons stored as resources by name, renders them at 16 or 32 pixels, and converts the
 * result into WPF BitmapImages. Each size has its own cache, keyed by the name plus the opacity.
 * The display scaling is read once; when it is not normal, the icons are drawn at twice the pixel
 * size. GetNamedIcon does the loading without caching, and the size-specific getters wrap it with
 * their caches.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Resources;
using Svg;
using BitmapImage = System.Windows.Media.Imaging.BitmapImage;
using BitmapCacheOption = System.Windows.Media.Imaging.BitmapCacheOption;

namespace Melnotro.VersionControl.Wpf.Converters
{
    public static class Icons
    {
        private static readonly ResourceManager ResourceManager = new(typeof(Properties.Resources));
        /// <summary>
        /// Keys are the name joined with the opacity's text. A null opacity adds nothing, so a call
        /// without opacity uses the bare name as its key.
        /// </summary>
        private static readonly Dictionary<string, BitmapImage> ContentSmallIconCache = new();
        private static readonly Dictionary<string, BitmapImage> ContentLargeIconCache = new();
        /// <summary>
        /// Read once, when the type is first used, so later display changes do not affect icons
        /// rendered after that.
        /// </summary>
        private static readonly DpiScaling Scaling = DpiScalingHelper.GetDpiScaling();

        public static BitmapImage GetSmallIcon(string contentType, float? opacity = null)
        {
            if (ContentSmallIconCache.TryGetValue(contentType + opacity, out var image))
            {
                return image;
            }

            // A missing resource returns null and is not cached, so each later call for that name
            // repeats the resource lookup.
            image = GetNamedIcon(contentType, 16, 16, opacity);

            if (image == null)
            {
                return null;
            }

            ContentSmallIconCache.Add(contentType + opacity, image);
            return image;
        }

        public static BitmapImage GetLargeIcon(string contentType, float? opacity = null)
        {
            if (ContentLargeIconCache.TryGetValue(contentType + opacity, out var image))
            {
                return image;
            }

            image = GetNamedIcon(contentType, 32, 32, opacity);

            if (image == null)
            {
                return null;
            }

            ContentLargeIconCache.Add(contentType + opacity, image);
            return image;
        }

        public static BitmapImage GetNamedIcon(string name, int width, int height, float? opacity = null)
        {
            // The resource must be a byte array holding SVG data. Another object type makes this
            // cast throw, and an unknown name gives null.
            byte[] data = (byte[])ResourceManager.GetObject(name);

            if (data == null)
            {
                return null;
            }

            using (var ms = new MemoryStream(data))
            {
                var image = SvgDocument.Open<SvgDocument>(ms);
                if (opacity != null)
                {
                    image.Opacity = opacity.Value;
                }
                // Any scaling other than DpiNormal doubles the pixel size. For example, a small
                // icon is drawn at 32x32 instead of 16x16.
                var drawWidth = Scaling == DpiScaling.DpiNormal ? width : width * 2;
                var drawHeight = Scaling == DpiScaling.DpiNormal ? height : height * 2;
                image.Width = drawWidth;
                image.Height = drawHeight;
                
                // Svg renders to a GDI+ Bitmap, which ToBitmapImage then turns into a WPF image.
                return image.Draw(drawWidth, drawHeight).ToBitmapImage();
            }
        }

        /// <summary>
        /// Round-trips the bitmap through PNG bytes in memory. OnLoad makes EndInit read the whole
        /// stream, so the stream can be disposed when the using block ends and the image still
        /// holds its pixels.
        /// </summary>
        private static BitmapImage ToBitmapImage(this Bitmap bitmap)
        {
            using (var memory = new MemoryStream())
            {
                bitmap.Save(memory, ImageFormat.Png);
                // Rewinds the stream after Save so the decoder reads the PNG from its start.
                memory.Position = 0;

                var bitmapImage = new BitmapImage();

                bitmapImage.BeginInit();

                bitmapImage.StreamSource = memory;
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;

                bitmapImage.EndInit();

                return bitmapImage;
            }
        }
    }
}
