using System.Globalization;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SystemDesign.GraphicalObjects.Helpers
{
    // The size a text takes in a font, which no file of the tree held: written from its caller (a linked property's
    // label measures its text so).
    public static class TextHelper
    {
        /// <summary>
        /// The width and height of the text laid out on one line in the font (its family, size, bold and italic).
        /// </summary>
        public static Size GetSize(string text, FontStyle font)
        {
            var typeface = new Typeface(
                new FontFamily(font.FamilyName),
                (font.Decorations & FontDecorationFlags.Italic) != 0 ? FontStyles.Italic : FontStyles.Normal,
                (font.Decorations & FontDecorationFlags.Bold) != 0 ? FontWeights.Bold : FontWeights.Normal,
                FontStretches.Normal);
            var formattedText = new FormattedText(text ?? string.Empty, CultureInfo.InvariantCulture, FlowDirection.LeftToRight,
                typeface, font.Size, Brushes.Black, 1.0);
            return new Size(formattedText.WidthIncludingTrailingWhitespace, formattedText.Height);
        }
    }
}
