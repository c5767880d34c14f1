namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the switched mode voltage regulator in the model.
	/// </summary>
	public interface ISwitchedModeSenseVRMDataModel : IVoltageRegulatorDataModel
    {
        /// <summary>
        /// Gets a value indicating whether this <see cref="ISwitchedModeVRMDataModel"/> is enable efficiency.
        /// </summary>
        bool EnableEfficiency { get; }

        /// <summary>
        /// Gets the efficiency.
        /// </summary>
        double Efficiency { get; }

        /// <summary>
        /// Gets the fixed current.
        /// </summary>
        double FixedCurrent { get; }

        /// <summary>
        /// Gets the in plus terminal.
        /// </summary>
        ITerminalDataModel InPlusTerminal { get; }

        /// <summary>
        /// Gets the in minus terminal.
        /// </summary>
        ITerminalDataModel InMinusTerminal { get; }

        /// <summary>
        /// Gets the out plus terminal.
        /// </summary>
        ITerminalDataModel OutPlusTerminal { get; }

        /// <summary>
        /// Gets the out minus terminal.
        /// </summary>
        ITerminalDataModel OutMinusTerminal { get; }

        /// <summary>
        /// Gets the sense plus terminal.
        /// </summary>
        ITerminalDataModel SensePlusTerminal { get; }

        /// <summary>
        /// Gets the sense minus terminal.
        /// </summary>
        ITerminalDataModel SenseMinusTerminal { get; }

        /// <summary>
        /// Gets iterations history.
        /// </summary>
        IReadOnlyList<ISwitchedModeSenseVRMStatus> IterationHistory { get; }
    }
}
