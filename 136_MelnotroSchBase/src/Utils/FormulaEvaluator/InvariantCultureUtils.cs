/*
 * Parses and formats doubles with the invariant culture, so formulas read and print '.' as the
 * decimal point whatever the user's locale.
 */
using System.Globalization;

namespace Melnotro.Sch.Base.Utils.FormulaEvaluator;

internal static class InvariantCultureUtils
{
	public static readonly CultureInfo InvariantCulture = CultureInfo.InvariantCulture;

	public static bool TryParseDouble(ReadOnlySpan<char> value, out double result)
	{
		// The span overload copies to a string and uses the same style flags as the string
		// overload. Surrounding spaces, a leading or trailing sign, a decimal point, thousands
		// separators and an exponent are allowed, so "1,000.5" and "2.5e3" both parse.
		return double.TryParse(value.ToString(), NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, InvariantCulture, out result);
	}

	public static bool TryParseDouble(string value, out double result)
	{
		return double.TryParse(value, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign | NumberStyles.AllowTrailingSign | NumberStyles.AllowDecimalPoint | NumberStyles.AllowThousands | NumberStyles.AllowExponent, InvariantCulture, out result);
	}

	public static string ToInvariantString(double value)
	{
		return value.ToString(InvariantCulture);
	}
}
