/*
 * An image description that also carries the probe it shows; the implicit base constructor still
 * assigns a new Id, while Description stays unset.
 */
using PDNAnalyzer.Contracts.DataModel.Reporting;
using PDNAnalyzer.DataModel.Reporting;

namespace PDNAnalyzer.DataModel.Reporting.HtmlExport
{
    public class ProbeImageDescription : ImageDescription
    {
        public ProbeImageDescription(IProbeDescription probeDescription)
        {
            ProbeDescription = probeDescription;
        }
        public IProbeDescription ProbeDescription { get; set; }
    }
}
