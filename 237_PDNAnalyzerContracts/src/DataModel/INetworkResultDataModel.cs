namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents network result PDNA violation in the PDN simulation results.
    /// </summary>
    public interface INetworkResultDataModel
    {
        /// <summary>
        /// Gets the network model.
        /// </summary>
        INetworkDataModel Network { get; }

        /// <summary>
        /// Gets the power consumption of the network, W.
        /// </summary>
        double PowerConsumption { get; }

        /// <summary>
        /// Gets the net results.
        /// </summary>
        IEnumerable<INetResultDataModel> NetResults { get; }

        /// <summary>
        /// Gets the component pin results.
        /// </summary>
        IEnumerable<IComponentPinResultDataModel> ComponentPinResults { get; }

        /// <summary>
        /// Gets a value indicating whether this network falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }
    }
}
