/*
 * Indexes objects in a uniform 3D grid of cells over a fixed box and uses it to build one triangle
 * mesh out of the children of a JsonResult. RegularNet<T> maps coordinates to cell indices and
 * stores objects in per-cell lists, either by point or across every cell a tolerance-widened box
 * touches. Its queries return the distinct objects found in a block of cells. SolidCopperMesh
 * sizes such a grid from the children's bounding boxes and appends the flat children's vertices,
 * triangles, voltage and current density unchanged. It then adds the solid children while looking
 * up nearby vertices to merge, and ToJsonMesh hands the combined lists to Mesh and JsonMesh for
 * output.
 */
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Data.Common;

/// <summary>
/// Cells are addressed [x, y, z]. Every coordinate outside the grid is clamped onto the border
/// cell, so nothing is rejected.
/// </summary>
public class RegularNet<T>
{
    private double minX = 0;
    private double sizeX = 0;
    private int cellsCountX = 0;
    private double cellSizeX = 0;

    private double minY = 0;
    private double sizeY = 0;
    private int cellsCountY = 0;
    private double cellSizeY = 0;

    private double minZ = 0;
    private double sizeZ = 0;
    private int cellsCountZ = 0;
    private double cellSizeZ = 0;

    /// <summary>
    /// A cell's list stays null until something is added to it.
    /// </summary>
    private List<T>[,,] cashe;

    /// <summary>
    /// Each axis is split into the given number of equal cells of size (max - min) / count. Counts
    /// must be positive for the array and the cell sizes to be usable.
    /// </summary>
    public RegularNet(double minX, double maxX, int dimensionXCells,
        double minY, double maxY, int dimensionYCells,
        double minZ, double maxZ, int dimensionZCells)
    {
        this.minX = minX;
        this.sizeX = maxX - minX;
        this.cellsCountX = dimensionXCells;
        this.cellSizeX = sizeX / cellsCountX;

        this.minY = minY;
        this.sizeY = maxY - minY;
        this.cellsCountY = dimensionYCells;
        this.cellSizeY = sizeY / cellsCountY;

        this.minZ = minZ;
        this.sizeZ = maxZ - minZ;
        this.cellsCountZ = dimensionZCells;
        this.cellSizeZ = sizeZ / cellsCountZ;

        cashe = new List<T>[this.cellsCountX, this.cellsCountY, this.cellsCountZ];
    }

    /// <summary>
    /// The object is stored only in the cell containing the point, so a query has to reach that
    /// cell to see it.
    /// </summary>
    public void AddPoint(double x, double y, double z, T obj)
    {
        int cellX = FindCell(minX, cellSizeX, cellsCountX, x);
        int cellY = FindCell(minY, cellSizeY, cellsCountY, y);
        int cellZ = FindCell(minZ, cellSizeZ, cellsCountZ, z);
        if (cashe[cellX, cellY, cellZ] == null)
        {
            cashe[cellX, cellY, cellZ] = new List<T>();
        }

        cashe[cellX, cellY, cellZ].Add(obj);
    }

    public void AddRect(BoundBox bbox, double tolerance, T obj)
    {
        AddRect(bbox.DimensionX.Min, bbox.DimensionX.Max,
            bbox.DimensionY.Min, bbox.DimensionY.Max,
            bbox.DimensionZ.Min, bbox.DimensionZ.Max,
            tolerance, obj);
    }

    /// <summary>
    /// The box is widened by tolerance on every side, and the object is added to each cell between
    /// the cells of its two corners, so one object can sit in many cells. Corners may be given in
    /// either order.
    /// </summary>
    public void AddRect(double x1, double x2, double y1, double y2, double z1, double z2, double tolerance, T obj)
    {
        double minX = System.Math.Min(x1, x2) - tolerance;
        double minY = System.Math.Min(y1, y2) - tolerance;
        double minZ = System.Math.Min(z1, z2) - tolerance;

        double maxX = System.Math.Max(x1, x2) + tolerance;
        double maxY = System.Math.Max(y1, y2) + tolerance;
        double maxZ = System.Math.Max(z1, z2) + tolerance;
        int minCellX = FindCell(this.minX, cellSizeX, cellsCountX, minX);
        int minCellY = FindCell(this.minY, cellSizeY, cellsCountY, minY);
        int minCellZ = FindCell(this.minZ, cellSizeZ, cellsCountZ, minZ);

        int maxCellX = FindCell(this.minX, cellSizeX, cellsCountX, maxX);
        int maxCellY = FindCell(this.minY, cellSizeY, cellsCountY, maxY);
        int maxCellZ = FindCell(this.minZ, cellSizeZ, cellsCountZ, maxZ);

        for (int cellX = minCellX; cellX <= maxCellX; cellX++)
        {
            for (int cellY = minCellY; cellY <= maxCellY; cellY++)
            {
                for (int cellZ = minCellZ; cellZ <= maxCellZ; cellZ++)
                {
                    if (cashe[cellX, cellY, cellZ] == null)
                    {
                        cashe[cellX, cellY, cellZ] = new List<T>();
                    }

                    cashe[cellX, cellY, cellZ].Add(obj);
                }
            }
        }
    }

    /// <summary>
    /// Rounds to the nearest index rather than truncating, then clamps to 0..cellsCount - 1. With
    /// min 0 and cell size 0.5, value 1.2 gives 2.4, rounded to 2; value 1.4 gives 2.8, rounded to
    /// 3; values below min give 0. Math.Round's default rounds halves to even, so 2.5 becomes 2,
    /// and the added 0.1 is dropped by the integer cast.
    /// </summary>
    private int FindCell(double min, double dimensionCellSize, int cellsCount, double value)
    {
        int cell = (int)(System.Math.Round((value - min) / dimensionCellSize) + 0.1);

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

    /// <summary>
    /// Out-of-range coordinates are clamped onto the border cell. A filled cell returns its live
    /// list, so adding to that list changes the grid; an empty cell returns a new empty list.
    /// </summary>
    public List<T> GetObjectsFromCell(int cellX, int cellY, int cellZ)
    {
        cellX = ClampCellCoord(cellX, 0, cellsCountX - 1);
        cellY = ClampCellCoord(cellY, 0, cellsCountY - 1);
        cellZ = ClampCellCoord(cellZ, 0, cellsCountZ - 1);

        var list = cashe[cellX, cellY, cellZ];
        if (list != null)
        {
            return list;
        }
        else
        {
            return new List<T>();
        }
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

    public List<T> GetObjectsFromCells(int fromCellX, int toCellX, int fromCellY, int toCellY, int fromCellZ, int toCellZ)
    {
        // The HashSet drops objects stored in several cells by AddRect, and the result's order is
        // not defined. Bounds are inclusive, and because coordinates are clamped, out-of-range
        // ranges revisit the border cells.
        var distinctObjects = new HashSet<T>();
        for (int x = fromCellX; x <= toCellX; x++)
        {
            for (int y = fromCellY; y <= toCellY; y++)
            {
                for (int z = fromCellZ; z <= toCellZ; z++)
                {
                    foreach (var obj in GetObjectsFromCell(x, y, z))
                    {
                        distinctObjects.Add(obj);
                    }
                }
            }
        }

        return distinctObjects.ToList();
    }

    public List<T> GetObjectsForPoint(Vector3D pnt, double tolerance)
    {
        return GetObjectsForPoint(pnt.X, pnt.Y, pnt.Z, tolerance);
    }

    /// <summary>
    /// Searches the block of cells covering a cube of half-width tolerance around the point.
    /// </summary>
    public List<T> GetObjectsForPoint(double x, double y, double z, double tolerance)
    {
        int cellX1 = FindCell(this.minX, cellSizeX, cellsCountX, x - tolerance);
        int cellX2 = FindCell(this.minX, cellSizeX, cellsCountX, x + tolerance);
        int cellY1 = FindCell(this.minY, cellSizeY, cellsCountY, y - tolerance);
        int cellY2 = FindCell(this.minY, cellSizeY, cellsCountY, y + tolerance);
        int cellZ1 = FindCell(this.minZ, cellSizeZ, cellsCountZ, z - tolerance);
        int cellZ2 = FindCell(this.minZ, cellSizeZ, cellsCountZ, z + tolerance);

        return GetObjectsFromCells(cellX1, cellX2, cellY1, cellY2, cellZ1, cellZ2);
    }

    /// <summary>
    /// This overload ignores Z and searches the whole Z column of each X/Y cell.
    /// </summary>
    public List<T> GetObjectsForPoint(double x, double y, double tolerance)
    {
        int cellX1 = FindCell(this.minX, cellSizeX, cellsCountX, x - tolerance);
        int cellX2 = FindCell(this.minX, cellSizeX, cellsCountX, x + tolerance);
        int cellY1 = FindCell(this.minY, cellSizeY, cellsCountY, y - tolerance);
        int cellY2 = FindCell(this.minY, cellSizeY, cellsCountY, y + tolerance);
        int cellZ1 = 0;
        int cellZ2 = cellsCountZ - 1;

        return GetObjectsFromCells(cellX1, cellX2, cellY1, cellY2, cellZ1, cellZ2);
    }

    public int? FindFirstIndexForPoint(Vector3D pnt, double tolerance, List<Vector3D> allPoints)
    {
        return null;
    }
}

public class SolidCopperMesh
{
    private const double CombineVerticesTolerance = 0.01; // [m]
    /// <summary>
    /// The vertex grid has 40 by 40 cells in X and Y and 5 in Z.
    /// </summary>
    private const int IndexesCacheNetSizeXY = 40;
    private const int IndexesCacheNetSizeZ = 5;

    /// <summary>
    /// Grid whose objects are indices into Vertices, used to look up vertices near a point.
    /// </summary>
    private RegularNet<int> indexesNet;
    /// <summary>
    /// Position of each child in jsonResult.Children; it is stored per triangle in
    /// TriangleToResultChildIndex.
    /// </summary>
    private Dictionary<JsonResultChild, ushort> childrenMap;

    /// <summary>
    /// Vertices, Voltage and CurrentDensity are parallel lists indexed by vertex. Indexes holds
    /// zero-based vertex triples, one per triangle, parallel to TriangleToResultChildIndex.
    /// </summary>
    public List<Vector3D> Vertices { get; private set; }
    public List<double> Voltage { get; private set; }
    public List<double> CurrentDensity { get; private set; }
    public List<List<int>> Indexes { get; private set; }
    public List<ushort> TriangleToResultChildIndex { get; private set; }

    public SolidCopperMesh(JsonResult jsonResult)
    {
        var children2d = jsonResult.GetAllChildren(true, false);
        var children3d = jsonResult.GetAllChildren(false, true);

        // AddChild and CombineChild look children up here, so a child not in jsonResult.Children
        // makes the indexer throw KeyNotFoundException.
        childrenMap = new Dictionary<JsonResultChild, ushort>();
        ushort index = 0;
        foreach (var child in jsonResult.Children)
        {
            childrenMap.Add(child, index++);
        }

        var totalVerticesCount = GetVerticesCount(children2d) + GetVerticesCount(children3d);
        Vertices = new List<Vector3D>(totalVerticesCount);
        Indexes = new List<List<int>>(GetTrianglesCount(children2d) + GetTrianglesCount(children3d));
        Voltage = new List<double>(Vertices.Count);
        CurrentDensity = new List<double>(Vertices.Count);
        TriangleToResultChildIndex = new List<ushort>(Indexes.Count);

        // The grid must exist before AddChild and CombineChild, which both register vertices in
        // it. Flat children go first, so the solid children can merge onto their vertices.
        PrepareIndexesCache(children2d, children3d);

        foreach (var child in children2d)
        {
            AddChild(child);
        }

        foreach (var child in children3d)
        {
            CombineChild(child);
        }
    }

    private void PrepareIndexesCache(List<JsonResultChild> children2d, List<JsonResultChild> children3d)
    {
        BoundBox bb = FindBoundingBox(children2d);
        bb.AddBoundBox(FindBoundingBox(children3d));

        this.indexesNet = new RegularNet<int>(bb.DimensionX.Min, bb.DimensionX.Max, IndexesCacheNetSizeXY,
            bb.DimensionY.Min, bb.DimensionY.Max, IndexesCacheNetSizeXY,
            bb.DimensionZ.Min, bb.DimensionZ.Max, IndexesCacheNetSizeZ);
    }

    private BoundBox FindBoundingBox(List<JsonResultChild> children)
    {
        var bb = new BoundBox();
        foreach (var item in children)
        {
            bb.AddBoundBox(item.BoundBox);
        }
        return bb;
    }

    private int GetVerticesCount(List<JsonResultChild> children)
    {
        var result = 0;
        foreach (var item in children)
        {
            result += item.Vertices.Count;
        }
        return result;
    }

    private int GetTrianglesCount(List<JsonResultChild> children)
    {
        var result = 0;
        foreach (var item in children)
        {
            result += item.Patches.Count;
        }
        return result;
    }

    /// <summary>
    /// Patch indices are one-based within the child. Subtracting 1 and adding the vertex count
    /// before this child makes them global: if 100 vertices precede it, patch index 1 becomes 100.
    /// Voltage and CurrentDensity must have one entry per vertex.
    /// </summary>
    private void AddChild(JsonResultChild child)
    {
        int indexCorrection = Vertices.Count;
        int childVertexIndex = 0;
        foreach (var vtxRaw in child.Vertices)
        {
            var vtx = Vector3D.Vec3Create(vtxRaw);
            indexesNet.AddPoint(vtx.X, vtx.Y, vtx.Z, Vertices.Count);
            Vertices.Add(vtx);
            Voltage.Add(child.Voltage[childVertexIndex]);
            CurrentDensity.Add(child.CurrentDensity[childVertexIndex]);
            ++childVertexIndex;
        }

        var childIndex = childrenMap[child];
        foreach (var idxsRaw in child.Patches)
        {
            Indexes.Add(new List<int> {
                idxsRaw[0] + indexCorrection - 1,
                idxsRaw[1] + indexCorrection - 1,
                idxsRaw[2] + indexCorrection - 1
            });
            TriangleToResultChildIndex.Add(childIndex);
        }
    }

    /// <summary>
    /// A vertex near an existing one is averaged into it at equal weight (position, voltage and
    /// current density), and its local index is recorded in the relocation table. A zero
    /// placeholder is still appended so every unmerged vertex keeps the global index
    /// indexCorrection + local index. With indexCorrection 100, local vertex 2 merged into 37 and
    /// local vertex 3 kept, patch indices 3 and 4 map to 37 and 103.
    /// </summary>
    private void CombineChild(JsonResultChild child)
    {
        int indexCorrection = Vertices.Count;
        var originalIndexesRelocationTable = new Dictionary<int, int>();
        int childVertexIndex = 0;
        foreach (var vtxRaw in child.Vertices)
        {
            var vtx = Vector3D.Vec3Create(vtxRaw);
            var foundIndex = indexesNet.FindFirstIndexForPoint(vtx, CombineVerticesTolerance, Vertices);
            if (foundIndex == null)
            {
                indexesNet.AddPoint(vtx.X, vtx.Y, vtx.Z, Vertices.Count);
                Vertices.Add(vtx);
                Voltage.Add(child.Voltage[childVertexIndex]);
                CurrentDensity.Add(child.CurrentDensity[childVertexIndex]);
            }
            else
            {
                var point = Vector3D.Vec3CreateBetween(Vertices[foundIndex.Value], vtx);
                var voltage = 0.5 * (Voltage[foundIndex.Value] + child.Voltage[childVertexIndex]);
                var currentDensity = 0.5 * (CurrentDensity[foundIndex.Value] + child.CurrentDensity[childVertexIndex]);
                Vertices[foundIndex.Value] = point;
                Voltage[foundIndex.Value] = voltage;
                CurrentDensity[foundIndex.Value] = currentDensity;

                originalIndexesRelocationTable.Add(childVertexIndex, foundIndex.Value);
                Vertices.Add(Vector3D.Zero);
                Voltage.Add(0);
                CurrentDensity.Add(0);
            }
            ++childVertexIndex;
        }

        var childIndex = childrenMap[child];
        foreach (var idxsRaw in child.Patches)
        {
            int v1 = PrepareIndexThroughRelocationTable(idxsRaw[0] - 1, originalIndexesRelocationTable, indexCorrection);
            int v2 = PrepareIndexThroughRelocationTable(idxsRaw[1] - 1, originalIndexesRelocationTable, indexCorrection);
            int v3 = PrepareIndexThroughRelocationTable(idxsRaw[2] - 1, originalIndexesRelocationTable, indexCorrection);

            Indexes.Add(new List<int> { v1, v2, v3 });
            TriangleToResultChildIndex.Add(childIndex);
        }
    }

    /// <summary>
    /// index is the child's zero-based local index. A merged vertex returns its existing global
    /// index; any other is shifted by failedCorrection.
    /// </summary>
    private int PrepareIndexThroughRelocationTable(int index, Dictionary<int, int> relocationTable, int failedCorrection)
    {
        if (!relocationTable.ContainsKey(index))
            return index + failedCorrection;
        return relocationTable[index];
    }

    /// <summary>
    /// Layer, net and name fields come from originalChild. Patches from Mesh.ToJsonResultChild are
    /// raised by one in place before serializing, and Voltage and CurrentDensity are attached as
    /// the same list objects this mesh holds.
    /// </summary>
    public string ToJsonMesh(JsonResultChild originalChild, PDNAnalyzer.Data.Settings.VisualisationSettings visualisationSettings)
    {
        Mesh mesh = new Mesh(this.Vertices, this.Indexes);
        var result = mesh.ToJsonResultChild(originalChild);
        var child = new JsonResultChild();
        child.Layer = originalChild.Layer;
        child.Net = originalChild.Net;
        child.Name = originalChild.Name;
        child.LayerObject = originalChild.LayerObject;
        child.NetObject = originalChild.NetObject;
        child.Vertices = result.Vertices;
        child.Patches = result.Patches;
        foreach (var idxs in child.Patches)
        {
            idxs[0] = idxs[0] + 1;
            idxs[1] = idxs[1] + 1;
            idxs[2] = idxs[2] + 1;
        }
        child.Voltage = Voltage;
        child.CurrentDensity = CurrentDensity;
        JsonMesh jsonMesh = new JsonMesh(child, visualisationSettings);
        return jsonMesh.ToJsonString();
    }
}
