/*
 * Collects the net and component pin results of one power network, plus a settable power
 * consumption figure, and derives an overall pass flag from those results.
 */
using System.Collections.Generic;
using System.Linq;

using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel
{
    class NetworkResultDataModel : INetworkResultDataModel
    {
        private IList<INetResultDataModel> netResults = new List<INetResultDataModel>();
        private IList<IComponentPinResultDataModel> componentPinResults = new List<IComponentPinResultDataModel>();

        public NetworkResultDataModel(INetworkDataModel network)
        {
            this.Network = network;
        }

        public INetworkDataModel Network { get; }

        /// <summary>
        /// Stored as given; nothing in this class computes it.
        /// </summary>
        public double PowerConsumption { get; set; }

        IEnumerable<INetResultDataModel> INetworkResultDataModel.NetResults => this.netResults;

        public IList<INetResultDataModel> NetResults => this.netResults;

        IEnumerable<IComponentPinResultDataModel> INetworkResultDataModel.ComponentPinResults => this.componentPinResults;

        public IList<IComponentPinResultDataModel> ComponentPinResults => this.componentPinResults;

        /// <summary>
        /// True only if every pin result and every net result passes. With both lists empty, All
        /// returns true, so the network counts as passing.
        /// </summary>
        public bool IsPassCriteria => this.ComponentPinResults.All(x => x.IsPassCriteria) &&
                this.NetResults.All(x => x.IsPassCriteria);
    }
}
