/*
 * Turns a preview image file path into a frozen WPF BitmapImage for binding, or returns null when
 * the value is not a path to an existing file. The file is read with System.Drawing, and one exact
 * color is made transparent. The image is then re-encoded as PNG in memory and fully decoded
 * before the stream is disposed.
 */
#nullable enable

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace Melnotro.DesignReuse.UI.Views.Converters
{
    public class SnippetPreviewConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            BitmapImage? previewDocument = null;

            if (value is string previewFullFileName && File.Exists(previewFullFileName))
            {
                previewDocument = Convert(previewFullFileName);
            }

            return previewDocument;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException("LocalSnippetPreviewConverter doesn't support convert back");
        }

        private static BitmapImage Convert(string filePath)
        {
            var previewDocument = new BitmapImage();

            using (var stream = new MemoryStream())
            {
                using (var bitmap = new Bitmap(filePath))
                {
                    // Only pixels of exactly this color become transparent; any other color,
                    // however close, is kept.
                    bitmap.MakeTransparent(Color.FromArgb(red: 3, green: 2, blue:1));
                    
                    bitmap.Save(stream, ImageFormat.Png);
                    // The stream must be rewound after Save, or the decoder would start at the end
                    // and read nothing.
                    stream.Seek(0, SeekOrigin.Begin);

                    previewDocument.BeginInit();
                    previewDocument.CreateOptions = BitmapCreateOptions.PreservePixelFormat;
                    // OnLoad decodes the whole image during EndInit, which is what allows the
                    // stream and the file-backed Bitmap to be disposed right afterwards.
                    previewDocument.CacheOption = BitmapCacheOption.OnLoad;
                    previewDocument.StreamSource = stream;
                    previewDocument.EndInit();
                }
            }

            // Freezing makes the image read-only and usable from threads other than the one that
            // created it.
            previewDocument.Freeze();

            return previewDocument;
        }
    }
}
