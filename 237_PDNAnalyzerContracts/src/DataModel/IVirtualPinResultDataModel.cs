namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the virtual pin of the model violation.
	/// </summary>
	public interface IVirtualPinResultDataModel : IPinResultDataModel
    {
        /// <summary>
        /// Gets the virtual component device.
        /// </summary>
        IComponentPinDataModel ComponentPin { get; }
    }
}
