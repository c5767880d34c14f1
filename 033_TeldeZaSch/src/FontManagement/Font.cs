/*
 * Plain holder for one font's size, rotation, style flags and face name, filled by FontManager
 * from the schematic font spec.
 */
#nullable enable

namespace TeldeZa.Sch.FontManagement
{
    internal class Font
    {
        public int Size { get; set; }
        public int Rotation { get; set; }
        public bool Underline { get; set; }
        public bool Italic { get; set; }
        public bool Bold { get; set; }
        public bool Strikeout { get; set; }
        public string? FontName { get; set; }
    }
}
