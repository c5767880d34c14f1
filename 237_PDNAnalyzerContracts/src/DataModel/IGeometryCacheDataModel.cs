namespace PDNAnalyzer.Contracts.DataModel
{
	/// <summary>
	/// Defines the cache для ускорения поиска точек и объектов в пространстве.
	/// </summary>
	/// <typeparam name="T">The type of the t.</typeparam>
	public interface IGeometryCacheDataModel<T>
	{
		/// <summary>
		/// Добавляет pad, via или другой объект в кэш как точку.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="z">The z.</param>
		/// <param name="obj">The object.</param>
		void AddPoint(double x, double y, double z, T obj);

		/// <summary>
		/// Добавляет ограничивающий объем объекта в кэш. 
		/// </summary>
		/// <param name="bbox">The box.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <param name="obj">The object.</param>
		void AddRect(BoundingBox bbox, double tolerance, T obj);

		/// <summary>
		/// Добавляет ограничивающий объем объекта в кэш. 
		/// </summary>
		/// <param name="x1">The first x.</param>
		/// <param name="x2">The second x.</param>
		/// <param name="y1">The first y.</param>
		/// <param name="y2">The second y.</param>
		/// <param name="z1">The first z.</param>
		/// <param name="z2">The second z.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <param name="obj">The object.</param>
		void AddRect(double x1, double x2, double y1, double y2, double z1, double z2, double tolerance, T obj);

		/// <summary>
		/// Получает объект из указанной ячейки минимального размера.
		/// </summary>
		/// <param name="cellX">The cell x.</param>
		/// <param name="cellY">The cell y.</param>
		/// <param name="cellZ">The cell z.</param>
		/// <returns>List of objects.</returns>
		IList<T> GetObjectsFromCell(int cellX, int cellY, int cellZ);

		/// <summary>
		/// Получает объект из указанных ячеек минимального размера.
		/// </summary>
		/// <param name="fromCellX">From cell x.</param>
		/// <param name="toCellX">To cell x.</param>
		/// <param name="fromCellY">From cell y.</param>
		/// <param name="toCellY">To cell y.</param>
		/// <param name="fromCellZ">From cell z.</param>
		/// <param name="toCellZ">To cell z.</param>
		/// <returns>List of objects.</returns>
		IList<T> GetObjectsFromCells(int fromCellX, int toCellX, int fromCellY, int toCellY, int fromCellZ, int toCellZ);

		/// <summary>
		/// Получает объекты для точки с учетом заданной точности расчетов.
		/// </summary>
		/// <param name="pnt">The point.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <returns>List of objects.</returns>
		IList<T> GetObjectsForPoint(Vector3D pnt, double tolerance);

		/// <summary>
		/// Получает объекты для точки с учетом заданной точности расчетов.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="z">The z.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <returns>List of objects.</returns>
		IList<T> GetObjectsForPoint(double x, double y, double z, double tolerance);

		/// <summary>
		/// Gets the objects for point.
		/// </summary>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <returns>List of objects.</returns>
		IList<T> GetObjectsForPoint(double x, double y, double tolerance);


		/// <summary>
		/// Finds the first index for specified point.
		/// </summary>
		/// <param name="pnt">The point.</param>
		/// <param name="tolerance">Tolerance of bounding box before and after calculation.</param>
		/// <param name="allPoints">All points.</param>
		/// <returns>Index of first point.</returns>
		int? FindFirstIndexForPoint(Vector3D pnt, double tolerance, List<Vector3D> allPoints);
	}
}
