/*
 * Reports whether a character is one of the Unicode directional marks U+200E–U+200F or one of the
 * embedding or override controls U+202A–U+202E.
 */
namespace Melnotro.Designer.Mechatronic
{
    public static class CharUtils
    {
        public static bool IsBidirectionalControlChar(char c)
        {
            if (c < 0x200E || c > 0x200F && c < 0x202A || c > 0x202E)
            {
                return false;
            }

            return ((c == 0x200E) || (c == 0x200F) || (c == 0x202A) || (c == 0x202B) || 
                    (c == 0x202C) || (c == 0x202D) || (c == 0x202E));
        }
    }
}
