/*
 * Holds one simulated mesh of a layer: vertex coordinates, 1-based triangle index triples in
 * Patches, and voltage and current-density arrays. Derived data is computed on first read and
 * cached in private fields. This includes bounds, vertex neighbor sets, islands, contours,
 * normalized current density, best and worst places, and current-direction arrows. The geometry
 * and result arrays therefore need to be set before those members are read. The triangle helpers
 * turn each 1-based index into a 0-based position in Vertices before computing anything.
 * Equipotential line drawings, keyed by their view description, are kept here and can be removed
 * from the board together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Quadrics.Layout.VoltageDrop.Import.DCRDtos;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.Interfaces.Helpers;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Contracts.Helpers;

namespace PDNAnalyzer.DataModel.Results
{
    public class MeshItemResultDataModel : IMeshItemResultDataModel
    {
        public string Frequency { get; set; }
        public string LayerOdbName { get; set; }
        public string Name { get; set; }
        public string Net { get; set; }
        public string Title { get; set; }
        public string Units { get; set; }
        public INetDataModel? NetInfo { get; set; }
        public ILayerDataModel? LayerInfo { get; set; }

        public IList<IList<int>>? Patches { get; set; }
        public IList<double>? Voltage { get; set; }
        public IList<double>? VertexCurrentDensityX { get; set; }
        public IList<double>? VertexCurrentDensityY { get; set; }
        public IList<double>? VertexCurrentDensityZ { get; set; }
        
        /// <summary>
        /// Vector current density X
        /// </summary>
        public IList<double>? PatchCurrentDensityX { get; set; }
        /// <summary>
        /// Vector current density Y
        /// </summary>
        public IList<double>? PatchCurrentDensityY { get; set; }
        /// <summary>
        /// Vector current density Z
        /// </summary>
        public IList<double>? PatchCurrentDensityZ { get; set; }
        /// <summary>
        /// Final value of CD on triangle (patch)
        /// </summary>
        public IList<double>? CurrentDensity { get; set; }
        
        /// <summary>
        /// A null CurrentDensity gives 0.0; an empty list makes LINQ Max throw
        /// InvalidOperationException instead of returning zero.
        /// </summary>
        public double MaxCurrentDensity => CurrentDensity?.Max() ?? 0.0;
        
        public IList<IList<double>>? Direction { get; set; }
        public IList<IList<double>>? Vertices { get; set; }
        
        
        private PDNAnalyzer.Contracts.DataModel.BoundingBox? boundingBox;
        /// <summary>
        /// Built from Vertices on first read and then cached; SetVertices does not clear it, so a
        /// box read earlier keeps the old extent.
        /// </summary>
        public PDNAnalyzer.Contracts.DataModel.BoundingBox BoundingBox
        {
            get
            {
                if (boundingBox is null)
                {
                    boundingBox = new PDNAnalyzer.Contracts.DataModel.BoundingBox();
                    boundingBox.AddPoints(Vertices);
                }
                return boundingBox;
            }
        }
        
        private PDNAnalyzer.Contracts.DataModel.BoundLine? voltageBounds;
        /// <summary>
        /// Cached from Voltage on first read in the same way; no member here resets it.
        /// </summary>
        public PDNAnalyzer.Contracts.DataModel.BoundLine VoltageBounds
        {
            get
            {
                if (voltageBounds is null)
                {
                    voltageBounds = new PDNAnalyzer.Contracts.DataModel.BoundLine();
                    voltageBounds.AddPoints(Voltage);
                }
                return voltageBounds;
            }
        }
        
        private PDNAnalyzer.Contracts.DataModel.BoundLine? currencyBounds;
        /// <summary>
        /// Cached from CurrentDensity; ResetCurrentDensityBounds clears it, so the next read
        /// rebuilds it from the current list.
        /// </summary>
        public PDNAnalyzer.Contracts.DataModel.BoundLine CurrentDensityBounds
        {
            get
            {
                if (currencyBounds is null)
                {
                    currencyBounds = new PDNAnalyzer.Contracts.DataModel.BoundLine();
                    currencyBounds.AddPoints(CurrentDensity);
                }
                return currencyBounds;
            }
        }
        
        
        private List<int>[]? vertexIndexToTriangleListCached;
        private Dictionary<PDNAnalyzer.Contracts.DataModel.BoundingBox, IList<int>>? islands;
        private HashSet<int>[]? neighborsVerticesSetCached;
        private ISynthethicMeshItemResultDataModel? currentDensityArrows;
        private ISynthethicMeshItemResultDataModel? currentDensityArrowsWithSuppression;
        public const string ViaLayerName = "Via";
        private MeshContours? contours;
        private IList<double>? currentDensityNormalizedCached; 
        private List<KeyValuePair<int, MeshContours>>? worstPlacesMeshesForCurrentDensity;
        private List<KeyValuePair<int, MeshContours>>? bestPlacesMeshesForCurrentDensity;
        private List<KeyValuePair<int, MeshContours>>? bestPlacesMeshesForVoltage;
        private List<KeyValuePair<int, MeshContours>>? worstPlacesMeshesForForVoltage;
        
        /// <summary>
        /// Islands are found from the neighbor sets, so reading this first also fills
        /// NeighborsVerticesSet; both caches keep their first result.
        /// </summary>
        public Dictionary<PDNAnalyzer.Contracts.DataModel.BoundingBox, IList<int>>? Islands => islands ??= MeshHelper.DivideToIslands(NeighborsVerticesSet, Vertices);
        
        /// <summary>
        /// Passes Patches and Vertices.Count to the helper and caches the result; both must be set
        /// before the first read.
        /// </summary>
        public HashSet<int>[] NeighborsVerticesSet => neighborsVerticesSetCached ??= MeshHelper.GatherNeighborsVertices(Patches, Vertices.Count);
        public Dictionary<IEquipotentialLineViewDescription, IEquipotentialLineResultDataModel> EquipotentialLines { get; set; }


        /// <summary>
        /// A layer counts as 3D only when LayerOdbName equals Via ignoring case; a null name gives
        /// false, so such a mesh is treated as 2D.
        /// </summary>
        public bool IsLayer3D =>
            LayerOdbName?.Equals(ViaLayerName, StringComparison.InvariantCultureIgnoreCase) == true;

        public bool IsLayer2D => !IsLayer3D;
        public virtual bool IsSynthetic => false;

        /// <summary>
        /// For a 3D layer the ??= assigns null, so the check runs again on every read and keeps
        /// returning null; for a 2D layer the contours are built once from this mesh.
        /// </summary>
        public MeshContours Contours =>
            contours ??= !IsLayer3D
                ? new MeshContours(this)
                : null;


        /// <summary>
        /// Maps each vertex to its triangles; the same map is shared by the four best/worst place
        /// searches below.
        /// </summary>
        private List<int>[] VertexIndexToTriangleList => vertexIndexToTriangleListCached ??=
            MeshHelper.CreateMapVertexIndexToTriangle(Patches, Vertices.Count);

        /// <summary>
        /// Every value is log-normalized against the list's own minimum and maximum, both taken
        /// once before the loop. For example, with CurrentDensity [1, 10, 100] all three values use
        /// bounds 1 and 100. The result is cached: it is not rebuilt if CurrentDensity changes, and
        /// ResetCurrentDensityBounds does not clear it.
        /// </summary>
        public IList<double>? CurrentDensityNormalized
        {
            get
            {
                if (currentDensityNormalizedCached is not null)
                    return currentDensityNormalizedCached;

                var min = CurrentDensity.Min();
                var max = CurrentDensity.Max();
                
                currentDensityNormalizedCached = new List<double>(CurrentDensity.Count);
                foreach (var curDensity in CurrentDensity)
                {
                    var val = MathHelper.LogNormalize(curDensity, min, max);
                    currentDensityNormalizedCached.Add(val);
                }
                return currentDensityNormalizedCached;
            }
        }

        /// <summary>
        /// Each of the four place lists is computed once from this mesh, the neighbor sets and the
        /// vertex-to-triangle map. The current-density pair searches the normalized values and the
        /// voltage pair searches the raw Voltage list. Within a pair, only the boolean passed
        /// differs.
        /// </summary>
        public List<KeyValuePair<int, MeshContours>> WorstPlacesMeshesForCurrentDensity
        {
            get
            {
                return worstPlacesMeshesForCurrentDensity ??= ViolationsHelper.FindBestWorstPlaces(this, false,
                    CurrentDensityNormalized, NeighborsVerticesSet, VertexIndexToTriangleList);
            }
        }

        public List<KeyValuePair<int, MeshContours>> BestPlacesMeshesForCurrentDensity
        {
            get
            {
                return bestPlacesMeshesForCurrentDensity ??= ViolationsHelper.FindBestWorstPlaces(this, true,
                    CurrentDensityNormalized, NeighborsVerticesSet, VertexIndexToTriangleList);
            }
        }

        public List<KeyValuePair<int, MeshContours>> BestPlacesMeshesForVoltage
        {
            get
            {
                return bestPlacesMeshesForVoltage ??= ViolationsHelper.FindBestWorstPlaces(this, false,
                    Voltage, NeighborsVerticesSet, VertexIndexToTriangleList);
            }
        }

        public List<KeyValuePair<int, MeshContours>> WorstPlacesMeshesForForVoltage
        {
            get
            {
                return worstPlacesMeshesForForVoltage ??= ViolationsHelper.FindBestWorstPlaces(this, true,
                    Voltage, NeighborsVerticesSet, VertexIndexToTriangleList);
            }
        }
        
        private const double OneDiv3 = 1.0 / 3.0;
        
        public MeshItemResultDataModel()
        {
            EquipotentialLines = new Dictionary<IEquipotentialLineViewDescription, IEquipotentialLineResultDataModel>();
        }

        /// <summary>
        /// Copies references, not contents: the new model shares the source's lists, so editing one
        /// edits the other. NetInfo and LayerInfo are not copied and stay null.
        /// </summary>
        public MeshItemResultDataModel(IMeshItemBaseResultDataModel meshItemResult):this()
        {
            Frequency = meshItemResult.Frequency;
            LayerOdbName = meshItemResult.LayerOdbName;
            Name = meshItemResult.Name;
            Net = meshItemResult.Net;
            Title = meshItemResult.Title;
            Units = meshItemResult.Units;
            Patches = meshItemResult.Patches;
            Voltage = meshItemResult.Voltage;
            VertexCurrentDensityX = meshItemResult.VertexCurrentDensityX;
            VertexCurrentDensityY = meshItemResult.VertexCurrentDensityY;
            VertexCurrentDensityZ = meshItemResult.VertexCurrentDensityZ;
            PatchCurrentDensityX = meshItemResult.PatchCurrentDensityX;
            PatchCurrentDensityY = meshItemResult.PatchCurrentDensityY;
            PatchCurrentDensityZ = meshItemResult.PatchCurrentDensityZ;
            CurrentDensity = meshItemResult.CurrentDensity;
            Direction = meshItemResult.Direction;
            Vertices = meshItemResult.Vertices;
        }

        /// <summary>
        /// Only the property changes; cached bounds, neighbor sets, islands and triangle maps built
        /// from the old vertices remain.
        /// </summary>
        public void SetVertices(IList<IList<double>> vertices)
        {
            Vertices = vertices;
        }

        public void SetPatches(IList<IList<int>> patches)
        {
            Patches = patches;
        }
        /// <summary>
        /// Clears only the current-density bounds; the normalized list and the place searches keep
        /// their cached values.
        /// </summary>
        public void ResetCurrentDensityBounds()
        {
            currencyBounds = null;
        }

        /// <summary>
        /// Keeps one arrow set per suppression setting; each is built on first request and reused
        /// afterwards.
        /// </summary>
        public ISynthethicMeshItemResultDataModel GetCurrentDensityArrows(bool useSuppression)
        {
            if (useSuppression)
                return currentDensityArrowsWithSuppression ??=
                    MeshHelper.CreateCurrentDirectionArrows(this, true);
            
            return currentDensityArrows ??= MeshHelper.CreateCurrentDirectionArrows(this);
        }

        /// <summary>
        /// Returns the cross product of the two edges from the first corner, not normalized. Its
        /// length is twice the triangle area and its direction follows the corner order; for
        /// example, corners (0,0,0), (1,0,0) and (0,1,0) give (0,0,1).
        /// </summary>
        public Vector3D GetTriangleNormal(int triangleIndex)
        {
            // Patch entries are 1-based vertex numbers, so the triple [1, 2, 3] selects
            // Vertices[0], Vertices[1] and Vertices[2].
            var i1 = Patches[triangleIndex][0] - 1;
            var i2 = Patches[triangleIndex][1] - 1;
            var i3 = Patches[triangleIndex][2] - 1;
            
            var v1 = Vector3D.Vec3Create(Vertices[i1]);
            var v2 = Vector3D.Vec3Create(Vertices[i2]);
            var v3 = Vector3D.Vec3Create(Vertices[i3]);
            
            // Adding the first corner scaled by -1 gives the edge vectors v2 - v1 and v3 - v1.
            var vec1 = v2.GetTranslated(v1.Scaled(-1.0f));
            var vec2 = v3.GetTranslated(v1.Scaled(-1.0f));
            
            return Vector3D.Vec3Cross(vec1, vec2);
        }

        /// <summary>
        /// Indexes CurrentDensity by the triangle's three vertex positions and averages them; for
        /// example, values 3, 6 and 9 at its corners give 6.
        /// </summary>
        public double CurrentDensityForTriangle(int triangleIndex)
        {
            return (CurrentDensity[Patches[triangleIndex][0]-1] +
                    CurrentDensity[Patches[triangleIndex][1]-1] +
                    CurrentDensity[Patches[triangleIndex][2]-1]) * OneDiv3;
            
        }

        /// <summary>
        /// Current density vector value 
        /// </summary>
        public Vector3D CurrentDensityVectorForTriangle(int triangleIndex)
        {
            // Per-triangle components are used whenever the X list has entries; Y and Z are then
            // assumed present at the same index.
            if (PatchCurrentDensityX is {Count: > 0})
                return Vector3D.Vec3Create(
                    PatchCurrentDensityX[triangleIndex],
                    PatchCurrentDensityY![triangleIndex],
                    PatchCurrentDensityZ![triangleIndex]);
                
            // Otherwise the three corner vectors are summed, not averaged, so the result is three
            // times their mean.
            return Vector3D.Summ(
                GetCurrentDensityVectorForVertex(Patches[triangleIndex][0] - 1),
                GetCurrentDensityVectorForVertex(Patches[triangleIndex][1] - 1),
                GetCurrentDensityVectorForVertex(Patches[triangleIndex][2] - 1));
        }

        /// <summary>
        /// Returns the centroid, the sum of the three corners times one third; for example,
        /// (0,0,0), (3,0,0) and (0,3,0) give (1,1,0).
        /// </summary>
        public Vector3D TriangleCenter(int triangleIndex)
        {
            var i1 = Patches[triangleIndex][0] - 1;
            var i2 = Patches[triangleIndex][1] - 1;
            var i3 = Patches[triangleIndex][2] - 1;
            return Vector3D.Summ(
                Vector3D.Vec3Create(Vertices[i1]),
                Vector3D.Vec3Create(Vertices[i2]),
                Vector3D.Vec3Create(Vertices[i3])
            ).Scaled(OneDiv3);
        }
        
        public double GetInscribedCircleRadius(int triangleIndex)
        {
            var i1 = Patches[triangleIndex][0] - 1;
            var i2 = Patches[triangleIndex][1] - 1;
            var i3 = Patches[triangleIndex][2] - 1;
            
            var v1 = Vector3D.Vec3Create(Vertices[i1]);
            var v2 = Vector3D.Vec3Create(Vertices[i2]);
            var v3 = Vector3D.Vec3Create(Vertices[i3]);
            
            return MathHelper.InscribedCircleRadius(v1, v2, v3);
        }

        /// <summary>
        /// Deletes each line's meshes from the board but leaves the entries in EquipotentialLines,
        /// so the lines can be drawn again.
        /// </summary>
        public void RemoveEquipotentialLines()
        {
            if (EquipotentialLines is null)
                return;
            
            foreach (var line in EquipotentialLines.Values)
                line.RemoveMeshesFromBoard(true, true);
        }
        

        /// <summary>
        /// A linear scan that returns the first index within epsilon (inclusive), or -1 if none is
        /// found. For example, [0.5, 1.2, 1.25] with target 1.22 and epsilon 0.05 returns 1, not 2.
        /// </summary>
        public int FindFirstPointByCurrentDensity(double currentDensity, double epsilon)
        {
            var index = 0;
            foreach (var val in CurrentDensity)
            {
                if (Math.Abs(val - currentDensity) <= epsilon)
                    return index;
                index++;
            }

            return -1;
        }

        /// <summary>
        /// The copy keeps names, layer and net info and Direction, but no vertices, patches or
        /// result arrays, and sets AdditionalZOffset to 1.0.
        /// </summary>
        public ISynthethicMeshItemResultDataModel ConvertToSynthethicMeshItemResultDataModel()
        {
            return new SynthethicMeshItemResultDataModel
            {
                Frequency = Frequency,
                LayerOdbName = LayerOdbName,
                LayerInfo = LayerInfo,
                Name = Name,
                Net = Net,
                NetInfo = NetInfo,
                Title = Title,
                Units = Units,
                Direction = Direction,
                AdditionalZOffset = 1.0
            };
        }

        /// <summary>
        /// Takes a 0-based vertex position; callers subtract 1 from patch entries first.
        /// </summary>
        private Vector3D GetCurrentDensityVectorForVertex(int vertexIndex)
        {
            return Vector3D.Vec3Create(
                VertexCurrentDensityX[vertexIndex],
                VertexCurrentDensityY[vertexIndex],
                VertexCurrentDensityZ[vertexIndex]);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
