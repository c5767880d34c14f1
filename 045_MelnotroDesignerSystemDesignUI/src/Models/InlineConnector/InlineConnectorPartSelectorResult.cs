using Melnotro.Designer.SystemDesign.Common.Contracts;

namespace Melnotro.Designer.SystemDesign.UI.Models.InlineConnector
{
    /// <summary>
    /// The male and female parts picked for an inline connector; valid once both are picked.
    /// </summary>
    public class InlineConnectorPartSelectorResult
    {
        public ComponentBrowserResult MalePart { get; set; }
        public ComponentBrowserResult FemalePart { get; set; }
        public bool IsValid => MalePart != null && FemalePart != null;
    }
}
