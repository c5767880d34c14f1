namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA pin violation in the PDN simulation results.
	/// </summary>
	public interface IPinResultDataModel
    {
        /// <summary>
        /// Gets the pin device.
        /// </summary>
        IPinDataModel Pin { get; }

        /// <summary>
        /// Gets the voltage.
        /// </summary>
        double Voltage { get; }

        /// <summary>
        /// Gets the current.
        /// </summary>
        double Current { get; }
    }
}
