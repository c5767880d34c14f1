/*
 * Turns either an absolute file path string or a System.Drawing Bitmap into a WPF BitmapImage for
 * binding, re-encoding the bitmap as PNG into a memory stream. Null input yields null, any other
 * type throws, and ConvertBack always returns null.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Data;
using System.Windows.Media.Imaging;

namespace PDNAnalyzer.UI.Converters;

public class BitmapToImageSourceConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        if (value == null)
        {
            return null;
        }

        var tmpImage = new BitmapImage();

        tmpImage.BeginInit();
        // OnLoad reads the whole image during EndInit, so the image does not keep needing the file
        // or stream after that.
        tmpImage.CacheOption = BitmapCacheOption.OnLoad;

        if (value is string imagePath)
        {
            tmpImage.UriSource = new Uri(imagePath, UriKind.Absolute);
        }
        else if (value is Bitmap argbImg)
        {
            MemoryStream stream = new MemoryStream();
            argbImg.Save(stream, ImageFormat.Png);
            // Rewind after Save, otherwise the decoder would start reading at the end of the
            // stream.
            stream.Seek(0, SeekOrigin.Begin);
            tmpImage.StreamSource = stream;
        }
        else
        {
            throw new ArgumentException("Cannot convert bitmap, unknown type.");

        }

        tmpImage.EndInit();

        return tmpImage;
    }

    public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
    {
        return null;
    }
}
