// The drawing designer's own font style, which no file of the tree held: written from its callers in this part.
namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class FontStyle
    {
        public string FamilyName { get; set; } = "Arial";

        /// <summary>
        /// The font's size in points.
        /// </summary>
        public double Size { get; set; } = 10;

        public FontDecorationFlags Decorations { get; set; }

        public bool IsBold() => (Decorations & FontDecorationFlags.Bold) != 0;

        public bool IsItalic() => (Decorations & FontDecorationFlags.Italic) != 0;
    }
}
