namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA switched mode sense voltage regulator source violation in the PDN simulation results.
    /// </summary>
    public interface ISwitchedModeSenseVRMSourceResultDataModel : ISourceResultDataModel
    {
        /// <summary>
        /// Gets a switched mode sense voltage regulator source device.
        /// </summary>
        ISwitchedModeSenseVRMDataModel SwitchedModeSenseVRM { get; }
    }
}
