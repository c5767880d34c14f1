using System;
using System.Windows.Media;

namespace Melnotro.Controls.Wpf.Highlight.Adapters
{
    /// <summary>The formatted text of an editor block as a highlighter writes its colours into it.</summary>
    public class FormattedTextAdapter
    {
        public FormattedTextAdapter(FormattedText formattedText)
        {
            FormattedText = formattedText ?? throw new ArgumentNullException(nameof(formattedText));
        }

        public FormattedText FormattedText { get; }
    }
}
