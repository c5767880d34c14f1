namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA current load violation in the PDN simulation results.
    /// </summary>
    public interface ICurrentLoadResultDataModel : ILoadResultDataModel
    {
        /// <summary>
        /// Gets a current load device.
        /// </summary>
        ICurrentLoadDataModel CurrentLoad { get; }

        /// <summary>
        /// Gets the actual average voltage on component's pins.
        /// </summary>
        double ActualAverageVoltage { get; }

        /// <summary>
        /// Gets a value indicating whether the current load has a negative value.
        /// </summary>
        bool IsNegativeCurrentLoad { get; }
    }
}
