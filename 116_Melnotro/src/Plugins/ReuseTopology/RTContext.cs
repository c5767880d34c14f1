/*
 * Holds the state of one topology-reuse session. CreatePcbFragmentFromSelection turns the
 * selection on the source board into a reference fragment and its topology graph.
 * SearchMatchedFragments then fills MatchedFragments and ReplaceableComponents, first from a
 * per-process JSON cache and otherwise by graph matching on the target board. The results then
 * feed replication (automatic or interactive), preview set-up and SaveMappingData, so those calls
 * depend on a finished search. When created with a preview board, the session also owns a hidden
 * preview PCB document, which Dispose closes.
 */
using Melnotro.Plugins.ReuseTopology.PcbFootprints;
using Melnotro.Plugins.ReuseTopology.PcbFragments;
using Melnotro.Plugins.ReuseTopology.PcbPrimitives;
using Melnotro.Plugins.ReuseTopology.Utils;
using Melnotro.ReuseTopology.TopologyFinder;
using DXP;
using GraphicalInterface;
using GraphicalViewConfigurationInterface;
using Newtonsoft.Json;
using PCBInterfaces;
using RT_ClientServerInterface;
using RT_PCB;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace Melnotro.Plugins.ReuseTopology
{
    /// <summary>
    /// Source and target are the same board unless the two-board constructor is used; every read of
    /// the reference side goes through SourcePcbContext or SourceBoard, and every read of the match
    /// side goes through PcbContext or Board.
    /// </summary>
    public class RTContext : IDisposable
    {
        /// <summary>
        /// Stays null unless the two-board constructor sets it; SourcePcbContext then falls back to
        /// PcbContext.
        /// </summary>
        private readonly PcbContext sourcePcbContext = null;

        /// <summary>
        /// Built again on each access from the client's local application data folder;
        /// SaveMappingData empties this folder before it writes a new cache file.
        /// </summary>
        public static string SpecialFolderForCache
        { 
            get
            {
                return Path.Combine(GlobalVars.Client.GetClientAPI().SpecialFolder_MelnotroLocalApplicationData(), "ReuseTopoCache");
            }
        }

        /// <summary>
        /// Uses the board that is current in the PCB server. If the GUI manager, the server or the
        /// board is missing, it returns early and PcbContext stays null. No preview board is
        /// created here, so ClearPrimsInPreviewBoard does nothing for such an instance.
        /// </summary>
        public RTContext()
        {
            GuiManager = GlobalVars.Client.GetGUIManager();
            if (GuiManager == null)
            {
                return;
            }
            PcbServer = PCB.GlobalVars.PCBServer;
            if (PcbServer == null)
            {
                return;
            }
            var board = PcbServer.GetCurrentPCBBoard();
            if (board == null)
            {
                return;
            }
            PcbContext = new PcbContext(board);
        }

        /// <summary>
        /// Like the parameterless constructor, but for a given board, and it also opens the preview
        /// document. An early return leaves PcbContext, PreviewDocument and PreviewBoard null.
        /// </summary>
        public RTContext(IPCB_Board board)
        {
            GuiManager = GlobalVars.Client.GetGUIManager();
            if (GuiManager == null)
            {
                return;
            }
            PcbServer = PCB.GlobalVars.PCBServer;
            if (PcbServer == null)
            {
                return;
            }
            if (board == null)
            {
                return;
            }

            PcbContext = new PcbContext(board);
            InitPreviewBoard();
        }

        /// <summary>
        /// Matches on board while taking the reference selection from sourceBoard. GuiManager is
        /// not set and no preview board is opened; PcbServer is read without a null check.
        /// </summary>
        public RTContext(IPCB_Board board, IPCB_Board sourceBoard)
        {
            PcbServer = PCB.GlobalVars.PCBServer;
            PcbContext = new PcbContext(board);
            sourcePcbContext = new PcbContext(sourceBoard);
        }

        /// <summary>
        /// Closes the preview document only if one was opened. Clearing the reference afterwards
        /// makes a second call do nothing. PreviewBoard itself is not reset.
        /// </summary>
        public void Dispose()
        {
            if (PreviewDocument != null)
            {
                GlobalVars.Client.CloseDocument(PreviewDocument);
            }
            PreviewDocument = null;
        }

        /// <summary>
        /// Opens a new PCB document for previews, gives it a large square outline, and turns off
        /// its placement grids and data integrity monitor. It then copies the main board's view
        /// configuration onto it, so the preview shows layers the way the target board does.
        /// </summary>
        private void InitPreviewBoard()
        {
            string fileName = "reuse_topology_preview.pcbdoc";
            IServerDocument doc = GlobalVars.Client.OpenNewDocument("PCB", fileName, fileName, true);
            PreviewDocument = doc;

            IPCBDocumentInterface pcbDoc = PreviewDocument as IPCBDocumentInterface;
            PreviewBoard = pcbDoc?.GetIBoard();

            // 초기화
            IPCB_BoardOutline bo = PreviewBoard.GetState_BoardOutline();
            // The point count is set before the four segments are written at indices 0 to 3.
            bo.SetState_PointCount(4);

            // The corners of a square that starts at the origin, listed in counterclockwise order.
            TCoordPoint[] points = new TCoordPoint[]
            {
                new TCoordPoint() { x = 0, y = 0},
                new TCoordPoint() { x = 999990000, y = 0},
                new TCoordPoint() { x = 999990000, y = 999990000},
                new TCoordPoint() { x = 0, y = 999990000}
            };
            for (int i = 0; i < 4; i++)
            {
                TPolySegment segment = new TPolySegment
                {
                    Kind = TPolySegmentType.ePolySegmentLine,
                    vx = points[i].x,
                    vy = points[i].y
                };

                bo.SetState_Segments(i, segment);
            }
            // Called only after all four segments are in place.
            bo.SetState_XSizeYSize();

            // Each placement grid of the preview board is disabled and stops acting as a component
            // grid.
            var grids = PreviewBoard.GetPlacementGrids();
            foreach (var grid in grids)
            {
                grid.SetProperty_ComponentGrid(false);
                grid.SetProperty_Enabled(false);
            }
            // The data integrity monitor is reached through the IPCB_Board2 interface.
            var dm = (PreviewBoard as IPCB_Board2).GetState_DataIntegrityMonitor();
            dm.SetState_SystemDisabled(true);

            // The configuration comes from Board, the target board, not from the source board.
            // Replicate gives the preview its own copy.
            IPCBGraphicalViewConfiguration1 config = (Board.Primitive.GetState_MainGraphicalView() as IPCBGraphicalViewInterface).GetState_ViewConfiguration();
            (PreviewBoard.GetState_MainGraphicalView() as IPCBGraphicalViewInterface).SetState_ViewConfiguration(config.Replicate());
        }

        public IPCB_ServerInterface PcbServer { get; private set; }
        public IGUIManager GuiManager { get; private set; }

        internal PcbContext PcbContext { get; private set; }
        internal PcbBoard Board => PcbContext.Board;

        /// <summary>
        /// Returns the separate source context when one was given, otherwise the target context.
        /// </summary>
        private PcbContext SourcePcbContext => sourcePcbContext ?? PcbContext;
        private PcbBoard SourceBoard => SourcePcbContext.Board;
        internal IServerDocument PreviewDocument { get; private set; }
        internal IPCB_Board PreviewBoard { get; private set; }

        public PcbFragment ReferenceFragment { get; private set; }
        /// <summary>
        /// Maps a target component to the group of components it can be swapped with. It is set by
        /// the graph search or rebuilt by name from the cache.
        /// </summary>
        public IReadOnlyDictionary<PcbComponent, List<PcbComponent>> ReplaceableComponents { get; private set; }
        public PcbFragmentMapping ReferenceFragmentMapping { get; private set; }
        public IList<PcbFragmentMapping> MatchedFragments { get; private set; }

        public ICollection<IPCB_Primitive> InRoutedPrimitives { get; private set; }
        public ICollection<IPCB_Primitive> NonRoutedPrimitives { get; private set; }
        /// <summary>
        /// Set when the search stops early. It names the reference component that has no candidate,
        /// or the component that owns a pad that failed to match.
        /// </summary>
        public PcbComponent NoMatchedComponent { get; private set; }
        public PcbPad NoMatchedComponentPad { get; private set; }

        /// <summary>
        /// Built by CreatePcbFragmentFromSelection and read by SearchMatchedFragmentsByGraph, so
        /// the selection step must come first.
        /// </summary>
        private TopoGraph SourceTopoGraph { get; set; }

        /// <summary>
        /// Returns false, and leaves the reference state unchanged, when the filtered selection
        /// holds no component. Otherwise it builds ReferenceFragment, its topology graph and an
        /// identity mapping of the fragment onto itself.
        /// </summary>
        public bool CreatePcbFragmentFromSelection()
        {
            HashSet<TObjectId> objectTypes = new HashSet<TObjectId>(PcbFragmentUtils.ObjTypes);
            objectTypes.Add(TObjectId.eComponentObject);

            var board = (IPCB_Board2)SourceBoard.Primitive;
            var selectedObjs = board.GetSelectedObjects((primitive) =>
            {
                // Only objects of the fragment object types, components and accordions are kept.
                if (!objectTypes.Contains(primitive.GetState_ObjectID()) && !(primitive is IPCB_Accordion))
                {
                    return false;
                }
                int unionIndex = primitive.GetState_UnionIndex();
                // A union index of 0 means the object belongs to no union.
                if (unionIndex != 0)
                {
                    // 재사용 블록
                    IPCB_ReuseBlock reuseBlock = board.UnionManager_GetSmartUnionByIndex(unionIndex) as IPCB_ReuseBlock;
                    // Objects in a reuse block that is still intact are skipped. Objects in a
                    // dissolved block, or in a union that is not a reuse block, are kept.
                    if (reuseBlock != null && reuseBlock.GetDissolved() == false)
                    {
                        return false;
                    }
                }
                return true;
            });
            if (!selectedObjs.Any(x => x.GetState_ObjectID() == TObjectId.eComponentObject))
            {
                return false;
            }

            ReferenceFragment = new PcbFragment(SourcePcbContext, selectedObjs);

            // The graph covers only components and local nets. External nets, which leave the
            // fragment, are not nodes of the matching.
            SourceTopoGraph = new TopoGraph(ReferenceFragment.Components, ReferenceFragment.LocalNets, null);

            // Each component maps to itself with its default geometry. Each local and external net
            // maps to itself as well. For example, R1 and C1 with local net N1 and external GND
            // give two component mappings and two net mappings. ToDictionary throws if one net
            // appears in both the local and the external list.
            ReferenceFragmentMapping = new PcbFragmentMapping(ReferenceFragment,
                                                        ReferenceFragment,
                                                        ReferenceFragment.Components.ToDictionary(x => x, x => new PcbComponentMapping(x, x, new PcbFootprintMapping(x.DefaultGeometry, x.DefaultGeometry, true))),
                                                        ReferenceFragment.LocalNets.Concat(ReferenceFragment.ExternalNets).ToDictionary(x => x, x => new PcbNetMapping(x, x)));

            return true;
        }

        /// <summary>
        /// Needs a successful CreatePcbFragmentFromSelection first. A cache hit skips graph
        /// matching. A miss, or a cache with no usable fragment, runs the graph search unless
        /// cancellation was requested. When the graph search stops early because of an unmatched
        /// component, MatchedFragments is an empty list, so the routed and unrouted analysis is
        /// skipped.
        /// </summary>
        public void SearchMatchedFragments(CancellationToken cancellationToken)
        {
            if (!LoadMappingData(cancellationToken))
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }
                SearchMatchedFragmentsByGraph(cancellationToken);
            }

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            if (MatchedFragments.Count > 0)
            {
                ReferenceFragment.AnalyzeRoutedAndUnroutedObject(cancellationToken);
            }
        }

        /// <summary>
        /// Turns one graph match into a fragment mapping. The target fragment takes the matched
        /// target components and the target side of each net pair whose two sides differ. A net
        /// that matched itself, such as a shared external net, is left out of the new fragment's
        /// nets. Each component gets the first footprint mapping the mapper offers, or the default
        /// value if it offers none.
        /// </summary>
        private PcbFragmentMapping CreateFragmentMappingFromMatchedTopology(MatchedTopology topology)
        {
            PcbFootprintMapper footprintMapper = new PcbFootprintMapper();

            PcbFragment matchedFragment = new PcbFragment(PcbContext,
                                                        topology.TargetNodes.Select(x => x.Component),
                                                        topology.MatchedNet.Where(x => x.Key != x.Value).Select(x => x.Value),
                                                        ReferenceFragment.ExternalNets);

            Dictionary<PcbComponent, PcbComponentMapping> componentMap = topology.GetSourceCompToTargetMap()
                                        .ToDictionary(x => x.Key,
                                                      x => new PcbComponentMapping(x.Key,
                                                                x.Value,
                                                                footprintMapper.GetPossibleFootprintMappings(x.Key).FirstOrDefault()));
            Dictionary<PcbNet, PcbNetMapping> netMap = topology.MatchedNet.ToDictionary(x => x.Key, x => new PcbNetMapping(x.Key, x.Value));

            return new PcbFragmentMapping(ReferenceFragment, matchedFragment, componentMap, netMap);
        }

        /// <summary>
        /// Searches the target board for copies of the reference topology. Two cheap passes over
        /// the source nodes look for a component that cannot match at all; the first such component
        /// is reported through NoMatchedComponent and ends the search. Only after both passes
        /// succeed does the full subgraph matching run. Each match found becomes a
        /// PcbFragmentMapping.
        /// </summary>
        private void SearchMatchedFragmentsByGraph(CancellationToken cancellationToken)
        {
            // Assigned first, so callers see an empty list rather than null when the method
            // returns early.
            MatchedFragments = new List<PcbFragmentMapping>();

            // Hypothesis space
            List<PcbComponent> targetComponents = PcbContext.GetComponentsForMatch(ReferenceFragment.Components, ReferenceFragment.TargetSchDocPaths).ToList();
            // Candidate nets are the distinct nets of the candidate components, minus the
            // reference fragment's external nets. The filter is evaluated lazily, when TopoGraph
            // enumerates the sequence.
            IEnumerable<PcbNet> targetLocalNets = targetComponents.SelectMany(x => x.Nets).Distinct().ToList().Where(x => !ReferenceFragment.ExternalNets.Contains(x));

            // Graph for hypotheses
            TopoGraph targetGraph = new TopoGraph(targetComponents, targetLocalNets, null);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // Cleared so that a failure from an earlier search is not reported again.
            NoMatchedComponent = null;
            NoMatchedComponentPad = null;
            // Both passes walk the nodes in the same depth-first order, so the reported component
            // is the first failure in that order.
            List<GraphNode> sortedNodes = SourceTopoGraph.DepthFirstSearch();
            foreach (var node in sortedNodes)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                // The first pass checks footprints only.
                var matchedNodes = targetGraph.GetFootprintMatchedNodes(node);
                if (matchedNodes.Count() == 0)
                {
                    NoMatchedComponent = node.Component;
                    break;
                }
            }

            // The second pass runs only if every node had a footprint match. GetPossibleNodes also
            // returns, through sourceMatchedPad, the pad that blocked the match.
            if (NoMatchedComponent == null)
            {
                foreach (var node in sortedNodes)
                {
                    PcbPad sourceMatchedPad = null;
                    var matchedNodes = targetGraph.GetPossibleNodes(node, out sourceMatchedPad);
                    if (matchedNodes.Count() == 0)
                    {
                        NoMatchedComponent = node.Component;
                        NoMatchedComponentPad = sourceMatchedPad;
                        break;
                    }
                }
            }

            // On either failure, MatchedFragments stays empty and ReplaceableComponents is not
            // reassigned.
            if (NoMatchedComponent != null || NoMatchedComponentPad != null)
            {
                return;
            }

            var matchedTopologies = targetGraph.FindMatchingSubgraphs(SourceTopoGraph, cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // A failed pad from the matcher is reported only when no topology matched at all.
            if (matchedTopologies.Count() == 0 && targetGraph.FailedMatchPad != null)
            {
                NoMatchedComponent = targetGraph.FailedMatchPad.Component;
                NoMatchedComponentPad = targetGraph.FailedMatchPad;
            }

            foreach (var matchedTopology in matchedTopologies)
            {
                if (cancellationToken.IsCancellationRequested)
                {
                    return;
                }

                MatchedFragments.Add(CreateFragmentMappingFromMatchedTopology(matchedTopology));
            }

            // Computed from the same set of matches that produced MatchedFragments.
            ReplaceableComponents = targetGraph.FindReplaceableComponents(matchedTopologies);
        }

        /// <summary>
        /// Places the mapped fragment relative to its target base component at the given origin and
        /// applies the reference topology. It returns true unconditionally.
        /// </summary>
        public bool ReplicateFragmentAutomatically(PcbFragmentMapping pcbFragmentMapping, int originX, int originY, ReplicationOptions options)
        {
            PcbComponent targetBaseComponent = pcbFragmentMapping.GetTargetBaseComponent();
            PcbPlacementParams placementParams = pcbFragmentMapping.GetPlacementParams(targetBaseComponent, originX, originY);

            PcbFragmentUtils.ApplyTopology(pcbFragmentMapping, placementParams, options);

            return true;
        }

        /// <summary>
        /// Applies the topology, then lets the user drag the result. Before any change, each target
        /// component is snapshotted and put into modify mode, so a cancelled move can restore the
        /// board. Returns true after the modifications are committed, and false after they are
        /// rolled back.
        /// </summary>
        public bool ReplicateFragmentInteractively(PcbFragmentMapping pcbFragmentMapping, int originX, int originY, ReplicationOptions options)
        {
            PcbComponent targetBaseComponent = pcbFragmentMapping.GetTargetBaseComponent();
            // The base component's position before replication is the reference point for the
            // interactive move.
            int baseOriginX = targetBaseComponent.Primitive.GetState_XLocation();
            int baseOriginY = targetBaseComponent.Primitive.GetState_YLocation();

            Dictionary<IPCB_Component, IPCB_Component> movedComponents = new Dictionary<IPCB_Component, IPCB_Component>();
            foreach (PcbComponent targetComponent in pcbFragmentMapping.DstFragment.Components)
            {
                // The snapshot is keyed by the live component. BeginModify must come after it,
                // because the snapshot has to hold the pre-replication state.
                movedComponents[targetComponent.Primitive] = targetComponent.Primitive.ReplicateWithChildren() as IPCB_Component;
                targetComponent.Primitive.BeginModify();
            }

            PcbPlacementParams placementParams = pcbFragmentMapping.GetPlacementParams(targetBaseComponent, originX, originY);
            PcbFragmentUtils.ApplyTopology(pcbFragmentMapping, placementParams, options);

            // 사용자가 Interactive하게 움직여줌
            bool moved = PcbFragmentUtils.MoveFragmentInteractively(pcbFragmentMapping.DstFragment, baseOriginX, baseOriginY);
            // The rollback reverses what ApplyTopology did. Components return to their snapshots,
            // primitives the fragment added are removed, primitives it replaced are restored, and
            // the snapshots are destroyed.
            if (!moved)
            {
                // 이동 취소
                foreach (KeyValuePair<IPCB_Component, IPCB_Component> pair in movedComponents)
                {
                    pair.Key.CancelModify();
                    int deltaX = pair.Value.GetState_XLocation() - pair.Value.GetState_XLocation();
                    int deltaY = pair.Value.GetState_YLocation() - pair.Value.GetState_YLocation();

                    // Copies the snapshot's layout back onto the live component. The size is then
                    // recomputed for the restored state.
                    PcbFragmentUtils.ApplyComponentTopology(deltaX, deltaY, options, pair.Value, pair.Key);
                    pair.Key.SetState_XSizeYSize();
                }

                IPCB_Board board = Board.Primitive;
                HashSet<int> unionIndexes = new HashSet<int>(pcbFragmentMapping.DstFragment.NonCompPrims.Select(x => x.GetState_UnionIndex()));
                board.GetAccordions(unionIndexes);

                foreach (IPCB_Primitive primitive in pcbFragmentMapping.DstFragment.NonCompPrims)
                {
                    // An accordion's tuned segments are cleared before the accordion is removed
                    // from the board.
                    if (primitive is IPCB_Accordion2)
                    {
                        (primitive as IPCB_Accordion2)?.GetState_SegmentsToTune()?.DeleteAll();
                    }
                    board.RemovePCBObject(primitive);
                }

                foreach (IPCB_Primitive primitive in pcbFragmentMapping.DstFragment.RemovedPrims.Where(x => !(x is IPCB_Accordion)))
                {
                    board.AddPCBObject(primitive);
                }

                // Accordions are added back only after all other restored primitives, and each one
                // is rebuilt on the board.
                foreach (IPCB_Primitive primitive in pcbFragmentMapping.DstFragment.RemovedPrims.Where(x => x is IPCB_Accordion))
                {
                    board.AddPCBObject(primitive);
                    (primitive as IPCB_Accordion).Rebuild();
                }

                // 복제본 삭제
                foreach (KeyValuePair<IPCB_Component, IPCB_Component> pair in movedComponents)
                {
                    IPCB_Primitive primitive = pair.Value;
                    // The snapshots were never placed on the board and are destroyed through the
                    // server.
                    PCB.GlobalVars.PCBServer.DestroyPCBObject(ref primitive);
                }

                return false;
            }
            // On success, each BeginModify above is paired with EndModify. On the cancel path it
            // is paired with CancelModify instead.
            foreach (PcbComponent targetComponent in pcbFragmentMapping.DstFragment.Components)
            {
                targetComponent.Primitive.EndModify();
            }
            return true;
        }

        /// <summary>
        /// A lazy iterator that yields every primitive on all layers, or only those of objectSet.
        /// Because it is an iterator block, the board iterator is created on first enumeration. The
        /// finally block destroys it once enumeration ends or the enumerator is disposed.
        /// </summary>
        private IEnumerable<IPCB_Primitive> GetPrimitives(IPCB_Board pcbBoard, TObjectSet? objectSet = null)
        {
            IPCB_BoardIterator pcbBoardIterator = pcbBoard.BoardIterator_Create();
            try
            {
                if (objectSet.HasValue)
                {
                    pcbBoardIterator.AddFilter_ObjectSet(objectSet.Value);
                }
                else
                {
                    pcbBoardIterator.SetState_FilterAll();
                }
                pcbBoardIterator.AddFilter_AllLayers();

                for (IPCB_Primitive pcbPrimitive = pcbBoardIterator.FirstPCBObject(); pcbPrimitive != null; pcbPrimitive = pcbBoardIterator.NextPCBObject())
                {
                    yield return pcbPrimitive;
                }
            }
            finally
            {
                pcbBoard.BoardIterator_Destroy(ref pcbBoardIterator);
            }
        }

        /// <summary>
        /// Empties the preview board before another block's preview is drawn on it.
        /// </summary>
        public void ClearPrimsInPreviewBoard()
        {
            if (PreviewBoard == null)
                return;
            // ToList finishes the walk, and so destroys the board iterator, before any primitive
            // is removed.
            foreach (IPCB_Primitive primitive in GetPrimitives(PreviewBoard).ToList())
            {
                PreviewBoard.RemovePCBObject(primitive);
            }
        }

        /// <summary>
        /// Uses the target base component's current location as the origin, so the preview shows
        /// the fragment where it already stands. PreviewBoard is null when the session was built
        /// without a preview.
        /// </summary>
        public void SetPreviewGeneratorParams(PreviewGenerator previewGenerator, PcbFragmentMapping pcbFragmentMapping, ReplicationOptions options, Size size)
        {
            PcbComponent targetBaseComponent = pcbFragmentMapping.GetTargetBaseComponent();
            PcbPlacementParams placementParams = pcbFragmentMapping.GetPlacementParams(targetBaseComponent, targetBaseComponent.Primitive.GetState_XLocation(), targetBaseComponent.Primitive.GetState_YLocation());

            previewGenerator.Init(pcbFragmentMapping, placementParams, options, PreviewBoard, size);
        }

        /// <summary>
        /// Reduces a fragment mapping to component and net designator pairs that can be serialized.
        /// If two source objects share a name, only the first pair is kept.
        /// </summary>
        private MappingData CreateMappingData(PcbFragmentMapping matchedFragment)
        {
            MappingData mappingData = new MappingData();
            mappingData.ComponentMapping = new Dictionary<string, string>();
            mappingData.NetMapping = new Dictionary<string, string>();

            foreach (var pair in matchedFragment.SrcComponentMappings)
            {
                var srcName = pair.Value.SrcComponent.Name;
                var dstName = pair.Value.DstComponent.Name;
                if (!mappingData.ComponentMapping.ContainsKey(srcName))
                {
                    mappingData.ComponentMapping.Add(srcName, dstName);
                }
            }

            foreach (var pair in matchedFragment.SrcNetMappings)
            {
                var srcName = pair.Value.SrcNet.Name;
                var dstName = pair.Value.DstNet.Name;
                if (!mappingData.NetMapping.ContainsKey(srcName))
                {
                    mappingData.NetMapping.Add(srcName, dstName);
                }
            }

            return mappingData;
        }

        /// <summary>
        /// Rebuilds a fragment mapping from cached names. Source names are looked up on SourceBoard
        /// and target names on the target board. Any name that is not found discards the whole
        /// mapping by returning null.
        /// </summary>
        private PcbFragmentMapping CreatePcbFragmentMappingFromMappingData(MappingData mappingData)
        {
            PcbFootprintMapper footprintMapper = new PcbFootprintMapper();
            Dictionary<PcbComponent, PcbComponent> componentMap = new Dictionary<PcbComponent, PcbComponent>();
            Dictionary<PcbNet, PcbNet> netPairs = new Dictionary<PcbNet, PcbNet>();

            List<PcbComponent> matchedComponents = new List<PcbComponent>();
            foreach (KeyValuePair<string, string> comMap in mappingData.ComponentMapping)
            {
                PcbComponent matchedSrcComponent = SourceBoard.Components.FirstOrDefault(x => x.Name == comMap.Key);
                PcbComponent matchedDstComponent = PcbContext.Board.Components.FirstOrDefault(x => x.Name == comMap.Value);
                if (matchedSrcComponent == null || matchedDstComponent == null)
                {
                    return null;
                }
                if (!componentMap.ContainsKey(matchedSrcComponent))
                {
                    componentMap.Add(matchedSrcComponent, matchedDstComponent);
                }
                // Every resolved target component is added, including one whose source name is
                // already in componentMap.
                matchedComponents.Add(matchedDstComponent);
            }

            foreach (KeyValuePair<string, string> netMap in mappingData.NetMapping)
            {
                PcbNet matchedSrcNet = SourceBoard.Nets.FirstOrDefault(x => x.Name == netMap.Key);
                PcbNet matchedSrDstNet = PcbContext.Board.Nets.FirstOrDefault(x => x.Name == netMap.Value);
                if (matchedSrcNet == null || matchedSrDstNet == null)
                {
                    return null;
                }
                if (!netPairs.ContainsKey(matchedSrcNet))
                {
                    netPairs.Add(matchedSrcNet, matchedSrDstNet);
                }
            }

            // As in the graph path, nets mapped to themselves are left out of the target
            // fragment's nets.
            PcbFragment matchedFragment = new PcbFragment(PcbContext,
                                                        matchedComponents,
                                                        netPairs.Where(x => x.Key != x.Value).Select(x => x.Value),
                                                        ReferenceFragment.ExternalNets);

            Dictionary<PcbComponent, PcbComponentMapping> newComponentMap = componentMap
                                        .ToDictionary(x => x.Key,
                                                      x => new PcbComponentMapping(x.Key,
                                                                x.Value,
                                                                footprintMapper.GetPossibleFootprintMappings(x.Key).FirstOrDefault()));
            Dictionary<PcbNet, PcbNetMapping> newNetMap = netPairs.ToDictionary(x => x.Key, x => new PcbNetMapping(x.Key, x.Value));

            // A cached mapping counts only if it yields as many target components as the reference
            // has. For example, a reference of 3 components with 2 cached pairs returns null.
            if (ReferenceFragment.Components.Count != matchedFragment.Components.Count)
            {
                return null;
            }

            return new PcbFragmentMapping(ReferenceFragment, matchedFragment, newComponentMap, newNetMap);
        }

        /// <summary>
        /// Deletes every file in the cache folder, then writes the matches and replacement groups
        /// of this session as indented JSON. MatchedFragments must already be set by a search. Any
        /// exception, including one from a null list, is caught and gives false.
        /// </summary>
        public bool SaveMappingData()
        {
            try
            {
                if (!Directory.Exists(SpecialFolderForCache))
                {
                    Directory.CreateDirectory(SpecialFolderForCache);
                }
                else
                {
                    var files = Directory.GetFiles(SpecialFolderForCache);
                    foreach (var file in files)
                    {
                        File.Delete(file);
                    }
                }

                MappingContext context = new MappingContext();
                context.MappingData = MatchedFragments.Select(x => CreateMappingData(x)).ToList();
                if (ReplaceableComponents != null)
                {
                    List<HashSet<string>> replaceGroup = new List<HashSet<string>>();
                    // Groups of names are stored once. For A→[A,B], B→[A,B] and C→[C,D], key A
                    // adds {A,B}, key B is skipped because a group already holds its name, and key
                    // C adds {C,D}.
                    foreach (KeyValuePair<PcbComponent, List<PcbComponent>> kvp in ReplaceableComponents)
                    {
                        if (replaceGroup.Any(x => x.Contains(kvp.Key.Name)) == false)
                        {
                            HashSet<string> newGroup = new HashSet<string>(kvp.Value.Select(x => x.Name));
                            replaceGroup.Add(newGroup);
                        }
                    }
                    context.ReplaceComponentData = replaceGroup;
                }

                string serializedData = JsonConvert.SerializeObject(context, Formatting.Indented);
                File.WriteAllText(GetMappingContextCacheFile(), serializedData);
                return true;
            }
            catch (Exception) { }
            return false;
        }

        private string GetMappingContextCacheFile()
        {
            // The name joins the reference fragment's hash with the current process id. A cache
            // file is therefore found again only by the same process for the same reference
            // selection.
            string fileName = string.Format("{0}_{1}.json", ReferenceFragment.GetMD5HashString(), Process.GetCurrentProcess().Id);
            return Path.Combine(SpecialFolderForCache, fileName);
        }

        /// <summary>
        /// Returns true only if the cache file exists, deserializes and yields at least one
        /// fragment mapping that still resolves on the boards. A missing file, an exception or
        /// cancellation returns false. On cancellation, SearchMatchedFragments stops without
        /// running the graph search. Mappings that no longer resolve are dropped.
        /// </summary>
        public bool LoadMappingData(CancellationToken cancellationToken)
        {
            try
            {
                string cacheFilePath = GetMappingContextCacheFile();
                if (File.Exists(cacheFilePath))
                {
                    string serializedData = File.ReadAllText(cacheFilePath);

                    MappingContext context = JsonConvert.DeserializeObject<MappingContext>(serializedData);

                    if (cancellationToken.IsCancellationRequested)
                    {
                        return false;
                    }

                    if (context != null && context.MappingData != null)
                    {
                        List<MappingData> mappingDatas = context.MappingData;

                        MatchedFragments = new List<PcbFragmentMapping>();

                        foreach (MappingData mappingData in mappingDatas)
                        {
                            PcbFragmentMapping matchedFragment = CreatePcbFragmentMappingFromMappingData(mappingData);

                            if (matchedFragment != null)
                            {
                                MatchedFragments.Add(matchedFragment);
                            }
                            if (cancellationToken.IsCancellationRequested)
                            {
                                return false;
                            }
                        }

                        if (context.ReplaceComponentData != null)
                        {
                            Dictionary<PcbComponent, List<PcbComponent>> replaceableComponents = new Dictionary<PcbComponent, List<PcbComponent>>();
                            foreach (HashSet<string> group in context.ReplaceComponentData)
                            {
                                // Members of a group share one list, sorted by name. For the group
                                // {C2, C1}, both C1 and C2 map to [C1, C2]. Names missing from the
                                // board are skipped.
                                List<PcbComponent> components = Board.Components.Where(x => group.Contains(x.Name)).OrderBy(x => x.Name).ToList();
                                foreach (string item in group)
                                {
                                    PcbComponent component = Board.Components.FirstOrDefault(x => x.Name == item);
                                    if (component != null)
                                    {
                                        // A component found in more than one group keeps its first
                                        // group.
                                        if (!replaceableComponents.ContainsKey(component) && components.Count > 0)
                                        {
                                            replaceableComponents.Add(component, components);
                                        }
                                    }
                                }
                                if (cancellationToken.IsCancellationRequested)
                                {
                                    return false;
                                }
                            }
                            // Replaced only when the cache holds replacement groups; otherwise any
                            // earlier value stays.
                            ReplaceableComponents = replaceableComponents;
                        }
                        return MatchedFragments.Count > 0;
                    }
                }
            }
            catch (Exception) { }
            return false;
        }
    }
}
