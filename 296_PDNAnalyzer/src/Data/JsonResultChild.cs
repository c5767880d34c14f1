/*
 * Holds one triangle mesh read from a result JSON file: 3D vertices, triangles given as 1-based
 * vertex index triples, and per-vertex voltage and current density. From that data it builds
 * lazily cached views such as normalized current density, value bounds, a bounding box, vertex
 * adjacency, islands, best and worst place contours, and current-direction arrows. Per-triangle
 * helpers subtract 1 from each Patches entry to index Vertices and the per-vertex lists.
 * ShiftVoltage changes voltages in place and then clears the voltage-dependent caches and
 * equipotential lines so they rebuild on the next read. LayerObject and NetObject tie the mesh to
 * the drawing filter and the board layer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;
using PDNA.DataModel;
using PDNAnalyzer.Source_Code.PDNATools;
using PDNA.Services;
using PDNAnalyzer.Data.Common;
using System.Diagnostics.CodeAnalysis;
using Newtonsoft.Json;
using Melnotro.BOM;
using System.Runtime.CompilerServices;

namespace PDNAnalyzer.Data
{
    /// <summary>
    /// Contains deserialized single mesh of specific frequency from result file *.json.
    /// Containing parameters for the specific mesh:
    /// layer, color, net, voltage, current, etc
    /// supports drawing on WinForm.Bitmap
    /// </summary>
    public partial class JsonResultChild
    {
        #region Keywords
        /// <summary>
        /// These parameters are saved into the result file *.json.
        /// </summary>
        [JsonProperty("Frequency")]
        public string Frequency { get; set; }

        /// <summary>
        /// The layer name that was Input from layer stackup in HFSS.
        /// </summary>
        [JsonProperty("Layer")]
        public string Layer { get; set; }

        /// <summary>
        /// Input from HFSS
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }

        /// <summary>
        /// The net name that was Input from polys in HFSS (name of the power net).
        /// </summary>
        [JsonProperty("Net")]
        public string Net { get; set; }

        /// <summary>
        /// Indecies, begin with 1
        /// each next triangle is Patches-list of length 3 
        /// </summary>
        [JsonProperty("Patches")]
        public IList<IList<int>> Patches { get; set; }

        /// <summary>
        /// Input from HFSS
        /// </summary>
        [JsonProperty("Title")]
        public string Title { get; set; }

        /// <summary>
        /// Input from HFSS
        /// </summary>
        [JsonProperty("Units")]
        public string Units { get; set; }

        /// <summary>
        /// Calculated voltage in Dots of triangles    /   Voltage profile
        /// </summary>
        [JsonProperty("Voltage")]
        public IList<double> Voltage { get; set; }

        /// <summary>
        /// x-axes vector of the specific dot, that is calculated by the direction of the specific patch
        /// </summary>
        [JsonProperty("CurrentDensityX")]
        public IList<double> CurrentDensityX { get; set; }

        /// <summary>
        /// y-axes vector of the specific dot, that is calculated by the direction of the specific patch
        /// </summary>
        [JsonProperty("CurrentDensityY")]
        public IList<double> CurrentDensityY { get; set; }

        /// <summary>
        /// z-axes vector of the specific dot, that is calculated by the direction of the specific patch
        /// </summary>
        [JsonProperty("CurrentDensityZ")]
        public IList<double> CurrentDensityZ { get; set; }

        /// <summary>
        /// CurrentDensity calculated in melmedex
        /// </summary>
        [JsonProperty("CurrentDensity")]
        public IList<double> CurrentDensity { get; set; }

        /// <summary>
        /// normalized x,y,z direction from the patch where the dot belongs to
        /// </summary>
        [JsonProperty("Direction")]
        public IList<IList<double>> Direction { get; set; }

        /// <summary>
        /// coordinates of the dots in 3d
        /// </summary>
        [JsonProperty("Vertices")]
        public IList<IList<double>> Vertices { get; set; }
        #endregion

        #region Additional properties
        /// <summary>
        /// Backing field for Contours; it stays null for via meshes because the getter only builds
        /// it for 2D layers.
        /// </summary>
        MeshContours? contours = null;
        public const string ViaLayerName = "Via";
        /// <summary>
        /// Built from this mesh on first read and reused afterwards; returns null whenever the
        /// layer is the via layer.
        /// </summary>
        public MeshContours Contours
        {
            get
            {
                if ((contours == null) && (IsLayer2D()))
                    contours = new MeshContours(this);
                return contours;
            }
        }
        /// <summary>
        /// Any layer that is neither the top nor the bottom layer counts as internal.
        /// </summary>
        public bool IsInternalLayer(SimulatorManager simulator)
        {
            return !IsSurfaceLayer(simulator);
        }
        public bool IsSurfaceLayer(SimulatorManager simulator)
        {
            // LayerObject must be set first, because the board layer is built from its layer id.
            PCB.V7_Layer layer = PCBGetV7Layer(simulator);
            return layer.IsTopLayer() || layer.IsBottomLayer();
        }
        /// <summary>The board layer of this child's layer (no file held this method; written from its caller):
        /// its layer object's board layer.</summary>
        private PCB.V7_Layer PCBGetV7Layer(SimulatorManager simulator)
        {
            return new PCB.V7_Layer(LayerObject.LayerObj.V7_LayerID());
        }
        /// <summary>
        /// NeedDraw looks LayerObject and NetObject up in the current filter's layer and net lists,
        /// and IsSurfaceLayer reads the layer id through LayerObject.
        /// </summary>
        public LayerObject LayerObject { get; set; } = null;
        public NetObject NetObject { get; set; } = null;
        /// <summary>
        /// Created empty in the constructor, so the loops below never run on a null dictionary;
        /// ResetVoltageDependentCache empties it.
        /// </summary>
        public Dictionary<PDNAnalyzer.Source_Code.EquipotentialLines.OneLineDescription, PDNAnalyzer.Source_Code.EquipotentialLines.Result> EquipotentialLines { get; set; }

        /// <summary>
        /// this function is applyed even if we don't call refresh
        /// </summary>
        /// <param name="shiftingValue"></param>
        public void ShiftVoltage(SimulatorManager simulator, double shiftingValue)
        {
            // Shifts every vertex voltage in place. For example, voltages [1.0, 1.2] shifted by
            // -0.1 become [0.9, 1.1].
            for (int i = 0; i < Voltage.Count; i++)
            {
                Voltage[i] += shiftingValue;
            }
            // Must follow the shift, or VoltageBounds and the voltage best/worst places would
            // still describe the old values.
            ResetVoltageDependentCache(simulator);
        }


        /// <summary>
        /// Clears only the voltage caches; the current-density caches stay, since a voltage shift
        /// does not change them.
        /// </summary>
        public void ResetVoltageDependentCache(SimulatorManager simulator)
        {
            voltageBounds = null;
            // Lines are taken off the board before the dictionary is cleared; clearing first would
            // drop the only references used to remove them.
            RemoveEquipotentialLines(simulator);
            EquipotentialLines.Clear();
            bestPlacesMeshesForForVoltage = null;
            worstPlacesMeshesForForVoltage = null;
        }

        /// <summary>
        /// Forwards to each equipotential line so it can release its resources before this mesh is
        /// discarded.
        /// </summary>
        public void BeforeDestroying()
        {
            foreach (var eq in EquipotentialLines.Values)
            {
                eq.BeforeDestroying();
            }
        }

        /// <summary>
        /// Turns on flashing for every equipotential line of this mesh; it does nothing when no
        /// lines exist.
        /// </summary>
        public void TurnOnEquipotentialLinesFlashing()
        {
            foreach (var eq in EquipotentialLines.Values)
            {
                eq.TurnOnFlashing();
            }
        }

        public JsonResultChild()
        {
            EquipotentialLines = new Dictionary<PDNAnalyzer.Source_Code.EquipotentialLines.OneLineDescription, PDNAnalyzer.Source_Code.EquipotentialLines.Result>();
        }

        /// <summary>
        /// Forwards to each line's meshes; the simulator argument is not used here.
        /// </summary>
        public void MakeEquipotentialLinesUntouchable(PDNAnalyzer.Source_Code.SimulatorManager simulator)
        {
            foreach (var eq in EquipotentialLines.Values)
            {
                eq.MakeMeshesUntouchable();
            }
        }

        public void MakeEquipotentialLinesTouchable(PDNAnalyzer.Source_Code.SimulatorManager simulator)
        {
            foreach (var eq in EquipotentialLines.Values)
            {
                eq.MakeMeshesTouchable();
            }
        }

        /// <summary>
        /// Removes both the line meshes and the info meshes of every line from the board, but keeps
        /// the dictionary entries.
        /// </summary>
        public void RemoveEquipotentialLines(SimulatorManager simulator)
        {
            foreach (var eq in EquipotentialLines.Values)
            {
                eq.RemoveMeshesFromBoard(removeLines: true, removeInfos: true);
            }
        }


        /// <summary>
        /// Rebuilding is handed to the equipotential-lines helper, which receives this mesh and the
        /// simulator.
        /// </summary>
        public void RefreshEquipotentialLines(SimulatorManager simulator)
        {
            PDNAnalyzer.Source_Code.EquipotentialLines.Helper.Update(this, simulator);
        }

        /// <summary>
        /// "Via"
        /// </summary>
        /// <returns></returns>
        public bool IsLayer3D()
        {
            // Comparison ignores case, so "via" and "VIA" also count as 3D. Layer must be
            // non-null.
            return Layer.Equals(ViaLayerName, StringComparison.InvariantCultureIgnoreCase);
        }
        public bool IsLayer2D()
        {
            return !IsLayer3D();
        }

        /// <summary>
        /// when is synthetic we won't draw the mesh as an usual, because synthetics actually is mesh + some features like arrows
        /// </summary>
        /// <returns></returns>
        public virtual bool IsSynthetic()
        {
            return false;
        }
        #endregion

        /// <summary>
        /// logarithmic normalized value of currentdensity
        /// </summary>
        public IList<double> CurrentDensityNormalized
        {
            // Synchronized locks on the instance, so concurrent first reads build the list only
            // once.
            [MethodImpl(MethodImplOptions.Synchronized)]
            get
            {
                if (currentDensityNormalizedCached == null)
                {
                    // CurrentDensity must be non-empty, because LINQ Min and Max throw on an empty
                    // sequence.
                    double minimumCurrentDensity = CurrentDensity.Min();
                    double maximumCurrentDensity = CurrentDensity.Max();
                    currentDensityNormalizedCached = new List<double>(CurrentDensity.Count);
                    // Values are added in vertex order, so index i here matches index i in
                    // CurrentDensity.
                    foreach (var cd in CurrentDensity)
                    {
                        var normalizedCurrent = Common.Math.LogNormalize(cd, minimumCurrentDensity, maximumCurrentDensity);
                        currentDensityNormalizedCached.Add(normalizedCurrent);
                    }
                }
                return currentDensityNormalizedCached;
            }
        }
        IList<double>? currentDensityNormalizedCached = null;

        public string ToJsonString(VisualisationSettings settings)
        {
            // Serialization goes through a JsonMesh built from this mesh and the visualisation
            // settings.
            var mesh = new JsonMesh(this, settings);
            return mesh.ToJsonString();
        }

        /// <summary>
        /// If mesh layer or net is unchecked, or if we are 3d mode and layer is via, then return false
        /// </summary>
        /// <param name="settings"></param>
        /// <returns></returns>
        public bool NeedDraw(VisualisationSettings settings)
        {
            VisualisationFilter? filter = settings.CurrentNodeFilter;
            // With no current filter nothing is drawn.
            if (filter == null)
                return false;

            // Layer and net must both appear in the filter lists; a mesh whose layer is checked
            // but whose net is unchecked is still skipped.
            if (!filter.FilterLayers.Contains(LayerObject))
                return false;
            if (!filter.FilterNets.Contains(NetObject))
                return false;
            if(settings.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D)
            {
                // if we are 3d mode and this mesh appertains to via then there isn't need to draw
                if (IsLayer3D())
                    return false;
            }
            return true;
        }

        public void DrawOnBitmap(Graphics graphics, Pen pen, SolidBrush brush, BoundBox bbox, double scale)
        {
                Point[] points = new Point[Vertices.Count];
                int i = 0;
                foreach (var vertex in Vertices)
                {
                    // Shifts x by the box minimum and flips y, because bitmap y grows downward; z
                    // is ignored. For example, with min X 0, min Y 0, Y size 10 and scale 2,
                    // vertex (3, 4) maps to (6, 12).
                    points[i] = new Point((int)System.Math.Round((vertex[0] - bbox.DimensionX.Min) * scale), (int)System.Math.Round((bbox.DimensionY.Size - (vertex[1] - bbox.DimensionY.Min)) * scale));
                    i++;
                }

                // Patches entries are 1-based, so 1 is subtracted. Each triangle is filled first
                // and then outlined, so the outline stays visible on top of the fill.
                foreach (var patch in Patches)
                {
                    Point[] polygon = { points[patch[0] - 1], points[patch[1] - 1], points[patch[2] - 1] };
                    graphics.FillPolygon(brush, polygon);
                    graphics.DrawPolygon(pen, polygon);
                }
            }

        #region Current arrows
        /// <summary>
        /// Keeps one cache per suppression flag; each set of arrows is built once by the arrows
        /// helper and then reused.
        /// </summary>
        public JsonResultChildSynthetic GetCurrentDensityArrows(bool useSuppression)
        {
            if(useSuppression)
            {
                if(currentDensityArrowsWithSuppression == null)
                {
                    currentDensityArrowsWithSuppression = PDNAnalyzer.Source_Code.CurrentDirectionArrows.Helper.CreateCurrentDirectionArrows(this, true);
                }
                return currentDensityArrowsWithSuppression;
            }
            else
            {
                if (currentDensityArrows == null)
                {
                    currentDensityArrows = PDNAnalyzer.Source_Code.CurrentDirectionArrows.Helper.CreateCurrentDirectionArrows(this, false);
                }
                return currentDensityArrows;
            }
        }

        /// <summary>
        /// vertexIndex is 0-based here, unlike the raw values in Patches.
        /// </summary>
        public Common.Vector3D CurrentDensityVectorForVertex(int vertexIndex)
        {
            return Common.Vector3D.Vec3Create(
                CurrentDensityX[vertexIndex], CurrentDensityY[vertexIndex], CurrentDensityZ[vertexIndex]);
        }
        public Common.Vector3D CurrentDensityVectorForTriangle(int triangleIndex)
        {
            Common.Vector3D[] vectors = new Common.Vector3D[] {
                CurrentDensityVectorForVertex(Patches[triangleIndex][0] - 1),
                CurrentDensityVectorForVertex(Patches[triangleIndex][1] - 1),
                CurrentDensityVectorForVertex(Patches[triangleIndex][2] - 1) };
            // Combines the three vertex vectors with Summ and, unlike TriangleCenter, does not
            // scale the result by 1/3.
            return Common.Vector3D.Summ(vectors);
        }

        JsonResultChildSynthetic? currentDensityArrows = null;
        JsonResultChildSynthetic? currentDensityArrowsWithSuppression = null;

        public double CurrentDensityForTriangle(int triangleIndex)
        {
            // Mean of the three vertex values; for example, 3, 6 and 9 give 6.
            return (CurrentDensity[Patches[triangleIndex][0] - 1] + 
                CurrentDensity[Patches[triangleIndex][1] - 1] + 
                CurrentDensity[Patches[triangleIndex][2] - 1]) * (1.0 / 3.0);
        }

        public Common.Vector3D TriangleCenter(int triangleIndex)
        {
            int i = Patches[triangleIndex][0] - 1;
            int j = Patches[triangleIndex][1] - 1;
            int k = Patches[triangleIndex][2] - 1;

            // Centroid: the three vertex positions are summed and scaled by 1/3.
            return Common.Vector3D.Summ(new Common.Vector3D[] {
                Common.Vector3D.Vec3Create(Vertices[i]),
                Common.Vector3D.Vec3Create(Vertices[j]),
                Common.Vector3D.Vec3Create(Vertices[k])}).Scaled(1.0 / 3.0);
        }
        public double GetTriangleArea(int triangleIndex)
        {
            int i = Patches[triangleIndex][0] - 1;
            int j = Patches[triangleIndex][1] - 1;
            int k = Patches[triangleIndex][2] - 1;
            // Converts the 1-based triangle entries to vertex positions and passes them to the
            // shared area formula.
            return Common.Math.TriangleArea(
                Vector3D.Vec3Create(Vertices[i]),
                Vector3D.Vec3Create(Vertices[j]),
                Vector3D.Vec3Create(Vertices[k]));
        }
        public double GetInscribedCircleRadius(int triangleIndex)
        {
            int A = Patches[triangleIndex][0] - 1;
            int B = Patches[triangleIndex][1] - 1;
            int C = Patches[triangleIndex][2] - 1;
            // Uses the same 1-based to 0-based conversion as GetTriangleArea before calling the
            // inscribed-radius formula.
            return Common.Math.InscribedCircleRadius(Vector3D.Vec3Create(Vertices[A]), Vector3D.Vec3Create(Vertices[B]), Vector3D.Vec3Create(Vertices[C]));
        }

        public Vector3D GetTriangleNormal(int triangleIndex)
        {
            int A = Patches[triangleIndex][0] - 1;
            int B = Patches[triangleIndex][1] - 1;
            int C = Patches[triangleIndex][2] - 1;

            var vA = Vector3D.Vec3Create(Vertices[A]);
            var vB = Vector3D.Vec3Create(Vertices[B]);
            var vC = Vector3D.Vec3Create(Vertices[C]);
            var AB = vB.GetTranslated(vA.Scaled(-1.0));
            var AC = vC.GetTranslated(vA.Scaled(-1.0));
            // The result is AB × AC and is not normalized. Its length is twice the triangle's
            // area, and swapping the vertex order reverses its direction.
            return Vector3D.Vec3Cross(AB, AC);
        }

        public int FindFirstPointByCurrentDensity(double currentDensity, double epsilon)
        {
            // Linear scan that returns the first index within epsilon (inclusive), or -1 if none
            // matches. For example, [1.0, 2.05, 2.0] with target 2.0 and epsilon 0.1 gives 1.
            int pos = 0;
            foreach (var cd in CurrentDensity)
            {
                if (System.Math.Abs(cd - currentDensity) <= epsilon)
                    return pos;
                pos++;
            }
            return -1;
        }

        #endregion Current arrows

        /// <summary>
        /// Drops only the current-density bounds; the next read of CurrentDensityBounds recomputes
        /// them from the current values.
        /// </summary>
        public void ResetCurrentDensityBounds()
        {
            currencyBounds = null;
        }

        BoundLine? currencyBounds = null;
        /// <summary>
        /// Bounds of all vertex current densities, computed on first read and kept until
        /// ResetCurrentDensityBounds.
        /// </summary>
        public BoundLine CurrentDensityBounds
        {
            [MethodImpl(MethodImplOptions.Synchronized)] // becuase Current Density visualizer lay by plans layers thus many threads use BoundBox simultaneously and cause NULL-reference exception at one line 
            get
            {
                if (currencyBounds == null)
                {
                    currencyBounds = new BoundLine();
                    currencyBounds.AddPoints(CurrentDensity);
                }
                return currencyBounds;
            }
        }

        BoundLine? voltageBounds = null;
        /// <summary>
        /// Bounds of all vertex voltages; ResetVoltageDependentCache clears them after a voltage
        /// shift.
        /// </summary>
        public BoundLine VoltageBounds
        {
            [MethodImpl(MethodImplOptions.Synchronized)] // becuase Current Density visualizer lay by plans layers thus many threads use BoundBox simultaneously and cause NULL-reference exception at one line 
            get
            {
                if (voltageBounds == null)
                {
                    voltageBounds = new BoundLine();
                    voltageBounds.AddPoints(Voltage);
                }
                return voltageBounds;
            }
        }

        BoundBox? boundBox = null;
        /// <summary>
        /// Box around every vertex. Nothing in this class resets it, so Vertices must not change
        /// after the first read.
        /// </summary>
        public BoundBox BoundBox
        {
            [MethodImpl(MethodImplOptions.Synchronized)] // becuase Current Density visualizer lay by plans layers thus many threads use BoundBox simultaneously and cause NULL-reference exception at one line 
            get
            {
                if (boundBox == null)
                {
                    boundBox = new BoundBox();
                    boundBox.AddPoints(Vertices);
                }
                return boundBox;
            }
        }

        /// <summary>
        /// Caches for the best/worst searches. Only the voltage pair is cleared, by
        /// ResetVoltageDependentCache.
        /// </summary>
        List<KeyValuePair<int, MeshContours>>? bestPlacesMeshesForCurrentDensity = null;
        List<KeyValuePair<int, MeshContours>>? worstPlacesMeshesForCurrentDensity = null;

        List<KeyValuePair<int, MeshContours>>? bestPlacesMeshesForForVoltage = null;
        List<KeyValuePair<int, MeshContours>>? worstPlacesMeshesForForVoltage = null;

        public List<KeyValuePair<int, MeshContours>> BestPlacesMeshesForCurrentDensity
        {
            get
            {
                if (bestPlacesMeshesForCurrentDensity == null)
                {
                    // Best current-density places invert the normalized values, and the worst
                    // places use them as they are, all with tolerance 0.05.
                    bestPlacesMeshesForCurrentDensity = FindBestWorstPlaces(true, this, CurrentDensityNormalized, NeighborsVerticesSet, VertexIndexToTriangleList, 0.05);
                }
                return bestPlacesMeshesForCurrentDensity;
            }
        }

        public List<KeyValuePair<int, MeshContours>> WorstPlacesMeshesForCurrentDensity
        {
            get
            {
                if (worstPlacesMeshesForCurrentDensity == null)
                {
                    worstPlacesMeshesForCurrentDensity = FindBestWorstPlaces(false, this, CurrentDensityNormalized, NeighborsVerticesSet, VertexIndexToTriangleList, 0.05);
                }
                return worstPlacesMeshesForCurrentDensity;
            }
        }

        public List<KeyValuePair<int, MeshContours>> BestPlacesMeshesForForVoltage
        {
            get
            {
                if (bestPlacesMeshesForForVoltage == null)
                {
                    // The voltage pair uses the opposite flags: best places do not invert, and
                    // worst places invert.
                    bestPlacesMeshesForForVoltage = FindBestWorstPlaces(false, this, Voltage, NeighborsVerticesSet, VertexIndexToTriangleList, 0.05);
                }
                return bestPlacesMeshesForForVoltage;
            }
        }

        public List<KeyValuePair<int, MeshContours>> WorstPlacesMeshesForForVoltage
        {
            get
            {
                if (worstPlacesMeshesForForVoltage == null)
                {
                    worstPlacesMeshesForForVoltage = FindBestWorstPlaces(true, this, Voltage, NeighborsVerticesSet, VertexIndexToTriangleList, 0.05);
                }
                return worstPlacesMeshesForForVoltage;
            }
        }

        HashSet<int>[]? neighborsVerticesSetCached = null;
        private HashSet<int>[] NeighborsVerticesSet
        {
            get
            {
                if(neighborsVerticesSetCached == null)
                {
                    // Neighbor set per vertex, built once from the triangles and shared by the
                    // best/worst searches, the islands and the peak search.
                    neighborsVerticesSetCached = MeshTools.GatherNeighborsVertices(Patches, Vertices.Count);
                }    
                return neighborsVerticesSetCached;
            }
        }

        List<int>[]? vertexIndexToTriangleListCached = null;
        private List<int>[] VertexIndexToTriangleList
        {
            get
            {
                if(vertexIndexToTriangleListCached == null)
                {
                    // List of triangles per vertex, built once from Patches and the vertex count.
                    vertexIndexToTriangleListCached = MeshTools.CreateMapVertexIndexToTriangle(Patches, Vertices.Count);
                }    
                return vertexIndexToTriangleListCached;
            }
        }

        List<KeyValuePair<int, MeshContours>> FindBestWorstPlaces(bool needInvert, JsonResultChild resultChild, IList<double> usingValues, HashSet<int>[] neighborsVertices, List<int>[] vertexIndexToTriangle, double epsilon)
        {
            // Works on a copy, so inverting never changes the source list.
            double[] values = usingValues.ToArray();
            if (needInvert)
            {
                double maximumValue = usingValues.Max();
                for (int i = 0; i < values.Length; i++)
                {
                    // Inversion example: [1, 3, 4] with maximum 4 becomes [3, 1, 0], so the
                    // highest original value becomes the minimum.
                    values[i] = maximumValue - values[i];
                }
            }
            // This minimum is taken from the array that is passed along with it, inverted or not.
            double minimumValue = values.Min();
            return PDNAnalyzer.Source_Code.WorstCasesHighlighting.Helper.FindWorstPlaceContours(this, values, minimumValue, neighborsVertices, vertexIndexToTriangle, epsilon);
        }

        Dictionary<BoundBox, List<int>>? islands = null;

        public Dictionary<BoundBox, List<int>> Islands
        {
            get
            {
                if(islands == null)
                {
                    // Islands of connected vertices keyed by their bounding box; the lists hold
                    // vertex indices, which MaxCurrentDensityForIsland uses to read
                    // CurrentDensity.
                    islands = MeshTools.DivideToIslands(NeighborsVerticesSet, Vertices);
                }
                return islands;
            }
        }

        public double MaxCurrentDensityForIsland(List<int> island)
        {
            // The island must be non-empty, because its first vertex seeds the maximum.
            double maxCD = CurrentDensity[island[0]];
            foreach(int index in island)
            {
                maxCD = System.Math.Max(maxCD, CurrentDensity[index]);
            }
            return maxCD;
        }

        public BoundBox? FindIslandBounding(double x, double y, double zfrom, double zto)
        {
            double epsilon = 0.000001;
            // Order of zfrom and zto does not matter, and the range is padded by 1e-6 on each
            // side. For example, zfrom 2 and zto 1 give [1 - 1e-6, 2 + 1e-6].
            double needZMin = System.Math.Min(zfrom, zto) - epsilon;
            double needZMax = System.Math.Max(zfrom, zto) + epsilon;

            // Returns the first island, in dictionary order, whose box contains x and y and
            // overlaps the z range, or null if none does.
            foreach(var island in Islands.Keys)
            {
                if(    island.DimensionX.IsPointInRange(x)
                    && island.DimensionY.IsPointInRange(y)
                    && island.DimensionZ.IsIntersect(needZMin, needZMax))
                {
                    return island;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns pairs: pointIndex to the current density abnormal profile value in it
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, double> FindAbnormalPeaks()
        {
            // A vertex is a peak when its density is strictly above every neighbor's. Its
            // suggested value is the midpoint of the neighbor minimum and maximum; for example, 10
            // with neighbors 2, 4 and 6 gives 4.
            var result = new Dictionary<int, double>();
            HashSet<int> alreadyUsed = new HashSet<int>();

            for(int i =0; i < CurrentDensity.Count; i++)
            {
                // Neighbors of an earlier peak are skipped, so adjacent vertices are not reported
                // as separate peaks.
                if (alreadyUsed.Contains(i))
                    continue;
                double cd = CurrentDensity[i];
                HashSet<int> neigh = NeighborsVerticesSet[i];

                // A vertex with no neighbors is never reported.
                if(neigh.Count() > 0)
                {
                    // Both extremes start from the same first neighbor and are then widened by the
                    // loop.
                    int maxCdIndex = neigh.First();
                    double maxCd = this.CurrentDensity[maxCdIndex];

                    int minCdIndex = neigh.First();
                    double minCd = this.CurrentDensity[minCdIndex];

                    foreach(int index in neigh)
                    {
                        double neighborCd = this.CurrentDensity[index];
                        if (maxCd < neighborCd)
                        {
                            maxCd = neighborCd;
                            maxCdIndex = index;
                        }

                        if(minCd > neighborCd)
                        {
                            minCd = neighborCd;
                            minCdIndex = index;
                        }
                    }

                    // Strict comparison, so a vertex equal to its highest neighbor is not a peak.
                    if(cd > maxCd)
                    {
                        double cdDesired = (maxCd + minCd) / 2;

                        // to prevent next neighbours visits
                        foreach (int index in neigh)
                        {
                            alreadyUsed.Add(index);
                        }

                        result.Add(i, cdDesired);
                    }
                }
            }

            if (result.Count > 0)
            {
                // Only the bounds cache is dropped here; this method leaves CurrentDensity itself
                // unchanged.
                ResetCurrentDensityBounds();
            }

            return result;
        }
    }
}
