/*
 * Sorts scopes for display: null first, then by name in a case-insensitive natural order, and only
 * then by ScopeType. Names are compared by CompareNames, which walks both strings together and
 * treats each run of digits as a number instead of as characters.
 */
using ConstraintsManager.Contracts.DataModels.Scopes;

namespace ConstraintsManager.Contracts.DataModels.Comparers;

/// <summary>
/// Orders scopes by name, a to z without case (numbers in names by their value), then by kind.
/// </summary>
public sealed class ScopeDataComparer : IComparer<IScopeData>
{
    public int Compare(IScopeData x, IScopeData y)
    {
        if (ReferenceEquals(x, y))
        {
            return 0;
        }

        // Null sorts before any scope.
        if (x is null)
        {
            return -1;
        }

        if (y is null)
        {
            return 1;
        }

        // A null name is compared as empty, so it sorts together with empty names.
        var byName = CompareNames(x.Name ?? string.Empty, y.Name ?? string.Empty);
        // Names that compare equal fall back to the enum order of ScopeType.
        return byName != 0 ? byName : x.ScopeType.CompareTo(y.ScopeType);
    }

    /// <summary>
    /// Runs of digits compare by their value, other characters without case ("Net2" before "Net10").
    /// </summary>
    private static int CompareNames(string x, string y)
    {
        int i = 0, j = 0;
        while (i < x.Length && j < y.Length)
        {
            if (char.IsDigit(x[i]) && char.IsDigit(y[j]))
            {
                var startX = i;
                var startY = j;
                while (i < x.Length && char.IsDigit(x[i])) i++;
                while (j < y.Length && char.IsDigit(y[j])) j++;
                // Leading zeros are trimmed, so a longer remaining number is larger and equal
                // lengths compare digit by digit. Example: "Net2" against "Net10" matches N, e and
                // t, then compares "2" with "10", which has more digits, giving -1.
                var numberX = x.Substring(startX, i - startX).TrimStart('0');
                var numberY = y.Substring(startY, j - startY).TrimStart('0');
                var byLength = numberX.Length.CompareTo(numberY.Length);
                if (byLength != 0)
                {
                    return byLength;
                }

                var byDigits = string.CompareOrdinal(numberX, numberY);
                if (byDigits != 0)
                {
                    return byDigits;
                }
            }
            else
            {
                var byChar = char.ToUpperInvariant(x[i]).CompareTo(char.ToUpperInvariant(y[j]));
                if (byChar != 0)
                {
                    return byChar;
                }

                i++;
                j++;
            }
        }

        // When one name runs out, the shorter remainder sorts first: "Net" before "Net1". "Net07"
        // and "Net7" compare as 0 here, so ScopeType decides.
        return (x.Length - i).CompareTo(y.Length - j);
    }
}
