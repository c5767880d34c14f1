namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Describes the net in the model.
	/// </summary>
	public interface INetDataModel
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
		/// Gets the number of connections of the net.
		/// </summary>
		int Connections { get; }

		/// <summary>
		/// Gets the nominal voltage.
		/// </summary>
		double NominalVoltage { get; }

		/// <summary>
		/// Gets a value indicating whether polygons, planes and net are connected.
		/// </summary>
		bool ConnectWithPolyAndPlanes { get; }

		/// <summary>
		/// Gets a value indicating whether the net is a DC net.
		/// </summary>
		bool IsDcNet { get; }

		/// <summary>
		/// Gets a value indicating whether this net is missing in the model.
		/// </summary>
		bool IsMissing { get; }
	}
}
