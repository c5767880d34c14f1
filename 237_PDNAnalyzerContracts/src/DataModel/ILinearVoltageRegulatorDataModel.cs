using PDNAnalyzer.Contracts.DataModel.Enums;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the linear voltage regulator in the model.
	/// </summary>
	public interface ILinearVoltageRegulatorDataModel : IVoltageRegulatorDataModel
    {
        /// <summary>
        /// Gets the quiescent current, A.
        /// </summary>
        double QuiescentCurrent { get; }

        /// <summary>
        /// Gets the max power dissipation criteria, W.
        /// </summary>
        double MaxPowerDissipationCriteria { get; }

		/// <summary>
		/// Gets the input terminal.
		/// </summary>
		ITerminalDataModel InTerminal { get; }

		/// <summary>
		/// Gets the output terminal.
		/// </summary>
		ITerminalDataModel OutTerminal { get; }

		/// <summary>
		/// Gets the ref output terminal.
		/// </summary>
		ITerminalDataModel RefTerminal { get; }

        /// <summary>
        /// Gets iterations history.
        /// </summary>
        IReadOnlyList<ILinearVRMStatus> IterationHistory { get; }
    }
}
