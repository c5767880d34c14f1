namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Describes the not via model violation.
	/// </summary>
	public interface INonViaViolation : IPDNAViolation
	{
		/// <summary>
		/// Gets the layer.
		/// </summary>
		string Layer { get; }

		/// <summary>
		/// Gets the x coordinate.
		/// </summary>
		double X { get; }

		/// <summary>
		/// Gets the y coordinate.
		/// </summary>
		double Y { get; }

		/// <summary>
		/// Gets the z coordinate.
		/// </summary>
		double Z { get; }

		/// <summary>
		/// Gets the actual current density.
		/// </summary>
		double ActualCurrentDensity { get; }

		/// <summary>
		/// Gets the maximum current density.
		/// </summary>
		double MaxCurrentDensity { get; }
	}
}
