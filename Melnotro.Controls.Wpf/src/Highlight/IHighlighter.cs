using Melnotro.Controls.Wpf.Highlight.Adapters;

namespace Melnotro.Controls.Wpf.Highlight
{
    /// <summary>Colours the syntax of a piece of text in the formatted text that draws it.</summary>
    public interface IHighlighter
    {
        void Highlight(string text, FormattedTextAdapter target);
    }
}
