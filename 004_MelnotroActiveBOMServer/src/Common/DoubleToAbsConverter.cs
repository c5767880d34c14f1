/*
 * A one-way binding converter that gives the absolute value of a double.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ActiveBOM.Server.Common;

[ValueConversion(typeof(double?), typeof(double?))]
public class DoubleToAbsConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		double val;

		// Values that are not doubles, null included, pass through unchanged, so -3.5 becomes 3.5
		// but an int -3 stays -3.
		if (value != null && value is double)
			val = (double)value;
		else
			return value;

		return Math.Abs(val);
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		return Binding.DoNothing;
	}
}
