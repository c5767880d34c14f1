/*
 * Describes a named, numbered dash pattern preset. Helpers turn a dash array into comma-separated
 * invariant-culture text and back, and equality covers the id, name, system flag and pattern
 * array.
 */
using System.Globalization;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

public class LineDashPatternPreset : ICloneable
{
    public int Id { get; set; }
    public double[] DashPattern { get; set; }
    public string Name { get; set; }
    public bool IsSystem { get; set; }

    public static string DashPatternToString(double[] dashPattern)
    {
        if (dashPattern == null)
            return null;

        // The invariant culture keeps '.' as the decimal separator, so the ',' delimiter stays
        // unambiguous: for example, {4, 2.5} becomes "4,2.5", and an empty array becomes an empty
        // string.
        return string.Join(",", dashPattern.Select((d) => d.ToString(CultureInfo.InvariantCulture)));
    }

    /// <summary>
    /// Null, empty or blank input gives an empty array rather than null. Any part that is not a
    /// number makes double.Parse throw, and parsing uses the invariant culture.
    /// </summary>
    public static double[] DashPatternFromString(string dashPatternStr)
    {
        if (string.IsNullOrWhiteSpace(dashPatternStr))
            return [];

        return dashPatternStr.Split(',').Select((s) => double.Parse(s.Trim(), CultureInfo.InvariantCulture)).ToArray();
    }

    #region Equality

    public static bool operator ==(LineDashPatternPreset l, LineDashPatternPreset r)
    {
        var lIsNull = l is null;
        var rIsNull = r is null;
        if (lIsNull != rIsNull)
            return false;

        if (lIsNull)
            return true;

        if (l.Id != r.Id)
            return false;

        if (l.Name != r.Name)
            return false;

        if (l.IsSystem != r.IsSystem)
            return false;

        // Arrays are compared by reference here, so equal contents in two separate arrays do not
        // make presets equal.
        if (l.DashPattern != r.DashPattern)
            return false;

        return true;
    }

    public static bool operator !=(LineDashPatternPreset l, LineDashPatternPreset r)
    {
        return !(l == r);
    }

    public LineDashPatternPreset Clone()
    {
        // DashPattern is copied by reference, so the clone shares the array with the original and
        // still compares equal to it.
        var style = new LineDashPatternPreset
        {
            Id = Id,
            DashPattern = DashPattern,
            Name = Name,
            IsSystem = IsSystem
        };

        return style;
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    public override string ToString()
    {
        return Name;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as LineDashPatternPreset);
    }

    public bool Equals(LineDashPatternPreset other)
    {
        return this == other;
    }

    public override int GetHashCode()
    {
        int dashPatternHash = 0;
        if (DashPattern != null)
        {
            foreach (var item in DashPattern)
            {
                // XOR ignores element order and cancels pairs, so {4, 2} and {2, 4} hash alike and
                // {3, 3} contributes 0.
                dashPatternHash ^= item.GetHashCode();
            }
        }

        return Name.GetHashCode() ^ Id.GetHashCode() ^ IsSystem.GetHashCode() ^ dashPatternHash;
    }

    #endregion
}
