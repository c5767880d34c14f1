namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Represents the model for renamed primitives.
	/// </summary>
	public interface IRenamedPrimitiveDataModel
	{
		/// <summary>
		/// Returns невалидный идентификатор примитива.
		/// </summary>
		/// <returns>Строковый идентификатор невалидного примитива.</returns>
		string Id { get; }

		/// <summary>
		/// Gets the original name of the primitive.
		/// </summary>
		string OriginalName { get; }

		/// <summary>
		/// Gets the new name of the primitive.
		/// </summary>
		string NewName { get; }

		/// <summary>
		/// Возвращает координаты pad’а.
		/// </summary>
		IPrimitiveLocationDataModel Location { get; }
	}
}
