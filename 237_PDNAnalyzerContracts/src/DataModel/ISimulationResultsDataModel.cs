using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the model of simulation results.
	/// </summary>
	public interface ISimulationResultsDataModel
    {
        /// <summary>
        /// Gets the total power consumption of the PCB.
        /// </summary>
        double TotalPowerConsumption { get; }

        /// <summary>
        /// Gets the virtual pins result.
        /// </summary>
        IEnumerable<IVirtualPinResultDataModel> VirtualPinsResult { get; }

        /// <summary>
        /// Gets the the pins result.
        /// </summary>
        IEnumerable<IPinResultDataModel> PinsResult { get; }

        /// <summary>
        /// Gets the vias result.
        /// </summary>
        IEnumerable<IViaResultDataModel> ViasResult { get; }

        /// <summary>
        /// Gets the networks result.
        /// </summary>
        IEnumerable<INetworkResultDataModel> NetworksResult { get; }

        /// <summary>
        /// Gets the net result.
        /// </summary>
        IEnumerable<INetResultDataModel> NetsResult { get; }

        /// <summary>
        /// Gets the mesh results.
        /// </summary>
        IMeshResultsDataModel MeshResults { get; }

        /// <summary>
        /// Gets the layers at which simulation is performed
        /// </summary>
        IEnumerable<ILayerDataModel> Layers { get; }

        /// <summary>
        /// Gets the violations.
        /// </summary>
        IDictionary<INetDataModel, IEnumerable<IViolationDataModel>> Violations { get; }

        /// <summary>
        /// Gets a value indicating whether this instance has violations.
        /// </summary>
        bool HasViolations { get; }

        /// <summary>
        /// Gets a value indicating whether simulation results falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }

        /// <summary>
        /// Return network result for skipped network.
        /// </summary>
        /// <param name="network">Network model.</param>
        /// <returns>NetworkResult object.</returns>
        INetworkResultDataModel GetNetworkResult(INetworkDataModel network);

        /// <summary>
        /// Return via results by skipped network.
        /// </summary>
        /// <param name="network">Network model.</param>
        /// <returns>ViaResult objects by skipped network.</returns>
        IEnumerable<IViaResultDataModel> GetViaResultsByNetwork(INetworkDataModel network);

        /// <summary>
        /// Return via results by skipped nets.
        /// </summary>
        /// <param name="nets">The nets.</param>
        /// <returns>ViaResult objects by skipped nets.</returns>
        IEnumerable<IViaResultDataModel> GetViaResultsByNets(INetDataModel[] nets);

        /// <summary>
        /// Remove simulation results for specified networks.
        /// </summary>
        /// <param name="networks">Networks.</param>
        void RemoveSimulationResultsForNetworks(params INetworkDataModel[] networks);
    }
}
