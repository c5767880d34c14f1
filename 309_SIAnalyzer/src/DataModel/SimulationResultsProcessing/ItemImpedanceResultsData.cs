using System.Collections.Generic;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    /// <summary>
    /// Holds item impedance results data
    /// </summary>
    public struct ItemImpedanceResultsData
    {
        /// <summary>
        /// Struct constructor 
        /// </summary>
        /// <param name="netId">The Ohmic net id of the item</param>
        /// <param name="netItemIndex">The item index in the net</param>
        /// <param name="impedanceResultIndices">The indices for the item's impedance results</param>
        public ItemImpedanceResultsData(string netId, int netItemIndex, List<int> impedanceResultIndices)
        {
            NetId = netId;
            NetItemIndex = netItemIndex;
            // The list is stored as given, not copied, so later changes by the caller show through
            // here. Copies of this struct also share that same list.
            ImpedanceResultIndices = impedanceResultIndices;
        }

        /// <summary>
        /// The Ohmic net id of the item
        /// </summary>
        public string NetId { get; }

        /// <summary>
        /// The item index in the net
        /// </summary>
        public int NetItemIndex { get; }

        /// <summary>
        /// The indices for the item's impedance results
        /// </summary>
        public List<int> ImpedanceResultIndices { get; }
    }
}
