/*
 * Maps a repository status string to an image from the product's main image list.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media.Imaging;

using Melnotro.Dxp.Classes.Wpf;


namespace Melnotro.VersionControl.Wpf.Converters
{
	[ValueConversion(typeof(string), typeof(BitmapImage))]
	public class RepositoryStatusImageConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			try
			{
                // A null, empty or non-string value selects index 3; any other string selects 4.
                int imageIndex = string.IsNullOrEmpty(value as string) ? 3 : 4;
				return GetImage(imageIndex);
			}
			catch (Exception)
			{
				// Any failure while fetching the image yields null, so the bound element shows no
				// image.
				return null;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}

		private BitmapSource GetImage(int index)
		{
			return MainImageList.NativeImageList.GetImage(DXP.GlobalVars.Client.ProductInfo().MainImageListHandle(),index);
		}
	}
}
