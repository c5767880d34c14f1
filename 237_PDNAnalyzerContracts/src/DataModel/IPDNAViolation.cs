namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA violation in the PDN simulation results.
	/// </summary>
	public interface IPDNAViolation
    {
        /// <summary>
        /// Gets the name of violation.
        /// </summary>
        string ViolationType { get; }
    }
}
