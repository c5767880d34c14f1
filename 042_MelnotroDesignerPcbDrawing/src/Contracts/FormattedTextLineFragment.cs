// The drawing designer's own line of laid out text, which no file of the tree held: written from its callers in this part.
using System.Windows;

namespace Melnotro.Designer.PcbDrawing.Contracts
{
    public class FormattedTextLineFragment
    {
        public FormattedTextLineFragment(int textStartIndex, int textLength, Size size)
        {
            TextStartIndex = textStartIndex;
            TextLength = textLength;
            Size = size;
        }

        public int TextStartIndex { get; }

        public int TextLength { get; }

        public Size Size { get; }
    }
}
