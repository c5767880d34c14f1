/*
 * Finds and highlights the worst or best locations of a simulation result on the board view, and
 * builds the contours those locations come from. FindContour gathers the precomputed place
 * contours of every drawable result child, optionally keeps only those in the viewport, and sorts
 * them by the value at each contour's peak vertex. CreateMeshes then draws the contour at
 * CurrentLocationIndex as dashed meshes, plus two marker boxes when the view is zoomed out, and
 * records their board mesh ids in two lists. Refresh and the navigation methods run this cycle,
 * deleting the old meshes first, while a timer toggles mesh visibility for ten ticks. The static
 * FindWorstPlaceContours builds each child's contours from peak vertices and their close-valued
 * neighbours, merging contours whose bounds meet.
 */
using Melnotro.Calc;
using EDP;
using LibTessDotNet.Double;
using PCB;
using PDNAnalyzer.Data;
using PDNAnalyzer.Data.Common;
using PDNAnalyzer.Data.Settings;
using PDNAnalyzer.Source_Code;
using PDNAnalyzer.Source_Code.MeshTemplates;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;

namespace PDNAnalyzer.Source_Code.WorstCasesHighlighting
{
    public class Helper
    {
        private const double ArrowSize = 5.0;

        /// <summary>
        /// Board ids of the dashed contour meshes now drawn. Every access locks the list itself,
        /// because the timer thread also walks it.
        /// </summary>
        private List<int> contourMeshesIDs;
        /// <summary>
        /// Board ids of the marker boxes from CreateBoundsRect. The last flash tick deletes these
        /// meshes, and RemoveMeshes deletes them too.
        /// </summary>
        private List<int> boundRectMeshesIDs;

        /// <summary>
        /// The value, contour and owning result child of the drawn location. CreateMeshes fills
        /// them through FindContour's out parameters, and a reset clears them.
        /// </summary>
        private double drawingContourValue;
        private MeshContours drawingContour;
        private JsonResultChild drawingContoursChild;

        /// <summary>
        /// Fires on a thread-pool thread every 100 ms. flashingLeft counts the ticks still due, and
        /// it and the timer's Enabled flag are changed under flashLock.
        /// </summary>
        private Timer updateTimer;
        private int flashingLeft;
        private readonly object flashLock = new object();

        CameraHelper cameraHelper;

        /// <summary>
        /// NotReset keeps the chosen index, Reset goes back to the first location and clears the
        /// current fields, and ResetIfChanged resets only when the sorted contour list differs from
        /// the one found last time.
        /// </summary>
        public enum ResetMode
        {
            NotReset,
            Reset,
            ResetIfChanged
        }

        public WorstCasesHighlightingSettings HighlightingSettings { get; private set; }
        public int CurrentLocationIndex { get; private set; }
        public string CurrentLocationNet { get; private set; }
        public string CurrentLocationLayer { get; private set; }
        public double CurrentLocationValue { get; private set; }
        /// <summary>
        /// Number of locations FindContour found in its last run, after scope filtering.
        /// </summary>
        public int TotalLocationsCount { get; private set; }

        public SimulatorManager Simulator { get; private set; }

        /// <summary>
        /// Contour order from the previous FindContour run, which ContoursListChanged uses to
        /// detect a new result set.
        /// </summary>
        private List<MeshContours> lastFoundContoursList = new List<MeshContours>();

        public Helper(SimulatorManager simulator)
        {
            Simulator = simulator;

            // -1 means nothing is chosen yet. FindContour clamps the index into range before using
            // it.
            CurrentLocationIndex = -1;
            CurrentLocationNet = "";
            CurrentLocationLayer = "";

            updateTimer = new Timer(100);
            updateTimer.Enabled = false;
            updateTimer.Elapsed += UpdateTimer_Elapsed;

            HighlightingSettings = new WorstCasesHighlightingSettings();

            contourMeshesIDs = new List<int>();
            boundRectMeshesIDs = new List<int>();

            cameraHelper = new CameraHelper();
        }

        /// <summary>
        /// Runs on a timer thread. The timer is disabled during the handler so ticks do not
        /// overlap, then re-enabled at the end while flashes remain.
        /// </summary>
        private void UpdateTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            int step;
            lock (flashLock)
            {
                if (flashingLeft <= 0)
                    return;

                updateTimer.Enabled = false;

                flashingLeft--;
                // The count is copied while the lock is held, so the board work below uses one
                // consistent step without keeping the lock.
                step = flashingLeft;
            }

            // Even steps show the contour and odd steps hide it. The count starts at 10, so the
            // first tick has step 9 (hidden) and the final tick has step 0 (shown), and the
            // contour ends visible.
            if (step % 2 == 0)
            {
                ActivateContourMeshes(true);
            }
            else
            {
                ActivateContourMeshes(false);
            }
            // The two marker boxes take turns. On an even step the box at list index 0 shows, and
            // on an odd step the box at index 1 shows.
            ActivateBoundRectMeshesByStep(step);

            // On the last tick the marker boxes are deleted, while the contour stays. No later
            // ticks follow because the timer stays disabled.
            if (step == 0)
            {
                updateTimer.Enabled = false;

                lock (boundRectMeshesIDs)
                {
                    foreach (int meshId in boundRectMeshesIDs)
                    {
                        Simulator.Board.DeleteMesh(meshId);
                    }
                    boundRectMeshesIDs.Clear();
                }
            }

            Simulator.PrepareToUpdateMeshes();

            // The timer is re-enabled only while ticks remain. If TurnOffFlashing ran during this
            // tick, the count is zero and the timer stays off.
            lock (flashLock)
            {
                if (flashingLeft > 0)
                    updateTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Does nothing while highlighting is off. Otherwise it restarts the count at ten ticks,
        /// and Stop followed by Start restarts the interval, so the first tick comes a full period
        /// later.
        /// </summary>
        public void TurnOnFlashing()
        {
            if (HighlightingSettings.NeedHighlight == false) return;

            flashingLeft = 10;
            if (updateTimer.Enabled == false)
            {
                updateTimer.Enabled = true;
                updateTimer.Stop();
                updateTimer.Start();
            }
        }

        /// <summary>
        /// Zeroing the count under the lock makes a tick already under way either return at once or
        /// leave the timer disabled at its end.
        /// </summary>
        public void TurnOffFlashing()
        {
            lock (flashLock)
            {
                flashingLeft = 0;
                if (updateTimer.Enabled)
                {
                    updateTimer.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Clears the chosen location when asked to reset or when highlighting is off. It then
        /// deletes all highlight meshes and rebuilds them only if highlighting is on. The prepare
        /// and finalise calls wrap the work for callers that are not already inside such a pair.
        /// </summary>
        public void Refresh(ResetMode resetMode, bool needPrepareAndFinalisate = false)
        {
            if (resetMode == ResetMode.Reset || HighlightingSettings.NeedHighlight == false)
            {
                CurrentLocationIndex = -1;
                CurrentLocationNet = "";
                CurrentLocationLayer = "";
                drawingContourValue = 0;
                drawingContour = null;
                drawingContoursChild = null;
            }

            if (needPrepareAndFinalisate)
            {
                Simulator.PrepareToUpdateMeshes();
            }

            RemoveMeshes();
            if (HighlightingSettings.NeedHighlight)
            {
                CreateMeshes(resetMode);
            }
            
            if (needPrepareAndFinalisate)
            {
                Simulator.FinalisateAfterMeshesUpdating();
            }
        }

        /// <summary>
        /// Only forgets the stored ids. The meshes themselves stay on the board.
        /// </summary>
        public void ClearMeshesList()
        {
            lock (contourMeshesIDs)
            {
                contourMeshesIDs.Clear();
            }
            lock (boundRectMeshesIDs)
            {
                boundRectMeshesIDs.Clear();
            }
        }

        /// <summary>
        /// Flashing is stopped first, so the timer does not toggle meshes while they are deleted.
        /// Both kinds of mesh are deleted from the board before both id lists are emptied.
        /// </summary>
        public void RemoveMeshes()
        {
            TurnOffFlashing();

            lock (contourMeshesIDs)
            {
                foreach (int meshId in contourMeshesIDs)
                {
                    Simulator.Board.DeleteMesh(meshId);
                }
            }
            lock (boundRectMeshesIDs)
            {
                foreach (int meshId in boundRectMeshesIDs)
                {
                    Simulator.Board.DeleteMesh(meshId);
                }
                boundRectMeshesIDs.Clear();
            }
            ClearMeshesList();
        }

        /// <summary>
        /// Hides every contour and marker mesh. MakeMeshesTouchable below shows them all again.
        /// </summary>
        public void MakeMeshesUntouchable()
        {
            ActivateContourMeshes(false);
            ActivateBoundRectMeshes(false);
        }

        public void MakeMeshesTouchable()
        {
            ActivateContourMeshes(true);
            ActivateBoundRectMeshes(true);
        }

        /// <summary>
        /// Switches each contour mesh between showing and hiding both of its view modes.
        /// </summary>
        public void ActivateContourMeshes(bool enabled)
        {
            lock (contourMeshesIDs)
            {
                foreach (int meshId in contourMeshesIDs)
                {
                    IPCB_BoardHelper.SetState_MeshViewMode(Simulator.Board, meshId, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
                }
            }
        }

        public void ActivateBoundRectMeshes(bool enabled)
        {
            lock (boundRectMeshesIDs)
            {
                foreach (int meshId in boundRectMeshesIDs)
                {
                    IPCB_BoardHelper.SetState_MeshViewMode(Simulator.Board, meshId, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
                }
            }
        }
        /// <summary>
        /// A mesh at an even list index is shown when the step is even, and one at an odd index
        /// when the step is odd. With the pair of boxes CreateBoundsRect adds, one box of the pair
        /// is visible at a time.
        /// </summary>
        public void ActivateBoundRectMeshesByStep(int step)
        {
            bool enabled = (step % 2) == 0;

            lock (boundRectMeshesIDs)
            {
                int index = 0;
                foreach (int meshId in boundRectMeshesIDs)
                {
                    bool evenMesh = (index % 2) == 0;
                    index++;

                    bool meshShown = evenMesh == enabled;
                    IPCB_BoardHelper.SetState_MeshViewMode(Simulator.Board, meshId, meshShown ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
                }
            }
        }

        /// <summary>
        /// The index may step out of range here. FindContour, called through Refresh, clamps it, so
        /// -1 becomes 0. With ResetIfChanged, a changed contour list sends the index back to 0.
        /// </summary>
        public void ShowPrev()
        {
            CurrentLocationIndex--;
            Refresh(ResetMode.ResetIfChanged, true);
        }

        public void ShowNext()
        {
            CurrentLocationIndex++;
            Refresh(ResetMode.ResetIfChanged, true);
        }

        /// <summary>
        /// Changes no meshes. The new index takes effect at the next Refresh.
        /// </summary>
        public void SetCurrentLocationIndex(int index)
        {
            CurrentLocationIndex = index;
        }

        public void GoToFirst(bool andRefresh = true)
        {
            CurrentLocationIndex = 0;
            if (andRefresh) Refresh(ResetMode.Reset, true);
        }

        /// <summary>
        /// Zooms the board view onto the contour chosen by the last CreateMeshes. Without a drawn
        /// contour it returns right after the prepare call.
        /// </summary>
        public void Navigate()
        {
            Simulator.PrepareToUpdateMeshes();
            
            if (drawingContour == null)
                return;

            CoordRect board_rect = IPCB_PrimitiveHelper.BoundingRectangle(Simulator.Board);

            // Maps the contour's 2D bounds to display coordinates, using the board rectangle and
            // the visualisation X/Y offsets. The corners are truncated to int for the zoom call.
            IntPointBoundRect contour_place_on_screen = drawingContour.Bounds2D.ToDisplayRect(board_rect, 0.25, Simulator.Settings.Visualisation.XOffsetMils, Simulator.Settings.Visualisation.YOffsetMils, 700, 700);

            Simulator.Board.GraphicalView_ZoomOnRect(
                    (int)contour_place_on_screen.MinXY.X,
                    (int)contour_place_on_screen.MinXY.Y,
                    (int)contour_place_on_screen.MaxXY.X,
                    (int)contour_place_on_screen.MaxXY.Y);

            Simulator.FinalisateAfterMeshesUpdating();
        }


        /// <summary>
        /// A false result from FindContour means there are no locations. In that case nothing is
        /// drawn and CurrentLocationValue keeps its old value.
        /// </summary>
        private void CreateMeshes(ResetMode resetMode)
        {
            if (FindContour(resetMode, out drawingContourValue, out drawingContour, out drawingContoursChild) == false) return;

            Mesh[] meshes;
            // The lower Z bound of the owning child is the base height of the contour, and the
            // upper bound is used as the top in 3D.
            double contourDimensionZ = drawingContoursChild.BoundBox.DimensionZ.Min;
            double childThickness = drawingContoursChild.BoundBox.DimensionZ.Max;

            // In 3D every dashed part is drawn twice in one mesh: once 7.5 below the child's lower
            // Z and once 7.5 above its upper Z. The copy is taken before translating, so both
            // copies start from the same geometry.
            if (Simulator.Settings.Visualisation.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN3D)
            {
                meshes = drawingContour.ToDashedContourMesh(3.5, true);
                for(int index = 0; index < meshes.Length; index++)
                {
	                // Part 0 gets -0.125 and the others +0.125. In 3D this places part 0 at
	                // zmin-7.625 and zmax+7.625, and the others at zmin-7.375 and zmax+7.375, so
	                // the parts do not lie in one plane.
	                double additional = index == 0 ? -0.125 : 0.125;

                    Mesh topMesh = new Mesh(meshes[index]);
                    meshes[index].Translate(0, 0, contourDimensionZ - 7.5 + additional);
                    topMesh.Translate(0, 0, childThickness + 7.5 - additional);
                    meshes[index].Add(topMesh);
                }
            }
            else
            {
	            meshes = drawingContour.ToDashedContourMesh(3.5, true);
	            for(int index = 0; index < meshes.Length; index++)
	            {
		            // In 2D part 0 sits at zmin-0.125 and the other parts at zmin+0.125.
		            double additional = index == 0 ? -0.125 : 0.125;
                    meshes[index].Translate(0, 0, contourDimensionZ + additional);
	            }
            }

            // Default colours of part 0 and of the other parts. The block below replaces them when
            // the current density limit is exceeded.
            Int32 colorOfPart1 = 16777215;
            Int32 colorOfPart2 = 0;

            if (Simulator.Settings.Visualisation.LoadMeshKind == VisualisationSettings.MeshKind.CurrentDensity)
            {
                // The limit depends on the kind of child: the via limit for 3D layers, the surface
                // limit for surface layers, and the internal limit otherwise. A limit of zero or
                // below is never counted as exceeded.
                double maximumJoulDensity = drawingContoursChild.IsLayer3D() ? Simulator.Settings.Conductors.ViaMaxCurrentDensity : drawingContoursChild.IsSurfaceLayer(Simulator) ? Simulator.Settings.Conductors.SurfaceLayersMaxCurrentDensity : Simulator.Settings.Conductors.InternalLayersMaxCurrentDensity;

                if (maximumJoulDensity > 0 && maximumJoulDensity < drawingContourValue)
                {
                    colorOfPart1 = 16711680;
                    colorOfPart2 = 16776960;
                }
            }
            string[] meshStrings = new string[meshes.Length];

            // Collects the bounds of all parts, which size the marker box around the whole
            // contour.
            BoundBox finalBoundBox = new BoundBox();
            for (int index = 0; index < meshes.Length; index++)
            {
                JsonResultChildSynthetic meshesAsResultChild = meshes[index].ToJsonResultChild(drawingContoursChild);
                int color = index == 0 ? colorOfPart1 : colorOfPart2;
                meshesAsResultChild.ForcedColor = (UInt32)color;

                JsonMesh jsonMesh = new JsonMesh(meshesAsResultChild, Simulator.Settings.Visualisation);
                finalBoundBox.AddBoundBox(jsonMesh.BoundBox);

                string jsonMeshString = jsonMesh.ToJsonString();
                meshStrings[index] = jsonMeshString;
            }
            // The new board ids are stored so that RemoveMeshes and the flashing timer can find
            // these meshes later.
            lock (contourMeshesIDs)
            {
                for (int index = 0; index < meshStrings.Length; index++)
                {
                    contourMeshesIDs.Add(Simulator.Board.AddMesh(meshStrings[index]));
                }
            }

            List<JsonResultChildSynthetic> meshBoundsRects = CreateBoundsRect(finalBoundBox);
            lock (boundRectMeshesIDs)
            {
                foreach (JsonResultChildSynthetic resultChild in meshBoundsRects)
                {
                    int meshId = Simulator.Board.AddMesh(resultChild.ToJsonString(Simulator.Settings.Visualisation));
                    boundRectMeshesIDs.Add(meshId);
                }
            }

            CurrentLocationValue = drawingContourValue;
        }

        /// <summary>
        /// Marker boxes are wanted only when the view is zoomed out. The viewport must be wider or
        /// taller than 4000 mils, so a 3000 by 5000 mil view returns true and a 3000 by 3000 view
        /// returns false.
        /// </summary>
        private bool NeedDrawBoundRect()
        {
            cameraHelper.Update(IPCB_BoardHelper.GetState_MainGraphicalView(Simulator.Board));
            CoordRect viewportRect = new CoordRect(Simulator.Board.Internal_GraphicalView_ViewportRect());
            double scaleRectWidthMils = EDP.Utils.CoordToMils(System.Math.Abs(viewportRect.Left - viewportRect.Right));
            double scaleRectHeightMils = EDP.Utils.CoordToMils(System.Math.Abs(viewportRect.Bottom - viewportRect.Top));

            double minimalViewSize = 4000;
            if (minimalViewSize < scaleRectWidthMils)
                return true;
            if (minimalViewSize < scaleRectHeightMils)
                return true;

            return false;
        }
        
        /// <summary>
        /// Returns an empty list when the view is zoomed in. Otherwise it makes two children from
        /// the same box mesh, built around the contour bounds expanded by 100. The two children
        /// differ only in forced colour, so the alternate flashing swaps the box's colour.
        /// </summary>
        private List<JsonResultChildSynthetic> CreateBoundsRect(BoundBox boundBox)
        {
            List<JsonResultChildSynthetic> meshBoundsRects = new List<JsonResultChildSynthetic>();
            if (NeedDrawBoundRect() == false)
                return meshBoundsRects;

            BoundBox expandedBox = new BoundBox(boundBox);
            expandedBox.Expand(100);

            // The box template matches the display mode: the 2D template in PDN2D mode, and the 3D
            // template in all other modes.
            Mesh boundsRectMesh = Simulator.Settings.Visualisation.CurrentDisplayMode == VisualisationSettings.DisplayMode.PDN2D ?
                MeshTemplate2DBoundsRect.Generate(expandedBox, 12) : MeshTemplate3DBoundsRect.Generate(expandedBox, 12);

            JsonResultChildSynthetic boundsRectResultChild = boundsRectMesh.ToJsonResultChild(drawingContoursChild);
            boundsRectResultChild.ForcedColor = 16777215u;
            boundsRectResultChild.AdditionalZOffset = 2;

            meshBoundsRects.Add(boundsRectResultChild);
            
            JsonResultChildSynthetic boundsRectResultChild2 = boundsRectMesh.ToJsonResultChild(drawingContoursChild);
            boundsRectResultChild2.ForcedColor = 0u;
            boundsRectResultChild2.AdditionalZOffset = 2;
            
            meshBoundsRects.Add(boundsRectResultChild2);

            return meshBoundsRects;
        }
       
        
        /// <summary>
        /// The out values are set to zero and null first, so a false result leaves them in that
        /// state. The method also updates the index, the layer and net strings, and
        /// TotalLocationsCount.
        /// </summary>
        public bool FindContour(ResetMode resetMode, out double foundedValue, out MeshContours foundedContour, out JsonResultChild foundedContoursOwnerChild)
        {
            var needToDrawChildren = Simulator.SimulateResult.JsonResult.GetChildrenWhichNeedToDraw(Simulator.Settings.Visualisation);

            foundedValue = 0;
            foundedContour = null;
            foundedContoursOwnerChild = null;
            
            CoordRect viewportRect = IPCB_BoardHelper.GraphicalView_ViewportRect(Simulator.Board);

            int xOffsetCoord = EDP.Utils.MilsToCoord(Simulator.Settings.Visualisation.XOffsetMils);
            int yOffsetCoord = EDP.Utils.MilsToCoord(Simulator.Settings.Visualisation.YOffsetMils);
            // Shifts the viewport by the visualisation offsets so that it lines up with the
            // contour coordinates.
            IntPointBoundRect scopeBounds = new IntPointBoundRect(viewportRect.Lx - xOffsetCoord, viewportRect.Ly - yOffsetCoord, viewportRect.Hx - xOffsetCoord, viewportRect.Hy - yOffsetCoord);

            List<KeyValuePair<double, MeshContours>> maximaOrMinima = new List<KeyValuePair<double, MeshContours>>();
            Dictionary<MeshContours, JsonResultChild> ownerLayerByMeshContours = new Dictionary<MeshContours, JsonResultChild>();

            foreach (JsonResultChild child in needToDrawChildren)
            {
                List<KeyValuePair<int, MeshContours>> meshesContours;
                double[] usingValues;
                switch (Simulator.Settings.Visualisation.LoadMeshKind)
                {
                    case VisualisationSettings.MeshKind.CurrentDensity:
                        // The Minima filter takes the worst-place lists and any other filter takes
                        // the best-place lists. usingValues holds the per-vertex values those
                        // lists' keys index into.
                        meshesContours = HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Minima ? child.WorstPlacesMeshesForCurrentDensity : child.BestPlacesMeshesForCurrentDensity;
                        usingValues = child.CurrentDensity.ToArray();
                        break;
                    case VisualisationSettings.MeshKind.Voltage:
                    default:
                        meshesContours = HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Minima ? child.WorstPlacesMeshesForForVoltage : child.BestPlacesMeshesForForVoltage;
                        usingValues = child.Voltage.ToArray();
                        break;
                }

                foreach (KeyValuePair<int, MeshContours> meshesPair in meshesContours)
                {
                    // With InView scope, a contour is kept only if its bounds meet the viewport
                    // and one of its points lies inside it. Every other scope keeps all contours.
                    if (HighlightingSettings.ScopeFrom != WorstCasesHighlightingSettings.Scope.InView || IsMeshContoursInScreenBounds(meshesPair.Value, scopeBounds))
                    {
                        // Dictionary.Add throws if the same contour object is listed twice. The
                        // map gives each contour the child it was listed under.
                        ownerLayerByMeshContours.Add(meshesPair.Value, child);
                        // Builds an ascending list keyed by the value at the contour's peak
                        // vertex.
                        InsertKeyPairByOrder(meshesPair, maximaOrMinima, usingValues[meshesPair.Key]);
                    }
                }
            }

            // The list is ascending, so Maxima reverses it to put the largest first. For example,
            // values 3, 1, 2 insert as [1, 2, 3] and become [3, 2, 1].
            if (HighlightingSettings.FilterBy == WorstCasesHighlightingSettings.Filter.Maxima)
            {
                maximaOrMinima.Reverse();
            }
            TotalLocationsCount = maximaOrMinima.Count;

            // Clamps the index into the list. With no locations, 0 becomes -1 at the second check,
            // and a reset below may set it back to 0.
            if (CurrentLocationIndex < 0)               CurrentLocationIndex = 0;
            if (CurrentLocationIndex >= TotalLocationsCount)    CurrentLocationIndex = TotalLocationsCount - 1;

            // The comparison runs on every call, so the stored list stays current even when the
            // reset mode ignores the result.
            bool contoursChanged = ContoursListChanged(maximaOrMinima);
            if (resetMode == ResetMode.Reset || (resetMode == ResetMode.ResetIfChanged && contoursChanged))
            {
                CurrentLocationIndex = 0;
                CurrentLocationNet = "";
                CurrentLocationLayer = "";
                drawingContourValue = 0;
                drawingContour = null;
                drawingContoursChild = null;
            }

            if (TotalLocationsCount == 0)
                return false;


            var maximaOrMinimaIndexedPair = maximaOrMinima[CurrentLocationIndex];
            CurrentLocationLayer = ownerLayerByMeshContours[maximaOrMinimaIndexedPair.Value].Layer;
            CurrentLocationNet = ownerLayerByMeshContours[maximaOrMinimaIndexedPair.Value].Net;

            foundedValue = maximaOrMinimaIndexedPair.Key;
            // The owner comes from the contour's own Owner, while the layer and net come from the
            // child it was listed under.
            foundedContoursOwnerChild = maximaOrMinimaIndexedPair.Value.Owner;
            foundedContour = maximaOrMinimaIndexedPair.Value;

            return true;
        }

        /// <summary>
        /// Compares the new order with the stored one position by position using !=. The stored
        /// list is replaced only when a difference is found, and two empty lists count as
        /// unchanged.
        /// </summary>
        private bool ContoursListChanged(List<KeyValuePair<double, MeshContours>> newContours)
        {
            List<MeshContours> newContoursList = new List<MeshContours>(newContours.Count);
            foreach (KeyValuePair<double, MeshContours> keyValuePair in newContours)
            {
                newContoursList.Add(keyValuePair.Value);
            }

            if (lastFoundContoursList.Count != newContoursList.Count)
            {
                lastFoundContoursList = newContoursList;
                return true;
            }

            for (int index = 0; index < lastFoundContoursList.Count; index++)
            {
                if (lastFoundContoursList[index] != newContoursList[index])
                {
                    lastFoundContoursList = newContoursList;
                    return true;
                }
            }
            
            return false;
        }

        private bool IsMeshContoursInScreenBounds(MeshContours contours, IntPointBoundRect viewportBounds)
        {
            // The cheap bounds test runs first, and only contours that pass it get the point test.
            return viewportBounds.HaveIntersection(contours.Bounds2D) && contours.HasPointInBound(viewportBounds);
        }

        /// <summary>
        /// Inserts before the first strictly larger key, keeping the list ascending and equal keys
        /// in arrival order. For example, inserting 2 into [1, 2, 3] gives [1, 2, 2, 3] with the
        /// new pair after the old 2. Each insert scans the list linearly.
        /// </summary>
        private void InsertKeyPairByOrder(KeyValuePair<int, MeshContours> insertingPair, List<KeyValuePair<double, MeshContours>> intoList, double insertingValue)
        {
            KeyValuePair<double, MeshContours> keyPair = new KeyValuePair<double, MeshContours>(insertingValue, insertingPair.Value);
            for (int index = 0; index < intoList.Count; index++)
            {
                KeyValuePair<double, MeshContours> innerPair = intoList[index];
                if (insertingValue < innerPair.Key)
                {
                    intoList.Insert(index, keyPair);
                    return;
                }
            }
            intoList.Add(keyPair);
        }

        /// <summary>
        /// Peaks from MeshTools.FindPeaks are sorted in descending order of value. Each peak then
        /// takes its direct neighbours whose value lies within a fraction epsilon of the span from
        /// the global minimum. For example, a peak of 10 with minimum 2 and epsilon 0.1 gives a
        /// limit of 0.8, so neighbours above 9.2 join.
        /// </summary>
        public static List<KeyValuePair<int, MeshContours>> FindWorstPlaceContours(JsonResultChild resultChild, double[] usingValues, double realMinValue, HashSet<int>[] neighborsVertices, List<int>[] vertexIndexToTriangle, double epsilon)
        {
            // Sorted by value max to min
            List<KeyValuePair<int, MeshContours>> contoursWithPeaks = new List<KeyValuePair<int, MeshContours>>();

            double minValue = usingValues.Min();
            
            // Finding peaks of contours

            List<int> peaksIndexes = MeshTools.FindPeaks(usingValues, neighborsVertices);

            peaksIndexes.Sort((left, right) => usingValues[right].CompareTo(usingValues[left]));

            List<HashSet<int>> peaksWithNeighbors = new List<HashSet<int>>();

            foreach (int peakIndex in peaksIndexes)
            {
                HashSet<int> peakWithNeighbors = new HashSet<int>();
                peakWithNeighbors.Add(peakIndex);

                double peakValue = usingValues[peakIndex];
                double diffLimitToAddNeighbor = (peakValue - minValue) * epsilon;

                foreach (int neighborIndex in neighborsVertices[peakIndex])
                {
                    double neighborValue = usingValues[neighborIndex];
                    if (peakValue - neighborValue < diffLimitToAddNeighbor)
                    {
                        peakWithNeighbors.Add(neighborIndex);
                    }
                }
                peaksWithNeighbors.Add(peakWithNeighbors);
            }
            for (int index = 0; index < peaksWithNeighbors.Count; index++)
            {
                // Builds one contour from the triangles around each vertex set, keyed by the set's
                // first element.
                MeshContours contour = MeshContours.MakeForUsedIndexes(resultChild, vertexIndexToTriangle, neighborsVertices, peaksWithNeighbors[index]);
                int peak = peaksWithNeighbors[index].FirstOrDefault();
                contoursWithPeaks.Add(new KeyValuePair<int, MeshContours>(peak, contour));
            }

            // Merging relies on contoursWithPeaks still being in descending peak order.
            CombineIntersectedContours(contoursWithPeaks, usingValues, realMinValue, epsilon);

            List<KeyValuePair<int, MeshContours>> simplifiedContoursWithPeaks = new List<KeyValuePair<int, MeshContours>>(contoursWithPeaks.Count);
            foreach (KeyValuePair<int, MeshContours> withPeak in contoursWithPeaks)
            {
                // Every merged contour is replaced by a simplified copy that keeps its peak key.
                MeshContours simplifiedContour = withPeak.Value.GetSimplifiedContours(2, 1500, 200000);
                simplifiedContoursWithPeaks.Add(new KeyValuePair<int, MeshContours>(withPeak.Key, simplifiedContour));
            }
           
            return simplifiedContoursWithPeaks;
        }

        /// <summary>
        /// For each contour in descending order, the scan checks later contours until one's peak
        /// value plus minValue, times 1+epsilon, falls below this contour's own sum. With a limit
        /// of 10 and epsilon 0.1, 9.5 gives 10.45 and is checked, while 9 gives 9.9 and stops the
        /// scan. Later contours whose bounds intersect with tolerance 200000 are merged in and
        /// removed.
        /// </summary>
        private static void CombineIntersectedContours(List<KeyValuePair<int, MeshContours>> contours, double[] usingValues, double minValue, double epsilon)
        {
            for (int i = 0; i < contours.Count; i++)
            {
                KeyValuePair<int, MeshContours> contoursVsPeak = contours[i];
                double limitValueForPoints = usingValues[contoursVsPeak.Key] + minValue;

                bool contoursCombined = true;
                // Merging grows the bounds, so the scan repeats until a full pass merges nothing.
                while (contoursCombined)
                {
                    contoursCombined = false;

                    for (int j = i + 1; j < contours.Count; j++)
                    {
                        KeyValuePair<int, MeshContours> innerContoursVsPeak = contours[j];
                        double innerLimitValueForPoints = (usingValues[innerContoursVsPeak.Key] + minValue);
                        if (limitValueForPoints > innerLimitValueForPoints * (1 + epsilon))
                        {
                            break;
                        }

                        if (contoursVsPeak.Value.Bounds2D.HaveIntersection(innerContoursVsPeak.Value.Bounds2D, 200000))
                        {
                            contoursCombined = true;
                            contoursVsPeak.Value.AddContour(innerContoursVsPeak.Value);

                            contours.RemoveAt(j);
                            // Steps back one place, because RemoveAt shifted the next contour into
                            // position j.
                            j--;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Merges each later vertex set into an earlier one when the two touch through the
        /// neighbour relation, and removes the later set. Each set is rescanned until a pass finds
        /// no contact.
        /// </summary>
        private static void CombinePeaksWithNeighbors(List<HashSet<int>> peaksWithNeighbors, HashSet<int>[] neighborsVertices)
        {
            for (int peakIndex = 0; peakIndex < peaksWithNeighbors.Count; peakIndex++)
            {
                HashSet<int> peakWithNeighbors = peaksWithNeighbors[peakIndex];

                bool combined = true;
                while (combined)
                {
                    combined = false;
                    for (int innerPeakIndex = peakIndex + 1; innerPeakIndex < peaksWithNeighbors.Count; innerPeakIndex++)
                    {
                        HashSet<int> innerPeakWithNeighbors = peaksWithNeighbors[innerPeakIndex];
                        if (PDNAnalyzer.Data.Common.Math.IsSetsContacts(peakWithNeighbors, innerPeakWithNeighbors, neighborsVertices))
                        {
                            combined = true;
                            PDNAnalyzer.Data.Common.Math.CombineSets(peakWithNeighbors, innerPeakWithNeighbors);
                            peaksWithNeighbors.RemoveAt(innerPeakIndex);
                            innerPeakIndex--;
                        }
                    }
                }
            }
        }
    }
}
