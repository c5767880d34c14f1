/*
 * Collects a PCB board's mechanical and electrical design data from a workspace project and packs
 * it into a BoardDesignData, reporting progress and honouring cancellation through a ProgressUtil.
 * The constructor stores the project, board and options and takes a snapshot of the full
 * components across all variants. GetDesignData then reads the rigid-flex topology, sorts the
 * board's primitives by object kind and collects cutouts, keepouts, copper, tracks, vias, layers,
 * nets, holes and component types. It exports component, alternate-part and copper-layer models
 * before filling the result, and restores the project's current variant in a finally block. The
 * region helpers assign each component to a board region, either by where most of its holes sit in
 * rigid regions or by its own location.
 */
using ADGeometry;
using Melnotro.Melmedex.Collaboration.Contracts;
using Melnotro.Melmedex.Collaboration.Contracts.Exceptions;
using Melnotro.Melmedex.Collaboration.Core;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Contracts.Caches;
using Melnotro.Designer.Mechatronic.Contracts.Issues;
using Melnotro.Designer.Mechatronic.Contracts.Settings.Caching;
using Melnotro.Designer.Mechatronic.Contracts.Utilities;
using Melnotro.Designer.Mechatronic.Platform.Extensions;
using Melnotro.Designer.Mechatronic.Platform.SdkWrappers.Abstractions;
using Melnotro.Designer.Mechatronic.Platform.SdkWrappers.Melnotro.Classification;
using Melnotro.Designer.Mechatronic.Platform.Utilities;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Linq;
using ComponentsCollection = System.Collections.Concurrent.ConcurrentDictionary<string, Melnotro.Designer.Mechatronic.Contracts.BoardComponentType>;

namespace Melnotro.Designer.Mechatronic.Platform
{
    // ReSharper disable once UnusedType.Global
    internal partial class PcbExporter
    {
        private readonly ServerSettingsLazyCache serverSettingsCache;

        private bool squareHoles;
        
        /// <summary>
        /// MEF fills these imports during composition, not the constructor. GetDesignData logs
        /// through errorHandlingService at its first line, so the instance must be composed before
        /// that call.
        /// </summary>
        [Import]
        private IHashingService hashingService;

        [Import]
        private IErrorHandlingService errorHandlingService;

        [Import]
        private IHostingEnvironmentService hostingEnvironmentService;

        [Import]
        private IBoardGeometryService boardGeometryService;

        private const int ClassifyComponentStageProgressStepsCount = 3;
        private const int FreePrimitivesStageProgressStepsCount = 1;

        private Dictionary<string, string> modelFilePathsToHashDict = new Dictionary<string, string>();

        /// <summary>
        /// GetDesignData replaces this with a new dictionary on every run, so no entries carry over
        /// between runs.
        /// </summary>
        private Dictionary<string, BoardObject> designators = new Dictionary<string, BoardObject>(StringComparer.InvariantCultureIgnoreCase);

        /// <summary>
        /// The Include* flags here decide which optional collections GetDesignData gathers: pads
        /// copper, copper regions, tracks and vias. Nothing in this part changes them from the
        /// ExportOptions defaults.
        /// </summary>
        private ExportOptions options = new ExportOptions();

        private RT_Workspace.IProject currentADProject;

        private RT_PCB.IPCB_Board board;

        private DesignDataConfiguration configuration;

        private PlatformDesignDataConfiguration applicationSpecificConfiguration;

        private ProgressUtil progressUtil;

        private PlatformFlavor flavor;

        /// <summary>
        /// Set on each GetDesignData run. When false, the result's split lines, regions and bending
        /// lines are all null.
        /// </summary>
        private bool isMultiRegion = false;

        /// <summary>
        /// Only set when the board is multi-region and a topology region has IsLocked3d. The first
        /// such region found is the one kept.
        /// </summary>
        private RT_PCB.IPCB_BoardRegion locked3DRegion;

        /// <summary>
        /// Holds component occurrences across every variant, not just the current one. It is filled
        /// once per exporter instance.
        /// </summary>
        private List<RT_PCB.IPCB_FullComponent> fullComponents;

        /// <summary>
        /// The board and project passed here are read by every later method. The full-component
        /// snapshot is taken immediately, so it reflects the board as it is when the exporter is
        /// built.
        /// </summary>
        public PcbExporter(RT_Workspace.IProject dxpProject, RT_PCB.IPCB_Board pcbBoard, bool squareHoles, PlatformFlavor flavor, ServerSettingsLazyCache serverSettingsCache)
        {
            board = pcbBoard;
            currentADProject = dxpProject;

            this.squareHoles = squareHoles;
            this.flavor = flavor;
            this.serverSettingsCache = serverSettingsCache;

            InitializeFullComponents();
        }

        /// <summary>
        /// Copies the SDK list item by item, for indices 0 to GetCount()-1, into a managed list. An
        /// empty SDK list gives an empty list rather than null.
        /// </summary>
        private void InitializeFullComponents()
        {
            // Records component occurances in any variant
            var fcList = PCB.IPCB_FullComponentsHelper.GetComponentsForAllVariants(
                PCB.IPCB_BoardExHelper.GetState_FullComponents(board as RT_PCB.IPCB_BoardEx));

            fullComponents = new List<RT_PCB.IPCB_FullComponent>();
            for (var i = 0; i < fcList.GetCount(); i++)
            {
                fullComponents.Add(PCB.IPCB_FullComponentListHelper.GetItem(fcList, i));
            }
        }

        /// <summary>
        /// Progress runs out of 100, with checkpoints at 10, 20, 30, 50, 60 and 80. A false Update
        /// at any of these returns null, meaning the user cancelled. The result of the Update at 40
        /// is ignored, so a cancel made there only takes effect at 50.
        /// </summary>
        public BoardDesignData GetDesignData(DesignDataConfiguration configuration, ProgressUtil progressUtil, List<IssueDescriptor> issues)
        {
            using var logger = new ScopesLogger(errorHandlingService);

            this.progressUtil = progressUtil;
            this.configuration = configuration;
            // The as cast leaves this null when the configuration carries a different
            // application-specific type.
            applicationSpecificConfiguration = configuration.ApplicationSpecificConfiguration as PlatformDesignDataConfiguration;

            // The current variant is captured before any work, so the finally block can put it
            // back whether the run returns, is cancelled or throws.
            var currentProjectVariant = currentADProject.DM_CurrentProjectVariant();
            logger.Debug($"Current variant is {currentProjectVariant?.DM_Name()}");
            try
            {
                progressUtil.Start("Processing board data...", 100);

                // Item1 holds the split lines, Item2 the regions keyed by name and Item3 the
                // bending lines, matching how they are assigned to the result below.
                var topology = GetRigidFlexBoardTopology(issues);
                isMultiRegion = MultiRegionUtilities.IsMultiRegion(topology.Item2, topology.Item1);

                if (isMultiRegion)
                {
                    foreach (var boardRegion in topology.Item2.Values)
                    {
                        if (boardRegion.IsLocked3d)
                        {
                            // The topology region is mapped back to the SDK region object through
                            // its internal point.
                            locked3DRegion = (board as RT_PCB.IPCB_BoardEx2).GetBoardRegionAtPoint(boardRegion.InternalPoint.X, boardRegion.InternalPoint.Y);
                            break;
                        }
                    }
                }

                var boardPrimitives = AdBoardUtil.GetBoardPrimitives(board, progressUtil.ProgressData, errorHandlingService, issues);

                if (!progressUtil.Update(10))
                {
                    // cancelled by user
                    return null;
                }

                var primitivesDict = CreateSortedPrimitivesDictionary();

                var componentFullRegions = new List<RT_PCB.IPCB_Primitive>();
                var freeRooms = new List<RT_PCB.IPCB_Primitive>();
                // SortComponents fills the two empty lists passed in. Full-region primitives later
                // become keepouts, and free rooms are added to the keepouts as well.
                SortComponents(primitivesDict, componentFullRegions, boardPrimitives, freeRooms, issues);

                designators = new Dictionary<string, BoardObject>();
                var variations = CollectComponentVariations();

                var cutouts = CollectCutouts(primitivesDict[RT_PCB.TObjectId.eRegionObject], issues);
                var keepouts = CollectKeepouts(componentFullRegions, issues);
                keepouts.AddRange(CollectRoomsWithComment(freeRooms, issues));

                if (!progressUtil.Update(20))
                {
                    // cancelled by user
                    return null;
                }

                // The null-conditional operator keeps copperRegions null when CollectCopperRegions
                // returns null, instead of throwing.
                var copperRegions = CollectCopperRegions(primitivesDict, options.IncludePadsCopper, options.IncludeCopperRegions)?.ToList();

                // Tracks and vias stay null when their options are off, so the result's arrays are
                // null rather than empty.
                var tracks = options.IncludeTracks ? CollectTracks(primitivesDict[RT_PCB.TObjectId.eTrackObject], issues) : null;
                var vias = options.IncludeVias ? CollectVias(primitivesDict[RT_PCB.TObjectId.eViaObject], issues) : null;

                var hasHatchedCopperPolygons = options.IncludeCopperRegions && IsHasHatchedCopperPolygons(primitivesDict[RT_PCB.TObjectId.ePolyObject]);

                if (!progressUtil.Update(30))
                {
                    // cancelled by user
                    return null;
                }

                var layers = AdBoardUtil.GetLayers(board).ToList();

                var getCopperBodyListFlags = 3;
                var meshFaceReductionAmount = int.MaxValue;
                var pcbServer = PCB.GlobalVars.PCBServer;
                // When PCBServer or its 3D model exporter is null, GetLayerBodies receives null.
                // The flags and face-reduction values are passed to GetCopperBodyList unchanged.
                var copperBodies = GetLayerBodies(pcbServer == null ? null : PCB.IPCB_ServerInterfaceHelper.Board3DModelExporter(pcbServer)?
                    .GetCopperBodyList(board, getCopperBodyListFlags, meshFaceReductionAmount)).ToList();

                progressUtil.Update(40);

                var boardNets = CollectBoardNets(copperBodies);

                // Copper layers are limited to those used by a region before layer models are
                // built, while the unfiltered list is still exported as BoardLayers.
                var copperLayers = FilterUnusedCopperLayers(layers, topology.Item2);

                var layerBoardModels = CollectLayerModels(board, copperLayers, copperBodies, GetExportModelsPath(), 1000).ToList();

                var componentDesignatorsWithAlternations = GetComponentDesignatorsWithAlternations(primitivesDict[RT_PCB.TObjectId.eComponentObject]);
                // Holes are collected before component types because CollectComponentTypes takes
                // them as input, together with the same designator list.
                var holes = CollectHoles(primitivesDict[RT_PCB.TObjectId.ePadObject], componentDesignatorsWithAlternations.ToList(), issues);
                var components = CollectComponentTypes(primitivesDict[RT_PCB.TObjectId.eComponentObject], primitivesDict[RT_PCB.TObjectId.eComponentBodyObject], variations, topology.Item1, topology.Item2, holes, componentDesignatorsWithAlternations.ToList(), issues);

                if (!progressUtil.Update(50))
                {
                    // cancelled by user
                    return null;
                }

                // The second argument is true unless the configuration is in changes-detection
                // mode.
                ExportComponents(components, !configuration.ChangesDetectionMode, issues);
                progressUtil.Update(increment: true);

                ExportAlternateParts(variations, issues);
                progressUtil.Update(increment: true);

                ExportCopperLayersModels(layerBoardModels, issues);

                if (!progressUtil.Update(60))
                {
                    // cancelled by user
                    return null;
                }

                BoardDesignData ret =
                    new(components, holes, cutouts, keepouts, true, errorHandlingService, true, issues)
                    {
                        Unit = board.GetState_DisplayUnit() == RT_PCB.TUnit.eImperial ? BoardUnitType.Imperial : BoardUnitType.Metric,
                        DesignFileName = Path.GetFileName(board.GetState_FileName()),
                        DesignVariantId = currentProjectVariant?.DM_UniqueId() ?? "",
                        DesignVariantName = currentProjectVariant?.DM_Description() ?? "",
                        BoardOutline = GetBoardOutline(),
                        BoardOffsetMcadToEcadOrigin = GetOffsetMcadEcadOrigin(board),
                        BoardSplitLines = isMultiRegion ? topology.Item1 : null,
                        BoardRegions = isMultiRegion ? topology.Item2 : null,
                        BoardBendingLines = isMultiRegion ? topology.Item3 : null,
                        BoardThickness = AdBoardUtil.GetBoardThickness(board),
                        BoardAreas = keepouts,
                        CopperLayers = layerBoardModels,
                        BoardNets = boardNets,
                        BoardLayers = layers,
                        CopperRegions = copperRegions,
                        Tracks = tracks?.ToArray(),
                        Vias = vias?.ToArray(),
                        HasHatchedCopperPolygons = hasHatchedCopperPolygons,
                        BoardColor = AdBoardUtil.GetBoardColor(board),
                        BoardCoreColor = AdBoardUtil.GetBoardCoreColor(board),
                        BoardCoreOpacity = AdBoardUtil.GetBoardCoreOpacity(board),
                        Variants = variations?.ExportData(),
                        Messages = new List<string> { },
                        IsRF20Design = AdBoardUtil.IsRigidFlex2Mode(board) && AdBoardUtil.IsRigidFlex2ModeSettingOn()
                    };

                ret.CoordinateSystemTranslation = AdBoardUtil.BoardCoordinateTranslation(board);
                // The origin values are truncated to int by the casts.
                ret.BoardOrigin = new BoardPoint(((int)board.GetState_XOrigin()), (int)board.GetState_YOrigin());
                ret.LayersExportMode = LayersExportMode.GeneralMode;

                if (!progressUtil.Update(80))
                {
                    // cancelled by user
                    return null;
                }

                return ret;
            }
            finally
            {
                // This runs even after the cancellation returns above.
                currentADProject.DM_SetCurrentProjectVariant(currentProjectVariant);
            }
        }

        /// <summary>
        /// With no regions, all layers are returned as a new list. Otherwise a layer is kept only
        /// if some region lists its PlatformLayerID. For example, regions with layers {1,2} and
        /// {2,32} reduce the input 1,2,3,32 to 1,2,32.
        /// </summary>
        private List<BoardLayer> FilterUnusedCopperLayers(List<BoardLayer> layers, Dictionary<string, BoardRegion> regions)
        {
            if (!regions.Any())
            {
                return layers.ToList();
            }

            List<BoardLayer> filteredLayers = new();
            foreach (var layer in layers)
            {
                if (regions.Any(pair => (pair.Value.Layers.Any(boardLayer => boardLayer.PlatformLayerID == layer.PlatformLayerID))))
                {
                    filteredLayers.Add(layer);
                }
            }

            return filteredLayers;
        }

        /// <summary>
        /// The result starts from the board origin. If a placement grid is flagged as an MCAD
        /// source and named "MCAD Coordinates", that grid's origin is subtracted and the result is
        /// truncated to int. For example, a board origin of (5000,3000) and a grid origin of
        /// (1000,500) give (4000,2500). Without such a grid, the board origin is returned as is.
        /// </summary>
        private BoardPoint GetOffsetMcadEcadOrigin(RT_PCB.IPCB_Board board)
        {
            var gm = (board as RT_PCB.IPCB_BoardEx).GetState_GridManager();
            var result = new BoardPoint(board.GetState_XOrigin(), board.GetState_YOrigin());

            RT_PCB.IPCB_CartesianGrid mcadGrid = null;

            var gridIt = gm.CreatePlacementGridIterator();
            var currentGrid = gridIt.First();

            // The do-while loop checks currentGrid for null inside the body, so an iterator whose
            // First() is null ends after one pass without finding a grid.
            do
            {
                if (currentGrid != null && currentGrid.GetProperty_IsMCADSource() && currentGrid.GetProperty_NameW() == "MCAD Coordinates")
                {
                    mcadGrid = currentGrid as RT_PCB.IPCB_CartesianGrid;
                    break;
                }
                currentGrid = gridIt.Next();
            } while (currentGrid != null);

            if (mcadGrid != null)
            {
                var mcadOrigin = mcadGrid.GetProperty_Origin();

                return new BoardPoint((int)(result.X - mcadOrigin.x), (int)(result.Y - mcadOrigin.y));
            }

            return result;
        }

        /// <summary>
        /// The region is chosen in three tiers. A component with no holes goes by its own location.
        /// Holes in rigid regions are counted per region, with flex regions ignored. If no hole
        /// lands in a rigid region, the choice falls back to the component's location. For example,
        /// with 3 holes in rigid region A and 1 in rigid region B, and both regions on the
        /// component's layer, A is returned and a warning is issued.
        /// </summary>
        private RT_PCB.IPCB_BoardRegion GetRegionForComponent(RT_PCB.IPCB_Component component,
                                                     Dictionary<BoardRegion, PolylineShape> boardRegionsPolylines,
                                                     List<BoardHole> holes,
                                                     List<IssueDescriptor> issues)
        {
            using var logger = new ScopesLogger(errorHandlingService, false);
            logger.Trace("Start defining components board regions");

            string componentDesignator = AdBoardUtil.GetComponentDesignator(component);
            // Holes are matched to the component by exact designator string comparison.
            List<BoardHole> holesAssociatedWithComponent = holes
                .Where(hole => hole.AssociatedComponentDesignator == componentDesignator)
                .ToList();

            // if components has no associates holes
            if (!holesAssociatedWithComponent.Any())
            {
                var region = GetBoardRegionForComponentByLocationAndLayer(component, boardRegionsPolylines);
                logger.Debug($"Component {component} has no associated holes, assigned to {region?.Name} board region by component location.");
                return GetPcbBoardRegionByBoardRegion(region);
            }

            Dictionary<BoardRegion, List<BoardHole>> regionsCountedHoles = new();
            foreach (var hole in holesAssociatedWithComponent)
            {
                // A hole inside overlapping regions is counted for each of them.
                foreach (BoardRegion boardRegion in GetRegionsForHole(hole, boardRegionsPolylines))
                {
                    if (!boardRegion.IsFlex)
                    {
                        if (!regionsCountedHoles.ContainsKey(boardRegion))
                        {
                            regionsCountedHoles[boardRegion] = new List<BoardHole>();
                        }

                        regionsCountedHoles[boardRegion].Add(hole);
                    }
                }
            }

            if (!regionsCountedHoles.Any())
            {
                var region = GetBoardRegionForComponentByLocationAndLayer(component, boardRegionsPolylines);
                if (region != null)
                {
                    logger.Debug($"Component {component}'s associated holes are not placed on any board region, assigned to {region.Name} board region by component location.");
                }
                else
                {
                    logger.Debug($"Component {component}'s associated holes are not placed on any board region, also component is not placed on any board region.");
                }
                return GetPcbBoardRegionByBoardRegion(region);
            }

            // Regions that list the component's own layer are preferred. Only if none do are all
            // counted regions considered.
            var holesOnTheSameLayer = regionsCountedHoles
                .Where(pair => pair.Key.Layers.Any(layer => layer.PlatformLayerID == (int)component.GetState_Layer())).ToList();

            var countedHolesSource = holesOnTheSameLayer.Any() ? holesOnTheSameLayer : regionsCountedHoles.ToList();

            var mostMatchingRegion =
                countedHolesSource
                    .OrderByDescending(pair => pair.Value.Count)
                    .First();
            var bestSuitableRegion = mostMatchingRegion.Key;

            logger.Trace($"Assigned component {componentDesignator} to {bestSuitableRegion} board region, since {mostMatchingRegion.Value.Count} of {holesAssociatedWithComponent.Count} of associated holes are placed on this region");

            // The warning appears whenever more than one candidate region remained, even if one
            // clearly has more holes.
            if (countedHolesSource.Count > 1)
            {
                var message = string.Format(Properties.LocalizedStrings.Component__0__will_be_sent_with__1_region_check_placement, componentDesignator, bestSuitableRegion);
                errorHandlingService.LogWarning(message);
                issues.Add(new IssueDescriptor
                {
                    Message = message,
                    Level = LogEntry.Status.Warning,
                    LogType = LogEntry.LogType.Info,
                    ObjectId = componentDesignator,
                    ObjectType = BoardObjectType.Component
                });
            }

            return GetPcbBoardRegionByBoardRegion(bestSuitableRegion);
        }

        /// <summary>
        /// A null region or an empty name gives null. In rigid-flex 2 mode the region is matched by
        /// name against every board region. Otherwise it is looked up by internal point, which
        /// gives null if the board is not an IPCB_BoardEx2.
        /// </summary>
        private RT_PCB.IPCB_BoardRegion GetPcbBoardRegionByBoardRegion(BoardRegion boardRegion)
        {
            if (string.IsNullOrEmpty(boardRegion?.Name))
            {
                return null;
            }

            if (AdBoardUtil.IsRigidFlex2Mode(board) && AdBoardUtil.IsRigidFlex2ModeSettingOn())
            {
                return GetAllBoardRegionsRF20().FirstOrDefault(region => region.GetState_Name() == boardRegion.Name);
            }

            var multiBoard = board as RT_PCB.IPCB_BoardEx2;
            return multiBoard?.GetBoardRegionAtPoint(boardRegion.InternalPoint.X, boardRegion.InternalPoint.Y);
        }

        /// <summary>
        /// The result is lazy, so the containment tests run each time it is enumerated. It yields
        /// every region whose polyline contains the hole's location.
        /// </summary>
        private IEnumerable<BoardRegion> GetRegionsForHole(BoardHole hole, Dictionary<BoardRegion, PolylineShape> boardRegionsPolylines)
        {
            return boardRegionsPolylines.Where(pair => TopologyHelper.IsPointInShape(pair.Value, hole.Location)).Select(pair => pair.Key);
        }

        private List<RT_PCB.IPCB_BoardRegion> GetAllBoardRegionsRF20()
        {
            return AdBoardUtil.GetAllBoardRegionsRF20(board);
        }
    }
}
