using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Melnotro.Designer.SystemDesign.Helpers;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    public static class BitmapHelper
    {
        /// <summary>
        /// A null bitmap gives an empty array; the result is otherwise PNG bytes.
        /// </summary>
        public static byte[] BitmapToArray(Bitmap bitmap)
        {
            if (bitmap == null)
            {
                return new byte[0];
            }
            using (var memStream = new MemoryStream())
            {
                bitmap.Save(memStream, ImageFormat.Png);
                return memStream.ToArray();
            }
        }

        /// <summary>
        /// Null or empty input gives null, so it matches BitmapToArray's empty result.
        /// </summary>
        public static Bitmap ArrayToBitmap(byte[] array)
        {
            if (array.IsNullOrEmpty())
            {
                return null;
            }
            using (var memStream = new MemoryStream(array))
            {
                // The stream is disposed on return even though the new Bitmap was made from it.
                return new Bitmap(memStream);
            }
        }
    }
}
