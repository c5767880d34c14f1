/*
 * Builds the reuse-block adapters for a compiled design by walking every physical document adapter
 * and gathering its reuse blocks into one list, which is sorted and wrapped in a container
 * together with the flattened document. Each block gets its own list and lookup map of component
 * adapters, and formal blocks also get net adapters; the maps drop duplicates while the lists are
 * filled. Blocks listed in the schematic's reuse-block infos always produce informal adapters. The
 * design-reuse feature flag, read once and cached in a static field, decides whether dissolved
 * infos count and whether formal adapters are built from schematic blocks, reuse sheet symbols and
 * dissolved block infos. Sheet symbols are followed down into their child documents, so components
 * and nets below them belong to the enclosing block.
 */
using System;
using System.Collections.Generic;
using Melnotro.Sch.Base.Extensions;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.DataModel.Extensions;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.Layer2Base.Design;
using System.Linq;
using Melnotro.Sch.DataModel;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using DXPKernelInterfaces;
using RT_BaseInterfaces;
using RT_ProductFeatureInterfaces;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters.Collectors
{
    public class ReuseBlockAdaptersCollector
    {
        /// <summary>
        /// Cached feature flag shared by all instances; null means it has not been read yet.
        /// Nothing in this class resets it, so the first value read stays in use for the rest of
        /// the process.
        /// </summary>
        private static bool? isDesignReuse20Enabled = null;
        private static bool IsDesignReuse20Enabled
        {
            get
            {
                if (!isDesignReuse20Enabled.HasValue)
                {
                    // This local shadows the static field of the same name, which is why the next
                    // line must name the class to store into the field.
                    bool isDesignReuse20Enabled = IoCProvider.Resolve<ISystemFeatures>().DesignReuse20();
                    ReuseBlockAdaptersCollector.isDesignReuse20Enabled = isDesignReuse20Enabled;
                    return isDesignReuse20Enabled;
                }
                else
                    return isDesignReuse20Enabled.Value;
            }
        }

        /// <summary>
        /// Source of the project, the net lookup by global signal id, and the owner passed to every
        /// adapter created here.
        /// </summary>
        private readonly DocumentFlattenedAdapter documentFlattenedAdapter;
        /// <summary>
        /// Physical documents scanned in order; each adds its blocks to the shared result list.
        /// </summary>
        private readonly IReadOnlyList<DocumentPhysicalAdapter> documentPhysicalAdapters;

        public ReuseBlockAdaptersCollector(DocumentFlattenedAdapter documentFlattenedAdapter, IReadOnlyList<DocumentPhysicalAdapter> documentPhysicalAdapters)
        {
            this.documentFlattenedAdapter = documentFlattenedAdapter;
            this.documentPhysicalAdapters = documentPhysicalAdapters;
        }

        /// <summary>
        /// Documents are scanned first and the whole list is sorted once at the end, so the final
        /// order comes from the comparison and not from document order. With no documents the
        /// container still gets a new id and an empty list.
        /// </summary>
        public ReuseBlockAdaptersContainer CollectReuseBlockAdapters()
        {
            List<ReuseBlockAdapter> reuseBlockAdapters = new List<ReuseBlockAdapter>();
            foreach (DocumentPhysicalAdapter documentPhysicalAdapter in documentPhysicalAdapters)
                CollectReuseBlockAdaptersFromDocumentPhysicalAdapter(documentPhysicalAdapter, reuseBlockAdapters);

            reuseBlockAdapters.Sort(Comparisons.ReuseBlockAdapterComparison);
            return new ReuseBlockAdaptersContainer((Layer3Id)Layer3Id.Create(), reuseBlockAdapters, documentFlattenedAdapter);
        }

        /// <summary>
        /// Appends the adapters for one physical document to the caller's list in four passes:
        /// reuse-block infos, then (only with the feature on) schematic blocks, reuse sheet symbols
        /// and dissolved block infos.
        /// </summary>
        private void CollectReuseBlockAdaptersFromDocumentPhysicalAdapter(DocumentPhysicalAdapter documentPhysicalAdapter, List<ReuseBlockAdapter> reuseBlockAdapters)
        {
            SchematicData schematic = documentPhysicalAdapter.Schematic;
            // Hierarchical unique-id path of this document; every block path below is built by
            // appending to it.
            string documentUniqueIdsPath = documentPhysicalAdapter.HierarchyPath.GetUniqueIdsPathString(documentPhysicalAdapter.DM_DocumentID());
            foreach (ReuseBlockInfo reuseBlockInfo in schematic.ReuseBlocksInfosContainer.Infos)
            {
                // Blocks that are not dissolved are always taken; dissolved ones are taken only
                // when the feature is on.
                if (!reuseBlockInfo.IsDissolved || IsDesignReuse20Enabled)
                {
                    // For example, a document path "A\B" and a block id "X" give the block path
                    // "A\B\X".
                    string blockPath = documentUniqueIdsPath + "\\" + reuseBlockInfo.Id;
                    List<ReuseComponentAdapter> reuseComponentAdapters;
                    Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap;
                    // Informal blocks get components only, taken from the parts infos marked
                    // present; they get no net adapters.
                    CollectReuseComponentAdapters(reuseBlockInfo.PartsInfos, documentPhysicalAdapter, out reuseComponentAdapters, out reuseComponentAdaptersMap);
                    ReuseBlockInformalAdapter blockInformalAdapter = new ReuseBlockInformalAdapter((Layer3Id)Layer3Id.Create(), blockPath, reuseBlockInfo, reuseComponentAdapters, reuseComponentAdaptersMap, documentFlattenedAdapter);
                    reuseBlockAdapters.Add((ReuseBlockAdapter)blockInformalAdapter);
                }
            }

            // Everything after this point builds formal adapters and needs the feature.
            if (!IsDesignReuse20Enabled)
                return;

            // One occurrences collector serves every block in this document; it maps schematic
            // objects to their global signals.
            ObjectsOccurrencesCollector collector = documentFlattenedAdapter.Project.CompiledData.GetObjectsOccurrencesCollector();
            foreach (SchematicBlock schematicBlock in schematic.GetObjectsByType<SchematicBlock>())
            {
                // Masked schematic blocks are skipped.
                if (!schematic.IsMasked((SchematicObject)schematicBlock))
                {
                    string blockPath = documentUniqueIdsPath + "\\" + schematicBlock.Id;
                    // When the logical document has more than one physical copy, the room name is
                    // appended so each copy's block gets its own designator, e.g. "U1" in room
                    // "R2" becomes "U1_R2". With a single copy the designator is left as it is.
                    string designator = documentPhysicalAdapter.DocumentLogicalAdapter.DM_PhysicalDocumentCount() > 1 ? schematicBlock.Designator + "_" + documentPhysicalAdapter.DM_PhysicalRoomName() : schematicBlock.Designator;
                    // Ids that do not resolve to an object in this schematic are dropped, so the
                    // list can be shorter than ReuseBlockObjects. Unlike dissolved blocks below,
                    // an empty list still produces an adapter.
                    List<SchematicObject> schObjects = schematicBlock.ReuseBlockObjects
                                                               .Select<Layer2Id, SchematicObject>(objId => schematic.GetObject(objId))
                                                               .Where<SchematicObject>(obj => obj != null)
                                                               .ToList<SchematicObject>();
                    List<ReuseComponentAdapter> reuseComponentAdapters;
                    Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap;
                    List<ReuseNetAdapter> reuseNetAdapters;
                    Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap;
                    CollectReuseComponentAndNetAdapters(schObjects, collector, documentPhysicalAdapter, out reuseComponentAdapters, out reuseComponentAdaptersMap, out reuseNetAdapters, out reuseNetAdaptersMap);
                    IReadOnlyList<SignalCreator.Model.ParameterInfo> parameterInfos = CollectReuseBlockParameterInfos((IReadOnlyList<global::Melnotro.Sch.Core.Design.Parameter>)schematicBlock.Parameters);
                    ReuseBlockFormalAdapter formalAdapter = new ReuseBlockFormalAdapter((Layer3Id)Layer3Id.Create(), blockPath, designator, (IReuseBlockImplementation)schematicBlock, schematicBlock.SchData, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap, parameterInfos, documentFlattenedAdapter);
                    reuseBlockAdapters.Add(formalAdapter);
                }
            }

            IProjectAdapter project = documentPhysicalAdapter.Project;
            RepeatExpressionEvaluator expressionEvaluator = new RepeatExpressionEvaluator(project, project.CompiledData);
            // Each reuse sheet symbol yields one formal adapter per repeat returned by the
            // evaluator for this document's hierarchy path.
            foreach (ReuseSheetSymbol reuseSheetSymbol in schematic.GetObjectsByType<ReuseSheetSymbol>())
            {
                if (!schematic.IsMasked((SchematicObject)reuseSheetSymbol))
                {
                    foreach ((string DesignatorRepeat, HierarchyPath ReuseBlockHierarchyPath, RepeatsNames designatorRepeats, int nameIndex) tuple in expressionEvaluator.GetRepeats((SheetSymbol)reuseSheetSymbol, documentPhysicalAdapter.HierarchyPath))
                    {
                        string repeatDesignator = tuple.DesignatorRepeat;
                        MultipleNames multipleNames = tuple.designatorRepeats;
                        int nameIndex = tuple.nameIndex;
                        List<string> repeatNames = multipleNames.GetNames().ToList<string>();
                        // For a non-repeated symbol the value is empty, so the block path reduces
                        // to the document path plus the symbol id.
                        string repeatValue = multipleNames.IsRepeat ? multipleNames.GetValue(nameIndex).ToString() : string.Empty;
                        // The repeat value is put straight in front of the id with no separator,
                        // e.g. value "2" and id "S5" give "...\2S5", which keeps the repeats'
                        // paths apart.
                        string blockPath = documentUniqueIdsPath + "\\" + repeatValue + reuseSheetSymbol.Id;
                        // A repeated symbol takes the name at the repeat's index; otherwise it
                        // keeps the symbol's own designator.
                        string designator = multipleNames.IsRepeat ? repeatNames[nameIndex] : reuseSheetSymbol.Designator;
                        List<ReuseComponentAdapter> reuseComponentAdapters;
                        Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap;
                        List<ReuseNetAdapter> reuseNetAdapters;
                        Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap;
                        // Collects from the child sheets of this particular repeat, chosen by its
                        // repeat designator.
                        CollectReuseComponentAndNetAdapters(repeatDesignator, reuseSheetSymbol, documentPhysicalAdapter, out reuseComponentAdapters, out reuseComponentAdaptersMap, out reuseNetAdapters, out reuseNetAdaptersMap);
                        IReadOnlyList<SignalCreator.Model.ParameterInfo> parameterInfos = CollectReuseBlockParameterInfos((IReadOnlyList<global::Melnotro.Sch.Core.Design.Parameter>)reuseSheetSymbol.Parameters);
                        ReuseBlockFormalAdapter formalAdapter = new ReuseBlockFormalAdapter((Layer3Id)Layer3Id.Create(), blockPath, designator, (IReuseBlockImplementation)reuseSheetSymbol, reuseSheetSymbol.SchData, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap, parameterInfos, documentFlattenedAdapter);
                        reuseBlockAdapters.Add(formalAdapter);
                    }
                }
            }

            // Dissolved block infos still give formal adapters while the feature is on, using the
            // objects that remain in the schematic.
            foreach (DissolvedReuseBlockInfo dissolvedReuseBlockInfo in (IEnumerable<DissolvedReuseBlockInfo>)schematic.DissolvedReuseBlockInfos)
            {
                string blockPath = documentUniqueIdsPath + "\\" + dissolvedReuseBlockInfo.Id;
                string designator = documentPhysicalAdapter.DocumentLogicalAdapter.DM_PhysicalDocumentCount() > 1 ? dissolvedReuseBlockInfo.Designator + "_" + documentPhysicalAdapter.DM_PhysicalRoomName() : dissolvedReuseBlockInfo.Designator;
                List<SchematicObject> schObjects = dissolvedReuseBlockInfo.ReuseBlockObjects
                                                           .Select<Layer2Id, SchematicObject>(objId => schematic.GetObject(objId))
                                                           .Where<SchematicObject>(obj => obj != null)
                                                           .ToList<SchematicObject>();
                // A dissolved block whose objects can no longer be found produces no adapter at
                // all.
                if (schObjects.Count != 0)
                {
                    List<ReuseComponentAdapter> reuseComponentAdapters;
                    Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap;
                    List<ReuseNetAdapter> reuseNetAdapters;
                    Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap;
                    CollectReuseComponentAndNetAdapters(schObjects, collector, documentPhysicalAdapter, out reuseComponentAdapters, out reuseComponentAdaptersMap, out reuseNetAdapters, out reuseNetAdaptersMap);
                    IReadOnlyList<SignalCreator.Model.ParameterInfo> parameterInfos = CollectReuseBlockParameterInfos((IReadOnlyList<global::Melnotro.Sch.Core.Design.Parameter>)dissolvedReuseBlockInfo.Parameters);
                    // There is no schematic data for a dissolved block, so null is passed in its
                    // place.
                    ReuseBlockFormalAdapter formalAdapter = new ReuseBlockFormalAdapter((Layer3Id)Layer3Id.Create(), blockPath, designator, (IReuseBlockImplementation)dissolvedReuseBlockInfo, null, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap, parameterInfos, documentFlattenedAdapter);
                    reuseBlockAdapters.Add(formalAdapter);
                }
            }
        }

        /// <summary>
        /// Builds the component list and map of an informal block from the parts infos that are
        /// marked present. The part adapter returned by each lookup is not needed here, and the
        /// list is sorted once all parts have been added.
        /// </summary>
        private void CollectReuseComponentAdapters(
          IReadOnlyList<ReuseBlockPartInfo> reuseBlockPartsInfos,
          DocumentPhysicalAdapter documentPhysicalAdapter,
          out List<ReuseComponentAdapter> reuseComponentAdapters,
          out Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap)
        {
            reuseComponentAdapters = new List<ReuseComponentAdapter>();
            reuseComponentAdaptersMap = new Dictionary<string, ReuseComponentAdapter>();
            foreach (ReuseBlockPartInfo reuseBlockPartsInfo in reuseBlockPartsInfos.Where<ReuseBlockPartInfo>(reuseBlockPartInfo => reuseBlockPartInfo.IsPresent))
            {
                PartAdapter partAdapter;
                CollectReuseComponentAdapter(reuseBlockPartsInfo.UniqueId, reuseBlockPartsInfo.UniqueIdInReuseBlock, documentPhysicalAdapter, reuseComponentAdapters, reuseComponentAdaptersMap, out partAdapter);
            }
            reuseComponentAdapters.Sort(new Comparison<ReuseComponentAdapter>(ReuseComponentAdapter.Compare));
        }

        /// <summary>
        /// Builds the components and nets of a formal block from its schematic objects, choosing by
        /// object type, then sorts both lists. The maps drop components or nets reached through
        /// more than one object.
        /// </summary>
        private void CollectReuseComponentAndNetAdapters(
          IEnumerable<SchematicObject> schObjects,
          ObjectsOccurrencesCollector objectsOccurrencesCollector,
          DocumentPhysicalAdapter documentPhysicalAdapter,
          out List<ReuseComponentAdapter> reuseComponentAdapters,
          out Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap,
          out List<ReuseNetAdapter> reuseNetAdapters,
          out Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            reuseComponentAdapters = new List<ReuseComponentAdapter>();
            reuseComponentAdaptersMap = new Dictionary<string, ReuseComponentAdapter>();
            reuseNetAdapters = new List<ReuseNetAdapter>();
            reuseNetAdaptersMap = new Dictionary<string, ReuseNetAdapter>();
            foreach (SchematicObject schematicObject in schObjects)
            {
                switch (schematicObject)
                {
                    // A sheet symbol inside the block brings in everything in its child sheets,
                    // once for each of its repeats.
                    case SheetSymbol sheetSymbol:
                        RepeatExpressionEvaluator expressionEvaluator = new RepeatExpressionEvaluator(documentPhysicalAdapter.Project, documentPhysicalAdapter.Project.CompiledData);
                        foreach ((string DesignatorRepeat, HierarchyPath ReuseBlockHierarchyPath, RepeatsNames DesignatorRepeats, int NameIndex) tuple in expressionEvaluator.GetRepeats(sheetSymbol, documentPhysicalAdapter.HierarchyPath))
                        {
                            string designatorRepeat = tuple.DesignatorRepeat;
                            CollectReuseComponentAndNetAdapters(designatorRepeat, sheetSymbol, documentPhysicalAdapter, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap);
                        }
                        // The continue statements in this switch only move on to the next object.
                        continue;
                    // The part's component is added, and so is every net its pins connect to,
                    // inside this document.
                    case Part snippetPart:
                        PartAdapter partAdapter;
                        CollectReuseComponentAdapter(snippetPart.GetUniqueId(), snippetPart.UniqueIdInReuseBlock, documentPhysicalAdapter, reuseComponentAdapters, reuseComponentAdaptersMap, out partAdapter);
                        // partAdapter is non-null whenever the part was found, even if its
                        // component was already in the map, so the nets of each part are still
                        // collected.
                        if (partAdapter != null)
                        {
                            // Only pins whose physical owner net is a NetAdapter add a net.
                            foreach (NetAdapter netAdapter in partAdapter.Pins.Select<NetItemPinAdapter, INet>(pinAdapter => pinAdapter.DM_OwnerNetPhysical()).OfType<NetAdapter>())
                                CollectReuseNetAdapter(netAdapter, reuseNetAdapters, reuseNetAdaptersMap);
                            continue;
                        }
                        continue;
                    case Connection connection:
                        // A connection counts through its connection link; connections without one
                        // add nothing.
                        ConnectionLink connectionLink = documentPhysicalAdapter.Schematic.GetConnectionLink(connection.Id);
                        if (connectionLink != null)
                        {
                            CollectReuseNetAdapter((CoreObject)connectionLink, objectsOccurrencesCollector, documentPhysicalAdapter, reuseNetAdapters, reuseNetAdaptersMap);
                            continue;
                        }
                        continue;
                    // Any other object is treated as a possible net member and looked up through
                    // its occurrences.
                    default:
                        CollectReuseNetAdapter((CoreObject)schematicObject, objectsOccurrencesCollector, documentPhysicalAdapter, reuseNetAdapters, reuseNetAdaptersMap);
                        continue;
                }
            }

            reuseComponentAdapters.Sort(new Comparison<ReuseComponentAdapter>(ReuseComponentAdapter.Compare));
            reuseNetAdapters.Sort(new Comparison<ReuseNetAdapter>(ReuseNetAdapter.Compare));
        }

        /// <summary>
        /// Entry point for a reuse sheet symbol: makes fresh lists and maps for one repeat, fills
        /// them from that repeat's child sheets and sorts them.
        /// </summary>
        private void CollectReuseComponentAndNetAdapters(
          string repeatDesignator,
          ReuseSheetSymbol reuseSheetSymbol,
          DocumentPhysicalAdapter documentPhysicalAdapter,
          out List<ReuseComponentAdapter> reuseComponentAdapters,
          out Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap,
          out List<ReuseNetAdapter> reuseNetAdapters,
          out Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            reuseComponentAdapters = new List<ReuseComponentAdapter>();
            reuseComponentAdaptersMap = new Dictionary<string, ReuseComponentAdapter>();
            reuseNetAdapters = new List<ReuseNetAdapter>();
            reuseNetAdaptersMap = new Dictionary<string, ReuseNetAdapter>();
            CollectReuseComponentAndNetAdapters(repeatDesignator, (SheetSymbol)reuseSheetSymbol, documentPhysicalAdapter, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap);
            reuseComponentAdapters.Sort(new Comparison<ReuseComponentAdapter>(ReuseComponentAdapter.Compare));
            reuseNetAdapters.Sort(new Comparison<ReuseNetAdapter>(ReuseNetAdapter.Compare));
        }

        /// <summary>
        /// Resolves the part through this document's hierarchy path and its unique id name.
        /// partAdapter stays null if no part is found or the part is not a PartAdapter; in both
        /// cases no component is added.
        /// </summary>
        private void CollectReuseComponentAdapter(string partUniqueIdName, string snippetComponentUniqueId, DocumentPhysicalAdapter documentPhysicalAdapter, List<ReuseComponentAdapter> reuseComponentAdapters, Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap, out PartAdapter partAdapter)
        {
            partAdapter = (PartAdapter)null;
            string uniqueIdsPathString = documentPhysicalAdapter.HierarchyPath.GetUniqueIdsPathString(partUniqueIdName);
            IDDMPart part;
            if (!documentPhysicalAdapter.TryGetPartByUniqueId(uniqueIdsPathString, out part))
                return;
            partAdapter = part as PartAdapter;
            if (partAdapter == null)
                return;
            this.CollectReuseComponentAdapter(partUniqueIdName, snippetComponentUniqueId, partAdapter, reuseComponentAdapters, reuseComponentAdaptersMap);
        }

        /// <summary>
        /// Adds the nets that the object belongs to. Only occurrences at this document's hierarchy
        /// path count, so other instances of the same schematic object are ignored. Occurrences
        /// without a global signal, or whose signal has no net in the flattened document, add
        /// nothing.
        /// </summary>
        private void CollectReuseNetAdapter(CoreObject coreObject, ObjectsOccurrencesCollector objectsOccurrencesCollector, DocumentPhysicalAdapter documentPhysicalAdapter, List<ReuseNetAdapter> reuseNetAdapters, Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            foreach (ObjectInfo objectOccurrence in objectsOccurrencesCollector.GetObjectOccurrences(coreObject))
            {
                if (objectOccurrence.HierarchyPath.Equals(documentPhysicalAdapter.HierarchyPath))
                {
                    GlobalSignalInfo globalSignal = objectOccurrence.GlobalSignal;
                    if (globalSignal != null)
                    {
                        NetAdapter netAdapter = documentFlattenedAdapter.GetNet(globalSignal.Id);
                        if (netAdapter != null)
                            this.CollectReuseNetAdapter(netAdapter, reuseNetAdapters, reuseNetAdaptersMap);
                    }
                }
            }
        }

        /// <summary>
        /// Finds the sheet symbol adapters for this symbol's unique id and repeat designator, then
        /// walks each one's child physical documents. Each walk starts from an empty reuse-block
        /// path.
        /// </summary>
        private void CollectReuseComponentAndNetAdapters(
          string repeatDesignator,
          SheetSymbol sheetSymbol,
          DocumentPhysicalAdapter documentPhysicalAdapter,
          List<ReuseComponentAdapter> reuseComponentAdapters,
          Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap,
          List<ReuseNetAdapter> reuseNetAdapters,
          Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            foreach (SheetSymbolAdapter symbolAdapter in SheetSymbolUtil.GetSheetSymbolAdapters(documentPhysicalAdapter, sheetSymbol.GetUniqueId(), repeatDesignator))
            {
                foreach (DocumentPhysicalAdapter physicalAdapter in SheetSymbolUtil.GetChildSheetPhysicalDocumentAdapters(symbolAdapter))
                    CollectReuseComponentAndNetAdapters(physicalAdapter, HierarchyPath.Empty, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap);
            }
        }

        /// <summary>
        /// Recursively adds the parts and nets of a document and of all the documents below it. The
        /// reuse-block path grows by one level whenever the document's first parent sheet symbol
        /// has a unique id inside the reuse block. The extended path is passed to the child
        /// documents, so parts below nested sheets get qualified ids.
        /// </summary>
        private void CollectReuseComponentAndNetAdapters(DocumentPhysicalAdapter documentPhysicalAdapter, HierarchyPath reuseBlockHierarchyPath, List<ReuseComponentAdapter> reuseComponentAdapters, Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap, List<ReuseNetAdapter> reuseNetAdapters, Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            // Only parent sheet symbol 0 is consulted; a document with no parent document leaves
            // the path unchanged.
            if (documentPhysicalAdapter.DM_ParentDocumentCount() != 0 && documentPhysicalAdapter.DM_ParentSheetSymbols(0) is SheetSymbolAdapter sheetSymbolAdapter)
            {
                string uniqueIdInReuseBlock = sheetSymbolAdapter.SheetSymbol.UniqueIdInReuseBlock;
                if (uniqueIdInReuseBlock.Length != 0)
                {
                    HierarchyPath hierarchyPath = documentPhysicalAdapter.HierarchyPath;
                    reuseBlockHierarchyPath = reuseBlockHierarchyPath.MoveDown(new Layer2Id(uniqueIdInReuseBlock), hierarchyPath.GetBottomSchematicId(), hierarchyPath.GetBottomDesignator());
                    // The new bottom level keeps the channel value of this document's own bottom
                    // level.
                    reuseBlockHierarchyPath.SetBottomChannelValue(hierarchyPath.GetBottomChannelValue());
                }
            }
            foreach (PartAdapter objectAdapter in UDMUtils.GetObjectAdapters<PartAdapter>(documentPhysicalAdapter.DM_PartCount(), new Func<int, IDMObject>(documentPhysicalAdapter.DM_Parts)))
            {
                string name = objectAdapter.DM_UniqueIdName();
                // Parts with an empty id in the reuse block are not counted as block components.
                string unitParent = objectAdapter.PartInfo.Part.UniqueIdInReuseBlock;
                if (unitParent.Length != 0)
                {
                    // The part's id is qualified with the reuse-block path when one exists, e.g.
                    // path string "P1" and id "C3" give "P1\C3".
                    if (!reuseBlockHierarchyPath.IsEmpty())
                        unitParent = reuseBlockHierarchyPath.GetUniqueIdsPathString(null) + "\\" + unitParent;
                    CollectReuseComponentAdapter(name, unitParent, objectAdapter, reuseComponentAdapters, reuseComponentAdaptersMap);
                }
            }
            IProjectAdapter project = documentFlattenedAdapter.Project;
            foreach (NetAdapter objectAdapter in UDMUtils.GetObjectAdapters<NetAdapter>(documentPhysicalAdapter.DM_NetCount(), new Func<int, IDMObject>(documentPhysicalAdapter.DM_Nets)))
            {
                NetAdapter netAdapter;
                // Nets are added only when the project can map them to a global net; the global
                // net is what gets stored.
                if (project.TryGetGlobalNet(objectAdapter.Id, out netAdapter))
                    CollectReuseNetAdapter(netAdapter, reuseNetAdapters, reuseNetAdaptersMap);
            }
            foreach (DocumentPhysicalAdapter objectAdapter in UDMUtils.GetObjectAdapters<DocumentPhysicalAdapter>(documentPhysicalAdapter.DM_ChildDocumentCount(), new Func<int, IDMObject>(documentPhysicalAdapter.DM_ChildDocuments)))
                CollectReuseComponentAndNetAdapters(objectAdapter, reuseBlockHierarchyPath, reuseComponentAdapters, reuseComponentAdaptersMap, reuseNetAdapters, reuseNetAdaptersMap);
        }

        /// <summary>
        /// Adds the part's owner component once. The map key is the component's unique id, with
        /// null treated as empty. The add also requires that the part's unique id name equal the
        /// component's, so a component made of several parts is added only through its matching
        /// part, and a second visit is a no-op.
        /// </summary>
        private void CollectReuseComponentAdapter(
          string partUniqueIdName,
          string snippetComponentUniqueId,
          PartAdapter partAdapter,
          List<ReuseComponentAdapter> reuseComponentAdapters,
          Dictionary<string, ReuseComponentAdapter> reuseComponentAdaptersMap)
        {
            ComponentAdapter ownerComponent = partAdapter.GetOwnerComponent();
            string key = ownerComponent.DM_UniqueId() ?? string.Empty;
            if (reuseComponentAdaptersMap.ContainsKey(key) || !partUniqueIdName.Equals(ownerComponent.DM_UniqueIdName()))
                return;
            ReuseComponentAdapter reuseComponentAdapter = new ReuseComponentAdapter((Layer3Id)Layer3Id.Create(), ownerComponent, snippetComponentUniqueId, documentFlattenedAdapter);
            reuseComponentAdapters.Add(reuseComponentAdapter);
            reuseComponentAdaptersMap.Add(key, reuseComponentAdapter);
        }

        /// <summary>
        /// Adds a net once per full net name; nets without a name are skipped, so the map key is
        /// never null.
        /// </summary>
        private void CollectReuseNetAdapter(
          NetAdapter netAdapter,
          List<ReuseNetAdapter> reuseNetAdapters,
          Dictionary<string, ReuseNetAdapter> reuseNetAdaptersMap)
        {
            string key = netAdapter.DM_FullNetName();
            if (key == null || reuseNetAdaptersMap.ContainsKey(key))
                return;
            ReuseNetAdapter reuseNetAdapter = new ReuseNetAdapter((Layer3Id)Layer3Id.Create(), netAdapter, documentFlattenedAdapter);
            reuseNetAdapters.Add(reuseNetAdapter);
            reuseNetAdaptersMap.Add(key, reuseNetAdapter);
        }

        /// <summary>
        /// Wraps each block parameter in a ParameterInfo with the flag set to false. An empty input
        /// gives the shared empty array, not a new list.
        /// </summary>
        private IReadOnlyList<SignalCreator.Model.ParameterInfo> CollectReuseBlockParameterInfos(
          IReadOnlyList<global::Melnotro.Sch.Core.Design.Parameter> reuseBlockParameters)
        {
            return reuseBlockParameters.IsEmpty<global::Melnotro.Sch.Core.Design.Parameter>() ? (IReadOnlyList<SignalCreator.Model.ParameterInfo>)Array.Empty<SignalCreator.Model.ParameterInfo>() : (IReadOnlyList<SignalCreator.Model.ParameterInfo>)reuseBlockParameters.Select<global::Melnotro.Sch.Core.Design.Parameter, SignalCreator.Model.ParameterInfo>(reuseBlockParam => new SignalCreator.Model.ParameterInfo(reuseBlockParam, false)).ToList<SignalCreator.Model.ParameterInfo>();
        }

        /// <summary>
        /// Same as the overload above, but builds each ParameterInfo from a name/value pair.
        /// </summary>
        private IReadOnlyList<SignalCreator.Model.ParameterInfo> CollectReuseBlockParameterInfos(
          IReadOnlyDictionary<string, string> reuseBlockParameters)
        {
            return reuseBlockParameters.IsEmpty<KeyValuePair<string, string>>() ? (IReadOnlyList<SignalCreator.Model.ParameterInfo>)Array.Empty<SignalCreator.Model.ParameterInfo>() : (IReadOnlyList<SignalCreator.Model.ParameterInfo>)reuseBlockParameters.Select<KeyValuePair<string, string>, SignalCreator.Model.ParameterInfo>(reuseBlockParam => new SignalCreator.Model.ParameterInfo(reuseBlockParam.Key, reuseBlockParam.Value)).ToList<SignalCreator.Model.ParameterInfo>();
        }
    }
}
