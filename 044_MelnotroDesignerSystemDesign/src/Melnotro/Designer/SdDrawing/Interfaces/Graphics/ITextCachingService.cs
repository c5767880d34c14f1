// The layout of texts, kept while their text, font, colour and bounds stay the same, which no file of the tree held: written from its callers.
using System.Windows.Media;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    public interface ITextCachingService
    {
        /// <summary>
        /// The text laid out in lines no wider than maxTextWidth and no higher than maxTextHeight (unbounded when null).
        /// </summary>
        IFormattedText GetFormattedText(string text, FontStyle font, Color color, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
            double? maxTextWidth = null, double? maxTextHeight = null);
    }
}
