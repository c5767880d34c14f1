/*
 * GetFormattedText turns a text request into a cache key and returns the layout stored for it,
 * building a TextLayout only on a miss. The layout splits the text into lines once, in its
 * constructor, and afterwards only reads them for its size, its line fragments and DrawOnScreen.
 * All callers share one cache, guarded by a lock. It holds at most CacheSize layouts before it is
 * emptied whole.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Melnotro.Designer.SdDrawing.Interfaces.Graphics;
using Melnotro.Designer.SystemDesign.GraphicalObjects.Rendering;
using Melnotro.Designer.SystemDesign.UI.Graphics.Font;
using FontStyle = Melnotro.Designer.SystemDesign.UI.Graphics.Font.FontStyle;
using HorizontalAlignment = Melnotro.Designer.SystemDesign.GraphicalObjects.Implementation.Alignment.HorizontalAlignment;

namespace Melnotro.Designer.SdDrawing.Implementation.Graphics
{
    // The layouts of the drawing's texts, kept while their text, font, colour, alignment and bounds stay the same,
    // which no file of the tree held: written from its callers (the screen, PDF and geometry drawing contexts, the
    // renderers and editors that measure texts). A text breaks at its line breaks and, given a width, between words;
    // given a height, the lines past it are left out (the first always stays).
    [Export(typeof(ITextCachingService))]
    public class TextCachingService : ITextCachingService
    {
        // The layouts kept at most; the cache starts again when it is full.
        private const int CacheSize = 4096;
        /// <summary>
        /// Two requests share a layout only when all six parts of the key match, the optional width
        /// and height included.
        /// </summary>
        private readonly Dictionary<(string, FontStyle, Color, HorizontalAlignment, double?, double?), IFormattedText> cache = new();

        public IFormattedText GetFormattedText(string text, FontStyle font, Color color, HorizontalAlignment horizontalAlignment = HorizontalAlignment.Left,
            double? maxTextWidth = null, double? maxTextHeight = null)
        {
            // A null font, or one without a family name, falls back to the default family and size
            // whatever else it set. Every such request therefore shares one key.
            font = font?.FamilyName == null ? new FontStyle(RenderingDefaults.DefaultFontFamily, RenderingDefaults.DefaultFontSize) : font.Clone();
            var key = (text ?? string.Empty, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);
            lock (cache)
            {
                if (!cache.TryGetValue(key, out var formattedText))
                {
                    // At CacheSize entries the whole cache is dropped rather than one entry. The
                    // 4097th distinct request finds it empty and starts it again with one layout.
                    if (cache.Count >= CacheSize)
                        cache.Clear();
                    cache[key] = formattedText = new TextLayout(key.Item1, font, color, horizontalAlignment, maxTextWidth, maxTextHeight);
                }

                return formattedText;
            }
        }

        private sealed class TextLayout : IFormattedText
        {
            private readonly List<(FormattedTextLineFragment Fragment, FormattedText Text)> lines = new();
            private readonly HorizontalAlignment alignment;
            private readonly double? maxTextWidth;

            public TextLayout(string text, FontStyle font, Color color, HorizontalAlignment alignment, double? maxTextWidth, double? maxTextHeight)
            {
                this.alignment = alignment;
                this.maxTextWidth = maxTextWidth;
                var typeface = new Typeface(new FontFamily(font.FamilyName),
                    (font.Decorations & FontDecorationFlags.Italic) != 0 ? FontStyles.Italic : FontStyles.Normal,
                    (font.Decorations & FontDecorationFlags.Bold) != 0 ? FontWeights.Bold : FontWeights.Normal,
                    FontStretches.Normal);
                var brush = new SolidColorBrush(color);
                brush.Freeze();
                // An empty line is measured as a single space so it still gets a line's height.
                // AddLine then sets its width to 0.
                FormattedText Format(int start, int length)
                {
                    var formatted = new FormattedText(length == 0 ? " " : text.Substring(start, length), CultureInfo.InvariantCulture,
                        FlowDirection.LeftToRight, typeface, font.Size, brush, 1.0);
                    var decorations = new TextDecorationCollection();
                    if ((font.Decorations & FontDecorationFlags.Underline) != 0)
                        decorations.Add(TextDecorations.Underline);
                    if ((font.Decorations & FontDecorationFlags.StrikeOut) != 0)
                        decorations.Add(TextDecorations.Strikethrough);
                    formatted.SetTextDecorations(decorations);
                    return formatted;
                }

                void AddLine(int start, int length)
                {
                    var formatted = Format(start, length);
                    var size = new Size(length == 0 ? 0 : formatted.Width, formatted.Height);
                    if (lines.Count == 0 || maxTextHeight == null || Height + size.Height <= maxTextHeight.Value)
                        lines.Add((new FormattedTextLineFragment(start, length, size), formatted));
                }

                int paragraphStart = 0;
                // Splitting on '\n' and trimming '\r' handles both line-break styles.
                // paragraphStart advances by the untrimmed length plus one, so fragment starts
                // index the original text.
                foreach (string paragraph in text.Split('\n'))
                {
                    string content = paragraph.TrimEnd('\r');
                    int lineStart = paragraphStart;
                    int lineEnd = lineStart;
                    // Words are taken while the line stays within the width; a word wider than it stands alone.
                    for (int position = 0; position <= content.Length; position++)
                    {
                        // A break is considered at each space and at the paragraph's end, where
                        // position equals the length.
                        if (position < content.Length && content[position] != ' ')
                            continue;
                        int wordEnd = paragraphStart + position;
                        // The line from lineStart to this word's end is measured. If it is too
                        // wide and already holds a word, the line up to the previous word end is
                        // kept, and the next line starts past the space there. Example: with "aa
                        // bb cc" and a width that fits "aa bb" but not "aa bb cc", reaching the
                        // end makes "aa bb" one line and leaves "cc" for the next.
                        if (maxTextWidth.HasValue && lineEnd > lineStart && Format(lineStart, wordEnd - lineStart).Width > maxTextWidth.Value)
                        {
                            AddLine(lineStart, lineEnd - lineStart);
                            lineStart = lineEnd + 1;
                        }

                        lineEnd = wordEnd;
                    }

                    // The rest of the paragraph becomes its last line, so an empty paragraph still
                    // yields an empty line.
                    AddLine(lineStart, System.Math.Max(0, paragraphStart + content.Length - lineStart));
                    paragraphStart += paragraph.Length + 1;
                }
            }

            /// <summary>
            /// Width is that of the widest line, and 0 when there are none.
            /// </summary>
            public double Width => lines.Select(line => line.Fragment.Size.Width).DefaultIfEmpty().Max();

            public double Height => lines.Sum(line => line.Fragment.Size.Height);

            public IEnumerable<FormattedTextLineFragment> FormattedLines => lines.Select(line => line.Fragment);

            /// <summary>
            /// Each line aligned within the width it was laid out in, or about the origin without one.
            /// </summary>
            public void DrawOnScreen(DrawingContext drawingContext, Point origin, bool fromBottom)
            {
                // fromBottom treats origin as the bottom edge, so drawing starts Height above it.
                double y = fromBottom ? origin.Y - Height : origin.Y;
                double box = maxTextWidth ?? 0;
                // share is the fraction of the spare width placed left of a line. For Center, a
                // 100-wide box and a 60-wide line, the line starts 20 right of origin. Without
                // maxTextWidth the box is 0, so centred lines straddle origin.X and right-aligned
                // lines end at it.
                double share = alignment == HorizontalAlignment.Center ? 0.5 : alignment == HorizontalAlignment.Right ? 1 : 0;
                foreach (var (fragment, text) in lines)
                {
                    drawingContext.DrawText(text, new Point(origin.X + (box - fragment.Size.Width) * share, y));
                    y += fragment.Size.Height;
                }
            }
        }
    }
}
