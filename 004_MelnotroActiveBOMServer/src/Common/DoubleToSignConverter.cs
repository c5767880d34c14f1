/*
 * A one-way binding converter that turns a double into a "+" or "-" sign string. The parameter
 * "Inverted", in any letter case, swaps the two signs.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.ActiveBOM.Server.Common;

[ValueConversion(typeof(double?), typeof(string))]
public class DoubleToSignConverter : IValueConverter
{
	public object Convert(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		// Zero, null and non-double values give an empty string, so no sign is shown.
		if (value == null || !(value is double) || (double) value == 0)
			return string.Empty;

		double val = (double) value;

		bool isInverted = false;
		string converterParameter = (string)parameter;
		// Any other parameter, or none, keeps the normal sign; for example -2.5 with "inverted"
		// gives "+".
		if (!string.IsNullOrEmpty(converterParameter) && Enum.TryParse(converterParameter, true, out Parameter parsedParameter) && parsedParameter == Parameter.Inverted)
		{
			isInverted = true;
		}

		if (val > 0)
		{
			if (isInverted)
				return "-";
			return "+";
		}
		else
		{
			if (isInverted)
				return "+";
			return "-";
		}
	}

	public object ConvertBack(object value, Type targetType, object parameter,
		CultureInfo culture)
	{
		return Binding.DoNothing;
	}

	private enum Parameter
	{
		Normal,
		Inverted
	}
}
