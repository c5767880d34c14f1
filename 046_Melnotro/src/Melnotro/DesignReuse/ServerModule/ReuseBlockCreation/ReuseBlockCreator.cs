/*
 * Copies the objects selected on a schematic sheet into a newly created reuse block project and
 * then carries the matching PCB layout across. CreateBlock and GetCreateReuseBlockCommandState are
 * the entry points; a "Mode=Selection" parameter switches them from the plain Contracts.Utils
 * command to the selection path. The selection path runs in a fixed order: create the project,
 * copy the schematic objects, find their PCB counterparts, match nets through component pins, then
 * produce the PCB through a snippet file. After that it adds missing nets and classes by ECO,
 * repairs nets on the copied routing and rewrites reuse block source IDs. One shared list of
 * Accordance records links each source schematic object to its copy and to the PCB object on each
 * side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.DesignReuse.ServerModule.Helpers;
using Melnotro.DotNetSupport;
using Melnotro.Edp.Interfaces.Extenstions;

namespace Melnotro.DesignReuse.ServerModule.ReuseBlockCreation
{
    internal static class ReuseBlockCreator
    {
        /// <summary>
        /// Marks failures that CreateBlock reports to the user as a message box instead of letting
        /// them propagate.
        /// </summary>
        private class CreateBlockException : Exception
        {
            public CreateBlockException(string message) : base(message)
            {
            }
        }
        /// <summary>
        /// Filters the accordance list down to component records. GetAllSourceSchComponents and the
        /// other PCB steps use it to skip primitive and reuse block records.
        /// </summary>
        private static IEnumerable<ComponentAccordance> Components(this IEnumerable<Accordance> accordances)
        {
            return accordances.OfType<ComponentAccordance>();
        }

        private static IEnumerable<ReuseBlockAccordance> ReuseBlocks(this IEnumerable<Accordance> accordances)
        {
            return accordances.OfType<ReuseBlockAccordance>();
        }

        /// <summary>
        /// Shows a loading progress indicator for the lifetime of a using block. Dispose stops it,
        /// so the indicator is also closed when the copying inside the block throws.
        /// </summary>
        private class LoadingProgress : IDisposable
        {
            private readonly IDotNetTools tools;

            public LoadingProgress(string title, string description)
            {
                tools = new DotNetTools();
                tools.StartLoadingProgress(title, description);
            }

            public void Dispose()
            {
                tools.StopLoadingProgress();
            }
        }

        private static bool IsSelectionMode(string parameters)
        {
            // GetParamterValue fills this only when the parameter exists. A missing "Mode"
            // therefore makes the method return false, which selects the non-selection path.
            var value = String.Empty;
            return DXP.Utils.GetParamterValue(parameters, "Mode", ref value)
                && String.Equals(value, "Selection", StringComparison.OrdinalIgnoreCase);
        }

        public static void CreateBlock(string parameters, RT_ClientServerInterface.IServerDocumentView view)
        {
            // Only CreateBlockException is caught and shown as an error. Any other exception from
            // the selection path propagates to the caller.
            try
            {
                if (IsSelectionMode(parameters))
                {
                    CreateBlockFromSelection(view);
                }
                else
                {
                    CreateBlock();
                }
            }
            catch (CreateBlockException ex)
            {
                DXP.Utils.ShowError(ex.Message, "");
            }
        }

        public static void GetCreateReuseBlockCommandState(string parameters, RT_ClientServerInterface.IServerDocumentView view,
            out bool visible, out bool enabled)
        {
            // In selection mode the command starts hidden and disabled, and each guard below
            // returns early with that state. The guards are: the feature switch is off, there is
            // no owner document, or the document is not a schematic.
            if (IsSelectionMode(parameters))
            {
                visible = false;
                enabled = false;
                if (!Contracts.Utils.IsDesignReuse2Enabled())
                    return;
                var serverDocument = view?.GetOwnerDocument();
                if (serverDocument == null)
                    return;
                if (!String.Equals(serverDocument.GetKind(), "SCH", StringComparison.OrdinalIgnoreCase))
                    return;
                // The general command state is still consulted. If it reports the command as
                // invisible, the selection variant stays hidden even when objects are selected.
                Contracts.Utils.GetCreateReuseBlockCommandState(out visible, out enabled);
                if (!visible)
                    return;
                enabled = CanCreateBlockFromSchSelection(serverDocument);
                // Visibility follows enablement, so on a schematic with nothing selected the
                // command is hidden rather than greyed out.
                visible = enabled;
                return;
            }
            Contracts.Utils.GetCreateReuseBlockCommandState(out visible, out enabled);
        }

        private static void CreateBlock()
        {
            Contracts.Utils.CreateReuseBlock();
        }

        private static void CreateBlockFromSelection(RT_ClientServerInterface.IServerDocumentView view)
        {
            // The reuse block project is created before the document kind is checked. For a
            // non-schematic document, that project exists by the time the "Unknown Document Kind"
            // error is raised.
            var reuseBlockProject = CreateReuseBlockProject() ?? throw new CreateBlockException("ReuseBlock Project not found");
            var sourceServerDocument = view.GetOwnerDocument();
            var sourceDocumentKind = sourceServerDocument.GetKind();
            if (String.Equals(sourceDocumentKind, "SCH", StringComparison.OrdinalIgnoreCase))
            {
                CreateBlockFromSchSelection(sourceServerDocument, reuseBlockProject);
                return;
            }
            throw new CreateBlockException("Unknown Document Kind: " + sourceDocumentKind);
        }

        private static RT_Workspace.IProject CreateReuseBlockProject()
        {
            // After the creation command runs, the workspace's current project is taken as the new
            // block. Null is returned when there is no current project or it is not flagged as a
            // reuse block, and the caller turns that into an error.
            CreateBlock();
            var project = EDP.GlobalVars.EDPWorkspace?.DM_GetCurrentProject();
            if (project == null || project.DM_IsReuseBlock() == false)
                return null;
            return project;
        }

        private static void CreateBlockFromSchSelection(RT_ClientServerInterface.IServerDocument sourceSchServerDocument, RT_Workspace.IProject reuseBlockProject)
        {
            RT_ClientServerInterface.IServerDocument targetSchServerDocument = null;
            RT_ClientServerInterface.IServerDocument targetPcbServerDocument = null;
            // The same list is filled by the schematic copy and then extended with PCB sources and
            // targets, so it must outlive both progress scopes.
            var map = new List<Accordance>();

            using (new LoadingProgress("Copying SCH objects", "Please wait..."))
            {
                CopySchSelection(sourceSchServerDocument, reuseBlockProject, map, out targetSchServerDocument);
                if (targetSchServerDocument != null)
                {
                    // The schematic copy is saved before the PCB step starts. A failure while
                    // copying the PCB therefore leaves a saved schematic behind.
                    EdpHelper.Save(targetSchServerDocument);
                }
            }

            var sourceProject = EdpHelper.GetProject(sourceSchServerDocument);
            // Without a real source project there is no PCB to copy. This early return also skips
            // showing the target schematic at the end.
            if (sourceProject == null || EdpHelper.IsFreeDocumentsProject(sourceProject))
                return;

            using (new LoadingProgress("Copying PCB objects", "Please wait..."))
            {
                CreatePcb(sourceProject, reuseBlockProject, map, out targetPcbServerDocument);
                if (targetPcbServerDocument != null)
                {
                    EdpHelper.Save(targetPcbServerDocument);
                }
            }

            if (targetSchServerDocument != null)
            {
                // The PCB step shows the target PCB document, so the schematic is shown last to
                // end on it.
                EdpHelper.Show(targetSchServerDocument);
            }
        }

        // pcb
        private static void CreatePcb(RT_Workspace.IProject sourceProject, RT_Workspace.IProject targetProject, IEnumerable<Accordance> map, out RT_ClientServerInterface.IServerDocument targetPcbServerDocument)
        {
            // Stays null on every early return, so the caller saves nothing. The returns are: no
            // PCB document in the source project, or none of the selected objects found a PCB
            // counterpart.
            targetPcbServerDocument = null;

            var sourcePcbServerDocument = EdpHelper.GetAnyServerDocument(sourceProject, "PCB");
            if (sourcePcbServerDocument == null)
                return;

            var targetDocumentPath = EdpHelper.GetDocumentPath(targetProject, "PCB");
            // A missing PCB document in the new project is an error, not a silent skip, because
            // the snippet needs a target path.
            if (String.IsNullOrEmpty(targetDocumentPath))
                throw new CreateBlockException("Pcb Document not found in Target Project");

            CollectPcbObjectsToCopy(sourcePcbServerDocument, map);
            // Only component and reuse block records can receive a PCB source. A selection of
            // wires and labels alone therefore stops here.
            if (!map.Any(mapItem => mapItem.HasPcbSource))
                return;

            // Materialised once because the snippet step and the net repair both enumerate it.
            var netsMap = MatchNetsBySchObjects(sourceProject, targetProject, map).ToList();

            CreatePcb(sourcePcbServerDocument, targetDocumentPath, map, netsMap, out targetPcbServerDocument);
        }

        private static void CollectPcbObjectsToCopy(RT_ClientServerInterface.IServerDocument pcbServerDocument, IEnumerable<Accordance> map)
        {
            // Fills PcbSource on reuse block records, then on component records. The two steps are
            // independent of each other.
            CollectPcbReuseBlocksToCopy(pcbServerDocument, map);
            CollectPcbComponentsToCopy(pcbServerDocument, map);
        }

        private static void CollectPcbReuseBlocksToCopy(RT_ClientServerInterface.IServerDocument pcbServerDocument, IEnumerable<Accordance> map)
        {
            var reuseBlockAccordances = ReuseBlocks(map).ToList();
            if (reuseBlockAccordances.Count == 0)
                return;

            // Keyed by the object ID extracted from each PCB reuse block's source unique ID. For
            // duplicate IDs the first block found wins, and blocks with no ID are skipped.
            var sourceIdMap = new Dictionary<string, RT_PCB.IPCB_ReuseBlock>();
            foreach (var reuseBlock in PcbHelper.GetReuseBlocks(((PCBInterfaces.IPCBDocumentInterface)pcbServerDocument).GetIBoard()))
            {
                var sourceId = EdpHelper.ExtractObjectId(reuseBlock.GetSourceUniqueID());
                if (string.IsNullOrEmpty(sourceId))
                    continue;
                sourceIdMap.TryAdd(sourceId, reuseBlock);
            }

            if (sourceIdMap.Count == 0)
                return;

            foreach (var accordance in reuseBlockAccordances)
            {
                // A schematic block matches when its own unique ID equals the extracted ID.
                // Unmatched records keep a null PcbSource.
                var sourceId = accordance.SchSource.GetState_UniqueId();
                if (string.IsNullOrEmpty(sourceId))
                    continue;
                if (!sourceIdMap.TryGetValue(sourceId, out var reuseBlock))
                    continue;
                accordance.PcbSource = reuseBlock;
            }
        }

        private static void CollectPcbComponentsToCopy(RT_ClientServerInterface.IServerDocument pcbServerDocument, IEnumerable<Accordance> map)
        {
            // Maps each PCB component's ID name to the component, keeping the first one when names
            // repeat.
            var sourceFootprintMap = new Dictionary<string, RT_PCB.IPCB_FullComponent>();
            foreach (var fullComponent in PcbHelper.GetComponents((PCBInterfaces.IPCBDocumentInterface)pcbServerDocument))
            {
                var sourceIdName = PcbHelper.GetComponentIdName(fullComponent);
                if (string.IsNullOrEmpty(sourceIdName))
                    continue;
                if (sourceFootprintMap.ContainsKey(sourceIdName))
                    continue;
                sourceFootprintMap.Add(sourceIdName, fullComponent);
            }

            // Maps every sub-part's unique ID name in the flattened source project to its owning
            // component's unique ID name. Multi-part components get one entry per part.
            var targetPartNameMap = new Dictionary<string, string>();
            foreach (var schComponent in EdpHelper.GetComponents(EdpHelper.GetProject(pcbServerDocument).DM_DocumentFlattened()))
            {
                foreach (var part in EdpHelper.GetSubParts(schComponent))
                {
                    var targetPartUniqueIdName = part.DM_UniqueIdName();
                    if (targetPartNameMap.ContainsKey(targetPartUniqueIdName))
                        continue;
                    targetPartNameMap.Add(targetPartUniqueIdName, schComponent.DM_UniqueIdName());
                }
            }

            // The lookup is two-step: schematic unique ID to owning component ID name, then to the
            // PCB footprint. For example, parts A and B of one component both resolve to the same
            // footprint.
            foreach (var accordance in Components(map))
            {
                var partUniqueId = accordance.SchSource.GetState_UniqueId();
                if (string.IsNullOrEmpty(partUniqueId))
                    continue;

                if (!targetPartNameMap.TryGetValue(partUniqueId, out var generatedSourceIdName))
                    continue;

                if (!sourceFootprintMap.TryGetValue(generatedSourceIdName, out var sourceFootprint))
                    continue;

                accordance.PcbSource = sourceFootprint;
            }
        }

        private static IEnumerable<RT_PCB.IPCB_Primitive> GetSelectedPcbPrimitivesToCopy(IEnumerable<Accordance> map)
        {
            // Collects the matched PCB reuse blocks themselves, plus the footprint object of each
            // matched full component.
            var sourcePcbPrimitivesToCopy = new List<RT_PCB.IPCB_Primitive>();

            var sourceReuseBlocks = ReuseBlocks(map)
                .Select(rb => rb.PcbSource)
                .Where(rb => rb != null);
            sourcePcbPrimitivesToCopy.AddRange(sourceReuseBlocks);

            var sourceFootprints = Components(map)
                .Select(c => c.PcbSource)
                .Where(c => c != null)
                .Distinct()
                .Select(c => c.GetFootprint())
                .Where(fp => fp != null);

            sourcePcbPrimitivesToCopy.AddRange(sourceFootprints);

            return sourcePcbPrimitivesToCopy;
        }

        private static IEnumerable<RT_PCB.IPCB_Primitive> GetPcbPrimitivesByNetsToCopy(PCBInterfaces.IPCB_Board2 sourceBoard, IEnumerable<string> netNames)
        {
            // With no names the board is not scanned at all.
            if (!netNames.Any())
                return Enumerable.Empty<RT_PCB.IPCB_Primitive>();

            var nets = new HashSet<string>(netNames);

            var replicablePrimitives = sourceBoard.GetReplicablePrimitives();

            // The filter is lazy. The caller turns it into a list before the board selection and
            // target document change.
            return replicablePrimitives.Where(primitive =>
            {
                var primitiveNetName = primitive.GetState_Net()?.GetState_Name();
                // Primitives with no net or an unnamed net are never picked up by net name.
                return !string.IsNullOrEmpty(primitiveNetName)
                       && nets.Contains(primitiveNetName);
            });
        }

        private static IEnumerable<RT_PCB.IPCB_Primitive> GetReplicablePrimitives(this RT_PCB.IPCB_Primitive parentObject)
        {
            // Only these six routing and copper kinds are gathered from the parent. Collection is
            // limited to the electrical layer family.
            var objectIds = new RT_PCB.TObjectId[]
            {
                RT_PCB.TObjectId.eArcObject,
                RT_PCB.TObjectId.eTrackObject,
                RT_PCB.TObjectId.eFillObject,
                RT_PCB.TObjectId.eViaObject,
                RT_PCB.TObjectId.eRegionObject,
                RT_PCB.TObjectId.ePolyObject,
            };

            return PcbHelper.GetPrimitives(parentObject, objectIds, PCB.V7_Layer.ElectricalLayerFamily());
        }
        private static void CreatePcb(RT_ClientServerInterface.IServerDocument sourcePcbDocument, string targetDocumentPath, IEnumerable<Accordance> map, IEnumerable<NetAccordance> netsMap, out RT_ClientServerInterface.IServerDocument targetPcbServerDocument)
        {
            // create part of pcb
            var sourceBoard = ((PCBInterfaces.IPCBDocumentInterface)sourcePcbDocument).GetIBoard();
            // A set, so a primitive reached both as a selected object and through a net is
            // selected only once.
            var selectionPrimitives = new HashSet<RT_PCB.IPCB_Primitive>(GetSelectedPcbPrimitivesToCopy(map));

            // These are the source-side names of nets that touch the copied components' pins.
            var netNamesToCopy = netsMap.Select(n => n.Source);

            var extraPrimitives = GetPcbPrimitivesByNetsToCopy(sourceBoard, netNamesToCopy)
                .Where(p => !p.GetState_InComponent())
                .ToList();

            selectionPrimitives.UnionWith(extraPrimitives);

            // The snippet is made from the board's current selection. The selector swaps in the
            // computed set and restores the user's previous selection when the block ends.
            using (new TemporaryPcbSelector(sourceBoard, selectionPrimitives))
            {
                // Default creation mode with messages suppressed, so the snippet is written to the
                // target path without dialogs.
                var commandMode = default(RT_ClientServerInterface.TSnippetCreationMode);
                const bool showMessages = false;
                sourcePcbDocument.CreateSnippetFile(sourcePcbDocument.GetViewByName("PCBEditor"), targetDocumentPath, commandMode, showMessages);
            }

            // Reopened by path, since CreateSnippetFile does not hand back the written document.
            targetPcbServerDocument = EdpHelper.GetServerDocument(DXP.GlobalVars.Client, targetDocumentPath);
            if (!(targetPcbServerDocument is PCBInterfaces.IPCBDocumentInterface targetDocument))
                throw new CreateBlockException("IPCBDocumentInterface not supported by targetPcbServerDocument");

            EdpHelper.Show(targetPcbServerDocument);

            // Nets and component classes are pushed into the target before its primitives are
            // read. FixPrimitivesNets can only bind to nets that already exist on the target
            // board.
            AddMissingObjects(targetPcbServerDocument, map);

            var targetBoard = targetDocument.GetIBoard();
            // Snapshotted as a list so that changing nets in the loop does not alter what is being
            // enumerated.
            var targetPrimitives = targetBoard.GetReplicablePrimitives()
                .ToList();

            FixPrimitivesNets(targetBoard, extraPrimitives, targetPrimitives, netsMap);

            // PcbTarget values must be set first because FixNewPcbObjectIds reads them.
            AddNewPcbObjectsToMap(targetDocument, map);

            FixNewPcbObjectIds(map);
        }


        private static void FixPrimitivesNets(RT_PCB.IPCB_Board targetBoard, IEnumerable<RT_PCB.IPCB_Primitive> sourcePrimitives, IEnumerable<RT_PCB.IPCB_Primitive> targetPrimitives, IEnumerable<NetAccordance> netsMap)
        {
            // Inverts the net pairs to target-to-source. When two source nets map to the same
            // target name, the first pair is kept.
            var targetToSourceNetNames = new Dictionary<string, string>();
            foreach (var map in netsMap)
            {
                targetToSourceNetNames.TryAdd(map.Target, map.Source);
            }

            // Keyed by source net name and holding the existing target board net. Target nets
            // absent from the pairs are left out and never rebuilt.
            var netMap = new Dictionary<string, RT_PCB.IPCB_Net>();
            foreach (var targetBoardNet in PcbHelper.GetNets(targetBoard))
            {
                if (targetToSourceNetNames.TryGetValue(targetBoardNet.GetState_Name(), out var sourceNetName))
                {
                    netMap.TryAdd(sourceNetName, targetBoardNet);
                }
            }

            var sourcePrimitivePool = new Dictionary<string, RT_PCB.IPCB_Primitive>();

            // Source routing is indexed by geometric key; primitives with no key, such as arcs,
            // fills and regions, drop out here.
            sourcePrimitives.Select(p => new KeyValuePair<string, RT_PCB.IPCB_Primitive>(GetKey(p), p))
                .Where(pair => !string.IsNullOrEmpty(pair.Key))
                .ForEach(
                    pair =>
                    {
                        sourcePrimitivePool.TryAdd(pair.Key, pair.Value);
                        return;
                    });

            foreach (var targetPrimitive in targetPrimitives)
            {
                // Target primitives that already carry a net are left unchanged.
                if (targetPrimitive.GetState_Net() != null)
                    continue;

                var key = GetKey(targetPrimitive);

                if (string.IsNullOrEmpty(key))
                    continue;

                if (!sourcePrimitivePool.TryGetValue(key, out var sourcePrimitive))
                    continue;

                var sourcePrimitiveNetName = sourcePrimitive.GetState_Net()?.GetState_Name();
                if (string.IsNullOrEmpty(sourcePrimitiveNetName))
                    continue;

                // A primitive is only rebound when its source net has a counterpart on the target
                // board; otherwise it stays without a net.
                if (!netMap.TryGetValue(sourcePrimitiveNetName, out var targetNet))
                    continue;

                targetPrimitive.SetState_Net(targetNet);
                // The primitive is both given the net and registered with it. Afterwards each
                // touched net is rebuilt once.
                targetNet.AddPCBObject(targetPrimitive);
            }

            netMap.Values.ForEach(net => { net.Rebuild(); });
        }

        // adding missing to design ECO
        private static void AddMissingObjects(RT_ClientServerInterface.IServerDocument targetPcbDocument, IEnumerable<Accordance> map)
        {
            // Every net of the target project is added to the target PCB via ECO, not just the
            // matched ones.
            RT_Workspace.IProject targetProject = EdpHelper.GetProject(targetPcbDocument);

            var nets = EdpHelper.GetNets(targetProject).ToList();
            EdpHelper.AddViaECO(targetPcbDocument, nets);

            var components = GetAllTargetSchComponents(map).ToList();
            // Designator texts of all copied components, including those inside copied schematic
            // blocks. A missing designator contributes a null entry.
            var componentDesignators = components
                .Select(c => c.GetState_Designator()?.GetState_Text()).ToHashSet();

            var componentClasses = EdpHelper.GetComponentClasses(targetProject.DM_DocumentFlattened())
                .Where(cc => EdpHelper.GetMembers(cc).Any(m => componentDesignators.Contains(m)));

            EdpHelper.AddViaECO(targetPcbDocument, componentClasses);
        }

        private static void FixNewPcbObjectIds(IEnumerable<Accordance> map)
        {
            foreach (var reuseBlockAccordance in ReuseBlocks(map))
            {
                // Both the schematic copy and the PCB copy must be present; a record lacking
                // either is skipped.
                if (reuseBlockAccordance.SchTarget is not SCHInterfaces.ISchSchematicBlock schSource)
                    continue;

                if (reuseBlockAccordance.PcbTarget is not RT_PCB.IPCB_ReuseBlock pcbSource)
                    continue;

                // The ID is built as backslash, owner document unique ID, backslash, schematic
                // block unique ID. This ties the PCB block to the copied schematic block in the
                // new project.
                var newObjectId = $"\\{schSource.GetOwnerDocumentExt().GetState_UniqueId()}\\{schSource.GetState_UniqueId()}";
                pcbSource.SetSourceUniqueID(newObjectId);
            }
        }
        private static void AddNewPcbObjectsToMap(PCBInterfaces.IPCBDocumentInterface targetDocument, IEnumerable<Accordance> map)
        {
            AddCreatedPcbReuseBlocksToMap(targetDocument, map);
            AddCreatedPcbComponentsToMap(targetDocument, map);
        }

        private static void AddCreatedPcbReuseBlocksToMap(PCBInterfaces.IPCBDocumentInterface targetDocument, IEnumerable<Accordance> map)
        {
            // Indexes the new board's reuse blocks by source unique ID, read before
            // FixNewPcbObjectIds rewrites it. This is the same key read from the source side
            // below.
            var newReuseBlocks = new Dictionary<string, RT_PCB.IPCB_ReuseBlock>();
            PcbHelper.GetReuseBlocks(targetDocument.GetIBoard())
                .ForEach(reuseBlock =>
                {
                    var key = GetKey(reuseBlock);
                    if (!string.IsNullOrEmpty(key))
                    {
                        newReuseBlocks.TryAdd(key, reuseBlock);
                    }
                });

            foreach (var accordance in ReuseBlocks(map))
            {
                // Records whose PCB source was not found in CollectPcbReuseBlocksToCopy are
                // skipped.
                if (accordance.PcbSource is not RT_PCB.IPCB_ReuseBlock pcbSource)
                    continue;

                var key = GetKey(pcbSource);
                if (!string.IsNullOrEmpty(key) && newReuseBlocks.TryGetValue(key, out var target))
                {
                    accordance.PcbTarget = target;
                }
            }
        }

        private static void AddCreatedPcbComponentsToMap(PCBInterfaces.IPCBDocumentInterface targetDocument, IEnumerable<Accordance> map)
        {
            // New components indexed by component ID; the first one wins on duplicates.
            var newComponents = new Dictionary<string, RT_PCB.IPCB_FullComponent>();
            PcbHelper.GetComponents(targetDocument)
                .ForEach(component =>
                {
                    var key = GetKey(component);
                    if (!string.IsNullOrEmpty(key))
                    {
                        newComponents.TryAdd(key, component);
                    }
                });

            foreach (var accordance in Components(map))
            {
                // GetKey returns null for a null PcbSource, so unmatched component records are
                // skipped by the empty-key check.
                var key = GetKey(accordance.PcbSource);
                if (!string.IsNullOrEmpty(key) && newComponents.TryGetValue(key, out var target))
                {
                    accordance.PcbTarget = target;
                }
            }
        }

        internal static string GetSegmentKey(RT_PCB.TPolySegment segment)
        {
            // An arc segment is keyed by its centre and any other segment by its vertex. An arc
            // centred at (100, 200) gives "[100;200]".
            if (segment.Kind == RT_PCB.TPolySegmentType.ePolySegmentArc)
                return $"[{segment.cx};{segment.cy}]";
            else
                return $"[{segment.vx};{segment.vy}]";
        }

        internal static string GetKey(RT_PCB.IPCB_Primitive primitive)
        {
            // Builds a geometry key so the same primitive can be recognised on two boards. It is
            // made of the object type, layer data and coordinates, so a track from (0,0) to (10,0)
            // ends in "|0;0;10;0".
            switch (primitive.GetState_ObjectID())
            {
                case RT_PCB.TObjectId.eTrackObject:
                    var track = (RT_PCB.IPCB_Track)primitive;
                    return $"{track.GetState_ObjectID()}|{track.GetState_Layer()}|{track.GetState_X1()};{track.GetState_Y1()};{track.GetState_X2()};{track.GetState_Y2()}";
                case RT_PCB.TObjectId.eViaObject:
                    var via = (RT_PCB.IPCB_Via)primitive;
                    // Vias use the IDs of their low and high layers in place of a single layer.
                    return $"{via.GetState_ObjectID()}|{via.GetState_LowLayer().ID}|{via.GetState_HighLayer().ID}|{via.GetState_XLocation()}|{via.GetState_YLocation()}";
                case RT_PCB.TObjectId.ePolyObject:
                    // Polygons concatenate all segment keys in outline order, so the same outline
                    // starting at a different vertex gives a different key.
                    var polySegments = PcbHelper.GetSegments((RT_PCB.IPCB_Polygon)primitive).Select(GetSegmentKey);
                    return $"{primitive.GetState_ObjectID()}|{primitive.GetState_Layer()}|{string.Join(string.Empty, polySegments)}";
                default:
                    // Arcs, fills, regions and any other kind yield null, which every caller
                    // treats as "cannot match".
                    return null;
            }
        }

        internal static string GetKey(RT_PCB.IPCB_ReuseBlock reuseBlock)
        {
            // Null-safe so callers can pass an unmatched PcbSource directly.
            return reuseBlock?.GetSourceUniqueID();
        }

        internal static string GetKey(RT_PCB.IPCB_FullComponent component)
        {
            return component?.GetComponentID();
        }

        //sch
        private static bool CanCreateBlockFromSchSelection(RT_ClientServerInterface.IServerDocument serverDocument)
        {
            // True when the document is a schematic and at least one object on its sheet is
            // selected.
            if (!(serverDocument is SCHInterfaces.ISCH_DocumentInterface schDocument))
                return false;
            return SchHelper.GetSelectedObjects(schDocument.GetSheet()).Any();
        }

        private static void CopySchSelection(RT_ClientServerInterface.IServerDocument sourceSchServerDocument, RT_Workspace.IProject reuseBlockProject, List<Accordance> map, out RT_ClientServerInterface.IServerDocument targetSchServerDocument)
        {
            if (!(sourceSchServerDocument is SCHInterfaces.ISCH_DocumentInterface sourceSchDocument))
                throw new CreateBlockException("ISCH_DocumentInterface not supported by sourceSchServerDocument");
            // Whichever schematic document the reuse block project holds becomes the copy target;
            // it is shown before objects are placed on it.
            targetSchServerDocument = EdpHelper.GetAnyServerDocument(reuseBlockProject, "SCH");
            if (!(targetSchServerDocument is SCHInterfaces.ISCH_DocumentInterface targetSchDocument))
                throw new CreateBlockException("ISCH_DocumentInterface not supported by targetSchServerDocument");

            EdpHelper.Show(targetSchServerDocument);
            var sourceSheet = sourceSchDocument.GetSheet();
            var targetSheet = targetSchDocument.GetSheet();
            var selection = SchHelper.GetSelectedObjects(sourceSheet);
            // One record per selected object in selection order; the record type is chosen from
            // the object's type.
            map.AddRange(selection.Select(Accordance.CreateBySchSource));

            CopySchObjectsAndSheetAttributes(sourceSheet, targetSheet, map);

            // Marked modified so the caller's save writes out the copied objects.
            targetSchServerDocument.SetModified(true);
        }

        private static void CopySchObjectsAndSheetAttributes(SCHInterfaces.ISheet sourceSheet, SCHInterfaces.ISheet targetSheet, IEnumerable<Accordance> map)
        {
            // The begin and end modify messages bracket all changes on the robot manager. The
            // finally block ensures the end message is sent even when a copy fails halfway.
            const int beginModifyMessageId = 8;
            const int endModifyMessageId = 9;
            var originalRobot = SchHelper.SchRobotManager();
            SchHelper.SendMessage(originalRobot, beginModifyMessageId);
            try
            {
                CopySheetAttributes(sourceSheet, targetSheet);
                foreach (var accordance in map)
                {
                    // Each source object is replicated without keeping a link to the original,
                    // then registered on the target sheet. Its record receives the copy as
                    // SchTarget.
                    var newObject = (SCHInterfaces.IGraphicalObject)accordance.GetSchSource().I_Replicate_ForgetOriginal();
                    targetSheet.I_RegisterInDocument((SCHInterfaces.IBasicContainer)newObject);
                    accordance.SetSchTarget(newObject);
                }
            }
            finally
            {
                SchHelper.SendMessage(originalRobot, endModifyMessageId);
            }
        }

        private static void CopySheetAttributes(SCHInterfaces.ISheet from, SCHInterfaces.ISheet to)
        {
            // Sheet, border, zone, margin, grid and template settings are copied one by one so the
            // target sheet looks like the source.
            to.SetState_DocumentBorderStyle(from.GetState_DocumentBorderStyle());
            to.SetState_CustomSheetStyle(from.GetState_CustomSheetStyle());
            to.SetState_SheetStyle(from.GetState_SheetStyle());
            to.SetState_WorkspaceOrientation(from.GetState_WorkspaceOrientation());
            to.SetState_TitleBlockOn(from.GetState_TitleBlockOn());
            to.SetState_SheetNumberSpaceSize(from.GetState_SheetNumberSpaceSize());
            to.SetState_BorderOn(from.GetState_BorderOn());
            to.SetState_ReferenceZonesOn(from.GetState_ReferenceZonesOn());
            to.SetState_UseCustomSheet(from.GetState_UseCustomSheet());
            to.SetState_CustomX(from.GetState_CustomX());
            to.SetState_CustomY(from.GetState_CustomY());
            to.SetState_CustomXZones(from.GetState_CustomXZones());
            to.SetState_CustomYZones(from.GetState_CustomYZones());
            to.SetState_CustomMarginWidth(from.GetState_CustomMarginWidth());
            to.SetState_SnapGridOn(from.GetState_SnapGridOn());
            to.SetState_SnapGridSize(from.GetState_SnapGridSize());
            to.SetState_ShowTemplateGraphics(from.GetState_ShowTemplateGraphics());
            to.SetState_TemplateFileName(from.GetState_TemplateFileName());
            to.SetState_VisibleGridOn(from.GetState_VisibleGridOn());
            to.SetState_VisibleGridSize(from.GetState_VisibleGridSize());
            to.SetState_HotSpotGridOn(from.GetState_HotspotGridOn());
            to.SetState_HotSpotGridSize(from.GetState_HotspotGridSize());
            to.SetState_SheetSizeX(from.GetState_SheetSizeX());
            to.SetState_SheetSizeY(from.GetState_SheetSizeY());
            to.SetState_SheetZonesX(from.GetState_SheetZonesX());
            to.SetState_SheetZonesY(from.GetState_SheetZonesY());
            to.SetState_SheetMarginWidth(from.GetState_SheetMarginWidth());
        }

        private static IEnumerable<SCHInterfaces.ISchComponent> GetAllSourceSchComponents(this IEnumerable<Accordance> map)
        {
            // Collects components inside selected schematic blocks plus directly selected
            // components. The set removes a component that appears both ways.
            var schComponents = new HashSet<SCHInterfaces.ISchComponent>(ReuseBlocks(map)
                .Select(rb => rb.SchSource)
                .Where(rb => rb != null)
                .SelectMany(rb => SchHelper.GetSchematicBlockComponents(rb)));
            // Primitive records carry no components and are ignored here.
            schComponents.UnionWith(Components(map).Select(c => c.SchSource).Where(c => c != null));
            return schComponents;
        }

        private static IEnumerable<SCHInterfaces.ISchComponent> GetAllTargetSchComponents(this IEnumerable<Accordance> map)
        {
            // Mirrors GetAllSourceSchComponents on the copied side, so both pin lists cover the
            // same components.
            var schComponents = new HashSet<SCHInterfaces.ISchComponent>(ReuseBlocks(map)
                .Select(rb => rb.SchTarget)
                .Where(rb => rb != null)
                .SelectMany(rb => SchHelper.GetSchematicBlockComponents(rb)));
            schComponents.UnionWith(Components(map).Select(c => c.SchTarget).Where(c => c != null));
            return schComponents;
        }

        private static IEnumerable<NetAccordance> MatchNetsBySchObjects(RT_Workspace.IProject sourceProject,
            RT_Workspace.IProject targetProject, IEnumerable<Accordance> map)
        {
            // Pin-to-net lookups for both projects. A source pin and its copy are expected to
            // share a key.
            var sourcePinNets = SchHelper.GetPinNets(sourceProject, GetAllSourceSchComponents(map));
            var targetPinNets = SchHelper.GetPinNets(targetProject, GetAllTargetSchComponents(map));

            var targetToSourceNets = new Dictionary<string, string>();

            foreach (var targetPinNet in targetPinNets)
            {
                if (sourcePinNets.TryGetValue(targetPinNet.Key, out var sourceNetName))
                {
                    // Keyed by source net name with the target net as value; for each source net
                    // only the first matching pin decides the target. For example, a shared pin
                    // key on source net "VCC" and target net "N1" yields VCC -> N1.
                    targetToSourceNets.TryAdd(sourceNetName, targetPinNet.Value);
                }
            }

            return targetToSourceNets.Select(m => new NetAccordance() { Source = m.Key, Target = m.Value });
        }

        //shared types

        private abstract class Accordance
        {
            /// <summary>
            /// Base of the records that tie one selected schematic object to its copy and to PCB
            /// objects on both boards. Callers work through the untyped accessors below.
            /// </summary>
            public abstract SCHInterfaces.IGraphicalObject GetSchSource();
            public abstract void SetSchTarget(SCHInterfaces.IGraphicalObject schTarget);
            public abstract bool HasPcbSource { get; }

            public static Accordance CreateBySchSource(SCHInterfaces.IGraphicalObject schSource)
            {
                // Components are checked first, then schematic blocks. Anything else becomes a
                // primitive record, which never gains a PCB source.
                if (schSource is SCHInterfaces.ISchComponent schComponent)
                {
                    return new ComponentAccordance() { SchSource = schComponent };
                }
                if (schSource is SCHInterfaces.ISchSchematicBlock schSchematicBlock)
                {
                    return new ReuseBlockAccordance() { SchSource = schSchematicBlock };
                }
                return new PrimitiveAccordance() { SchSource = schSource };
            }
        }

        private abstract class BaseAccordance<TSch, TPcb> : Accordance where TSch : SCHInterfaces.IGraphicalObject
        {
            public TSch SchSource { get; set; }
            public TSch SchTarget { get; set; }

            public TPcb PcbSource { get; set; }
            public TPcb PcbTarget { get; set; }

            public override SCHInterfaces.IGraphicalObject GetSchSource()
            {
                return SchSource;
            }

            public override void SetSchTarget(SCHInterfaces.IGraphicalObject schTarget)
            {
                // The cast throws InvalidCastException if the replica is not of the same kind as
                // the source object.
                SchTarget = (TSch)schTarget;
            }

            public override bool HasPcbSource => PcbSource != null;
        }

        private class PrimitiveAccordance : BaseAccordance<SCHInterfaces.IGraphicalObject, RT_PCB.IPCB_Primitive> { }

        private class ComponentAccordance : BaseAccordance<SCHInterfaces.ISchComponent, RT_PCB.IPCB_FullComponent> { }

        private class ReuseBlockAccordance : BaseAccordance<SCHInterfaces.ISchSchematicBlock, RT_PCB.IPCB_ReuseBlock> { }

        /// <summary>
        /// Pairs one source net name with the target net name reached through the same component
        /// pin.
        /// </summary>
        [System.Diagnostics.DebuggerDisplay("{Source} -> {Target}")]
        private class NetAccordance
        {
            public string Source { get; set; }

            public string Target { get; set; }
        }

        private class TemporaryPcbSelector : IDisposable
        {
            private readonly RT_PCB.IPCB_Board board;
            /// <summary>
            /// The selection as it was before the swap, copied into a list so it survives the
            /// selection change.
            /// </summary>
            private readonly List<RT_PCB.IPCB_Primitive> savedSelection;

            public TemporaryPcbSelector(RT_PCB.IPCB_Board board, IEnumerable<RT_PCB.IPCB_Primitive> primitives)
            {
                this.board = board;
                savedSelection = PcbHelper.GetSelection(board).ToList();
                // Replaces the whole selection with the given primitives; Dispose puts the saved
                // list back.
                PcbHelper.SetSelection(board, primitives);
            }

            public void Dispose()
            {
                PcbHelper.SetSelection(board, savedSelection);
            }
        }
    }
}
