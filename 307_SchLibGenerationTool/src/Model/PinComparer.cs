/*
 * Orders pins by a named property: position by default, designators number-aware, and any other
 * public Pin property read via reflection. The static overload is the core used by
 * PinSortingProvider for each sort key; the IComparer instance method sorts by position alone.
 */
using System.Reflection;
using SchLibGenerationTool.Common;

namespace SchLibGenerationTool.Model;

class PinComparer : IComparer<Pin>
{
    public static int Compare(
        Pin? x,
        Pin? y,
        string? propertyName)
    {
        // When CompareHelper.TryCompare settles the pair on its own, its result is used unchanged.
        if (CompareHelper.TryCompare(x, y, out int result))
        {
            return result;
        }

        if (string.IsNullOrEmpty(propertyName) || propertyName == nameof(x.Position))
        {
            return x!.Position.CompareTo(y!.Position);
        }

        if (propertyName == nameof(x.Designator))
        {
            return CompareDesignator(x!, y!);
        }

        // Unknown property names fall through to ordering by position.
        var prop = typeof(Pin).GetProperty(propertyName);
        if (prop != null)
        {
            var xValue = prop.GetValue(x);
            var yValue = prop.GetValue(y);
            if (CompareHelper.TryCompare(xValue, yValue, out result))
            {
                return result;
            }

            // Values TryCompare cannot settle are compared through their string forms.
            return CompareFirstAsNumber(xValue!.ToString()!, yValue!.ToString()!);
        }

        return x!.Position.CompareTo(y!.Position);
    }

    private static int CompareDesignator(Pin x, Pin y)
    {
        return CompareFirstAsNumber(
               x!.Designator!,
               y!.Designator!);
    }

    /// <summary>
    /// Numbers sort before text and by value; text sorts naturally. Examples: "7" vs "12" gives -1;
    /// "A1" vs "5" gives 1; "A1" vs "B2" uses the natural string comparison; "007" vs "7" gives 0.
    /// </summary>
    public static int CompareFirstAsNumber(string x, string y)
    {
        var xSuccess = 0;
        var ySuccess = 0;

        if (!string.IsNullOrEmpty(x))
        {
            int.TryParse(x, out xSuccess);
        }

        if (!string.IsNullOrEmpty(y))
        {
            int.TryParse(y, out ySuccess);
        }

        if (xSuccess == ySuccess)
        {
            // A parsed zero cannot be told apart from a failed parse, so "0" is ordered like text.
            if (xSuccess == 0)
            {
                return CompareHelper.StringCompareNatural(x, y);
            }

            return 0;
        }

        if (xSuccess == 0)
        {
            return 1;
        }
        if (ySuccess == 0)
        {
            return -1;
        }

        return xSuccess.CompareTo(ySuccess);
    }

    public int Compare(Pin? x, Pin? y)
    {
        return Compare(x, y, null);
    }
}
