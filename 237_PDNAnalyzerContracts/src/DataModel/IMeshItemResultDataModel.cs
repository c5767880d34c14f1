using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;

namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Describes the mesh item result.
	/// </summary>
	public interface IMeshItemResultDataModel: IMeshItemBaseResultDataModel
	{
		/// <summary>
		/// Gets a value indicating whether the layer is 3D.
		/// </summary>
		bool IsLayer3D { get; }

		/// <summary>
		/// Gets a value indicating whether the layer is 2D.
		/// </summary>
		bool IsLayer2D { get; }

		/// <summary>
		/// Gets the bounding box.
		/// </summary>
		BoundingBox BoundingBox { get; }

		/// <summary>
		/// Gets the voltage bounds.
		/// </summary>
		BoundLine VoltageBounds { get; }

		/// <summary>
		/// Gets the current density bounds.
		/// </summary>
		BoundLine CurrentDensityBounds { get; }

		/// <summary>
		/// Gets the islands bounds.
		/// </summary>
		Dictionary<BoundingBox, IList<int>> Islands { get; }

		/// <summary>
		/// Gets a value indicating whether current mesh is synthetic or not.
		/// </summary>
		bool IsSynthetic { get; }

		/// <summary>
		/// Gets the equipotential lines.
		/// </summary>
		Dictionary<IEquipotentialLineViewDescription, IEquipotentialLineResultDataModel> EquipotentialLines { get; set; }

		/// <summary>
		/// Sets the vertices.
		/// </summary>
		/// <param name="vertices">The vertices.</param>
		void SetVertices(IList<IList<double>> vertices);

		/// <summary>
		/// Sets the patches.
		/// </summary>
		/// <param name="patches">The list of patches.</param>
		void SetPatches(IList<IList<int>> patches);

		/// <summary>
		/// Gets the current density arrows.
		/// </summary>
		/// <param name="useSuppression">Option of applying the current density arrows noise filter.</param>
		/// <returns>The Synthethic mesh item with current density arrows.</returns>
		ISynthethicMeshItemResultDataModel GetCurrentDensityArrows(bool useSuppression);

		/// <summary>
		/// Gets the triangle normal.
		/// </summary>
		/// <param name="triangleIndex">Index of the triangle.</param>
		/// <returns>Normal vector for the specified triangle.</returns>
		Vector3D GetTriangleNormal(int triangleIndex);

		/// <summary>
		/// Gets the triangle density.
		/// </summary>
		/// <param name="triangleIndex">Index of the triangle.</param>
		/// <returns>Current density for specified triangle.</returns>
		double CurrentDensityForTriangle(int triangleIndex);

		/// <summary>
		/// Gets the triangle density vector.
		/// </summary>
		/// <param name="triangleIndex">Index of the triangle.</param>
		/// <returns>Current density for specified triangle.</returns>
		Vector3D CurrentDensityVectorForTriangle(int triangleIndex);

		/// <summary>
		/// Gets the triangle center.
		/// </summary>
		/// <param name="triangleIndex">Index of the triangle.</param>
		/// <returns>Center of the specified triangle.</returns>
		Vector3D TriangleCenter(int triangleIndex);

		/// <summary>
		/// Gets the inscribed circle radius.
		/// </summary>
		/// <param name="triangleIndex">Index of the triangle.</param>
		/// <returns>Inscribed circle radius of the specified triangle.</returns>
		double GetInscribedCircleRadius(int triangleIndex);

		/// <summary>
		/// Convert mesh item to synthethic mesh item for geometry include net.
		/// </summary>
		/// <returns>The synthethic mesh item.</returns>
		ISynthethicMeshItemResultDataModel ConvertToSynthethicMeshItemResultDataModel();

		/// <summary>
		/// Remove equipotential lines.
		/// </summary>
		void RemoveEquipotentialLines();

		/// <summary>
		/// Finds first point index has a similar current density with epsilon.
		/// </summary>
		/// <param name="currentDensity">Current density.</param>
		/// <param name="epsilon">Tolerance.</param>
		/// <returns>Point index or -1.</returns>
		int FindFirstPointByCurrentDensity(double currentDensity, double epsilon);
	}
}
