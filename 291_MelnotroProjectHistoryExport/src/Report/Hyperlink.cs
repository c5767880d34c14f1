/*
 * Holds a link's address and its shown text, both fixed at construction, and hands them to the
 * host through the IHyperlink getter methods.
 */
using RT_Outputs;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A link's address and the text shown for it.</summary>
    public class Hyperlink : IHyperlink
    {
        public Hyperlink(string url, string displayText)
        {
            Url = url;
            DisplayText = displayText;
        }

        public string Url { get; }
        public string DisplayText { get; }

        public string GetURL() => Url;
        public string GetDisplayText() => DisplayText;
    }
}
