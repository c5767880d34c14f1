namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// One recorded iteration of a linear regulator solve, as stored in IterationHistory. Entries
	/// are read-only snapshots; compare consecutive entries to follow convergence.
	/// </summary>
	public interface ILinearVRMStatus
	{
		/// <summary>
		/// Gets the calculated output voltage from the model, V.
		/// </summary>
		double V2 { get; }

		/// <summary>
		/// Gets the safety margin in iteration.
		/// </summary>
		double Sm { get; }

		/// <summary>
		/// Gets the input voltage, V.
		/// </summary>
		double Vin { get; }

		/// <summary>
		/// Gets the output voltage of the regulator, V.
		/// </summary>
		double VRef { get; }

		/// <summary>
		/// Gets the input voltage on inside of the regulator, V.
		/// </summary>
		double VSet { get; }
	}
}
