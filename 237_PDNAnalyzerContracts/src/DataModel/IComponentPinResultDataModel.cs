namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA component pin violation in the PDN simulation results.
    /// </summary>
    public interface IComponentPinResultDataModel
    {
        /// <summary>
        /// Gets the identifier.
        /// </summary>
        string Id { get; }

        /// <summary>
        /// Gets a component pin device.
        /// </summary>
        IComponentPinDataModel ComponentPin { get; }

        /// <summary>
        /// Gets the SPICE model name of the component pin.
        /// </summary>
        string ModelTypeName { get; }

        /// <summary>
        /// Gets the reference designators.
        /// </summary>
        string ReferenceDesignators { get; }

        /// <summary>
        /// Gets a value indicating whether this component pin falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }

        /// <summary>
        /// Gets the pin detail results.
        /// </summary>
        IEnumerable<IPinDetailResultDataModel> PinDetailResults { get; }
    }
}
