/*
 * Pairs a geometry segment with a net's change container and a kind of change.
 */
using RT_Comparison.Interfaces;
using TeldeZa.Geometry;

namespace TeldeZa.Contracts.Report
{
    public class AdditionalLine
    {
        public Segment Line { get; set; }

        public IChangesContainer Net {get; set; }

        public TCMP_ChangesKind ChangesKind { get; set; }
    }
}
