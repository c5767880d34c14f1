/*
 * Decodes an image from a byte array into a frozen BitmapImage.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Melnotro.ProjectDialogs.UI.Core;

public static class BitmapImageFromByteStreamConvertor
{
    public static BitmapImage Convert(byte[] array)
    {
        using var memoryStream = new MemoryStream(array);

        var bi = new BitmapImage();
        bi.BeginInit();
        // OnLoad reads the whole stream during EndInit, so the stream disposed by using is no
        // longer needed afterwards.
        bi.CacheOption = BitmapCacheOption.OnLoad;
        bi.StreamSource = memoryStream;
        bi.EndInit();
        bi.Freeze();

        return bi;
    }
}
