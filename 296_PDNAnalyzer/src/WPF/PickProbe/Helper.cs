/*
 * Keeps up to two picked probe points and shows each on the board as a marker mesh labelled with
 * its slot number. AddPoint stores a point with a 3D height from the simulation result and a 2D
 * height from the layer object. Refresh deletes the markers it tracks and rebuilds one per stored
 * point, placed for the current display mode. Mesh IDs are kept per slot, with -1 meaning none.
 * DeletePoint only clears a slot, so the marker changes only on the next Refresh.
 */
using PDNAnalyzer.Common;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.MeshTemplates;

namespace PDNAnalyzer.WPF.PickProbe
{
    public class Helper
    {
        private SimulatorManager simulator;
        /// <summary>
        /// Slot 0 and slot 1; null marks an empty slot. Every per-slot array here has length 2.
        /// </summary>
        private Vector3D?[] points = new Vector3D?[2];
        private double[] zcoords2D = new double[2];
        private double[] zcoords3D = new double[2];
        /// <summary>
        /// Board mesh ID of each slot's marker, or InvalidIndex (-1) when no marker is tracked.
        /// </summary>
        private int[] pointHighlighterMeshIDs = new int[2] { InvalidIndex, InvalidIndex };
        private const int InvalidIndex = -1;

        public Helper(SimulatorManager simulator)
        {
            this.simulator = simulator;
            for (int i = 0; i < 2; ++i)
            {
                points[i] = null;
            }
        }

        /// <summary>
        /// Forgets the IDs without calling DeleteMesh, so a later Refresh will not remove the
        /// marker meshes that were on the board.
        /// </summary>
        public void ClearMeshesList()
        {
            for (int i = 0; i < 2; ++i)
            {
                pointHighlighterMeshIDs[i] = InvalidIndex;
            }
        }

        /// <summary>
        /// Sets each tracked marker to the non-interacting view mode; MakeMeshesTouchable sets them
        /// back to eShowBoth. Slots with no marker are skipped.
        /// </summary>
        public void MakeMeshesUntouchable()
        {
            for (int i = 0; i < 2; ++i)
            {
                if (InvalidIndex != pointHighlighterMeshIDs[i])
                {
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board,
                        pointHighlighterMeshIDs[i], RT_PCB.TPCBMeshViewMode.eShowNonInteracting);
                }
            }
        }

        public void MakeMeshesTouchable()
        {
            for (int i = 0; i < 2; ++i)
            {
                if (InvalidIndex != pointHighlighterMeshIDs[i])
                {
                    PCB.IPCB_BoardHelper.SetState_MeshViewMode(simulator.Board,
                        pointHighlighterMeshIDs[i], RT_PCB.TPCBMeshViewMode.eShowBoth);
                }
            }
        }

        public bool HasPoints()
        {
            return points[0] != null
                || points[1] != null;
        }

        public void DeletePoints()
        {
            DeletePoint(0);
            DeletePoint(1);
        }

        /// <summary>
        /// Returns whether the slot held a point, so callers can tell whether anything changed.
        /// </summary>
        public bool DeletePoint(int index)
        {
            bool hadPoint = points[index] != null;
            points[index] = null;
            return hadPoint;
        }

        /// <summary>
        /// A null layer object leaves the slot untouched. The 3D height is the maximum Z of the
        /// first child bound box found for the layer object. The 2D height uses Info.Z2D and falls
        /// back to that 3D height when Info is null.
        /// </summary>
        public void AddPoint(int index, Vector3D point, PDNA.DataModel.LayerObject lobject)
        {
            if (lobject == null) return;
            points[index] = point;
            zcoords3D[index] = simulator.SimulateResult.JsonResult.
                GetAllChildrenByLayerObject(lobject)[0].BoundBox.DimensionZ.Max;
            zcoords2D[index] = lobject.Info != null ? lobject.Info.Z2D : zcoords3D[index];
        }

        /// <summary>
        /// Empty slots get no mesh, so their ID stays at InvalidIndex after Refresh.
        /// </summary>
        private void CreateMesh(int index)
        {
            if (points[index] == null) return;
            JsonColorLegend cenLegend = MeshTemplate.GetJsonColorLegend(
                MeshTemplate.MeshName.ProbePoint2D);
            // Board coordinates are the point plus the visualisation offset, converted from mils;
            // the point's fractional part is cut off by the int cast.
            int x = PDNAnalyzer.Data.Common.Math.ConvertMilToCoord(simulator.Settings.Visualisation.XOffsetMils) + (int)points[index].Value.X;
            int y = PDNAnalyzer.Data.Common.Math.ConvertMilToCoord(simulator.Settings.Visualisation.YOffsetMils) + (int)points[index].Value.Y;
            int z = 0;
            // Display modes other than PDN2D and PDN3D leave z at 0.
            switch (simulator.Settings.Visualisation.CurrentDisplayMode)
            {
                case VisualisationSettings.DisplayMode.PDN2D:
                    {
                        z = PDNAnalyzer.Data.Common.Math.ConvertMsToCoord(GraphicConstants.ZCorrectionFor2DOverlayMode + zcoords2D[index]);
                        break;
                    }
                case VisualisationSettings.DisplayMode.PDN3D:
                    {
                        var zBoardCorrMils = simulator.Settings.Visualisation.CalculateBoardZCorrection();
                        var zProbePoint = zcoords3D[index];
                        // The probe's 3D height is subtracted from the sum of the overlay
                        // correction and the board Z correction before conversion.
                        z = PDNAnalyzer.Data.Common.Math.ConvertMilToCoord(GraphicConstants.ZCorrectionFor3DOverlayMode + zBoardCorrMils - zProbePoint);
                        break;
                    }
            }
            cenLegend.Translate(x, y, z);
            // Both texts of the template carry the 1-based slot number, so slot 0 is labelled "1".
            cenLegend.Texts[0].Text = (index + 1).ToString();
            cenLegend.Texts[1].Text = (index + 1).ToString();
            pointHighlighterMeshIDs[index] = simulator.Board.AddMesh(cenLegend.ToJsonString());
        }

        /// <summary>
        /// Tracked meshes are deleted first so each slot has at most one marker; CreateMesh then
        /// stores the new IDs.
        /// </summary>
        public void Refresh()
        {
            for (int i = 0; i < 2; ++i)
            {
                if (InvalidIndex != pointHighlighterMeshIDs[i])
                {
                    simulator.Board.DeleteMesh(pointHighlighterMeshIDs[i]);
                    pointHighlighterMeshIDs[i] = InvalidIndex;
                }
            }
            CreateMesh(0);
            CreateMesh(1);
        }
    }
}
