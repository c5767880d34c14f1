namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA voltage source violation in the PDN simulation results.
	/// </summary>
	public interface IVoltageSourceResultDataModel : ISourceResultDataModel
    {
        /// <summary>
        /// Gets a voltage source device.
        /// </summary>
        IBatterySourceDataModel VoltageSource { get; }
    }
}
