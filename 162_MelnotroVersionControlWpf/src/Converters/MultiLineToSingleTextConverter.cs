/*
 * Joins multi-line text into one line by deleting line breaks. Null, non-string and empty values
 * all become an empty string.
 */
using System;
using System.Globalization;
using System.Windows.Data;


namespace Melnotro.VersionControl.Wpf.Converters
{
	[ValueConversion(typeof(string), typeof(string))]
	internal class MultiLineToSingleTextConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			if (!string.IsNullOrEmpty(value as string))
			{
				// Only the exact Environment.NewLine sequence is removed, so where that is CRLF, a
				// lone line feed stays in the text.
				return ((string)value).Replace(Environment.NewLine, string.Empty);
			}

			return string.Empty;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
