/*
 * Rewrites resistor and capacitor style values into plain numbers before the natural comparison
 * runs. Each regex match is parsed as a resistance in ohms or, failing that, as a capacitance in
 * farads. It is replaced by its value with fifteen decimals in the invariant culture, keeping the
 * surrounding whitespace. Converted results are kept in a static dictionary shared by all
 * instances and keyed by the exact matched text.
 */
using Melnotro.Data.Dimensional;
using Melnotro.Data.Dimensional.PowerDimensions;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Melnotro.Edp.Search.Common.Interfaces.Sorting;

public sealed class RkmNaturalStringComparer : NaturalStringComparer
{
    private const string RkmPrefixes = "RPNUKM";

    /// <summary>
    /// Group 1 is the start of the string or leading whitespace. Group 2 is a letter between
    /// digits, a number followed by a letter, or nothing. Group 5 is an optional "ohm" or "f" unit,
    /// and group 6 is trailing whitespace or the end of the string. Matching ignores case.
    /// </summary>
    private static readonly string ResistanceAndCapacitanceRkmPattern = @"(^|\s+)((\d*[" + RkmPrefixes +
        @"]\d+)|(\d*[.,]?\d+\s*[" + RkmPrefixes + "])|)(ohm|f)?(\\s+|$)";

    private static readonly Regex rkmValueRegex = new(ResistanceAndCapacitanceRkmPattern, RegexOptions.IgnoreCase | RegexOptions.Compiled);
    private static readonly Lazy<RkmNaturalStringComparer> DefaultComparer = new(() => new RkmNaturalStringComparer());

    private static readonly Dictionary<string, string> Cache = [];

    public RkmNaturalStringComparer()
        : base(CultureInfo.CurrentCulture)
    { }

    public RkmNaturalStringComparer(CultureInfo cultureInfo)
        : base(cultureInfo)
    { }

    public static RkmNaturalStringComparer Default => DefaultComparer.Value;

    /// <summary>
    /// Compare calls this on both strings before splitting them into sections.
    /// </summary>
    protected override void PreProcessString(ref string str)
    {
        str = rkmValueRegex.Replace(str, ReplaceRkmToDouble);
    }

    private static string ReplaceRkmToDouble(Match match)
    {
        var matchValue = match.Value;
        if (Cache.TryGetValue(matchValue, out string cachedResult))
        {
            return cachedResult;
        }

        IDimValue dimValue = null;
        if (ElectricResistanceValue.TryParse(matchValue, ElectricResistanceUnit.Ohm, out var resistance))
        {
            dimValue = resistance;
        }
        else
        {
            if (ElectricCapacitanceValue.TryParse(matchValue, ElectricCapacitanceUnit.Farad, out var capacitance))
            {
                dimValue = capacitance;
            }
        }

        if (dimValue != null)
        {
            // The invariant culture writes '.', which the base class recognises as a fraction
            // separator.
            const string comparerFormatString = "0.000000000000000";
            var result = match.Groups[1].Value + dimValue.Value.ToString(comparerFormatString, CultureInfo.InvariantCulture) + match.Groups[6].Value;
            Cache[matchValue] = result;
            return result;
        }

        // A match that parses as neither kind of value is returned unchanged and is not cached.
        return matchValue;
    }
}
