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

        /// <summary>Whether the text shows the property's name before its value.</summary>
        public bool ShowPropertyName { get; set; }

        /// <summary>Whether the value follows the item (locked) rather than being edited on its own.</summary>
        public bool LockPropertyValue { get; set; }

        public PrimitiveDefaultLinkedProperty Clone()
        {
            return new PrimitiveDefaultLinkedProperty { Pattern = Pattern, FontStyle = FontStyle?.Clone(), IsVisible = IsVisible, ShowPropertyName = ShowPropertyName, LockPropertyValue = LockPropertyValue };
        }
    }
}
