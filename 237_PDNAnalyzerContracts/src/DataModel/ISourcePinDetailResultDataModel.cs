namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents PDNA component pin deatil violation in the PDN simulation results.
	/// </summary>
	public interface ISourcePinDetailResultDataModel : IPinDetailResultDataModel
    {
        /// <summary>
        /// Gets the max pin current criteria.
        /// </summary>
        double MaxPinCurrentCriteria { get; }

        /// <summary>
        /// Gets a value indicating whether pin detail result falls under pass criteria.
        /// </summary>
        bool IsPassCriteria { get; }
    }
}
