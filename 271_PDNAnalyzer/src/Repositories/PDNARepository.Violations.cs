/*
 * Finds, stores and shows power-network violations on a PCB view. RefreshViolations builds
 * candidate current-density and voltage violations from each net's mesh results, plus one
 * candidate per via. It keeps only those that break the document's simulation limits and stores
 * them per net in the simulation results, where GetViolationsForNets reads them back.
 * ShowViolationOnPcb draws a mesh violation as dashed two-colour contour meshes with an optional
 * focus rectangle and blinks them on a timer; for a via violation it finds and highlights the
 * matching via or pad. The IDs of the drawn meshes are kept in two concurrent bags so that hiding,
 * a new selection or the end of the blink cycle can delete them.
 */
using EDP;
using PCB;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Violations;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.DataModel.Violations;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.MeshTemplates;
using PDNAnalyzer.Repositories.Keysight.Extensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Timers;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        /// <summary>
        /// Five message-class labels; the image-index array below also has five entries, so an
        /// index valid in one is valid in the other.
        /// </summary>
        private readonly string[] constMessageClassString = new string[]
        {
            "[Error]",
            "[Fatal Error]",
            "[Warning]",
            "[Hint]",
            "[Info]",
        };

        private readonly int[] constMessageClassImageIndex = new int[]
        {
            74,
            74,
            73,
            72,
            72,
        };

        #region services

        /// <summary>
        /// These are regular-expression metacharacters.
        /// </summary>
        private readonly string[] specialCharacters = { ".", "$", "^", "{", "[", "(", "|", ")", "+", "?", "\\" };
        private readonly string configDirectoryPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        #endregion services

        #region variables

        /// <summary>
        /// Maps a visualized mesh result to an integer per entry; a mesh result can appear only
        /// once as a key.
        /// </summary>
        private Dictionary<IMeshItemResultDataModel, int> visualizedMeshesMap = new Dictionary<IMeshItemResultDataModel, int>();

        private List<int> visualizedContourMeshesIDs = new List<int>();
        private List<int> visualizedboundRectMeshesIDs = new List<int>();
        private List<int> visualizedDirectionArrorMeshesIDs = new List<int>();
        private List<int> visualizedProbesMeshesIDs = new List<int>();
        #endregion variables

        #region Constructors
        /// <summary>
        /// Only the ID bags and the blink timer are set up here; nothing is drawn until a violation
        /// is shown.
        /// </summary>
        public PDNARepository()
        {
            contourMeshesIDs = new ConcurrentBag<int>();
            boundRectMeshesIDs = new ConcurrentBag<int>();

            // The timer ticks every 100 ms but stays disabled until TurnOnViolationFlashing
            // enables it, so BlinkFocusTimerElapsed does not run before then.
            this.blinkFocusTimer = new System.Timers.Timer(100);
            this.blinkFocusTimer.Enabled = false;
            this.blinkFocusTimer.Elapsed += BlinkFocusTimerElapsed;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Indicates whether there are mesh contour or bounds rect violations currently displayed.
        /// </summary>
        public bool HasMeshViolations => contourMeshesIDs.Count > 0 || boundRectMeshesIDs.Count > 0;
        #endregion

        #region public methods
        public void RefreshViolations(IPDNADocument document, INetworkDataModel[] networks = null)
        {
            // With no simulation results the method returns at once, and any previously stored
            // violations are left untouched.
            if (document.HasSimulationResults() == false)
            {
                return;
            }

            // The cast to the concrete results type gives access to the writable Violations
            // collection and fails if the document holds another implementation.
            var simulationResults = (SimulationResultsDataModel) document.SimulationResults;

            // The violations of every net are cleared, not just those of the nets being
            // recalculated, so after a call with a subset only the nets in that subset have
            // entries.
            simulationResults.Violations.Clear();

            // A null or empty networks array means every network in the document is recalculated.
            IEnumerable<INetworkDataModel> networksToCalculateViolations = networks is { Length: > 0 }
                ? networks
                : document.Networks;

            // Distinct keeps a net that appears in several networks, or as both power and ground,
            // from being evaluated and added twice.
            var netsToCalculateViolations = networksToCalculateViolations.SelectMany(network => network.PowerNets.Concat(network.GroundNets)).Distinct();

            foreach (var net in netsToCalculateViolations)
            {
                var violationsForNets = GetAllViolationsForNets(document, net).ToArray();

                // Only nets with at least one surviving violation get an entry, so absent nets
                // read as violation-free in GetViolationsForNets.
                if (violationsForNets.Any())
                {
                    simulationResults.Violations.Add(net, violationsForNets);
                }
            }
        }

        /// <summary>
        /// Reads only the stored results from RefreshViolations and recalculates nothing. Results
        /// come lazily in the order of the nets passed. A net with no entry, or a null entry,
        /// yields nothing.
        /// </summary>
        public IEnumerable<IViolationDataModel> GetViolationsForNets(IPDNADocument document, params INetDataModel[] nets)
        {
            foreach (var net in nets)
            {
                if (document.SimulationResults.Violations.TryGetValue(net, out var violationsForNet) &&
                    violationsForNet != null)
                {
                    foreach (var violation in violationsForNet)
                    {
                        yield return violation;
                    }
                }
            }
        }

        /// <summary>
        /// Executes each time a KPI in the list is selected
        /// </summary>
        /// <param name="invokeViewUpdate">This flag need to be set in true to invoke PCB view updating, and visa versa</param>
        public void ShowViolationOnPcb(IPDNADocument document, IViolationDataModel violation, bool invokeViewUpdate = true)
        {
            AnalyticsMonitor.TrackFeature("ViolationSelect");

            // Dispatch is on the runtime type. A null violation or any other violation type
            // matches no case, so only the analytics event is recorded.
            switch (violation)
            {
                case MeshViolationDataModel meshViolation:
                    ShowMeshViolationOnPcb(document, meshViolation, invokeViewUpdate);
                    break;
                // Any mesh violation still drawn is removed first, because the via case only
                // highlights a primitive and would otherwise leave the old contours and focus
                // rectangle on the board.
                case ViaViolationDataModel viaViolation:
                    HideMeshViolations(invokeViewUpdate);
                    ShowViaViolationOnPcb(document, viaViolation);
                    break;
            }
        }

        public void HideViolations(bool invokeViewUpdate = true)
        {
            // Only one kind is hidden per call: while mesh violations are drawn the via highlight
            // is left alone, and the via highlight is cleared only when no mesh violations exist.
            if (HasMeshViolations)
            {
                HideMeshViolations(invokeViewUpdate);
            }
            else
            {
                HideViaViolation();
            }
        }

        public void HideViaViolation()
        {
            // With the heat map shown, the board is put back into its dimmed state rather than
            // having all highlights cleared.
            if (IsShownHeatMap)
            {
                SetBoardDimmed();
            }
            else
            {
                ClearHighlightObjects();
            }
        }

        private void HideMeshViolations(bool invokeViewUpdate)
        {
            if (!HasMeshViolations)
            {
                return;
            }

            // When invokeViewUpdate is false the caller is expected to bracket this call with the
            // prepare and finalise steps itself, so that several mesh changes can share one view
            // update.
            if (invokeViewUpdate)
            {
                PrepareToUpdateMeshes();
            }

            try
            {
                RemoveViolationMeshes();
            }
            finally
            {
                // Finalising in the finally block keeps the prepare and finalise calls paired even
                // when deleting meshes throws.
                if (invokeViewUpdate)
                {
                    FinalisateAfterMeshesUpdating();
                }
            }
        }

        private void ShowMeshViolationOnPcb(IPDNADocument document, MeshViolationDataModel meshViolation, bool invokeViewUpdate = true)
        {
            if (invokeViewUpdate)
            {
                PrepareToUpdateMeshes();
            }

            // Order matters: old meshes go before new IDs are added to the same bags, the layer is
            // selected before drawing on it, and the zoom uses the contour bounds of this
            // violation.
            try
            {
                RemoveViolationMeshes();
                SelectElectricLayer(meshViolation.LayerName);
                CreateViolationMeshes(document, meshViolation);

                SetBoardDimmed();
                ZoomViewPort(document, meshViolation.MeshContours.Bounds2D);
            }
            finally
            {
                if (invokeViewUpdate)
                {
                    FinalisateAfterMeshesUpdating();
                }
            }
        }

        private void ShowViaViolationOnPcb(IPDNADocument document, ViaViolationDataModel viaViolation)
        {
            // A null violation returns with nothing highlighted.
            if (viaViolation == null)
            {
                return;
            }

            var viaPrimitive = FindViaPrimitive(document, viaViolation.ViaResultDataModel);
            // When no board via or pad matches the result's location and layers, nothing is
            // highlighted and no error is raised.
            if (viaPrimitive != null)
            {
                HighlightPrimitive(viaPrimitive);
            }
        }

        private IEnumerable<IViolationDataModel> GetAllViolationsForNets(IPDNADocument document, params INetDataModel[] nets)
        {
            var violations = new List<IViolationDataModel>();

            // Each mesh result is cast to the concrete type, which fails for any other
            // implementation. Each one can give several current-density and voltage candidates.
            foreach (var meshResult in (document.SimulationResults.MeshResults.GetAllChildrenByNets(nets, true, false)).Cast<MeshItemResultDataModel>())
            {
                // The worst- and best-place maps key into these per-element arrays. For example, a
                // worst place with key 5 takes currentDensity[5] as its violation value.
                var currentDensity = meshResult.CurrentDensity.ToArray();
                var voltage = meshResult.Voltage.ToArray();

                // CD violations
                foreach (var violation in meshResult.WorstPlacesMeshesForCurrentDensity)
                {
                    var current = new KeyValuePair<double, MeshContours>(currentDensity[violation.Key], violation.Value);
                    var viol = new MeshViolationDataModel(ViolationType.CurrentDensity, current.Value, current.Key, meshResult);

                    violations.Add(viol);
                }

                // Bad Voltage violations
                foreach (var violation in meshResult.BestPlacesMeshesForVoltage)
                {
                    var current = new KeyValuePair<double, MeshContours>(voltage[violation.Key], violation.Value);
                    var viol = new MeshViolationDataModel(ViolationType.VoltageDrop, current.Value, current.Key, meshResult);

                    violations.Add(viol);
                }
            }

            // Via violations
            foreach (var via in document.SimulationResults.GetViaResultsByNets(nets))
            {
                var viaViolation = new ViaViolationDataModel(ViolationType.ViaCurrent, via);
                violations.Add(viaViolation);
            }

            // A current-density violation on a layer flagged as both surface and internal is
            // yielded twice by FilterMeshViolations; Distinct drops the second copy because it is
            // the same instance.
            return FilterViolationsByLimits(document, violations)
                .Distinct();
        }

        private void RemoveViolationMeshes()
        {
            // Flashing is stopped before deletion so the blink counter no longer drives these
            // meshes or deletes the rectangle IDs again.
            TurnOffViolationFlashing();

            foreach (var id in contourMeshesIDs)
            {
                this.board.DeleteMesh(id);
            }

            foreach (var id in boundRectMeshesIDs)
            {
                this.board.DeleteMesh(id);
            }

            // The bags are emptied after deletion so that later deletes and visibility changes do
            // not use IDs of meshes that no longer exist.
            ClearMeshesList();
        }

        private IEnumerable<IViolationDataModel> FilterViolationsByLimits(IPDNADocument document, IEnumerable<IViolationDataModel> violations)
        {
            // Limits are read once before the lazy loop, and every violation is then sent to the
            // mesh filter or the via filter by its IsMeshViolation flag.
            double surfaceLayersMaxCurrentDensity = document.SimulationSettings.SurfaceLayersMaxCurrentDensity;
            double internalLayersMaxCurrentDensity = document.SimulationSettings.InternalLayersMaxCurrentDensity;
            double viaMaxCurrentDensity = document.SimulationSettings.ViaMaxCurrentDensity;

            double viaMinSize = Math.Min(document.SimulationSettings.Via1Size, document.SimulationSettings.Via2Size);
            double viaMaxSize = Math.Max(document.SimulationSettings.Via1Size, document.SimulationSettings.Via2Size);
            double via1MaxCurrent = document.SimulationSettings.Via1MaxCurrent;
            double via2MaxCurrent = document.SimulationSettings.Via2MaxCurrent;

            foreach (var violation in violations)
            {
                if (violation.IsMeshViolation)
                {
                    foreach (var meshViolation in FilterMeshViolations(document, violation, surfaceLayersMaxCurrentDensity, internalLayersMaxCurrentDensity))
                    {
                        yield return meshViolation;
                    }
                }
                else
                {
                    foreach (var viaViolation in FilterViaViolation(violation, viaMinSize, via1MaxCurrent, viaMaxSize, via2MaxCurrent, viaMaxCurrentDensity))
                    {
                        yield return viaViolation;
                    }
                }
            }
        }

        private IEnumerable<IViolationDataModel> FilterViaViolation(
            IViolationDataModel violation,
            double viaMinSize,
            double via1MaxCurrent,
            double viaMaxSize,
            double via2MaxCurrent,
            double viaMaxCurrentDensity)
        {
            // Only ViaCurrent violations can pass; any other type yields nothing.
            if (violation.ViolationType == ViolationType.ViaCurrent)
            {
                var viaViolation = ((ViaViolationDataModel)violation);
                var ViaResultDataModel = viaViolation.ViaResultDataModel;

                var ViaCurentDensity = ViaResultDataModel.MaxCurrentDensity;
                var ViaSize = ViaResultDataModel.ViaSize;
                var ViaCurrent = ViaResultDataModel.Current;

                // The current limit depends on the via's size. At or below the smaller configured
                // size via1MaxCurrent applies, and at or above the larger size via2MaxCurrent
                // applies, whichever of Via1Size and Via2Size each of them is. Sizes strictly
                // between use the average of the two currents. For example, with sizes 10 and 20
                // and limits 1 and 2, a size-15 via fails above 1.5 and a size-10 via fails above
                // 1.
                var viaMinSizeViolated = ViaSize <= viaMinSize && ViaCurrent > via1MaxCurrent;
                var viaMaxSizeViolated = ViaSize >= viaMaxSize && ViaCurrent > via2MaxCurrent;
                // A density limit of zero or less disables the current-density test.
                var currentDensityViolated = viaMaxCurrentDensity > double.Epsilon &&
                                             ViaCurentDensity > viaMaxCurrentDensity;
                // When both configured sizes are equal this middle band is empty, and a via of
                // exactly that size is tested against both limits.
                var viaSizeViolated = ViaSize > viaMinSize && ViaSize < viaMaxSize &&
                                      ViaCurrent > (via1MaxCurrent + via2MaxCurrent) / 2;

                // A via passes through if any one of the four tests fails.
                if (viaMinSizeViolated || viaMaxSizeViolated || viaSizeViolated || currentDensityViolated)
                {
                    yield return violation;
                }
            }
        }

        private IEnumerable<IViolationDataModel> FilterMeshViolations(IPDNADocument document, IViolationDataModel violation,
            double surfaceLayersMaxCurrentDensity, double internalLayersMaxCurrentDensity)
        {
            if (violation.ViolationType == ViolationType.CurrentDensity)
            {
                var meshViolation = (MeshViolationDataModel)violation;
                
                // Without layer information the layer kind is unknown, so the candidate is
                // dropped.
                if (meshViolation.OwnerMeshItem.LayerInfo == null)
                {
                    yield break;
                }

                // The surface limit applies to surface layers and the internal limit to internal
                // layers. A layer that is neither yields nothing, and a layer flagged as both can
                // yield the same violation twice.
                if (meshViolation.OwnerMeshItem.LayerInfo.IsSurfaceLayer && meshViolation.Value > surfaceLayersMaxCurrentDensity)
                {
                    yield return meshViolation;
                }
                
                if (meshViolation.OwnerMeshItem.LayerInfo.IsInternalLayer && meshViolation.Value > internalLayersMaxCurrentDensity)
                {
                    yield return meshViolation;
                }
            }

            if (violation.ViolationType == ViolationType.VoltageDrop)
            {
                var meshViolation = (MeshViolationDataModel)violation;
                
                // The owner mesh's net name is resolved to a network. When no network matches, the
                // voltage candidate is dropped.
                var net = GetNetworkByName(document, meshViolation.OwnerMeshItem.Net);
                if (net == null)
                {
                    yield break;
                }

                double minExpectedVoltage = GetMinimumExpectedVoltage(document, net);
                // A voltage candidate survives only when its value is strictly below the minimum
                // expected voltage of its network.
                if (meshViolation.Value < minExpectedVoltage)
                {
                    yield return meshViolation;
                }
            }
        }

        private void CreateViolationMeshes(IPDNADocument document, MeshViolationDataModel meshViolation)
        {
            IVisualisationSettings visualisationSettings = document.VisualisationSettings;
            double boardZCorrection = visualisationSettings.CalculateBoardZCorrection(document.Layers);

            var contours = meshViolation.MeshContours;
            var meshItemResultDataModel = meshViolation.OwnerMeshItem;

            Mesh[] meshes;

            // The contour is placed against the vertical extent of the owner mesh: its bottom in
            // 2D, and both below and above it in 3D.
            var zOffset = meshItemResultDataModel.BoundingBox.DimensionZ.Min;
            var zTop = meshItemResultDataModel.BoundingBox.DimensionZ.Max;

            const double OFFSET_FOR_ELEVATED_3DVIEW = 7.5;
            const double OFFSET_FOR_VISUAL_SEPARATION = 0.125;

            if (visualisationSettings.VisualDisplayMode == VisualDisplayMode.PDN3D)
            {
                // The dashed conversion returns several meshes. Entry 0 is later coloured white
                // and every other entry black, and the ±0.125 shift keeps the white and black
                // dashes from sharing a plane.
                meshes = contours.ToDashedContourMesh(3.5, true);
                for (var i = 0; i < meshes.Length; i++)
                {
                    var visualOffset = (i == 0 ? -OFFSET_FOR_VISUAL_SEPARATION : OFFSET_FOR_VISUAL_SEPARATION);

                    // The copy is taken before the bottom translation, so it starts from the
                    // untranslated contour. For example, with Z from 0 to 1.4, mesh 0 moves to
                    // -7.625 and its copy to 9.025, and mesh 1 moves to -7.375 and its copy to
                    // 8.775.
                    var copyMesh = new Mesh(meshes[i]);
                    meshes[i].Translate(0, 0, zOffset//Set bottom of contour to the bottom of the owner mesh
                                              - OFFSET_FOR_ELEVATED_3DVIEW//Raise contour above the board
                                              + visualOffset);//Visually separate the two halfs visually
                    copyMesh.Translate(0, 0, zTop + OFFSET_FOR_ELEVATED_3DVIEW - visualOffset);
                    // The copy above the board is merged into the same mesh, so each entry still
                    // yields one JSON mesh and one set of IDs.
                    meshes[i].Add(copyMesh);
                }
            }
            else
            {
                meshes = contours.ToDashedContourMesh(3.5, true);
                for (var i = 0; i < meshes.Length; i++)
                {
                    var visualOffset = (i == 0 ? -OFFSET_FOR_VISUAL_SEPARATION : OFFSET_FOR_VISUAL_SEPARATION);
                    meshes[i].Translate(0, 0, zOffset + visualOffset);
                }
            }

            string[] jsonMeshes = new string[meshes.Length];
            var meshesBounds = new BoundingBox();
            for (int i = 0; i < meshes.Length; i++)
            {
                // Each mesh is tied to the owner mesh result, wrapped in its own DTO with the
                // board Z correction, and serialised. The union of the DTO bounds later sizes the
                // focus rectangle.
                var meshItem = meshes[i].ToMeshItemResultDataModel(meshItemResultDataModel);

                switch (i)
                {
                    case 0:
                        meshItem.ForcedColor = WhiteColor;
                        break;
                    case 1:
                    default:
                        meshItem.ForcedColor = BlackColor;
                        break;
                }

                var dto = new MeshDto(new[] { meshItem }, visualisationSettings, boardZCorrection);
                meshesBounds.AddBoundBox(dto.BoundingBox);
                var json = dto.ToJsonString();
                jsonMeshes[i] = json;
            }

            // Drawing
            var boardEx = this.board as IPCB_BoardEx;

            foreach (var json in jsonMeshes)
            {
                // On a board that supports IPCB_BoardEx, the mesh is added once per layer whose
                // name matches the violation's layer. If no layer matches, nothing is drawn and no
                // ID is stored. Other boards get a single AddMesh call.
                if (boardEx != null)
                {
                    foreach (var layer in GetV7LayersByNames(new[] { meshViolation.LayerName }))
                    {
                        contourMeshesIDs.Add(boardEx.AddMeshToLayer(json, layer));
                    }
                }
                else
                {
                    contourMeshesIDs.Add(this.board.AddMesh(json));
                }
            }

            // The keys are only sequential positions 0, 1, 2 and so on; ShowFocusBorder uses the
            // values only.
            var layerMap = new Dictionary<uint, PCB.V7_Layer>();
            uint layerKey = 0;
            foreach (var layer in GetV7LayersByNames(new[] { meshViolation.LayerName }))
            {
                layerMap[layerKey++] = layer;
            }

            // The focus border must be added before flashing starts, so that its IDs are already
            // in the bag the blink steps toggle.
            ShowFocusBorder(meshesBounds, visualisationSettings, meshViolation, layerMap, boardZCorrection);
            TurnOnViolationFlashing();
        }

        /// <summary>
        /// Only mesh violations get a focus border. Rectangles are added to every layer in
        /// layerMap, which holds the violation's layers found by their board names.
        /// </summary>
        private void ShowFocusBorder(BoundingBox boundBox, IVisualisationSettings visualisationSettings, IViolationDataModel violation, IDictionary<uint, PCB.V7_Layer> layerMap, double boardZCorrection)
        {
            if (violation is not MeshViolationDataModel meshViolation)
            {
                return;
            }

            // CreateBoundsRect returns an empty list when the viewport is too small, and then no
            // rectangle is added.
            var boundsMeshes = CreateBoundsRect(boundBox, visualisationSettings.VisualDisplayMode, meshViolation.OwnerMeshItem);

            var boardEx = this.board as IPCB_BoardEx;

            foreach (var boundsMesh in boundsMeshes)
            {
                var jsonMesh = new MeshDto(new[] {boundsMesh}, visualisationSettings, boardZCorrection).ToJsonString();
                if (boardEx != null)
                {
                    foreach (var layer in layerMap.Values)
                    {
                        boundRectMeshesIDs.Add(boardEx.AddMeshToLayer(jsonMesh, layer));
                    }
                }
                else
                {
                    boundRectMeshesIDs.Add(this.board.AddMesh(jsonMesh));
                }
            }
        }

        private void TurnOnViolationFlashing()
        {
            // Six ticks follow. After each decrement the contour is visible on even counts, so for
            // 5, 4, 3, 2, 1, 0 it is hidden, shown, hidden, shown, hidden, shown and ends visible.
            flashingLeft = 6;

            // If the timer is already running, only the counter is reset, so a new selection
            // restarts the six-step cycle without restarting the timer.
            if (!this.blinkFocusTimer.Enabled)
            {
                blinkFocusTimer.Enabled = true;

                this.blinkFocusTimer.Stop();
                this.blinkFocusTimer.Start();
            }
        }

        private void TurnOffViolationFlashing()
        {
            // Setting the counter to zero makes any tick that still arrives return at once. Meshes
            // keep whatever visibility they had last.
            flashingLeft = 0;

            if (this.blinkFocusTimer.Enabled)
            {
                this.blinkFocusTimer.Enabled = false;
            }
        }

        private void BlinkFocusTimerElapsed(object sender, ElapsedEventArgs e)
        {
            if (flashingLeft <= 0)
            { 
                return;
            }

            // Disabling the timer while the meshes are updated stops new ticks from being raised
            // during this one.
            this.blinkFocusTimer.Enabled = false;
            flashingLeft--;
            ActivateContourMeshes(flashingLeft % 2 == 0);
            // Both kinds of mesh are driven from the same counter, so contours and rectangle
            // colours change in step.
            ActivateBoundRectMeshesByStep(flashingLeft);

            // At the end of the cycle the focus rectangles are deleted and only the contours
            // remain, visible from the last even step.
            if (flashingLeft == 0)
            {
                this.blinkFocusTimer.Enabled = false;

                //Remove bound Rect
                foreach (var id in this.boundRectMeshesIDs)
                {
                    this.board.DeleteMesh(id);
                }
                ClearMeshesCollection(this.boundRectMeshesIDs);
            }

            // The empty prepare and finalise pair pushes the visibility changes of this tick to
            // the view.
            PrepareToUpdateMeshes();
            FinalisateAfterMeshesUpdating();
            // The timer is re-enabled even after the count reaches zero. Later ticks return at
            // once because flashingLeft is 0, or below it when flashing was turned off mid-tick.
            this.blinkFocusTimer.Enabled = true;
        }

        private void ClearMeshesList()
        {
            ClearMeshesCollection(this.contourMeshesIDs);
            ClearMeshesCollection(this.boundRectMeshesIDs);
        }

        private void ClearMeshesCollection<T>(ConcurrentBag<T> concurrentBag)
        {
            // Emptied by repeated TryTake until IsEmpty, which works for a bag of any element
            // type.
            while (!concurrentBag.IsEmpty)
            {
                concurrentBag.TryTake(out _);
            }
        }

        private void ActivateContourMeshes(bool enabled)
        {
            foreach (var id in this.contourMeshesIDs)
            {
                // Both views of each contour mesh are shown or hidden together.
                this.board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }
        }

        private void ActivateBoundRectMeshesByStep(int step)
        {
            bool visibleEnabled = step % 2 == 0;

            int counter = 0;
            foreach (var id in this.boundRectMeshesIDs)
            {
                // Meshes at even positions in the enumeration are shown on even steps, and odd
                // positions on odd steps. For example, at step 4 position 0 is shown and 1 hidden;
                // at step 3 it is the reverse. With a white and a black rectangle, the visible one
                // alternates each tick.
                bool scaledVisible = counter % 2 == 0;
                counter++;

                bool enabled = scaledVisible == visibleEnabled;
                this.board.SetState_MeshViewMode(id, enabled ? TPCBMeshViewMode.eShowBoth : TPCBMeshViewMode.eHideBoth);
            }
        }

        private List<ISynthethicMeshItemResultDataModel> CreateBoundsRect(BoundingBox boundBox, VisualDisplayMode visualDisplayMode, IMeshItemResultDataModel drawingContoursChild)
        {
            var meshResult = new List<ISynthethicMeshItemResultDataModel>();

            // The list is empty when the viewport is not larger than the minimum window size, so
            // no focus rectangle is drawn then.
            if (!NeedDrawBoundRect())
            {
                return meshResult;
            }

            // The bounds are copied before being expanded, so the caller's box is left unchanged.
            var focusBounds = new BoundingBox(boundBox);
            focusBounds.Expand(100);

            // BoundsRect
            Mesh baseMesh;
            if (visualDisplayMode == VisualDisplayMode.PDN2D)
            {
                baseMesh = MeshTemplate2DBoundsRect.Generate(focusBounds, 12);
            }
            else
            {
                baseMesh = MeshTemplate3DBoundsRect.Generate(focusBounds, 12);
            }

            // Both rectangles share the same geometry and Z offset and differ only in colour,
            // which lets the blink steps swap between them.
            var whiteMesh = baseMesh.ToMeshItemResultDataModel(drawingContoursChild);
            whiteMesh.ForcedColor = WhiteColor;
            whiteMesh.AdditionalZOffset = 2;
            meshResult.Add(whiteMesh);
            
            var blackMesh = baseMesh.ToMeshItemResultDataModel(drawingContoursChild);
            blackMesh.ForcedColor = BlackColor;
            blackMesh.AdditionalZOffset = 2;
            meshResult.Add(blackMesh);

            return meshResult;
        }

        private bool NeedDrawBoundRect()
        {
            PCB.CoordRect CoordRect = new CoordRect(this.board.Internal_GraphicalView_ViewportRect());
            // Abs makes the size independent of which corner has the larger coordinate. The
            // rectangle is needed when either width or height in mils is larger than the minimum.
            // For example, with a minimum of 500 a 800 by 300 viewport returns true.
            double ViewPortWidth = EDP.Utils.CoordToMils(Math.Abs(CoordRect.Left - CoordRect.Right));
            double ViewPortHeight = EDP.Utils.CoordToMils(Math.Abs(CoordRect.Bottom - CoordRect.Top));

            if (MinDisplayWindowSizeInMils < ViewPortWidth)
            {
                return true;
            }
            if (MinDisplayWindowSizeInMils < ViewPortHeight)
            {
                return true;
            }

            return false;
        }

        private void HighlightPrimitive(RT_PCB.IPCB_Primitive primitive)
        {
            // The primitive is added to the highlight list, then the view navigates to the list
            // with zoom and dimming of the rest.
            board.AddObjectToHighlightObjectList(primitive);
            EDP.THighlightMethodSet highlightMethodSet = new EDP.THighlightMethodSet() { THighlightMethod.eHighlight_Zoom, THighlightMethod.eHighlight_Dim };
            PCB.IPCB_BoardHelper.SetState_Navigate_HighlightObjectList(board, highlightMethodSet, true);
        }

        private RT_PCB.IPCB_Primitive FindViaPrimitive(IPDNADocument document, IViaResultDataModel viaResultDataModel)
        {
            // Via result locations are relative to the board origin, so the origin is added to get
            // board coordinates; the int casts below truncate any fraction.
            var x = viaResultDataModel.LocationX + board.GetState_XOrigin();
            var y = viaResultDataModel.LocationY + board.GetState_YOrigin();

            // Both ODB layer names are turned into the document's layer IDs, which
            // CheckViaOrPadLayers then compares with board layer IDs.
            uint startLayerIdv7 = document.GetLayerByOdbName(viaResultDataModel.StartLayer).Id;
            uint stopLayerIdv7 = document.GetLayerByOdbName(viaResultDataModel.EndLayer).Id;

            return FindViaOrPadByCoords((int)x, (int)y, startLayerIdv7, stopLayerIdv7, GetV7LayersIdStack());
        }

        private RT_PCB.IPCB_Primitive FindViaOrPadByCoords(int locationX, int locationY, uint startLayerId, uint stopLayerId, Dictionary<uint, int> layersIdStack)
        {
            var filter = new TObjectSet(new[]
            {
                TObjectId.eViaObject,
                TObjectId.ePadObject,
            });

            IPCB_SpatialIterator Iterator = PCB.IPCB_BoardHelper.SpatialIterator_Create(board);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_ObjectSet(Iterator, filter);
            PCB.IPCB_AbstractIteratorHelper.AddFilter_LayerSet(Iterator, PCBConstant.V6AllLayersSet);
            // Only vias and pads within ±2 units of the point on any layer are visited, and the
            // first one whose layers fit is returned.
            Iterator.AddFilter_Area(locationX - 2, locationY - 2, locationX + 2, locationY + 2);
            var Primitive = PCB.IPCB_AbstractIteratorHelper.FirstPCBObject(Iterator);

            while (Primitive != null)
            {
                if (CheckViaOrPadLayers(Primitive, startLayerId, stopLayerId, layersIdStack))
                {
                    break;
                }
                Primitive = PCB.IPCB_AbstractIteratorHelper.NextPCBObject(Iterator);
            }
            // The iterator is destroyed after both a match and a full scan. When nothing matches
            // the loop ends with Primitive null, so null is returned.
            PCB.IPCB_BoardHelper.SpatialIterator_Destroy(board, ref Iterator);

            return Primitive;
        }

        private Dictionary<uint, int> GetV7LayersIdStack()
        {
            var index = 0;
            var layersStack = PCB.IPCB_BoardHelper.GetState_LayerStack(board);
            var nextLayer = PCB.IPCB_LayerStackBaseHelper.First(layersStack, TLayerClassID.eLayerClass_Physical);
            var layerPositions = new Dictionary<uint, int>();
            while (nextLayer != null)
            {
                var layerID = PCB.IPCB_LayerObjectHelper.V7_LayerID(nextLayer).ID;
                // Each physical layer ID maps to its position in stack order. A repeated ID keeps
                // its first position and does not use up an index.
                if (!layerPositions.ContainsKey(layerID))
                {
                    layerPositions.Add(layerID, index++);
                }

                nextLayer = PCB.IPCB_LayerStackBaseHelper.Next(layersStack, TLayerClassID.eLayerClass_Physical,
                    nextLayer);
            }

            return layerPositions;
        }

        private bool CheckViaOrPadLayers(RT_PCB.IPCB_Primitive pcbPrimitive, uint startLayerId, uint stopLayerId, Dictionary<uint, int> layersIdStack)
        {
            if (pcbPrimitive == null)
            {
                return false;
            }

            switch (PCB.IPCB_PrimitiveHelper.GetState_ObjectID(pcbPrimitive))
            {
                case TObjectId.ePadObject:
                    var pcbPad = pcbPrimitive as RT_PCB.IPCB_Pad;
                    var padLayerId = PCB.IPCB_PrimitiveHelper.GetState_Layer(pcbPad);
                    // A multilayer pad counts as a match for any layer span; another pad must sit
                    // on the start or the stop layer of the via result.
                    if (padLayerId == TV6_Layer.eMultiLayer)
                    {
                        return true;
                    }
                    return startLayerId == (uint)padLayerId || stopLayerId == (uint)padLayerId;
                case TObjectId.eViaObject:
                    var via = pcbPrimitive as RT_PCB.IPCB_Via;
                    var startLayer = PCB.IPCB_LayerObjectHelper.V7_LayerID(via.GetState_StartLayer());
                    var stopLayer = PCB.IPCB_LayerObjectHelper.V7_LayerID(via.GetState_StopLayer());
                    // A via is judged by comparing its own start and stop layer IDs with the
                    // result's span through the stack positions.
                    return IsLayersAcrossed(layersIdStack, startLayerId, stopLayerId, startLayer.ID, stopLayer.ID);
                default:
                    return false;
            }
        }
        #endregion
    }
}
