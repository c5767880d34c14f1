namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA series element violation in the PDN simulation results.
	/// </summary>
	public interface ISeriesElementResultDataModel
    {
        /// <summary>
        /// Gets the series element device.
        /// </summary>
        ISeriesElementDataModel SeriesElement { get; }

        /// <summary>
        /// Gets the actual voltage, V.
        /// </summary>
        double ActualVoltage { get; }

        /// <summary>
        /// Gets the actual current, A.
        /// </summary>
        double ActualCurrent { get; }

        /// <summary>
        /// Gets the current margin, A.
        /// </summary>
        double CurrentMargin { get; }

        /// <summary>
        /// Gets the current margin in percent, %.
        /// </summary>
        double CurrentMarginInPercent { get; }

        /// <summary>
        /// Gets the max current criteria, A.
        /// </summary>
        double MaxCurrentCriteria { get; }

        /// <summary>
        /// Gets the voltage parameter, V.
        /// </summary>
        double VoltageParameter { get; }

        /// <summary>
        /// Gets the resistor parameter, Ohm.
        /// </summary>
        double ResistorParameter { get; }

        /// <summary>
        /// Gets a value indicating whether the current falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }
    }
}
