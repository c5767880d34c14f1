namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA component pin deatil violation in the PDN simulation results.
	/// </summary>
	public interface IPinDetailResultDataModel
    {
        /// <summary>
        /// Gets component pin result model.
        /// </summary>
        IComponentPinResultDataModel ComponentPinResult { get; }

        /// <summary>
        /// Gets a terminal.
        /// </summary>
        string Terminal { get; }

        /// <summary>
        /// Gets a pin result.
        /// </summary>
        IPinResultDataModel PinResult { get; }
    }
}
