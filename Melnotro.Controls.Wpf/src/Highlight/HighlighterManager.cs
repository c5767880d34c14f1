using System.Collections.Generic;

namespace Melnotro.Controls.Wpf.Highlight
{
    /// <summary>
    /// The syntax highlighters by name (for example "VHDL_Dark": a language and a theme layout).
    /// This build ships no highlighter definitions, so the registry starts empty and editors show
    /// their text in one colour until one is added.
    /// </summary>
    public sealed class HighlighterManager
    {
        private HighlighterManager()
        {
        }

        public static HighlighterManager Instance { get; } = new HighlighterManager();

        public IDictionary<string, IHighlighter> Highlighters { get; } = new Dictionary<string, IHighlighter>();
    }
}
