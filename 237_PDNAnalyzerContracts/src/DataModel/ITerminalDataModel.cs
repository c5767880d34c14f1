namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents terminal.
	/// </summary>
	public interface ITerminalDataModel
	{
		/// <summary>
		/// Gets the net connected to terminal.
		/// </summary>
		INetDataModel Net { get; }

		/// <summary>
		/// Gets the component terminal related.
		/// </summary>
		IComponentDataModel Component { get; }

		/// <summary>
		/// Gets the pins connected with terminal.
		/// </summary>
		IEnumerable<IPinDataModel> Pins { get; }

		/// <summary>
		/// Gets a value indicating whether this TerminalInfo is valid.
		/// </summary>
		bool IsValid { get; }
	}
}
