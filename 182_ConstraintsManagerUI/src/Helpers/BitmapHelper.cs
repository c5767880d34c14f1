/*
 * Renders a WPF element into a BitmapImage by way of an in-memory PNG, and keeps a static
 * concurrent dictionary of such images by string key. GetBitmapImageFromView renders, encodes and
 * decodes; CellBlockIconCache's TryGet and TryAdd share one dictionary.
 */
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ConstraintsManager.UI.Helpers
{
    public static class BitmapHelper
    {
        private static readonly double defaultDpi = 96;

        public static BitmapImage GetBitmapImageFromView(FrameworkElement view)
        {
            // Pixel size is ActualWidth/ActualHeight times DpiDetector's factors, truncated, and
            // DPI is 96 times the same factors: width 200 with DpiXKoef 1.5 gives 300 pixels at
            // 144 DPI.
            RenderTargetBitmap renderTargetBitmap = new RenderTargetBitmap((int)(view.ActualWidth * DpiDetector.DpiXKoef), (int)(view.ActualHeight * DpiDetector.DpiYKoef), DpiDetector.DpiXKoef * defaultDpi, DpiDetector.DpiYKoef * defaultDpi, PixelFormats.Pbgra32);
            renderTargetBitmap.Render(view);

            PngBitmapEncoder bitmapEncoder = new PngBitmapEncoder();
            bitmapEncoder.Frames.Add(BitmapFrame.Create(renderTargetBitmap));

            using (var memoryStream = new MemoryStream())
            {
                bitmapEncoder.Save(memoryStream);
                // Save leaves the stream at its end; rewinding lets the decoder read the PNG from
                // the start.
                memoryStream.Seek(0, SeekOrigin.Begin);

                var bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                // OnLoad reads the whole stream during EndInit, so the image outlives the disposed
                // MemoryStream.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = memoryStream;
                bitmap.EndInit();
                return bitmap;
            }
        }

        public static class CellBlockIconCache
        {
            static readonly System.Collections.Concurrent.ConcurrentDictionary<string, BitmapImage> cacheIconDictionary = new System.Collections.Concurrent.ConcurrentDictionary<string, BitmapImage>();
            public static bool TryGet(string iconKey, out BitmapImage bitmap)
            {
                return cacheIconDictionary.TryGetValue(iconKey, out bitmap);
            }

            /// <summary>
            /// Keeps the first bitmap stored for a key; later adds with that key return false.
            /// </summary>
            public static bool TryAdd(string iconKey, BitmapImage bitmap)
            {
                return cacheIconDictionary.TryAdd(iconKey, bitmap);
            }
        }
    }
}
