/*
 * Convert yields true when the bound value equals the parameter. ConvertBack returns the parameter
 * only for true; false writes nothing back.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace MultiBoardAssembly.DocumentPanel.Converters;

public class EnumToBooleanConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value.Equals(parameter);
	}

	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		return value.Equals(true) ? parameter : (Binding.DoNothing);
	}
}
