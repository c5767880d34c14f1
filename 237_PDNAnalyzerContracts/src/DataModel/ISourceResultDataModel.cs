namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA linear voltage regulator source violation in the PDN simulation results.
    /// </summary>
    public interface ISourceResultDataModel : IComponentPinResultDataModel
    {
        /// <summary>
        /// Gets the actual output voltage, V.
        /// </summary>
        double ActualOutputVoltage { get; }

        /// <summary>
        /// Gets the actual output current, A.
        /// </summary>
        double ActualOutputCurrent { get; }

        /// <summary>
        /// Gets the actual max pin current, A.
        /// </summary>
        double ActualMaxPinCurrent { get; }
        /// <summary>
        /// Gets the current margin, A.
        /// </summary>
        double CurrentMargin { get; }

        /// <summary>
        /// Gets the current margin in percent, %.
        /// </summary>
        double CurrentMarginInPercent { get; }

        /// <summary>
        /// Gets the pin current margin, A.
        /// </summary>
        double PinCurrentMargin { get; }

        /// <summary>
        /// Gets the pin current margin in percent, %.
        /// </summary>
        double PinCurrentMarginInPercent { get; }

        /// <summary>
        /// Gets the voltage in settings, V.
        /// </summary>
        double OutputVoltageSettings { get; }

        /// <summary>
        /// Gets the max current criteria, A.
        /// </summary>
        double MaxCurrentCriteria { get; }

        /// <summary>
        /// Gets the max pin current criteria, A.
        /// </summary>
        double MaxPinCurrentCriteria { get; }

        /// <summary>
        /// Gets the output power, W.
        /// </summary>
        double OutputPower { get; }

        /// <summary>
        /// Gets a value indicating whether the max current falls under pass criteria.
        /// </summary>
        bool IsPassMaxCurrentCriteria { get; }

        /// <summary>
        /// Gets a value indicating whether the max pin current falls under pass criteria.
        /// </summary>
        bool IsPassMaxPinCurrentCriteria { get; }
    }
}
