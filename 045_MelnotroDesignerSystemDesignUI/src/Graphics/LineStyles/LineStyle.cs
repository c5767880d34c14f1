/*
 * Describes how a line is drawn (thickness, dash pattern, color and optional preset ids). It
 * supports scaling, value equality, and a clone that duplicates the pattern array.
 */
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

public class LineStyle : IEquatable<LineStyle>, ICloneable
{
    public LineStyle()
    {
    }

    public LineStyle(LineStyle style, double scale)
    {
        // For example, thickness 2 with pattern {4, 2} at scale 1.5 gives 3 and {6, 3}. Color and
        // preset ids are copied unscaled, and a null pattern stays null.
        DashPattern = style.DashPattern?.Select(x => x * scale).ToArray();
        Thickness = style.Thickness * scale;
        Color = style.Color;
        ThicknessPresetId = style.ThicknessPresetId;
        DashPatternPresetId = style.DashPatternPresetId;
    }

    public int? ThicknessPresetId { get; set; }
    public int? DashPatternPresetId { get; set; }
    public double Thickness { get; set; }
    public double[] DashPattern { get; set; }
    public Color Color { get; set; }

    #region Equality

    public static bool operator ==(LineStyle l, LineStyle r)
    {
        var lIsNull = l is null;
        var rIsNull = r is null;
        if (lIsNull != rIsNull)
            return false;

        if (lIsNull)
            return true;

        if (l.Thickness != r.Thickness)
            return false;

        if (l.ThicknessPresetId != r.ThicknessPresetId)
            return false;

        if (l.DashPatternPresetId != r.DashPatternPresetId)
            return false;

        // Patterns match when they are the same reference (including both null) or both non-null
        // with equal elements; null and an empty array do not match.
        if (l.DashPattern != r.DashPattern &&
            (l.DashPattern == null || r.DashPattern == null || !l.DashPattern.SequenceEqual(r.DashPattern)))
            return false;

        if (!l.Color.Equals(r.Color))
            return false;

        return true;
    }

    public static bool operator !=(LineStyle l, LineStyle r)
    {
        return !(l == r);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as LineStyle);
    }

    public bool Equals(LineStyle other)
    {
        return this == other;
    }

    public override int GetHashCode()
    {
        int dashPatternHash = 0;
        if (DashPattern != null)
        {
            // Seeding with the length separates patterns of different lengths. Preset ids are left
            // out of the hash, and equal styles still get equal hashes.
            dashPatternHash = DashPattern.Length.GetHashCode();
            foreach (var item in DashPattern)
            {
                dashPatternHash ^= item.GetHashCode();
            }
        }


        return Thickness.GetHashCode() ^ Color.GetHashCode() ^ dashPatternHash;
    }

    public LineStyle Clone()
    {
        var style = MemberwiseClone() as LineStyle;

        // Copying the array keeps edits to the clone's pattern from reaching the original.
        style.DashPattern = style.DashPattern?.ToArray();

        return style;
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    #endregion
}
