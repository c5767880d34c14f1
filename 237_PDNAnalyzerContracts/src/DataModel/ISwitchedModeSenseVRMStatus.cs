namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Iteration snapshot for a sense-controlled switched-mode regulator. It extends the basic
	/// switched-mode status with set-point and sense voltages plus margins for the output voltage.
	/// </summary>
	public interface ISwitchedModeSenseVRMStatus : ISwitchedModeVRMStatus
	{
		/// <summary>
		/// Gets the calculated set up voltage from the model, V.
		/// </summary>
		double VSet { get; }

		/// <summary>
		/// Gets the calculated change rate at voltage. V
		/// </summary>
		double VSh { get; }

		/// <summary>
		/// Gets the calculated current rate at voltage.  V
		/// </summary>
		double VSl { get; }

		/// <summary>
		/// Gets the calculated safty margin for output current.
		/// </summary>
		double SmForV2 { get; }

		/// <summary>
		/// Gets the calculated change rate for output voltage at calculated voltage. V
		/// </summary>
		double ChangeRateV2 { get; }
	}
}
