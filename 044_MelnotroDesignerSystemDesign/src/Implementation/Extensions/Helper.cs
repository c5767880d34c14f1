/*
 * Converts a GDI+ Bitmap to a WPF BitmapImage by encoding it as PNG into a memory stream and
 * decoding it from there.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Media.Imaging;
using DevExpress.XtraEditors.Controls;

namespace Melnotro.Designer.SystemDesign.Implementation.Extensions
{
    public static class Helper
    {
        public static BitmapImage GetBitmapImage(Bitmap bitmap)
        {
            using (var ms = new MRUMemoryStream())
            {
                bitmap.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                var bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.StreamSource = ms;
                // OnLoad makes EndInit read the whole stream, so the image stays usable after the
                // using block disposes the stream.
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;
                bitmapImage.EndInit();
                return bitmapImage;
            }
        }
    }
}
