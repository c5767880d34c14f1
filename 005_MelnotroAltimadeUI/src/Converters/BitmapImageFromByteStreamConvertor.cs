/*
 * Decodes an in-memory image byte array into a frozen WPF BitmapImage that no longer depends on
 * its source stream.
 */
using System.IO;
using System.Windows.Media.Imaging;

namespace Melnotro.Altimade.UI.Converters;

public static class BitmapImageFromByteStreamConvertor
{
	public static BitmapImage Convert(byte[] array)
	{
		using var stream = new MemoryStream(array);
		
		var img = new BitmapImage();
		img.BeginInit();
		// OnLoad decodes all pixels during EndInit, so the image stays usable after the stream is
		// disposed on return.
		img.CacheOption = BitmapCacheOption.OnLoad;
		img.StreamSource = stream;
		img.EndInit();
		// Freezing makes the image read-only, so it can be shared across threads.
		img.Freeze();

		return img;
	}
}
