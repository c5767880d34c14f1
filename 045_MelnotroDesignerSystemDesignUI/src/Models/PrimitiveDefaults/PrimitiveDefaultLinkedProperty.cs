using Melnotro.Designer.SystemDesign.UI.Graphics.Font;

namespace Melnotro.Designer.SystemDesign.UI.Models.PrimitiveDefaults
{
    /// <summary>
    /// A text shown beside an item (its designator): the pattern it is made from and its font.
    /// </summary>
    public class PrimitiveDefaultLinkedProperty
    {
        public string Pattern { get; set; }
        public FontStyle FontStyle { get; set; } = new FontStyle();

        public bool IsVisible { get; set; }

        public PrimitiveDefaultLinkedProperty Clone()
        {
            return new PrimitiveDefaultLinkedProperty { Pattern = Pattern, FontStyle = FontStyle?.Clone(), IsVisible = IsVisible };
        }
    }
}
