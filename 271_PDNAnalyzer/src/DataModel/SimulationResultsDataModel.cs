using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;

namespace PDNAnalyzer.DataModel
{
    /// <summary>
    /// Result store for one simulation run. The explicit interface members expose read-only
    /// sequences, while the public IList members let owners add and remove items in place, and both
    /// views share the same backing lists.
    /// </summary>
    internal class SimulationResultsDataModel : ISimulationResultsDataModel
    {
        #region METHODS

        #region ISimulationResultsDataModel

        public double TotalPowerConsumption { get; set; }

        IEnumerable<IVirtualPinResultDataModel> ISimulationResultsDataModel.VirtualPinsResult => virtualPinsResult;

        public IList<IVirtualPinResultDataModel> VirtualPinsResult => virtualPinsResult;

        IEnumerable<IPinResultDataModel> ISimulationResultsDataModel.PinsResult => pinResults;

        public IList<IPinResultDataModel> PinsResult => pinResults;

        IEnumerable<IViaResultDataModel> ISimulationResultsDataModel.ViasResult => viaResults;

        public IList<IViaResultDataModel> ViasResult => viaResults;

        IEnumerable<INetworkResultDataModel> ISimulationResultsDataModel.NetworksResult => networkResults;

        public IList<INetworkResultDataModel> NetworksResult => networkResults;

        IEnumerable<INetResultDataModel> ISimulationResultsDataModel.NetsResult => netResults;

        public IList<INetResultDataModel> NetsResult => netResults;

        /// <summary>
        /// DataModel that simplifies access to mesh result data
        /// </summary>
        public IMeshResultsDataModel? MeshResults { get; set; }

        IEnumerable<ILayerDataModel> ISimulationResultsDataModel.Layers => layers;

        public IList<ILayerDataModel> Layers => layers;

        public IDictionary<INetDataModel, IEnumerable<IViolationDataModel>> Violations => violations;

        /// <summary>
        /// True as soon as any net has an entry, even if its violation sequence is empty.
        /// </summary>
        public bool HasViolations => Violations.Count != 0;

        public IGeometryCacheDataModel<IViaResultDataModel>? ViasGeometryCache { get; set; }

        /// <summary>
        /// An empty network result list counts as passing, since All returns true on an empty
        /// sequence.
        /// </summary>
        public bool IsPassCriteria => networkResults.All(networkResult => networkResult.IsPassCriteria);

        #endregion ISimulationResultsDataModel

        /// <summary>
        /// Finds associated network result for provided <see cref="INetworkDataModel"/>
        /// </summary>
        /// <param name="network">Network for wich to search</param>
        /// <returns>Associated network result if found, null otherwise</returns>
        public INetworkResultDataModel? GetNetworkResult(INetworkDataModel? network)
        {
            // Matches by Equals on the network, so a null argument finds nothing and yields null.
            return networkResults?.FirstOrDefault(model => model.Network.Equals(network));
        }

        /// <summary>
        /// Finds associated vias result for provided <see cref="INetworkDataModel"/>
        /// </summary>
        /// <param name="network">Network for wich to search</param>
        /// <returns>Associated nets result if found, null otherwise</returns>
        public IEnumerable<IViaResultDataModel>? GetViaResultsByNetwork(INetworkDataModel network)
        {
            var networkNets = new List<INetDataModel>();

            networkNets.AddRange(network.GroundNets);
            networkNets.AddRange(network.PowerNets);

            // Ground nets come first in the array, but order does not affect the filter, which
            // keeps every via whose net name matches one of them ordinally.
            return GetViaResultsByNets(networkNets.ToArray());
        }

        /// <summary>
        /// Finds associated nets result for provided <see cref="INetDataModel"/> array
        /// </summary>
        /// <param name="nets">Array of nets for wich to search</param>
        /// <returns>Associated nets result if found, null otherwise</returns>
        public IEnumerable<IViaResultDataModel>? GetViaResultsByNets(INetDataModel[] nets)
        {
            // Lazy query: it is evaluated each time it is enumerated, so via results removed later
            // no longer appear. A net missing from every via gives an empty sequence, not null.
            return ViasResult.Where(resultItem => nets.Any(net => net.Name.Equals(resultItem.Net, StringComparison.Ordinal)));
        }

        /// <summary>
        /// Removes all simulation results related to networks
        /// </summary>
        /// <param name="networks">Networks to remove results for</param>
        public void RemoveSimulationResultsForNetworks(params INetworkDataModel[]? networks)
        {
            // A null array is ignored. An empty array removes nothing.
            if (networks == null)
                return;

            foreach (var network in networks)
            {
                // 1. Find the network in the network results
                var networkResult = GetNetworkResult(network);
                // Networks without a stored result are skipped, so their pins, vias and violations
                // stay even if they match.
                if (networkResult == null)
                    continue;

                // 2. Get network's power and ground net names
                var powerNetsNames = network.PowerNets.Select(netDataModel => netDataModel.Name);
                // Must run before the network result is removed, because the check scans the
                // remaining network results and would otherwise count this network's own ground
                // nets as used elsewhere.
                var groundNetsNames = CheckGroundNetsUsedElsewhere(network);

                // 2a. Get all pins belonging to this network
                var networkPins = network.ComponentPins.SelectMany(componentPin => componentPin.AllPins);

                // 3. Remove Network Result
                NetworksResult.Remove(networkResult);

                // 4. Remove Mesh Networks Results that belong to this Network:
                foreach (var networkResultItem in NetworksResult.Where(iterNetworkResult => iterNetworkResult.Network.Id == networkResult.Network.Id).ToArray())
                {
                    // Clears any further entries with the same network Id, for example a second
                    // result object for an equal network, so none survive the first Remove.
                    NetworksResult.Remove(networkResultItem);
                }

                // 5. Remove Mesh Results that belong to this Network:
                if (MeshResults != null)
                {
                    // ToArray takes a snapshot so the list can be changed while iterating. The
                    // cast assumes MeshResults is the concrete MeshResultsDataModel and throws
                    // otherwise.
                    foreach (var meshResultsItem in MeshResults.Children.Where(meshItem => powerNetsNames.Contains(meshItem.Net) || groundNetsNames.Contains(meshItem.Net)).ToArray())
                    {
                        ((MeshResultsDataModel)MeshResults).Children.Remove(meshResultsItem);
                    }
                }

                // 6. Remove Nets Results that belong to this Network:
                foreach (var netsResultsItem in NetsResult.Where(netsItem => powerNetsNames.Contains(netsItem.Net) || groundNetsNames.Contains(netsItem.Net)).ToArray())
                {
                    // Only power nets, and ground nets not shared with a remaining network, are
                    // removed. Shared ground results stay for the other networks.
                    NetsResult.Remove(netsResultsItem);
                }

                // 7. Remove Vias Results that belong to this Network:
                foreach (var viaResultsItem in ViasResult.Where(viasItem => powerNetsNames.Contains(viasItem.Net) || groundNetsNames.Contains(viasItem.Net)).ToArray())
                {
                    ViasResult.Remove(viaResultsItem);
                }

                // 7. Remove Pins Results that belong to this Network:
                foreach (var pinResultItem in PinsResult.Where(pinDataModel => networkPins.Contains(pinDataModel.Pin)).ToArray())
                {
                    // Pin results are matched by pin identity through Contains, not by net name,
                    // so they are removed even for a ground pin on a shared ground net.
                    PinsResult.Remove(pinResultItem);
                }

                // 7a. Remove Virtual Pins Results that belong to this Network:
                foreach (var virtualPinResultItem in VirtualPinsResult.Where(pinDataModel => networkPins.Contains(pinDataModel.Pin)).ToArray())
                {
                    VirtualPinsResult.Remove(virtualPinResultItem);
                }

                // 8. Remove Violations for each net
                IEnumerable<string> netsNames = [.. powerNetsNames, .. groundNetsNames];
                foreach (var netName in netsNames)
                {
                    // Violations are keyed by net object, so the lookup goes by ordinal name. A
                    // missing name gives a default pair with a null Key, which is skipped.
                    var violationResult = Violations.FirstOrDefault(violationKeyValuePair => violationKeyValuePair.Key.Name.Equals(netName, StringComparison.Ordinal));
                    if (violationResult.Key != null)
                        Violations.Remove(violationResult);
                }
            }
        }

        /// <summary>
        /// Returns this network's ground net names minus those that any other network with a stored
        /// result also uses. With grounds {GND, AGND} and another network using GND, the result is
        /// {AGND}.
        /// </summary>
        private IEnumerable<string> CheckGroundNetsUsedElsewhere(INetworkDataModel network)
        {
            // 1. List all network's ground nets
            var result = network.GroundNets.Select(netDataModel => netDataModel.Name).ToList();

            // 2. For each other network
            foreach (var iterationNetwork in NetworksResult.Select(networkResult => networkResult.Network).Except(new[] { network }))
            {
                // 3. For all its Ground nets
                foreach (var iterationGroundNet in iterationNetwork.GroundNets)
                {
                    // 4. Remove it from the list of GroundNetNames
                    if (result.Contains(iterationGroundNet.Name))
                        result.Remove(iterationGroundNet.Name);
                    }
                }

            // 5. Now returns only the once not present in other networks
            return result;
        }

        #endregion METHODS

        #region FIELDS

        private readonly IList<IVirtualPinResultDataModel> virtualPinsResult = new List<IVirtualPinResultDataModel>();
        private readonly IList<IPinResultDataModel> pinResults = new List<IPinResultDataModel>();
        private readonly IList<IViaResultDataModel> viaResults = new List<IViaResultDataModel>();
        private readonly IList<INetworkResultDataModel> networkResults = new List<INetworkResultDataModel>();
        private readonly IList<INetResultDataModel> netResults = new List<INetResultDataModel>();
        private readonly IList<ILayerDataModel> layers = new List<ILayerDataModel>();
        private readonly IDictionary<INetDataModel, IEnumerable<IViolationDataModel>> violations = new Dictionary<INetDataModel, IEnumerable<IViolationDataModel>>();

        #endregion FIELDS
    }
}
