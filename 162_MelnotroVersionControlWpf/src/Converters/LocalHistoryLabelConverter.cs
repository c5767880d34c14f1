/*
 * Builds a display label for a local history item from its version and label.
 */
using System;
using System.Globalization;
using System.Windows.Data;

using Melnotro.VersionControl.Contracts.Models;


namespace Melnotro.VersionControl.Wpf.Converters
{
	[ValueConversion(typeof(LocalHistoryItem), typeof(string))]
	internal class LocalHistoryLabelConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (value is LocalHistoryItem item)
			{
				if (!string.IsNullOrEmpty(item.Version))
				{
					if (string.IsNullOrEmpty(item.Label))
                    {
						return item.Version;
                    }

					// With version "3" and label "Release", the result is "3 [Release]". Without a
					// version, the label alone is returned, even if it is null. A non-item value
					// gives an empty string.
					return item.Version + " [" + item.Label + "]";
				}

				return item.Label;
			}

			return string.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
