using System.Windows;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Highlight
{
    /// <summary>
    /// One block of a highlighting editor's text: the characters from <see cref="CharStartIndex"/> to
    /// <see cref="CharEndIndex"/> (both included) on lines <see cref="LineStartIndex"/> to
    /// <see cref="LineEndIndex"/>, drawn at the height of its first line.
    /// </summary>
    public class InnerTextBlock
    {
        public InnerTextBlock(int charStartIndex, int charEndIndex, int lineStartIndex, int lineEndIndex, double lineHeight)
        {
            CharStartIndex = charStartIndex;
            CharEndIndex = charEndIndex;
            LineStartIndex = lineStartIndex;
            LineEndIndex = lineEndIndex;
            Position = new Point(0, lineStartIndex * lineHeight);
        }

        public int CharStartIndex { get; }

        public int CharEndIndex { get; }

        public int LineStartIndex { get; }

        public int LineEndIndex { get; }

        /// <summary>Where the block is drawn: at its first line, lines being the line height apart.</summary>
        public Point Position { get; }

        /// <summary>Whether the block holds the end of the text.</summary>
        public bool IsLast { get; set; }

        public string RawText { get; set; }

        public FormattedText FormattedText { get; set; }

        public FormattedText LineNumbers { get; set; }

        /// <summary>The block's characters of <paramref name="text"/>; for "abcdef" and chars 1 to 3, "bcd".</summary>
        public string GetSubString(string text)
        {
            return text.Substring(CharStartIndex, CharEndIndex - CharStartIndex + 1);
        }
    }
}
