/*
 * Pairs a link with the page region it covers, both fixed at construction; the host reads them
 * through the ILocatedHyperlink getters, with the region typed as IRectangleD.
 */
using RT_Outputs;

namespace Melnotro.ProjectHistory.Export.Report
{
    /// <summary>A hyperlink of a page and the region it covers.</summary>
    public class LocatedHyperlink : ILocatedHyperlink
    {
        public LocatedHyperlink(IHyperlink hyperlink, RectangleD region)
        {
            Hyperlink = hyperlink;
            Region = region;
        }

        public IHyperlink Hyperlink { get; }

        public RectangleD Region { get; }

        public IHyperlink GetHyperlink() => Hyperlink;

        public IRectangleD GetRegion() => Region;
    }
}
