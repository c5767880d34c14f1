/*
 * Shows the revision column only for local templates. Local gives Visible; Server, ServerAndLocal,
 * any other location and unparsable values give Collapsed. ConvertBack always returns null.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Melnotro.Controls.Wpf;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateLocationToRevisionVisibilityConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			// Collapsed is the starting value, so a null value or one that fails to parse hides
			// the column.
			var visibility = Visibility.Collapsed;
			if (Enum.TryParse(value?.ToString(), out TemplateLocation location))
			{
				switch (location)
				{
					case TemplateLocation.Local:
						visibility = Visibility.Visible;
						break;
					case TemplateLocation.Server:
						visibility = Visibility.Collapsed;
						break;
					case TemplateLocation.ServerAndLocal:
						visibility = Visibility.Collapsed;
						break;
				}
			}

			return visibility;
		}

		#pragma warning disable SA1201, SA1516, SA1636, RS0016
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		#pragma warning restore SA1201, SA1516, SA1636, RS0016
	}
}
