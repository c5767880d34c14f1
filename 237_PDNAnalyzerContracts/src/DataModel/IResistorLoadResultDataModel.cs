namespace PDNAnalyzer.Contracts.DataModel
{
    /// <summary>
    /// Represents PDNA резистивную нагрузку violation in the PDN simulation results.
    /// </summary>
    public interface IResistorLoadResultDataModel : ILoadResultDataModel
    {
        /// <summary>
        /// Gets a резистивную load device.
        /// </summary>
        IResistorLoadDataModel ResistorLoad { get; }
    }
}
