namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the component pin of the model violation.
	/// </summary>
	public interface IComponentPinModelViolation : IPDNAViolation
    {
        /// <summary>
        /// Gets the component pin.
        /// </summary>
        IComponentPinDataModel ComponentPin { get; }
    }
}
