namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA linear voltage regulator load violation in the PDN simulation results.
    /// </summary>
    public interface ILinearVRMLoadResultDataModel : IVoltageRegulatorLoadResultDataModel
    {
        /// <summary>
        /// Gets a linear voltage regulator load device.
        /// </summary>
        ILinearVoltageRegulatorDataModel LinearVRM { get; }
    }
}
