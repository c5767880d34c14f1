/*
 * Holds the neighbors found at each of a sub-line's two end junctions and exposes them as one
 * combined sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Har.Core.UDM.ExtraObjects
{
    public sealed class HarnessBundleSubLineContentNeighborhood
    {
        /// <summary>
        /// Each enumeration lists junction 1 neighbors first, then junction 2 neighbors. It reads
        /// the stored lists as they are at that moment, so changes to a list that was passed in
        /// show through.
        /// </summary>
        public IEnumerable<HarnessBundleSubLineContentNeighbor> EndJunctionsNeighbors => EndJunction1Neighbors.Concat(EndJunction2Neighbors);

        private IReadOnlyList<HarnessBundleSubLineContentNeighbor> EndJunction1Neighbors { get; }
        private IReadOnlyList<HarnessBundleSubLineContentNeighbor> EndJunction2Neighbors { get; }

        public HarnessBundleSubLineContentNeighborhood(IReadOnlyList<HarnessBundleSubLineContentNeighbor> endJunction1Neighbors, IReadOnlyList<HarnessBundleSubLineContentNeighbor> endJunction2Neighbors)
        {
            EndJunction1Neighbors = endJunction1Neighbors;
            EndJunction2Neighbors = endJunction2Neighbors;
        }
    }
}
