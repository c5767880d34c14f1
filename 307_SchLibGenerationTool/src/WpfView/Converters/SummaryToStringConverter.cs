/*
 * Formats an integer count as a parenthesized item summary and passes any other value through
 * unchanged; as a MarkupExtension it returns itself, so it can be used inline in XAML.
 */
using System;
using System.Windows.Data;
using System.Windows.Markup;

namespace SchLibGenerationTool.WpfView.Converters
{
	class SummaryToStringConverter : MarkupExtension, IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			if (value is int)
			{
				var count = (int)value;
				// 1 gives "(1 item)", 3 gives "(3 items)" and 0 gives "(0 items)".
				return string.Format(count == 1 ? "({0} item)": "({0} items)", count);
			}
			else
			{
				return value;
			}
		}

		public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			return value;
		}

		public override object ProvideValue(IServiceProvider serviceProvider)
		{
			return this;
		}

	}
}
