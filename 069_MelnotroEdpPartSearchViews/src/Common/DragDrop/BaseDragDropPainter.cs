/*
 * Shared drawing setup for drag images: one typeface, a white background, black text and fixed box
 * sizes. CreateText builds a single line of text that is cut to fit a 200 by 22 box. Subclasses
 * such as DatasheetsDragDropPainter stack these lines and render them.
 */
using System.Globalization;
using Media = System.Windows.Media;

namespace Melnotro.Edp.PartSearch.Views.Common.DragDrop
{
    internal abstract class BaseDragDropPainter
    {
        protected static readonly Media.Typeface Typeface = new Media.Typeface(new Media.FontFamily("Segoe UI"), System.Windows.FontStyles.Normal, System.Windows.FontWeights.Normal, new System.Windows.FontStretch());
        protected static readonly Media.Brush Background = Media.Brushes.White;
        protected static readonly Media.Brush Foreground = Media.Brushes.Black;

        protected const double TextWidth = 200;
        protected const double TextHeight = 22;
        protected const double FontSize = 11;
        protected const double TextMargin = 2;

        /// <summary>
        /// Text wider than TextWidth is cut at a character and ends in an ellipsis, so every label
        /// stays inside one TextWidth by TextHeight cell.
        /// </summary>
        protected Media.FormattedText CreateText(string text)
        {
            return new Media.FormattedText(text, CultureInfo.CurrentCulture, System.Windows.FlowDirection.LeftToRight, Typeface, FontSize, Foreground)
            {
                Trimming = System.Windows.TextTrimming.CharacterEllipsis,
                MaxTextWidth = TextWidth,
                MaxTextHeight = TextHeight
            };
        }
    }
}
