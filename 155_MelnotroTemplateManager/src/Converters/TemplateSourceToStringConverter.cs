/*
 * Gives a label for each template source: tsAny becomes "Server & Local", tsLocal "Local" and
 * tsServer "Server only". Any other value yields an empty string, and ConvertBack always returns
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateSourceToStringConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = string.Empty;
			if (Enum.TryParse(value?.ToString(), out RT.TTemplateSource source))
			{
				switch (source)
				{
					case RT.TTemplateSource.tsAny:
						result = "Server & Local";
						break;
					case RT.TTemplateSource.tsLocal:
						result = "Local";
						break;
					case RT.TTemplateSource.tsServer:
						result = "Server only";
						break;
				}
			}

			return result;
		}

		#pragma warning disable SA1201, SA1516, SA1636, RS0016
		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		{
			return null;
		}
		#pragma warning restore SA1201, SA1516, SA1636, RS0016
	}
}
