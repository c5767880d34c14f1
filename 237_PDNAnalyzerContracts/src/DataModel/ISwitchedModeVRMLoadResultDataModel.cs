namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA switched mode voltage regulator load violation in the PDN simulation results.
	/// </summary>
	public interface ISwitchedModeVRMLoadResultDataModel : IVoltageRegulatorLoadResultDataModel
    {
        /// <summary>
        /// Gets a switched mode voltage regulator load device.
        /// </summary>
        ISwitchedModeVRMDataModel SwitchedModeVRM { get; }
    }
}
