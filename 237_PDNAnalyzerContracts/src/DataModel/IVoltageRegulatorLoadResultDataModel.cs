namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA voltage regulator load violation in the PDN simulation results.
	/// </summary>
	public interface IVoltageRegulatorLoadResultDataModel : ILoadResultDataModel
    {
        /// <summary>
        /// Gets a voltage regulator load device.
        /// </summary>
        IVoltageRegulatorDataModel VrmModel { get; }

        
        /// <summary>
        /// Gets the actual power, W.
        /// </summary>
        double ActualPower { get; }

    }
}
