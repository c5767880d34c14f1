using SIAnalyzer.Contracts.DataModel.Interfaces.Objects;

namespace SIAnalyzer.DataModel.SimulationResultsProcessing
{
    /// <summary>
    /// Holds item delay results data
    /// </summary>
    public struct ItemDelayResultsData
    {
        /// <summary>
        /// Struct constructor 
        /// </summary>
        /// <param name="netId">The Ohmic net id of the item</param>
        /// <param name="netItemIndex">The item index in the net</param>
        /// <param name="delayResult">The item delay result</param>
        public ItemDelayResultsData(string netId, int netItemIndex, NetItemDelayResult delayResult)
        {
            NetId = netId;
            NetItemIndex = netItemIndex;
            // The net id and item index only identify the item within its net. Nothing here checks
            // either value or the delay result.
            DelayResult = delayResult;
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
        /// The item delay result
        /// </summary>
        public NetItemDelayResult DelayResult { get; }
    }
}
