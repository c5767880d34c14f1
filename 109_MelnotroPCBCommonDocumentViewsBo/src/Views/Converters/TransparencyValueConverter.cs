/*
 * Turns a float opacity and a mixed flag into a whole-number percentage for display. It also
 * parses edited text back into an opacity, leaving the mixed flag untouched through
 * Binding.DoNothing.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Converters;

public class TransparencyValueConverter : IMultiValueConverter
{
	public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
	{
		if (values.Length < 2)
		{
			return 0;
		}

		float opacity = (float)values[0];
		bool isMixed = (bool)values[1];

		if (isMixed)
		{
			return 0;
		}

		// Example: an opacity of 0.456 becomes 45.6, which is rounded to 46.
		return System.Math.Round(opacity * 100f, 0);
	}

	public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
	{
		string sValue = value as string;

		if (sValue == null)
		{
			throw new FormatException("The input value is invalid");
		}

		// "mixed" in any letter casing writes an opacity of 0.
		if (sValue.ToLower() == "mixed")
		{
			return new object[] {0, Binding.DoNothing};
		}

		if (int.TryParse(sValue, NumberStyles.Any, CultureInfo.InvariantCulture, out int res))
		{
			try
			{
				// Only 0 to 100 is accepted, so "45" gives 0.45f. Any other number, or text that
				// does not parse, ends in a FormatException.
				if (res >= 0 && res <= 100)
				{
					return new object[] {System.Convert.ToSingle(res / 100f), Binding.DoNothing};
				}
			}
			catch
			{
				throw new FormatException("The input value is invalid");
			}
		}

		throw new FormatException("The input value is invalid");
	}
}
