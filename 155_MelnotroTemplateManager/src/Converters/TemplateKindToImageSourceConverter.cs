/*
 * Turns a template kind, given as the enum or any value whose string parses as one, into a
 * resource path under the assembly's Resources folder built from the kind's icon file name. It
 * returns an empty string when parsing fails or the kind has no icon. ConvertBack always returns
 * null.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Melnotro.TemplateManager.Extensions;
using RT = RT_Workspace;

namespace Melnotro.TemplateManager.Converters
{
	public class TemplateKindToImageSourceConverter : IValueConverter
	{
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			var result = string.Empty;
			if (!Enum.TryParse(value?.ToString(), out RT.TTemplateKind kind))
			{
				return result;
			}
			var icon = kind.ToIconFileName();
			if (!string.IsNullOrEmpty(icon))
			{
				result = "/Melnotro.TemplateManager;component/Resources/" + icon;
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
