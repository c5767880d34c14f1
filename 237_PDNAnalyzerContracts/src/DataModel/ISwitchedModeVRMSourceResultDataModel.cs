namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA switched mode voltage regulator source violation in the PDN simulation results.
    /// </summary>
    public interface ISwitchedModeVRMSourceResultDataModel : ISourceResultDataModel
    {
        /// <summary>
        /// Gets a switched mode voltage regulator source device.
        /// </summary>
        ISwitchedModeVRMDataModel SwitchedModeVRM { get; }
    }
}
