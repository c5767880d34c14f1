// The drawing designer's own text layout cache, which the designer hands its parts through composition: written from its
// callers in this part.
using System.Windows.Media;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public interface ITextCachingService
    {
        /// <summary>
        /// The text laid out in lines no wider than the width given (unbounded when null).
        /// </summary>
        IFormattedText GetFormattedText(string text, FontStyle font, Color color, HorizontalAlignment horizontalAlignment,
            double? maxTextWidth, double? maxTextHeight = null);
    }
}
