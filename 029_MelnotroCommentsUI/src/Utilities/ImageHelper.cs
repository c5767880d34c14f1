/*
 * Gets a bitmap from the clipboard and converts images between System.Drawing and WPF forms.
 * Extraction tries image data on the clipboard first and falls back to a single copied file.
 * GetImageFromClipboard tries PNG data, then WPF's image, then a stored System.Drawing.Bitmap,
 * then the WinForms clipboard image. Other helpers convert BitmapSource to Bitmap and back, and
 * encode a BitmapSource as PNG bytes.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using WF = System.Windows.Forms;
using WPF = System.Windows;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace Melnotro.Comments.UI.Utilities
{
    class ImageHelper
    {
        private const string PngFormat = "PNG";
        private const string SystemDrawingBitmapFormat = "System.Drawing.Bitmap";
        private const string WebBrowserFormat = @"text/_moz_htmlinfo";

        public static bool TryExtractImageFromClipboard(out Bitmap image)
        {
            if (WPF.Clipboard.ContainsImage())
            {
                image = GetImageFromClipboard();
            }
            else
            {
                image = GetImageFromClipboardFileDropList();
            }

            // True only when one of the two paths produced a bitmap.
            return image != null;
        }

        public static Bitmap GetImageFromClipboard()
        {
            try
            {
                var dataObject = WPF.Clipboard.GetDataObject();
                if (dataObject == null)
                {
                    return null;
                }

                // Passing true also lists formats that the clipboard can convert to.
                var allAvailableFormats = dataObject.GetFormats(true);
                if (allAvailableFormats == null || allAvailableFormats.Length == 0)
                {
                    return null;
                }

                var firstAvailableFormat = allAvailableFormats[0];
                if (allAvailableFormats.Contains(PngFormat))
                {
                    // The decoded bitmap is copied before the stream is disposed, because a GDI+
                    // Bitmap created from a stream needs that stream for as long as the Bitmap
                    // exists.
                    using (var ms = (MemoryStream)dataObject.GetData(PngFormat))
                    {
                        ms.Position = 0;
                        using (var decoded = new Bitmap(ms))
                        {
                            return new Bitmap(decoded);
                        }
                    }
                }
                // This path is used when the first format is the plain bitmap format, or when the
                // data came with a browser's HTML info format.
                if (firstAvailableFormat == DataFormats.Bitmap || allAvailableFormats.Contains(WebBrowserFormat))
                {
                    return BitmapSourceToBitmap(WPF.Clipboard.GetImage());
                }
                if (allAvailableFormats.Contains(SystemDrawingBitmapFormat))
                {
                    return (Bitmap)dataObject.GetData(SystemDrawingBitmapFormat);
                }

                return WF.Clipboard.GetImage() as Bitmap;
            }
            catch
            {
                // Any clipboard or decoding failure is reported as no image.
                return null;
            }
        }
        
        public static Bitmap GetImageFromClipboardFileDropList()
        {
            // Only a drop list of exactly one file is considered.
            if (!WPF.Clipboard.ContainsFileDropList() || WPF.Clipboard.GetFileDropList().Count != 1)
            {
                return null;
            }

            string path = WPF.Clipboard.GetFileDropList()[0];
            try
            {
                // GDI+ throws OutOfMemoryException for files it can't decode. Both caught cases
                // give null, as do non-Bitmap images such as metafiles.
                return Image.FromFile(path) as Bitmap;
            }
            catch (ArgumentException)
            {
            }
            catch (OutOfMemoryException)
            {
            }

            return null;
        }

        public static Bitmap BitmapSourceToBitmap(BitmapSource source)
        {
            if (source == null)
            {
                return null;
            }

            // Maps the WPF pixel format to a matching GDI+ one so the raw bytes can be copied as
            // they are. Other formats fall back to Format32bppArgb.
            PixelFormat pixelFormat = PixelFormat.Format32bppArgb;
            if (source.Format == PixelFormats.Bgr24)
            {
                pixelFormat = PixelFormat.Format24bppRgb;
            }
            else if (source.Format == PixelFormats.Pbgra32)
            {
                pixelFormat = PixelFormat.Format32bppPArgb;
            }
            else if (source.Format == PixelFormats.Prgba64)
            {
                pixelFormat = PixelFormat.Format64bppPArgb;
            }

            var bmp = new Bitmap(source.PixelWidth, source.PixelHeight, pixelFormat);
            var data = bmp.LockBits(new Rectangle(System.Drawing.Point.Empty, bmp.Size), ImageLockMode.WriteOnly, pixelFormat);
            // Int32Rect.Empty copies the whole source. The buffer size is the locked rows times
            // their stride.
            source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Height * data.Stride, data.Stride);
            bmp.UnlockBits(data);
            return bmp;
        }

        public static BitmapSource BitmapToBitmapSource(Bitmap bmp)
        {
            // GetHbitmap creates a GDI object that the caller owns, so it is passed to
            // WinApi.DeleteObject once the source exists.
            var handle = bmp.GetHbitmap();
            var source = Imaging.CreateBitmapSourceFromHBitmap(handle, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            WinApi.DeleteObject(handle);
            return source;
        }

        public static byte[] EncodeToPng(BitmapSource bitmapSource)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                var encoder = new PngBitmapEncoder();
                // Writes a single frame, so the PNG holds just this image.
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(memoryStream);
                return memoryStream.ToArray();
            }
        }
    }
}
