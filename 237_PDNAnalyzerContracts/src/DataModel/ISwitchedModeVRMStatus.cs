namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// One recorded iteration of a switched-mode regulator solve, with calculated voltages V0, V1
	/// and V2, currents I1 and I2, and a current safety margin. Entries are read-only snapshots
	/// kept in IterationHistory.
	/// </summary>
	public interface ISwitchedModeVRMStatus
	{
		/// <summary>
		/// Gets the calculated output voltage from the model, V.
		/// </summary>
		double V2 { get; }

		/// <summary>
		/// Gets the calculated output current from the model, A.
		/// </summary>
		double I2 { get; }

		/// <summary>
		/// Gets the calculated pin load voltage from the model, V.
		/// </summary>
		double V1 { get; }

		/// <summary>
		/// Gets the calculated input voltage at pins regulator, V.
		/// </summary>
		double V0 { get; }

		/// <summary>
		/// Gets the calculated safty margin for current.
		/// </summary>
		double SmForI1 { get; }

		/// <summary>
		/// Gets the calculated current rate at voltage.  A
		/// </summary>
		double I1 { get; }
	}
}
