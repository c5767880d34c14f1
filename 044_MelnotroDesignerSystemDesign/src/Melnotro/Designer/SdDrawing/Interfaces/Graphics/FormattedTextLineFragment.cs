// One line of a laid out text, which no file of the tree held: written from its callers.
using System.Windows;

namespace Melnotro.Designer.SdDrawing.Interfaces.Graphics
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
