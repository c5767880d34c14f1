/*
 * Defines equality for FontProperties: two fonts match when name, bold and italic all match, and
 * two nulls are equal.
 */
using System.Collections.Generic;

namespace Melnotro.Dxf.Fonts
{
    internal class FontComparer : IEqualityComparer<FontProperties>
    {
        public bool Equals(FontProperties x, FontProperties y)
        {
            if (x == null)
            {
                return y == null;
            }

            if (y == null)
            {
                return false;
            }

            // The comparison is ordinal, so "Arial" and "arial" are different fonts.
            if (string.CompareOrdinal(x.Name, y.Name) != 0)
            {
                return false;
            }

            return x.IsBold == y.IsBold && x.IsItalic == y.IsItalic;
        }

        public int GetHashCode(FontProperties obj)
        {
            return obj.Name.GetHashCode() ^ obj.IsBold.GetHashCode() ^ obj.IsItalic.GetHashCode();
        }
    }
}
