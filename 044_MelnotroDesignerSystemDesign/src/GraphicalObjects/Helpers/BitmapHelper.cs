/*
 * Converts bitmaps to and from PNG-encoded byte arrays. A null bitmap becomes an empty array, and
 * a null or empty array becomes null again, so a missing image round-trips.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    public static class BitmapHelper
    {
        public static byte[] BitmapToArray(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return new byte[0];
            }
            using (var memStream = new MemoryStream())
            {
                // PNG is used for every bitmap, whatever format it was loaded from.
                bitmap.Save(memStream, ImageFormat.Png);
                return memStream.ToArray();
            }
        }

        public static Bitmap ArrayToBitmap(byte[] array)
        {
            if (array.IsNullOrEmpty())
            {
                return null;
            }
            using (var memStream = new MemoryStream(array))
            using (var source = new Bitmap(memStream))
            {
                // The returned Bitmap is a copy, so it does not depend on the stream disposed on return.
                return new Bitmap(source);
            }
        }
    }
}
