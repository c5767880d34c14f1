using Melnotro.ProjectHistory.Export.Report;

namespace Melnotro.ProjectHistory.Export.MultipartText
{
    /// <summary>A run of text that links to an address: the page gets a hyperlink region over it.</summary>
    public class HyperlinkPart : TextPart
    {
        public HyperlinkPart(string url, string text, TextDrawSettings settings) : base(text, settings)
        {
            Url = url;
        }

        public string Url { get; }
    }
}
