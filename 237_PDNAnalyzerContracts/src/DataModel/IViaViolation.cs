namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Describes the via model violation.
	/// </summary>
	public interface IViaViolation : IPDNAViolation
	{
		/// <summary>
		/// Gets the via result.
		/// </summary>
		IViaResultDataModel ViaResult { get; }
	}
}
