namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA switched mode sense voltage regulator load violation in the PDN simulation results.
    /// </summary>
    public interface ISwitchedModeSenseVRMLoadResultDataModel : IVoltageRegulatorLoadResultDataModel
    {
        /// <summary>
        /// Gets a switched mode sense voltage regulator load device.
        /// </summary>
        ISwitchedModeSenseVRMDataModel SwitchedModeSenseVRM { get; }
    }
}
