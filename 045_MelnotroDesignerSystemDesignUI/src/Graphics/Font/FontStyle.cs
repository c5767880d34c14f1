/*
 * Holds a font description (family name, size, decorations and color) as a value-like object.
 * Equality and hashing cover all four properties, cloning is a memberwise copy, and ToString takes
 * its text from FontStyleExtension.
 */
using System.Windows.Media;

namespace Melnotro.Designer.SystemDesign.UI.Graphics.Font;

public class FontStyle : IEquatable<FontStyle>, ICloneable
{
    public FontStyle()
    {
    }

    public FontStyle(string familyName, double size)
    {
        Size = size;
        FamilyName = familyName;
    }

    /// <summary>
    /// Only Size is scaled: for example, a 10 point style with scale 1.5 gives 15 points, and the
    /// other properties are copied as is.
    /// </summary>
    public FontStyle(FontStyle style, double scale)
    {
        Size = style.Size * scale;
        Color = style.Color;
        FamilyName = style.FamilyName;
        Decorations = style.Decorations;
    }

    public double Size { get; set; }
    public string FamilyName { get; set; }
    public FontDecorationFlags Decorations { get; set; }
    public Color Color { get; set; }

    #region Equality

    public static bool operator ==(FontStyle l, FontStyle r)
    {
        var lIsNull = l is null;
        var rIsNull = r is null;
        if (lIsNull != rIsNull)
            return false;

        if (lIsNull)
            return true;

        // Size uses Equals rather than ==, so two NaN sizes still count as equal.
        return l.FamilyName == r.FamilyName && l.Decorations == r.Decorations &&
               l.Color == r.Color && l.Size.Equals(r.Size);
    }

    public static bool operator !=(FontStyle l, FontStyle r)
    {
        return !(l == r);
    }

    public override bool Equals(object obj)
    {
        return Equals(obj as FontStyle);
    }

    public bool Equals(FontStyle other)
    {
        return this == other;
    }

    public override int GetHashCode()
    {
        return FamilyName.GetHashCode() ^ Decorations.GetHashCode() ^ Size.GetHashCode() ^ Color.GetHashCode();
    }

    public FontStyle Clone()
    {
        // A shallow copy is enough here because every property is a value type or an immutable
        // string.
        return MemberwiseClone() as FontStyle;
    }

    object ICloneable.Clone()
    {
        return Clone();
    }

    #endregion

    public override string ToString()
    {
        return FontStyleExtension.FontStyleToString(this);
    }
}
