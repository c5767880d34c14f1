/*
 * Describes a named, numbered line thickness preset, with value equality over all four of its
 * properties and a copy method.
 */
namespace Melnotro.Designer.SystemDesign.UI.Graphics.LineStyles;

public class LineThicknessPreset
{
    public int Id { get; set; }
    public double Thickness { get; set; }
    public string Name { get; set; }
    public bool IsSystem { get; set; }

    #region Equality

    public static bool operator ==(LineThicknessPreset l, LineThicknessPreset r)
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

        // Thickness uses Equals rather than !=, so two NaN thicknesses still count as equal.
        if (!l.Thickness.Equals(r.Thickness))
            return false;

        return true;
    }

    public static bool operator !=(LineThicknessPreset l, LineThicknessPreset r)
    {
        return !(l == r);
    }

    public LineThicknessPreset Clone()
    {
        // Every property is a value type or an immutable string, so this field-by-field copy is
        // fully independent of the original.
        var style = new LineThicknessPreset
        {
            Id = Id,
            Thickness = Thickness,
            Name = Name,
            IsSystem = IsSystem
        };

        return style;
    }

    public override string ToString()
    {
        return Name;
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as LineThicknessPreset);
    }

    public bool Equals(LineThicknessPreset other)
    {
        return this == other;
    }

    public override int GetHashCode()
    {
        // Hashes the same four properties the equality operator compares, so equal presets hash
        // alike.
        return Name.GetHashCode() ^ Id.GetHashCode() ^ IsSystem.GetHashCode() ^ Thickness.GetHashCode();
    }

    #endregion
}
