namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents a voltage regulator in the model.
	/// </summary>
	public interface IVoltageRegulatorDataModel : IComponentPinDataModel
	{
		/// <summary>
		/// Gets the in network.
		/// </summary>
		INetworkDataModel InNetwork { get; }

		/// <summary>
		/// Gets the out network.
		/// </summary>
		INetworkDataModel OutNetwork { get; }

		/// <summary>
		/// Gets the set up voltage, V.
		/// </summary>
		double Voltage { get; }

		/// <summary>
		/// Gets the output resistance, Ohm.
		/// </summary>
		double Resistance { get; }

		/// <summary>
		/// Gets the maximum current criteria, A.
		/// </summary>
		double MaxCurrentCriteria { get; }

		/// <summary>
		/// Gets the max power pins current criteria, A.
		/// </summary>
		double MaxPowerPinsCurrentCriteria { get; }

		/// <summary>
		/// Gets the maximum ground pins current criteria, A.
		/// </summary>
		double MaxGndPinsCurrentCriteria { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IVoltageRegulatorDataModel"/> is stabilized.
		/// </summary>
		bool IsStabilized { get; }

		/// <summary>
		/// Gets a value indicating whether this <see cref="IVoltageRegulatorDataModel"/> is iterative.
		/// </summary>
		bool IsIterative { get; }

		/// <summary>
		/// Gets the change ratio.
		/// </summary>
		double ChangeRatio { get; }

		/// <summary>
		/// Gets the source out.
		/// </summary>
		ITerminalDataModel SourceOut { get; }

		/// <summary>
		/// Gets the source reference.
		/// </summary>
		ITerminalDataModel SourceRef { get; }

		/// <summary>
		/// Gets the load in.
		/// </summary>
		ITerminalDataModel LoadIn { get; }

		/// <summary>
		/// Gets the load reference.
		/// </summary>
		ITerminalDataModel LoadRef { get; }
	}
}
