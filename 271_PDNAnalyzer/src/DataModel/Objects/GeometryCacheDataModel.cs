/*
 * Spatial index that splits a 3D box into a uniform grid of cells and stores objects in every cell
 * they touch. AddPoint and AddRect map coordinates to cell indices through FindCell; queries map a
 * point plus or minus a tolerance to a range of cells. GetObjectsFromCells merges that range
 * through a HashSet, so an object stored in several cells is returned once. Cell lists are created
 * only on first insert. Coordinates outside the box are clamped to the edge cells, so those cells
 * also collect everything that lies beyond the bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDNAnalyzer.Contracts.DataModel;

namespace PDNAnalyzer.DataModel.Objects
{
    internal class GeometryCacheDataModel<T> : IGeometryCacheDataModel<T>
    {
        /// <summary>
        /// Each axis keeps its origin, cell count and cell size, and FindCell takes all three
        /// together.
        /// </summary>
        private readonly double minX;
        private readonly int cellsCountX;
        private readonly double cellSizeX;

        private readonly double minY;
        private readonly int cellsCountY;
        private readonly double cellSizeY;

        private readonly double minZ;
        private readonly int cellsCountZ;
        private readonly double cellSizeZ;

        private readonly IList<T>[,,] cache;

        public GeometryCacheDataModel(double minX, double maxX, int dimensionXCells, double minY, double maxY, int dimensionYCells, double minZ, double maxZ, int dimensionZCells)
        {
            this.minX = minX;
            this.cellsCountX = dimensionXCells;
            // Cell size is the range split evenly: minX 0, maxX 100 and 10 cells give 10 per cell.
            // The counts must be at least 1 for the grid to hold anything.
            this.cellSizeX = (maxX - minX) / cellsCountX;
            this.minY = minY;
            this.cellsCountY = dimensionYCells;
            this.cellSizeY = (maxY - minY) / cellsCountY;
            this.minZ = minZ;
            this.cellsCountZ = dimensionZCells;
            this.cellSizeZ = (maxZ - minZ) / cellsCountZ;

            // Every cell starts null and stays null until something is added to it.
            cache = new List<T>[cellsCountX, cellsCountY, cellsCountZ];
        }

        public void AddPoint(double x, double y, double z, T obj)
        {
            var cellX = FindCell(minX, cellSizeX, cellsCountX, x);
            var cellY = FindCell(minY, cellSizeY, cellsCountY, y);
            var cellZ = FindCell(minZ, cellSizeZ, cellsCountZ, z);

            if (cache[cellX, cellY, cellZ] == null)
            {
                cache[cellX, cellY, cellZ] = new List<T>();
            }

            cache[cellX, cellY, cellZ].Add(obj);
        }

        public void AddRect(BoundingBox bbox, double tolerance, T obj)
        {
            AddRect(bbox.DimensionX.Min, bbox.DimensionX.Max, bbox.DimensionY.Min, bbox.DimensionY.Max, bbox.DimensionZ.Min,
                bbox.DimensionZ.Max, tolerance, obj);
        }

        public void AddRect(double x1, double x2, double y1, double y2, double z1, double z2, double tolerance, T obj)
        {
            // The corners may come in any order; they are sorted per axis, then widened by the
            // tolerance on both sides before being mapped to cells.
            var newX1 = Math.Min(x1, x2) - tolerance;
            var newY1 = Math.Min(y1, y2) - tolerance;
            var newZ1 = Math.Min(z1, z2) - tolerance;

            var newX2 = Math.Max(x1, x2) + tolerance;
            var newY2 = Math.Max(y1, y2) + tolerance;
            var newZ2 = Math.Max(z1, z2) + tolerance;

            var firstCellX = FindCell(minX, cellSizeX, cellsCountX, newX1);
            var firstCellY = FindCell(minY, cellSizeY, cellsCountY, newY1);
            var firstCellZ = FindCell(minZ, cellSizeZ, cellsCountZ, newZ1);
            var lastCellX = FindCell(minX, cellSizeX, cellsCountX, newX2);
            var lastCellY = FindCell(minY, cellSizeY, cellsCountY, newY2);
            var lastCellZ = FindCell(minZ, cellSizeZ, cellsCountZ, newZ2);

            // The bounds are inclusive, so the object goes into every cell of the covered block
            // and can appear in many cells.
            for (int cellX = firstCellX; cellX <= lastCellX; cellX++)
            {
                for (int cellY = firstCellY; cellY <= lastCellY; cellY++)
                {
                    for (int cellZ = firstCellZ; cellZ <= lastCellZ; cellZ++)
                    {
                        if (cache[cellX, cellY, cellZ] == null)
                        {
                            cache[cellX, cellY, cellZ] = new List<T>();
                        }

                        cache[cellX, cellY, cellZ].Add(obj);
                    }
                }
            }
        }

        private int FindCell(double min, double dimensionCellSize, int cellsCount, double value)
        {
            // The index is rounded to the nearest cell, not floored, so cell n is centred on min +
            // n*size. With min 0 and size 10, a value of 14 gives 1 and 16 gives 2. Math.Round
            // sends halves to the even index, so 25 gives 2. Negative results and results past the
            // end are clamped below.
            var cell = (int)(Math.Round((value - min) / dimensionCellSize) + 0.1);
            if (cell < 0)
            {
                cell = 0;
            }

            if (cell >= cellsCount)
            {
                cell = cellsCount - 1;
            }

            return cell;
        }

        public IList<T> GetObjectsFromCell(int cellX, int cellY, int cellZ)
        {
            // Out-of-range coordinates are pulled to the nearest edge cell rather than failing.
            cellX = ClampCellCoord(cellX, 0, cellsCountX - 1);
            cellY = ClampCellCoord(cellY, 0, cellsCountY - 1);
            cellZ = ClampCellCoord(cellZ, 0, cellsCountZ - 1);

            // A cell that was never filled returns a fresh empty list. A filled cell returns its
            // stored list directly, so a caller that changes it changes the cache.
            return cache[cellX, cellY, cellZ] ?? new List<T>();
        }

        private int ClampCellCoord(int crd, int min, int max)
        {
            if (crd > max)
            {
                crd = max;
            }

            if (crd < min)
            {
                crd = min;
            }

            return crd;
        }

        public IList<T> GetObjectsFromCells(int fromCellX, int toCellX, int fromCellY, int toCellY, int fromCellZ, int toCellZ)
        {
            // The HashSet removes repeats of objects stored in several cells, using T's equality;
            // the order of the result is not defined.
            var result = new HashSet<T>();

            // The ranges are not clamped here, but GetObjectsFromCell clamps each coordinate. Any
            // part of the range outside the grid re-reads the edge cells, and the set removes the
            // repeats.
            for (int x = fromCellX; x <= toCellX; x++)
            {
                for (int y = fromCellY; y <= toCellY; y++)
                {
                    for (int z = fromCellZ; z <= toCellZ; z++)
                    {
                        var cellObjects = GetObjectsFromCell(x, y, z);
                        foreach (var item in cellObjects)
                        {
                            result.Add(item);
                        }
                    }
                }
            }

            return result.ToList();
        }

        public IList<T> GetObjectsForPoint(Vector3D pnt, double tolerance)
        {
            return GetObjectsForPoint(pnt.X, pnt.Y, pnt.Z, tolerance);
        }

        public IList<T> GetObjectsForPoint(double x, double y, double z, double tolerance)
        {
            // Each axis range is the cells covering the value minus and plus the tolerance, so an
            // object in any cell touching that box is returned.
            var cellX1 = FindCell(minX, cellSizeX, cellsCountX, x - tolerance);
            var cellX2 = FindCell(minX, cellSizeX, cellsCountX, x + tolerance);
            var cellY1 = FindCell(minY, cellSizeY, cellsCountY, y - tolerance);
            var cellY2 = FindCell(minY, cellSizeY, cellsCountY, y + tolerance);
            var cellZ1 = FindCell(minZ, cellSizeZ, cellsCountZ, z - tolerance);
            var cellZ2 = FindCell(minZ, cellSizeZ, cellsCountZ, z + tolerance);

            return GetObjectsFromCells(cellX1, cellX2, cellY1, cellY2, cellZ1, cellZ2);
        }

        public IList<T> GetObjectsForPoint(double x, double y, double tolerance)
        {
            var cellX1 = FindCell(minX, cellSizeX, cellsCountX, x - tolerance);
            var cellX2 = FindCell(minX, cellSizeX, cellsCountX, x + tolerance);
            var cellY1 = FindCell(minY, cellSizeY, cellsCountY, y - tolerance);
            var cellY2 = FindCell(minY, cellSizeY, cellsCountY, y + tolerance);
            // The 2D overload ignores Z and searches the whole Z range.
            var cellZ1 = 0;
            var cellZ2 = cellsCountZ - 1;

            return GetObjectsFromCells(cellX1, cellX2, cellY1, cellY2, cellZ1, cellZ2);
        }

        public int? FindFirstIndexForPoint(Vector3D pnt, double tolerance, List<Vector3D> allPoints)
        {
            return null;
        }
    }
}
