/*
 * Draws current-direction arrows over a result child's triangles and sends them to the board.
 * CreateCurrentDirectionArrows gets positions, directions and lengths from CollectArrowDirections,
 * which relies on Simplify to keep dense triangles and thin out neighbouring ones. Each kept
 * triangle becomes one flat arrow mesh. An instance wraps a SimulatorManager. Refresh records the
 * board mesh ids it adds, and MakeMeshesTouchable and MakeMeshesUntouchable walk those ids until
 * ClearMeshesList empties the list.
 */
using PDNA.DataModel.ViewModel;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Data.Utils.Common;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.MeshTemplates;
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDNAnalyzer.Source_Code.CurrentDirectionArrows
{
    public class Helper
    {
        /// <summary>
        /// The four combinations of whether arrows are drawn and whether noise suppression is on,
        /// as returned by GetCurrentDirectionArrowsType.
        /// </summary>
        public enum CurrentDirectionArrowsType
        {
            NoDrawSuppressionOn,
            NoDrawSuppressionOff,
            DrawWithSuppression,
            DrawWithNoSuppression
        };
        /// <summary>
        /// Arrows with a length below this are skipped in CreateCurrentDirectionArrows.
        /// </summary>
        private const double MinArrowSizeInMills = 2.0;
        private const uint ArrowsColor = 0xDFDFDF;

        private const bool NeedIgnoreZDirectionFor2DLayers = true;

        /// <summary>
        /// Simplify uses this density threshold when suppression is on. Its square is compared with
        /// squared vector lengths, so no square root is needed.
        /// </summary>
        private const double NoiseSuppressionLevel = 1.0;
        private const double NoiseSuppressionLevelSqr = NoiseSuppressionLevel * NoiseSuppressionLevel;

        public static CurrentDirectionArrowsType GetCurrentDirectionArrowsType(bool needDrawArrows, bool useSuppression)
        {
            if (needDrawArrows) 
            {
                if (useSuppression)
                    return CurrentDirectionArrowsType.DrawWithSuppression;
                else 
                    return CurrentDirectionArrowsType.DrawWithNoSuppression; 
            }
            else
            {
                if (useSuppression)
                    return CurrentDirectionArrowsType.NoDrawSuppressionOn;
                else 
                    return CurrentDirectionArrowsType.NoDrawSuppressionOff;
            }
        }

        /// <summary>
        /// Each triangle that is long enough gets a thin flat arrow template. The arrow is oriented
        /// by the unit direction and the triangle normal, scaled to its length, moved to the
        /// triangle centre and merged into one mesh tied to forChild.
        /// </summary>
        public static JsonResultChildSynthetic CreateCurrentDirectionArrows(JsonResultChild forChild, bool withSuppression)
        {
            Vector3D[] resultDirections;
            Vector3D[] resultPositions;
            int[] resultTriangles;
            double[] lengths;
            CollectArrowDirections(
                forChild, out resultDirections, out resultPositions,
                out lengths, out resultTriangles, withSuppression);
            // When the child has no patches, CollectArrowDirections leaves directions null, so n
            // is zero and an empty mesh is returned.
            int n = resultDirections?.Length ?? 0;
            Mesh result = new Mesh();
            for (int i = 0; i < n; i++)
            {
                double size = lengths[i];
                // Example: an inscribed radius of 1.2 gives a length of 1.8, which is below 2, so
                // that triangle gets no arrow.
                if (size < MinArrowSizeInMills)
                    continue;
                int triangle = resultTriangles[i];
                Vector3D dir = resultDirections[i];
                // The direction is cut to unit length, so the arrow's size comes only from
                // lengths[i].
                double mod = Vector3D.Vec3Length(dir);
                dir = dir.Scaled(1.0 / mod);
                Vector3D norm = forChild.GetTriangleNormal(triangle);
                norm.Normalize();
                Mesh arrow = null;
                arrow = MeshTemplateArrow3DThinFlat.Generate(dir, norm);
                arrow.Scale(size);
                arrow.Translate(resultPositions[i]);
                result.Add(arrow);
            }
            return result.ToJsonResultChild(forChild);
        }

        /// <summary>
        /// Fills four parallel arrays with one slot per triangle picked by Simplify. Returns false,
        /// with every output null, when the child has no patches.
        /// </summary>
        private static bool CollectArrowDirections(JsonResultChild child, out Vector3D[] directions, out Vector3D[] positions,
            out double[] lengths, out int[] triangles, bool withSuppression)
        {
            directions = null;
            positions = null;
            lengths = null;
            triangles = null;
            if (child.Patches == null)
                return false;
            if (child.Patches.Count == 0)
                return false;
            // On 2D layers the Z component is multiplied by zero, so the arrows lie in the layer
            // plane.
            double multiply = child.IsLayer2D() ? 
                0 : 1;
            IList<int>[] nearestTriangles;
            triangles = Simplify(child, withSuppression, out nearestTriangles);
            int n = triangles.Length;
            directions = new Vector3D[n];
            positions = new Vector3D[n];
            lengths = new double[n];
            for(int i = 0; i < n; i++)
            {
                int triangleIndex = triangles[i];
                var nearest = nearestTriangles[i];
                positions[i] = child.TriangleCenter(triangleIndex);
                var dir = child.CurrentDensityVectorForTriangle(triangleIndex);
                // The triangle's own vector counts twice and each neighbour's counts once.
                // Example: own (1,0,0) with neighbours (0,1,0) and (1,1,0) sums to (4,2,0). Only
                // the direction of the sum matters later.
                dir = dir.Scaled(2);
                for (int k = 0; k < nearest.Count; k++)
                    dir.Translate(
                        child.CurrentDensityVectorForTriangle(nearest[k])
                        );
                dir.Z = dir.Z * multiply;
                directions[i] = dir;
                // The length scales with triangle size: an inscribed radius of 2 gives 3, which
                // passes the MinArrowSizeInMills check.
                double arrowLength = child.GetInscribedCircleRadius(triangleIndex) * 1.5;
                lengths[i] = arrowLength;
            }
            return true;
        }

        /// <summary>
        /// Picks the triangles that carry arrows in three passes and returns their indices in
        /// ascending order. Each index's neighbour list sits in the matching slot of
        /// nearestTriangles.
        /// </summary>
        private static int[] Simplify(JsonResultChild child, bool withSuppression, out IList<int>[] nearestTriangles)
        {
            List<int>[] neighbors = MeshTools.GatherNeighborsTriangles(child.Patches);
            bool[] negativeFiltered = Enumerable.Repeat(false, child.Patches.Count).ToArray();
            // Without suppression, both thresholds are a tiny positive number, so only zero
            // densities and zero vectors are dropped.
            double densityThreshold = withSuppression ? NoiseSuppressionLevel : 3 * double.Epsilon;
            double densitySqrThreshold = withSuppression ? NoiseSuppressionLevelSqr : 3 * double.Epsilon;
            HashSet<int> selected = new HashSet<int>();
            int count = -1;
            foreach (var triangle in child.Patches)
            {
                count++;
                if (child.CurrentDensityForTriangle(count) <= densityThreshold)
                    continue;
                double dSquare = Vector3D.Vec3SqrLength(
                    child.CurrentDensityVectorForTriangle(count)
                    );
                if (dSquare <= densitySqrThreshold)                 
                    continue;
                selected.Add(count);
                // A selected triangle with at most one neighbour is marked at once, before any
                // neighbour test.
                if (neighbors[count].Count <= 1)
                {
                    negativeFiltered[count] = true;
                }
            }
            count = -1;
            int rcount = 0;
            // In pass two, taken in index order, a selected unmarked triangle is marked only if
            // none of its neighbours is marked yet. Example: adjacent selected triangles 3 and 4,
            // each with three unmarked neighbours, leave 3 marked and 4 skipped. rcount counts the
            // marks from both passes.
            foreach (var triangle in child.Patches)
            {
                count++;
                if (negativeFiltered[count])
                {
                    rcount++;
                    continue;
                }
                if (!selected.Contains(count))
                    continue;
                var nl = neighbors[count];
                bool havePositive = false;
                foreach (var id in nl)
                    if (negativeFiltered[id])
                    {
                        havePositive = true;
                        break;
                    }
                if (havePositive)
                    continue;
                negativeFiltered[count] = true;
                rcount++;
            }
            // Pass three copies the marked indices and their neighbour lists into arrays of size
            // rcount.
            count = 0;
            int[] outvalues = new int[rcount];
            nearestTriangles = new IList<int>[rcount];
            for (int i = 0; i < child.Patches.Count; i++)
            {
                if (!negativeFiltered[i])
                    continue;
                outvalues[count] = i;
                nearestTriangles[count] = neighbors[i];
                count++;
            }
            return outvalues;
        }

        public SimulatorManager Simulator { get; private set; }
        /// <summary>
        /// Ids returned by Board.AddMesh in Refresh. They build up across calls until
        /// ClearMeshesList runs.
        /// </summary>
        private List<int> meshesIDs = new List<int>();

        public Helper(SimulatorManager simulator)
        {
            this.Simulator = simulator;
        }

        /// <summary>
        /// Changes only this list; nothing is called on the board.
        /// </summary>
        public void ClearMeshesList() => meshesIDs.Clear();


        public void MakeMeshesUntouchable()
        {
            foreach (int i in meshesIDs)
            {
                PCB.IPCB_BoardHelper.SetState_MeshViewMode(Simulator.Board, i, RT_PCB.TPCBMeshViewMode.eShowNonInteracting);
            }
        }

        public void MakeMeshesTouchable()
        {
            foreach (int i in meshesIDs)
            {
                PCB.IPCB_BoardHelper.SetState_MeshViewMode(Simulator.Board, i, RT_PCB.TPCBMeshViewMode.eShowBoth);
            }
        }
        /// <summary>
        /// Does nothing unless current density arrows are enabled. Otherwise, for each visible
        /// child, it builds arrows with the configured suppression flag, forces ArrowsColor,
        /// serialises them with the visualisation settings and records the new mesh id.
        /// </summary>
        public void Refresh(List<JsonResultChild> visibleChildren)
        {
            if (!Simulator.Settings.Visualisation.IsNeedDrawCurrentDensityArrows())
                return;
            foreach (JsonResultChild child in visibleChildren)
            {
                var meshAndLegend = child.GetCurrentDensityArrows(
                    Simulator.Settings.Visualisation.DrawCurrentDensityArrowsWithSuppression());
                meshAndLegend.ForcedColor = ArrowsColor;
                string json = meshAndLegend.ToJsonString(Simulator.Settings.Visualisation);
                meshesIDs.Add(Simulator.Board.AddMesh(json));
            }
        }
    }
}
