/*
 * Pairs a two-way comparer with its document changes; RevisionInfo is assigned after construction.
 */
using CollaborativeEditing.Interfaces.Compare;
using CollaborativeEditing.Interfaces.VCS;
using RT_Comparison.Interfaces;

namespace CollaborativeEditing.Models.Comparison
{
    /// <summary>
    /// Class combines <see cref="ICMP_PCBComparer"/> and result as <see cref="ICMP_DocumentChanges"/>
    /// </summary>
    public class TwoWayCompareResult : ITwoWayCompareResult
    {
        public ICMP_DocumentChanges Changes { get; }
        public ICMP_PCBComparer Comparer { get; }
        public IRevisionInfo RevisionInfo { get; set; }

        /// <summary>
        /// Unlike the three-way result, it does not query the comparer; the caller supplies the
        /// changes.
        /// </summary>
        public TwoWayCompareResult(ICMP_PCBComparer comparer, ICMP_DocumentChanges documentChanges)
        {
            Comparer = comparer;
            Changes = documentChanges;
        }
    }
}
