using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents the network in the model.
    /// </summary>
    public interface INetworkDataModel
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets the name.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the type of the DC drop limits criteria.
        /// </summary>
        DropLimits DcDropLimitKind { get; }

        /// <summary>
        /// Gets the DC drop limit, V.
        /// </summary>
        double DcDropLimit { get; }

        /// <summary>
        /// Gets the power nets.
        /// </summary>
        IEnumerable<INetDataModel> PowerNets { get; }

        /// <summary>
        /// Gets the ground nets.
        /// </summary>
        IEnumerable<INetDataModel> GroundNets { get; }

        /// <summary>
        /// Return all component pin of the network.
        /// </summary>
        public IEnumerable<IComponentPinDataModel> ComponentPins { get; }

        /// <summary>
        /// Checks whether network contains missing nets.
        /// </summary>
        /// <returns>True if has missing nets.</returns>
        bool HasMissingNets();

        /// <summary>
        /// Gets all missing nets of network.
        /// </summary>
        /// <returns>Missing nets.</returns>
        IEnumerable<INetDataModel> GetMissingNets();
        
        /// <summary>
        /// Gets the name of the power net.
        /// </summary>
        string GetPowerNetName();

        /// <summary>
        /// Gets the name of the ground net.
        /// </summary>
        string GetGroundNetName();

        /// <summary>
        /// Updates the name.
        /// </summary>
        void UpdateName();
    }
}
