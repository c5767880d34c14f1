/*
 * Orders strings by splitting both into alternating runs. Digit runs compare by parsed value and
 * other runs by invariant-culture text, with optional case-insensitivity. The two shared instances
 * are created lazily on first use.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Melnotro.BOM;

/*Used for numeric sorting*/
public sealed class BomStringComparer : IComparer<string>, IEqualityComparer<string>
{
    private readonly CultureInfo cultureInfo = CultureInfo.InvariantCulture;
    private CompareOptions compareOptions;

    public BomStringComparer() { }

    private static readonly Lazy<BomStringComparer> DefaultComparer = new(() => new BomStringComparer());
    public static BomStringComparer Default => DefaultComparer.Value;

    /// <summary>
    /// The private compareOptions is set through the object initializer. It only affects the text
    /// comparison, not Equals or GetHashCode.
    /// </summary>
    private static readonly Lazy<BomStringComparer> DefaultComparerIgnoreCase = new(() => new BomStringComparer
    {
        compareOptions = CompareOptions.IgnoreCase
    });
    public static BomStringComparer DefaultIgnoreCase => DefaultComparerIgnoreCase.Value;

    public int Compare(string x, string y)
    {
        // Same reference or both null
        if (ReferenceEquals(x, y)) return 0;
        if (x == y) return 0;
        if (x == null) return -1;
        if (y == null) return 1;

        var xi = 0;
        var yi = 0;

        while (xi < x.Length && yi < y.Length)
        {
            var xDigit = char.IsDigit(x[xi]);
            var yDigit = char.IsDigit(y[yi]);

            // The first character always joins the run. The run then extends while IsDigitOrDot
            // gives the same answer that IsDigit gave for that first character.
            var xStart = xi++;
            var yStart = yi++;

            while (xi < x.Length && x[xi].IsDigitOrDot() == xDigit)
            {
                xi++;
            }

            while (yi < y.Length && y[yi].IsDigitOrDot() == yDigit)
            {
                yi++;
            }

            var xLength = xi - xStart;
            var yLength = yi - yStart;

            // If either run does not start with a digit, or either fails to parse, the pair falls
            // through to the text comparison below.
            if (xDigit & yDigit)
            {
                var xSubstring = x.Substring(xStart, xLength);
                var ySubstring = y.Substring(yStart, yLength);

                // Both runs must parse as invariant numbers with an optional decimal point. For
                // example, "R10" against "R9" reaches 10 against 9 and returns 1, where a plain
                // text order would put R10 first.
                if (double.TryParse(xSubstring, NumberStyles.AllowDecimalPoint, cultureInfo, out var xDouble) &&
                    double.TryParse(ySubstring, NumberStyles.AllowDecimalPoint, cultureInfo, out var yDouble))
                {
                    var compare = xDouble > yDouble ? 1 : xDouble < yDouble ? -1 : 0;
                    // Numerically equal runs such as "01" and "1" count as equal and skip the text
                    // comparison.
                    if (compare == 0) continue;

                    return compare;
                }
            }

            // Standard comparing
            var result = cultureInfo.CompareInfo.Compare(x, xStart, xLength, y, yStart, yLength, compareOptions);
            if (result != 0)
            {
                return result;
            }
        }

        // When all paired runs are equal, the string with characters left over sorts after.
        if (xi < x.Length)
            return 1;
        if (yi < y.Length)
            return -1;

        return 0;
    }

    public bool Equals(string x, string y) => StringComparer.OrdinalIgnoreCase.Equals(x, y);
    public int GetHashCode(string obj) => StringComparer.OrdinalIgnoreCase.GetHashCode(obj);
}
