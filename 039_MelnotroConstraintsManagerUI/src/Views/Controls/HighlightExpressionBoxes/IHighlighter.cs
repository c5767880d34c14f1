/*
 * Highlights formatted text, taking and returning an integer block code.
 */
using System.Windows.Media;

namespace Melnotro.ConstraintsManager.UI.Views.Controls.HighlightExpressionBoxes
{
    public interface IHighlighter
    {
        int Highlight(FormattedText text, int previousBlockCode);
    }
}
