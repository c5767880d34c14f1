/*
 * Draws simulation mesh results as a heat map on the PCB view and puts the view back afterwards.
 * The show path sets the current nets and snapshots the board's view state. It then picks the 2D
 * or 3D mode and loads a view config file. Finally it rebuilds every mesh, with a color legend,
 * current-direction arrows and equipotential lines, between an invalidate call and a full view
 * update. Hiding clears the meshes, reapplies the saved view config strings and clears highlights.
 * IsShownHeatMap gates most paths, and the saved view state, the mesh-to-ID map and the arrow ID
 * list persist between calls.
 */
using EDP;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using DXP;
using PCB;
using PCB3D;
using PDNAnalyzer.Contracts.DataModel;
using PDNAnalyzer.Contracts.DataModel.Enums;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Objects;
using PDNAnalyzer.Contracts.DataModel.Interfaces.Results;
using PDNAnalyzer.Contracts.DataModel.Kind;
using PDNAnalyzer.Contracts.Extensions;
using PDNAnalyzer.Contracts.Helpers;
using PDNAnalyzer.Contracts.Repositories;
using PDNAnalyzer.Contracts.Services;
using PDNAnalyzer.DataModel.Export.Files;
using PDNAnalyzer.DataModel.Objects;
using PDNAnalyzer.DataModel.OnlineViewer;
using PDNAnalyzer.DataModel.Primitives;
using PDNAnalyzer.DataModel.Results;
using PDNAnalyzer.DataModel.Visualization;
using PDNAnalyzer.DataModel.Visualization.DTO;
using PDNAnalyzer.Extensions;
using PDNAnalyzer.Helpers;
using PDNAnalyzer.Messages;
using PDNAnalyzer.SDK.Helpers;
using IPCB_LayerObject = RT_PCB.IPCB_LayerObject;
using IPCB_LayerStack = RT_PCB.IPCB_LayerStack;
using PDNAnalyzer.DataModel.Visualization.Pdf;

namespace PDNAnalyzer.Repositories
{
    public partial class PDNARepository : IPDNARepository, IDisposable, ISimulationLogger
    {
        #region Public properties

        /// <summary>
        /// Set to true by ShowHeatMap and to false by HideHeatMap. UpdateVisualDisplayMode,
        /// UpdateHeatMapView, HideHeatMap and SetBoardDimmed all return at once while it is false.
        /// </summary>
        public bool IsShownHeatMap { get; private set; }

        #endregion

        #region Public methods

        public void ShowHeatMapForNetAndNavigateToPcb(IPDNADocument document, IEnumerable<INetDataModel> nets)
        {
            // Navigation runs only after the meshes have been built and the board dimmed.
            ShowHeatMapForNet(document, nets);
            NavigateToPcb();
        }

        // Main entry for visualization!
        public void ShowHeatMapForNet(IPDNADocument document, IEnumerable<INetDataModel> nets, bool isSaveVisualState = true, bool identifyVisualDisplayMode = true)
        {
            // The nets must be set first, because RedrawMesh draws only the mesh items that belong
            // to settings.CurrentNets.
            SetCurrentNetsDataModel(document.VisualisationSettings, nets);
            ShowHeatMap(document, isSaveVisualState, identifyVisualDisplayMode);
        }

        // Main entry for visualization!
        public void ShowHeatMap(IPDNADocument document, bool isSaveVisualState = true, bool identifyVisualDisplayMode = true)
        {
            // Set before SaveVisualState, so the snapshot records IsVisibleHeatMap as true. It
            // also comes before UpdateHeatMapView and SetBoardDimmed, which do nothing while the
            // flag is false.
            IsShownHeatMap = true;

            // When saving is skipped, the previous snapshot stays as the state that HideHeatMap
            // and RestoreVisualState will restore.
            if (isSaveVisualState)
            {
                SaveVisualState();
            }

            if (identifyVisualDisplayMode)
            {
                // The display mode follows whatever 2D or 3D state the board view is in right now.
                SetVisualDisplayMode(document.VisualisationSettings, board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D);
            }

            // The view config is applied before the meshes are redrawn, because ForceRebuild
            // rebuilds the view.
            SetViewConfig(document.VisualisationSettings.VisualDisplayMode, document.VisualisationSettings.VisualOverlayMode);
            UpdateHeatMapView(document);
            SetBoardDimmed();
        }

        /// <summary>
        /// Reacts to the board view switching between 2D and 3D. It acts only while the heat map is
        /// shown and the detected mode differs from the stored one.
        /// </summary>
        public void UpdateVisualDisplayMode(IPDNADocument document)
        {
            if (!IsShownHeatMap)
            {
                return;
            }

            var newVisualDisplayMode = board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D;
            if (newVisualDisplayMode == document.VisualisationSettings.VisualDisplayMode)
            {
                return;
            }

            // Refreshes the snapshot before the heat-map config replaces the board's config. The
            // config the board now has is stored only if the slot for the new mode is still empty.
            UpdateVisualState();
            SetVisualDisplayMode(document.VisualisationSettings, newVisualDisplayMode);
            SetViewConfig(document.VisualisationSettings.VisualDisplayMode, document.VisualisationSettings.VisualOverlayMode);
            SetBoardDimmed();
            UpdateHeatMapView(document);
        }

        public void UpdateHeatMapView(IPDNADocument document)
        {
            // Without mesh results there is nothing to draw. When the heat map is hidden, changes
            // are ignored until the next ShowHeatMap.
            if (document.SimulationResults.MeshResults == null || !IsShownHeatMap)
            {
                return;
            }

            // Settings are rebuilt from the current layers and networks before RedrawMesh turns
            // mesh items into display meshes. ReinitVisualisationSettings relies on MeshResults
            // being non-null, which the check above ensures.
            ReinitVisualisationSettings(document);
            RedrawMesh(document);
        }

        public void HideHeatMap(IPDNADocument document)
        {
            if (!IsShownHeatMap)
            {
                return;
            }

            // Order: invalidate the board, remove meshes and tracking, reapply the saved config
            // strings, run the full view update, then clear the highlight list that SetBoardDimmed
            // filled.
            PrepareToUpdateMeshes();
            ClearMeshDisplay(document.SimulationResults);
            RestoreViewConfig();
            FinalisateAfterMeshesUpdating();
            ClearHighlightObjects();
            IsShownHeatMap = false;
        }

        /// <summary>
        /// Walks the electrical layers in stack order, matching names without regard to case, and
        /// makes the first match the current layer. If no layer matches, the current layer stays
        /// unchanged.
        /// </summary>
        public void SelectElectricLayer(string layerName)
        {
            var layerStack = board.GetState_LayerStack();
            var layer = layerStack.First(TLayerClassID.eLayerClass_Electrical);
            while (layer != null)
            {
                if (layer.GetState_LayerName().Equals(layerName, StringComparison.OrdinalIgnoreCase))
                {
                    board.SetState_CurrentLayerV7(layer.V7_LayerID());
                    return;
                }
                else
                {
                    layer = layerStack.Next(TLayerClassID.eLayerClass_Electrical, layer);
                }
            }
        }

        public void SwitchViewMode(VisualDisplayMode visualDisplayMode)
        {
            // Sends the 2D or 3D switch command to the board document's PCB view. If the client is
            // not an IProcessLauncher, nothing is sent, and the result string is ignored.
            var commandName = visualDisplayMode == VisualDisplayMode.PDN3D ? SwitchTo3DCommand : SwitchTo2DCommand;
            var view = GlobalVars.Client.GetDocumentByPath(board.GetState_FileName()).GetViewByName(PcbViewName);
            string result = string.Empty;
            (GlobalVars.Client as IProcessLauncher)?.SendMessage(commandName, ref result, view);
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Checks whether two layer spans overlap by their stack indices, in either direction.
        /// Example: A covers indices 2 to 5. B covering 5 to 7 gives true, because a shared end
        /// layer counts. B covering 6 to 7 gives false, because 6 &gt; 5. An ID missing from the
        /// dictionary makes the indexer throw.
        /// </summary>
        private bool IsLayersAcrossed(IReadOnlyDictionary<uint, int> layersIdStack, uint startLayerAId, uint stopLayerAId, uint startLayerBId, uint stopLayerBId)
        {
            int startIndexA = layersIdStack[startLayerAId];
            int stopIndexA = layersIdStack[stopLayerAId];
            int minIndexA = Math.Min(startIndexA, stopIndexA);
            int maxIndexA = Math.Max(startIndexA, stopIndexA);
            int startIndexB = layersIdStack[startLayerBId];
            int stopIndexB = layersIdStack[stopLayerBId];
            int minIndexB = Math.Min(startIndexB, stopIndexB);
            int maxIndexB = Math.Max(startIndexB, stopIndexB);

            if (minIndexA > maxIndexB)
            {
                return false;
            }

            if (minIndexB > maxIndexA)
            {
                return false;
            }

            return true;
        }

        private void ZoomViewPort(IPDNADocument document, IntPointBoundRect boundRect)
        {
            var pcbBound = board.BoundingRectangle();
            // Converts the bound rectangle into board display coordinates using the board's
            // bounding rectangle, the mesh Z offset and the stored origin offsets. The
            // integer-cast corners then drive the zoom.
            IntPointBoundRect displayRect = boundRect.ToDisplayRect(pcbBound, WhiteMeshZOffset, document.VisualisationSettings.XOffsetMils, document.VisualisationSettings.YOffsetMils, 700, 700);
            board.GraphicalView_ZoomOnRect((int)(displayRect.MinX), (int)(displayRect.MinY), (int)(displayRect.MaxX), (int)(displayRect.MaxY));
        }

        /// <summary>
        /// Runs only while the heat map is shown. It highlights by the dim-all expression when an
        /// expression manager exists, then adds the board itself to the highlight list and turns
        /// navigation highlighting on. Boards that are not IPCB_BoardEx are left untouched.
        /// </summary>
        private void SetBoardDimmed()
        {
            if (!IsShownHeatMap)
            {
                return;
            }

            if (board is IPCB_BoardEx boardEx)
            {
                var expressionManager = boardEx.GetExpressionManager();
                if (expressionManager != null)
                {
                    expressionManager.HighlightByExpression(DimmAllExpression, board, new RT_Workspace.THighlightMethodSet(new THighlightMethod[1]));
                }

                board.AddObjectToHighlightObjectList(board);
                boardEx.SetState_Navigate_HighlightObjectListEx(new RT_Workspace.THighlightMethodSet(new THighlightMethod[1]), false, true, false, true);
            }
        }

        /// <summary>
        /// Replaces any earlier snapshot with a new one. It stores the viewport, the 2D/3D mode,
        /// heat-map visibility, the current layer, and the config strings in the slot for the
        /// current mode only, leaving the other slot null.
        /// </summary>
        private void SaveVisualState()
        {
            board.GetState_ViewConfigAsString(out string argConfigType, out string argConfig);
            VisualDisplayMode displayMode = board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D;
            visualisationViewState = new VisualisationViewState
            {
                StoredDisplayRect = board.GraphicalView_ViewportRect(),
                DisplayMode = displayMode,
                IsVisibleHeatMap = IsShownHeatMap,
                CurrentLayer = (V7_Layer)board.GetState_CurrentLayerV7()
            };

            if (displayMode == VisualDisplayMode.PDN2D)
            {
                visualisationViewState.ArgConfigType2D = argConfigType;
                visualisationViewState.ArgConfig2D = argConfig;
            }
            else
            {
                visualisationViewState.ArgConfigType3D = argConfigType;
                visualisationViewState.ArgConfig3D = argConfig;
            }

            // Fills the new snapshot's LayersState with the visibility of each physical layer.
            StoreLayerState();
        }

        /// <summary>
        /// With no snapshot yet, falls back to a full save. Otherwise it updates the viewport, mode
        /// and current layer, keeps IsVisibleHeatMap and LayersState, and fills a config slot only
        /// while that slot is null. Example: saved in 2D, then the view switches to 3D, so the 3D
        /// slot takes the board's current config. Switching back to 2D keeps the first 2D config.
        /// </summary>
        private void UpdateVisualState()
        {
            if (visualisationViewState == null)
            {
                SaveVisualState();
                return;
            }

            board.GetState_ViewConfigAsString(out string argConfigType, out string argConfig);
            VisualDisplayMode displayMode = board.GetState_ViewConfigIs3D() ? VisualDisplayMode.PDN3D : VisualDisplayMode.PDN2D;
            visualisationViewState.StoredDisplayRect = board.GraphicalView_ViewportRect();
            visualisationViewState.DisplayMode = displayMode;
            visualisationViewState.CurrentLayer = (V7_Layer)board.GetState_CurrentLayerV7();

            if ((displayMode == VisualDisplayMode.PDN2D) && (visualisationViewState.ArgConfigType2D == null))
            {
                visualisationViewState.ArgConfigType2D = argConfigType;
                visualisationViewState.ArgConfig2D = argConfig;
            }

            if ((displayMode == VisualDisplayMode.PDN3D) && (visualisationViewState.ArgConfigType3D == null))
            {
                visualisationViewState.ArgConfigType3D = argConfigType;
                visualisationViewState.ArgConfig3D = argConfig;
            }
        }

        /// <summary>
        /// Records whether each physical layer is displayed. A layer already in the dictionary
        /// keeps its first recorded value.
        /// </summary>
        private void StoreLayerState()
        {
            var layerStack = board.GetState_LayerStack();
            var layer = layerStack.First(TLayerClassID.eLayerClass_Physical);

            while (layer != null)
            {
                IV7_Layer v7Layer = (V7_Layer)layer.V7_LayerID();
                bool isVisible = board.GetState_LayerIsDisplayed((V7_Layer)v7Layer);
                if (!visualisationViewState.LayersState.ContainsKey(v7Layer))
                {
                    visualisationViewState.LayersState.Add(v7Layer, isVisible);
                }

                layer = layerStack.Next(TLayerClassID.eLayerClass_Physical, layer);
            }
        }

        /// <summary>
        /// Reads the snapshot stored by SaveVisualState or UpdateVisualState. It restores the mode,
        /// the current layer if one was stored, each layer's visibility and the viewport. It then
        /// either reapplies the configs and redraws, or hides the heat map.
        /// </summary>
        private void RestoreVisualState(IPDNADocument document)
        {
            SetVisualDisplayMode(document.VisualisationSettings, visualisationViewState.DisplayMode);

            if (visualisationViewState.CurrentLayer != null)
            {
                board.SetState_CurrentLayerV7((V7_Layer)visualisationViewState.CurrentLayer);
            }

            foreach (var pair in visualisationViewState.LayersState)
            {
                board.SetState_LayerIsDisplayed((V7_Layer)pair.Key, pair.Value);
            }

            board.GraphicalView_ZoomOnRect(visualisationViewState.StoredDisplayRect.X1, visualisationViewState.StoredDisplayRect.Y1,
                visualisationViewState.StoredDisplayRect.X2, visualisationViewState.StoredDisplayRect.Y2);

            if (visualisationViewState.IsVisibleHeatMap)
            {
                RestoreViewConfig();
                RedrawMesh(document);
            }
            else
            {
                // HideHeatMap does nothing if IsShownHeatMap is already false.
                HideHeatMap(document);
            }
        }

        /// <summary>
        /// Applies the config of the other mode first, without a forced rebuild, then
        /// force-rebuilds with the saved mode's config, so the board ends in the mode recorded in
        /// the snapshot.
        /// </summary>
        private void RestoreViewConfig()
        {
            if (visualisationViewState.DisplayMode == VisualDisplayMode.PDN2D)
            {
                board.SetState_ViewConfigFromString(visualisationViewState.ArgConfigType3D, visualisationViewState.ArgConfig3D);
                board.SetState_ViewConfigFromString_ForceRebuild(visualisationViewState.ArgConfigType2D, visualisationViewState.ArgConfig2D);
                return;
            }

            board.SetState_ViewConfigFromString(visualisationViewState.ArgConfigType2D, visualisationViewState.ArgConfig2D);
            board.SetState_ViewConfigFromString_ForceRebuild(visualisationViewState.ArgConfigType3D, visualisationViewState.ArgConfig3D);
        }

        private void Set2DClearLayerViewConfig()
        {
            SetViewConfigByFileName(".config_2dsimple", "Melnotro 2D ClearLayerView.config_2dsimple");
        }

        /// <summary>
        /// Nothing happens for current-density meshes or when equipotential lines are turned off.
        /// </summary>
        private void RefreshEquipotentialLines(IMeshItemResultDataModel[] meshItems, IPDNADocument document, bool needPrepareAndFinalisate = true)
        {
            if (document.VisualisationSettings.MeshKind == MeshKind.CurrentDensity || !document.VisualisationSettings.DrawEquipotentialLines)
            {
                return;
            }

            // Emptying every item's line dictionary first means UpdateEquipotentialLines finds no
            // old descriptions to keep, so every line is created anew.
            foreach (var meshItem in meshItems)
            {
                meshItem.EquipotentialLines?.Clear();
            }

            foreach (var meshItem in meshItems)
            {
                // The full item array is passed so that each item's voltage range is computed
                // across all items of its net.
                UpdateEquipotentialLines(meshItems, meshItem, document);
            }
        }

        /// <summary>
        /// Maps the raw layer ID to a V7_Layer for every board layer that is either not dielectric
        /// or is a solder mask layer. If an ID repeats, the first one found is kept.
        /// </summary>
        private IDictionary<uint, V7_Layer> GetLayerIdToV7LayerMap()
        {
            var result = new Dictionary<uint, V7_Layer>();
            var iterator = board.LayerIterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                var layerObject = iterator.LayerObject();
                V7_LayerBase layerId = layerObject.V7_LayerID();
                var v7Layer = new V7_Layer(layerObject.V7_LayerID());

                if (!v7Layer.IsDielectricLayer() || v7Layer.IsSolderMaskLayer())
                {
                    if (!result.ContainsKey(layerId.ID))
                    {
                        result.Add(layerId.ID, v7Layer);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Yields lazily, in iterator order, the layers whose names match one of the given names
        /// exactly, using the same dielectric filter as GetLayerIdToV7LayerMap. A null or empty
        /// array yields nothing.
        /// </summary>
        private IEnumerable<V7_Layer> GetV7LayersByNames(params string[] names)
        {
            if (names == null || names.Length == 0)
            {
                yield break;
            }

            var iterator = board.LayerIterator();
            iterator.SetBeforeFirst();
            while (iterator.Next())
            {
                var layerObject = iterator.LayerObject();
                var v7Layer = new V7_Layer(layerObject.V7_LayerID());

                if (v7Layer.IsDielectricLayer() && !v7Layer.IsSolderMaskLayer())
                {
                    continue;
                }

                if (names.Contains(layerObject.GetState_LayerName()))
                {
                    yield return v7Layer;
                }
            }
        }

        private V7_Layer GetMeshItemV7Layer(IDictionary<uint, V7_Layer> layerMap, IMeshItemBaseResultDataModel meshItem)
        {
            // A mesh item without LayerInfo is looked up as ID 0. An ID missing from the map
            // throws and stops the caller's drawing loop.
            var layerId = (uint)(meshItem.LayerInfo?.Id ?? 0);
            if (!layerMap.TryGetValue(layerId, out var v7Layer))
            {
                throw new ArgumentException($"Invalid layer id {layerId} for mesh item {meshItem.Name}");
            }

            return v7Layer;
        }

        /// <summary>
        /// Needs an IPCB_BoardEx. It uses the mesh object API when the board is also IPCB_BoardEx3,
        /// and otherwise the JSON string API. Every existing mesh is cleared before rebuilding.
        /// </summary>
        private void RedrawMesh(IPDNADocument document)
        {
            if (!(board is IPCB_BoardEx boardEx))
            {
                return;
            }

            var boardEx3 = board as IPCB_BoardEx3;
            PrepareToUpdateMeshes();
            ClearMeshDisplay(document.SimulationResults);

            var simData = document.SimulationResults;
            var settings = document.VisualisationSettings;

            if (simData.MeshResults?.Children == null)
            {
                return;
            }

            // The origin offsets are written into the settings before ToMeshDto runs, because the
            // conversion uses these settings.
            SetXOffsetMils(settings, EDP.Utils.CoordToMils(board.GetState_XOrigin()));
            SetYOffsetMils(settings, EDP.Utils.CoordToMils(board.GetState_YOrigin()));
            double boardZCorrection = settings.CalculateBoardZCorrection(document.SimulationResults.Layers);

            // Only the mesh items of the current nets are drawn. The two flags are passed to
            // GetAllChildrenByNets unchanged.
            var meshItems = simData.MeshResults
                .GetAllChildrenByNets(settings.CurrentNets.ToArray(), true, false).ToArray();
            var layersMap = GetLayerIdToV7LayerMap();

            foreach (var mesh in meshItems)
            {
                var v7Layer = GetMeshItemV7Layer(layersMap, mesh);
                var meshDto = mesh.ToMeshDto(meshItems, document, this, settings, boardZCorrection);
                int meshId;
                if (boardEx3 != null)
                {
                    meshId = boardEx3.AddMeshObjectToLayer(meshDto.ToMeshObject(), v7Layer);
                }
                else
                {
                    meshId = boardEx.AddMeshToLayer(meshDto.ToJsonString(), v7Layer);
                }

                // ClearMeshDisplay emptied this map above, so its entries hold only the display
                // IDs from this redraw.
                if (!visualizedMeshesMap.ContainsKey(mesh))
                {
                    visualizedMeshesMap.Add(mesh, meshId);
                }
            }

            // A single legend is built from all drawn items and added to every mapped layer. It
            // always goes through the JSON API, and its IDs are not tracked.
            string legendText = meshItems.ToArray().ToColorLegendDto(document).ToJsonString();
            foreach (var layer in layersMap.Values)
            {
                boardEx.AddMeshToLayer(legendText, layer);
            }

            // Arrows and equipotential lines are added after the main meshes and before the final
            // view update.
            RefreshCurrentDirectionArrows(meshItems, document, boardZCorrection);
            RefreshEquipotentialLines(meshItems, document);
            FinalisateAfterMeshesUpdating();
        }

        /// <summary>
        /// Chooses the config type and file from the display mode. Overlay mode Disabled selects
        /// the Overlay-named file, and any other overlay mode selects the .txt file. Any other
        /// display mode leaves both null, and SetViewConfigByFileName then does nothing.
        /// </summary>
        private void SetViewConfig(VisualDisplayMode visualDisplayMode, VisualOverlayMode visualOverlayMode)
        {
            string configType = null;
            string configFileName = null;

            switch (visualDisplayMode)
            {
                case VisualDisplayMode.PDN2D:
                    configType = ".config_2dsimple";
                    configFileName = visualOverlayMode == VisualOverlayMode.Disabled
                        ? "2DOverlayViewConfig.config_2dsimple"
                        : "2DViewConfig.txt";
                    break;

                case VisualDisplayMode.PDN3D:
                    configType = ".config_3d";
                    configFileName = visualOverlayMode == VisualOverlayMode.Disabled
                        ? "3DOverlayViewConfig.config_3d"
                        : "3DViewConfig.txt";
                    break;
            }

            SetViewConfigByFileName(configType, configFileName);
        }

        /// <summary>
        /// Leaves the board's config unchanged when either argument is null, the file does not
        /// exist in configDirectoryPath, or the file is empty.
        /// </summary>
        private void SetViewConfigByFileName(string configType, string configFileName)
        {
            if (configType == null || configFileName == null)
            {
                return;
            }

            string fullFilePath = Path.Combine(configDirectoryPath, configFileName);
            if (!File.Exists(fullFilePath) || !TryReadViewConfigFile(fullFilePath, out string config))
            {
                return;
            }

            board.SetState_ViewConfigFromString_ForceRebuild(configType, config);
        }

        /// <summary>
        /// Returns true only for non-empty content. Errors from StreamReader are thrown to the
        /// caller.
        /// </summary>
        private bool TryReadViewConfigFile(string fileName, out string config)
        {
            config = string.Empty;

            using (TextReader reader = new StreamReader(fileName))
            {
                config = reader.ReadToEnd();
            }

            return config.Length > 0;
        }

        /// <summary>
        /// Recomputes the minimum interlayer distance from the simulation layers and resets the
        /// super rails from the networks and top-level mesh results.
        /// </summary>
        private void ReinitVisualisationSettings(IPDNADocument document)
        {
            var visualisationSettings = document.VisualisationSettings;
            visualisationSettings.UpdateMinInterlayerDistance(document.SimulationResults.Layers);
            visualisationSettings.SuperRailsSet.Reinit(document.Networks, document.SimulationResults.MeshResults.Children);
        }

        /// <summary>
        /// Runs only when arrows are enabled. For each item it builds an arrow mesh, with or
        /// without suppression, forces the arrow color and adds it to the same layer as its source
        /// mesh. The resulting IDs are collected without duplicates.
        /// </summary>
        private void RefreshCurrentDirectionArrows(IMeshItemResultDataModel[] meshItems, IPDNADocument document,
            double boardZCorrection)
        {
            var visualisationSettings = document.VisualisationSettings;
            if (!visualisationSettings.IsNeedDrawCurrentDensityArrows)
            {
                return;
            }

            if (!(board is IPCB_BoardEx boardEx))
            {
                return;
            }

            var boardEx3 = board as IPCB_BoardEx3;
            var layersMap = GetLayerIdToV7LayerMap();
            foreach (var mesh in meshItems)
            {
                var v7Layer = GetMeshItemV7Layer(layersMap, mesh);
                var meshItem = mesh.GetCurrentDensityArrows(visualisationSettings.DrawCurrentDensityArrowsWithSuppression);
                meshItem.ForcedColor = Consts.Graphic.ArrowsColor;
                var meshDto = meshItem.ToMeshDto(meshItems, document, this, visualisationSettings, boardZCorrection);
                int meshId;
                if (boardEx3 != null)
                {
                    meshId = boardEx3.AddMeshObjectToLayer(meshDto.ToMeshObject(), v7Layer);
                }
                else
                {
                    meshId = boardEx.AddMeshToLayer(meshDto.ToJsonString(), v7Layer);
                }

                if (!visualizedDirectionArrorMeshesIDs.Contains(meshId))
                {
                    visualizedDirectionArrorMeshesIDs.Add(meshId);
                }
            }
        }

        /// <summary>
        /// Removes all board meshes and empties both tracking collections even when there are no
        /// mesh results. Equipotential lines are then removed from each top-level result item.
        /// </summary>
        private void ClearMeshDisplay(ISimulationResultsDataModel simulationResultsDataModel)
        {
            board.ClearMeshes();
            visualizedMeshesMap.Clear();
            visualizedDirectionArrorMeshesIDs.Clear();

            if (simulationResultsDataModel.MeshResults == null)
            {
                return;
            }

            foreach (var meshItem in simulationResultsDataModel.MeshResults.Children)
            {
                meshItem.RemoveEquipotentialLines();
            }
        }

        private void PrepareToUpdateMeshes()
        {
            // Paired with FinalisateAfterMeshesUpdating, which must follow once meshes have been
            // added or removed.
            board.ViewManager_GraphicallyInvalidatePrimitive(board);
        }

        private void FinalisateAfterMeshesUpdating()
        {
            board.Update_PCBGraphicalView(false, true);
            board.ViewManager_FullUpdate();
        }

        private void ClearHighlightObjects()
        {
            // An empty highlight set clears the list. Nothing happens if board is null.
            board?.SetState_Navigate_HighlightObjectList(new RT_Workspace.THighlightMethodSet(), true);
        }

        /// <summary>
        /// Matches the item's existing lines against the descriptions wanted for its current
        /// voltage range. Example: existing {a, b} and wanted {b, c} means a is destroyed, b is
        /// kept, and only c is created. When lines are turned off, all of them are removed instead.
        /// </summary>
        public void UpdateEquipotentialLines(IMeshItemResultDataModel[] meshItems, IMeshItemResultDataModel currentMeshItem, IPDNADocument document)
        {
            var visualisationSettings = document.VisualisationSettings;
            if (!visualisationSettings.DrawEquipotentialLines)
            {
                currentMeshItem.RemoveEquipotentialLines();
                return;
            }

            // The range is always taken for the voltage-drop kind, for this item's net across all
            // passed items.
            visualisationSettings.GetRangeForNet(meshItems, currentMeshItem.NetInfo, MeshKind.VoltageDrop, out double minVoltage, out double maxVoltage);
            var newDescriptions = GetLineViewDescriptionFromPoints(minVoltage, maxVoltage, visualisationSettings, visualisationSettings.UseLogScale).ToList();


            var removeList = new List<IEquipotentialLineViewDescription>();
            foreach (var description in currentMeshItem.EquipotentialLines.Keys)
            {
                var equalDescription = FindEqualDescription(newDescriptions, description);
                if (equalDescription == null)
                {
                    removeList.Add(description);
                }
                else
                {
                    // A kept description is removed from the wanted list, so it is not created
                    // again below.
                    newDescriptions.Remove(equalDescription);
                }
            }

            // Dispose and remove from list all old lines
            foreach (var description in removeList)
            {
                currentMeshItem.EquipotentialLines[description].DestroySelf();
                currentMeshItem.EquipotentialLines.Remove(description);
            }

            var createdLines = CreateEquipotentialLines(currentMeshItem, newDescriptions);
            foreach (var newDescription in createdLines.Keys)
            {
                List<Line3D> lines = createdLines[newDescription].Key;
                List<EquilineInfoItem> lineInfos = createdLines[newDescription].Value;
                // Only the first dashed path is converted into a mesh.
                var dashedPaths = MeshHelper.GetDashedVector3Path(lines, DashPeriodLength, DashesInPeriod);
                // In 2D one positive offset is passed. In 3D the offset is passed with both signs.
                double[] zOffsets = visualisationSettings.VisualDisplayMode == VisualDisplayMode.PDN2D
                    ? new[] { WhiteMeshZOffset }
                    : new[] { WhiteMeshZOffset, -WhiteMeshZOffset };
                ISynthethicMeshItemResultDataModel lineMesh = currentMeshItem.IsLayer3D
                    ? LinesTo3DMeshItemResultConverter.Convert(currentMeshItem, dashedPaths[0], zOffsets)
                    : LinesTo2DMeshItemResultConverter.Convert(currentMeshItem, visualisationSettings, dashedPaths[0], zOffsets);
                // When conversion returns null, the description is not stored, so the next update
                // treats it as new again.
                if (lineMesh == null)
                {
                    continue;
                }

                lineMesh.ForcedColor = WhiteColor;
                foreach (var lineInfo in lineInfos)
                {
                    lineInfo.AddPointsToSynthethicMeshItemResultDataModel(lineMesh, visualisationSettings.VisualDisplayMode);
                }

                var equipotentialLine = new EquipotentialLineResultDataModelDataModel(lineInfos, document, board, this, new[] { lineMesh });
                currentMeshItem.EquipotentialLines.Add(newDescription, equipotentialLine);
            }

            // Draw lines that have to be on current layer
            var currentLayerId = (uint?)board.GetState_CurrentLayerV7().ID;
            foreach (var meshItemsEquipotentialLine in currentMeshItem.EquipotentialLines.Values)
            {
                // Check if line belongs to this layer
                var descriptionLayerInfo =
                    meshItemsEquipotentialLine.MeshChildren.FirstOrDefault()?.LayerInfo;
                var meshItemV7Layer =
                    GetV7LayersByNames(descriptionLayerInfo != null ? descriptionLayerInfo.Name : null).FirstOrDefault();

                if (currentLayerId.HasValue && meshItemV7Layer != null && currentLayerId.Value == meshItemV7Layer.ID)
                {
                    meshItemsEquipotentialLine.Draw(meshItemV7Layer);
                }
            }
        }

        /// <summary>
        /// Returns the first description in the list that IsEqual to the item, or null when there
        /// is none.
        /// </summary>
        private IEquipotentialLineViewDescription FindEqualDescription(IEnumerable<IEquipotentialLineViewDescription> list,
            IEquipotentialLineViewDescription item)
        {
            return list.FirstOrDefault(description => description.IsEqual(item));
        }
        #endregion
    }
}
