namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the simulator information.
	/// </summary>
	public interface ISimulatorInfo
	{
		/// <summary>
		/// Gets the identifier.
		/// </summary>
		string Id { get; }

		/// <summary>
		/// Gets the name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets the icon key.
		/// </summary>
		string IconKey { get; }
	}
}
