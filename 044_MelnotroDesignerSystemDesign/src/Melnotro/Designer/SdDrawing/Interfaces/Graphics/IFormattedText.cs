// A text laid out in lines, which no file of the tree held: written from its callers.
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
{
    public interface IFormattedText
    {
        double Width { get; }

        double Height { get; }

        /// <summary>
        /// The lines the text was broken into, each as a range of the text and its size.
        /// </summary>
        IEnumerable<FormattedTextLineFragment> FormattedLines { get; }

        /// <summary>
        /// Draws the text with its top-left corner at the origin, or its bottom-left corner when fromBottom is set.
        /// </summary>
        void DrawOnScreen(DrawingContext drawingContext, Point origin, bool fromBottom);
    }
}
