namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the point in the model.
	/// </summary>
	public interface IPrimitiveLocationDataModel
    {
        /// <summary>
        /// Gets the x coordinate.
        /// </summary>
        int X { get; }

        /// <summary>
        /// Gets the y coordinate.
        /// </summary>
        int Y { get; }
    }
}
