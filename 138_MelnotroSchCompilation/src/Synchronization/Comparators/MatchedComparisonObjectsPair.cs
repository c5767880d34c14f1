/*
 * Holds the source and destination comparison objects that a comparator paired; both references
 * are fixed at construction.
 */
namespace Melnotro.Sch.Compilation.Synchronization.Comparators
{
    public class MatchedComparisonObjectsPair
    {
        public MatchedComparisonObjectsPair(ComparisonObject srcObject, ComparisonObject dstObject)
        {
            SrcObject = srcObject;
            DstObject = dstObject;
        }

        public ComparisonObject SrcObject { get; }

        public ComparisonObject DstObject { get; }
    }
}
