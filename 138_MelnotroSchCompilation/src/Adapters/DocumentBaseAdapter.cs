/*
 * Presents a compiled schematic document to the host workspace, client-server and design-data
 * interfaces by answering their DM_ queries from adapter lists and lookup maps. Each list and map
 * is a Lazy that is built on first use. Some are filled by the abstract Collect methods that
 * subclasses supply; others by the private Collect methods here, which walk those lists through
 * the DM_ count-and-index calls. Adapters made with the second constructor share the Lazy objects,
 * the pin map and the revision id of the adapter they came from, so each cache is built at most
 * once for the whole group. Net and directive property objects are resolved through the project's
 * compiled occurrence data and cached per object id, and also per room name for nets.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;

using Melnotro.Edp.Classes.Utils;
using Melnotro.Sch.Base.Collections;
using Melnotro.Sch.Base.Collections.Interfaces;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.PropertiesDataModel;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.IODigest;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.SchematicConstraints;
using Melnotro.Sch.Core.Exceptions;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator;
using Melnotro.Sch.SignalCreator.DataPrinters;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;

using DMObjectInteraction.Interfaces;

using Rt_Schematic;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Subclasses provide the raw collections, file naming, hierarchy links and compile behaviour
    /// through the abstract members. Many DM_ members here return a fixed null, zero, false or
    /// empty value and are virtual, so a subclass can give a real answer instead.
    /// </summary>
    public abstract class DocumentBaseAdapter : BaseAdapter,
                                                IDDMDocument,
                                                RT_Workspace.IDocument,
                                                RT_Workspace.IDMObject,
                                                RT_ClientServerInterface.IDXPDocument
    {
        /// <summary>
        /// Field initializers run before any constructor body, so the copying constructor's
        /// assignment replaces this fresh value with the source adapter's id.
        /// </summary>
        private readonly Guid revisionId = Guid.NewGuid();

        /// <summary>
        /// Each Lazy runs its factory only on the first read of Value and then returns the same
        /// object. The factories are assigned in the first constructor; the second constructor
        /// shares them rather than rebuilding them.
        /// </summary>
        private readonly Lazy<IReadOnlyList<ComponentAdapter>> uniqueComponents;
        private readonly Lazy<IReadOnlyList<NetAdapter>> netAdapters;
        private readonly Lazy<IReadOnlyList<BusAdapter>> busAdapters;
        private readonly Lazy<IReadOnlyList<HarnessNetAdapter>> harnessNetAdapters;
        private readonly Lazy<IDMObjectsList> netItemAdapters;
        private readonly Lazy<IReadOnlyList<SheetSymbolAdapter>> sheetSymbolAdapters;
        private readonly Lazy<IReadOnlyList<HarnessConnectorAdapter>> harnessConnectorAdapters;
        private readonly Lazy<IReadOnlyList<BlanketAdapter>> blanketAdapters;
        private readonly Lazy<IReadOnlyList<DifferentialPairAdapter>> differentialPairAdapters;
        private readonly Lazy<IReadOnlyList<ParameterAdapter>> parameterAdapters;
        private readonly Lazy<IReadOnlyList<TextFrameAdapter>> textFrameAdapters;
        private readonly Lazy<IReadOnlyList<NoteAdapter>> noteAdapters;
        /// <summary>
        /// Not lazy itself: this map is filled only as a side effect of the
        /// physicalDesignatorToPartsMap factory, so readers must force that Lazy first. Keys ignore
        /// case, and one pin can sit under several keys.
        /// </summary>
        private readonly MultiMapFast<string, NetItemPinAdapter> fullPinNameToPinsMap = new(StringComparer.OrdinalIgnoreCase);
        private readonly Lazy<MultiMapFast<string, NetAdapter>> netNameToNetsMap;
        /// <summary>
        /// Keys ignore case; building this map also fills fullPinNameToPinsMap.
        /// </summary>
        private readonly Lazy<MultiMapFast<string, PartAdapter>> physicalDesignatorToPartsMap;
        private readonly Lazy<MultiMapFast<string, PinPairAdapter>> pinPairNameToPinPairsMap;
        private readonly Lazy<MultiMapFast<string, XNetAdapter>> xNetNameToxNetsMap;
        private readonly Lazy<IReadOnlyDictionary<string, PartAdapter>> uniqueIdToPartMap;
        private readonly Lazy<IReadOnlyDictionary<string, ComponentAdapter>> uniqueIdToComponentMap;
        /// <summary>
        /// Keyed by an object's schematic handle string; the values are names, with no repeats
        /// under one handle.
        /// </summary>
        private readonly Lazy<MultiMapFast<string, string>> objectHandleToNetNamesMap;
        private readonly Lazy<MultiMapFast<string, string>> objectHandleToPartDesignatorsMap;

        /// <summary>
        /// Cached result of DM_ImageIndex; 0 means it has not been computed yet.
        /// </summary>
        private int imageIndex;
        /// <summary>
        /// Cached SheetNumber parameter value. It stays null, and is looked up again on each call,
        /// while the parameter is absent.
        /// </summary>
        private string? physicalSheetNumber;
        /// <summary>
        /// Id-keyed views over netAdapters and harnessNetAdapters, used to turn global signal ids
        /// from compiled data into adapters.
        /// </summary>
        private readonly Lazy<IReadOnlyDictionary<Layer3Id, NetAdapter>> netsMap;
        private readonly Lazy<IReadOnlyDictionary<Layer3Id, HarnessNetAdapter>> harnessNetsMap;
        /// <summary>
        /// A multi-map, because each pair is stored under both of its nets and one net can appear
        /// in more than one pair.
        /// </summary>
        private readonly Lazy<IReadOnlyMultiMapFast<Layer3Id, DifferentialPairAdapter>> netIdToDifferentialPair;

        /// <summary>
        /// Created on first insert and filled only with non-null results, so a lookup that produces
        /// nothing is generated again on each call. The key is a value tuple, so a null room name
        /// is a valid key part.
        /// </summary>
        private Dictionary<(Layer2Id, string), NetPropertiesAdapter>? objectIdAndPhysicalRoomNameToNetProperties;
        private Dictionary<Layer2Id, DirectivePropertiesAdapter>? objectIdToDirectiveProperties;

        /// <summary>
        /// Required, since the constructor rejects null. It supplies compiled data, options,
        /// annotations and the original host project to the members below.
        /// </summary>
        public IProjectAdapter Project { get; }

        /// <summary>
        /// Only wires up factories and builds no collection. Subclass state read by the abstract
        /// Collect methods therefore only has to be ready before the first DM_ query, not before
        /// this base constructor runs.
        /// </summary>
        protected DocumentBaseAdapter(Layer3Id id, IProjectAdapter project) : base(id)
        {
            this.Project = project ?? throw new ArgumentNullException(nameof(project));

            this.uniqueComponents = new Lazy<IReadOnlyList<ComponentAdapter>>(this.CollectUniqueComponents);
            this.netAdapters = new Lazy<IReadOnlyList<NetAdapter>>(this.CollectNetAdapters);
            this.busAdapters = new Lazy<IReadOnlyList<BusAdapter>>(this.CollectBusAdapters);
            this.harnessNetAdapters = new Lazy<IReadOnlyList<HarnessNetAdapter>>(this.CollectHarnessNetAdapters);
            this.netItemAdapters = new Lazy<IDMObjectsList>(this.CollectNetItemAdapters);
            this.sheetSymbolAdapters = new Lazy<IReadOnlyList<SheetSymbolAdapter>>(this.CollectSheetSymbolAdapters);
            this.harnessConnectorAdapters = new Lazy<IReadOnlyList<HarnessConnectorAdapter>>(this.CollectHarnessConnectorAdapters);
            this.blanketAdapters = new Lazy<IReadOnlyList<BlanketAdapter>>(this.CollectBlanketAdapters);
            this.differentialPairAdapters = new Lazy<IReadOnlyList<DifferentialPairAdapter>>(this.CollectDifferentialPairAdapters);
            this.parameterAdapters = new Lazy<IReadOnlyList<ParameterAdapter>>(this.CollectParameterAdapters);
            this.textFrameAdapters = new Lazy<IReadOnlyList<TextFrameAdapter>>(this.CollectTextFrameAdapters);
            this.noteAdapters = new Lazy<IReadOnlyList<NoteAdapter>>(this.CollectNoteAdapters);
            this.netNameToNetsMap = new Lazy<MultiMapFast<string, NetAdapter>>(this.CollectNetNameToNetsMap);
            this.physicalDesignatorToPartsMap = new Lazy<MultiMapFast<string, PartAdapter>>(this.CollectPhysicalDesignatorToPartsMapAndInitFullPinNameToPinsMap);
            this.pinPairNameToPinPairsMap = new Lazy<MultiMapFast<string, PinPairAdapter>>(this.CollectPinPairNameToPinPairsMap);
            this.xNetNameToxNetsMap = new Lazy<MultiMapFast<string, XNetAdapter>>(this.CollectxNetNameToxNetsMap);
            this.uniqueIdToPartMap = new Lazy<IReadOnlyDictionary<string, PartAdapter>>(this.CollectUniqueIdToPartMap);
            this.uniqueIdToComponentMap = new Lazy<IReadOnlyDictionary<string, ComponentAdapter>>(this.CollectUniqueIdToComponentMap);
            this.objectHandleToNetNamesMap = new Lazy<MultiMapFast<string, string>>(this.CollectObjectHandleToNetNamesMap);
            this.objectHandleToPartDesignatorsMap = new Lazy<MultiMapFast<string, string>>(this.CollectObjectHandleToPartDesignatorsMap);
            this.netsMap = new Lazy<IReadOnlyDictionary<Layer3Id, NetAdapter>>(this.CollectNetsMap);
            this.harnessNetsMap = new Lazy<IReadOnlyDictionary<Layer3Id, HarnessNetAdapter>>(this.CollectHarnessNetsMap);
            this.netIdToDifferentialPair = new Lazy<IReadOnlyMultiMapFast<Layer3Id, DifferentialPairAdapter>>(this.CollectNetIdToDifferentialPair);
        }

        /// <summary>
        /// Makes an adapter that shares caches with documentBase. The Lazy objects and the pin map
        /// are the same instances, so a map built through either adapter is seen by both, and the
        /// factories still call documentBase's Collect methods. imageIndex and physicalSheetNumber
        /// are value snapshots taken now, and the net and directive property caches start empty for
        /// the new adapter.
        /// </summary>
        protected DocumentBaseAdapter(Layer3Id id, DocumentBaseAdapter documentBase) : base(id, documentBase)
        {
            this.Project = documentBase.Project;
            this.revisionId = documentBase.revisionId;
            this.uniqueComponents = documentBase.uniqueComponents;
            this.netAdapters = documentBase.netAdapters;
            this.busAdapters = documentBase.busAdapters;
            this.harnessNetAdapters = documentBase.harnessNetAdapters;
            this.netItemAdapters = documentBase.netItemAdapters;
            this.sheetSymbolAdapters = documentBase.sheetSymbolAdapters;
            this.harnessConnectorAdapters = documentBase.harnessConnectorAdapters;
            this.blanketAdapters = documentBase.blanketAdapters;
            this.differentialPairAdapters = documentBase.differentialPairAdapters;
            this.parameterAdapters = documentBase.parameterAdapters;
            this.textFrameAdapters = documentBase.textFrameAdapters;
            this.noteAdapters = documentBase.noteAdapters;
            this.fullPinNameToPinsMap = documentBase.fullPinNameToPinsMap;
            this.netNameToNetsMap = documentBase.netNameToNetsMap;
            this.physicalDesignatorToPartsMap = documentBase.physicalDesignatorToPartsMap;
            this.pinPairNameToPinPairsMap = documentBase.pinPairNameToPinPairsMap;
            this.xNetNameToxNetsMap = documentBase.xNetNameToxNetsMap;
            this.uniqueIdToPartMap = documentBase.uniqueIdToPartMap;
            this.uniqueIdToComponentMap = documentBase.uniqueIdToComponentMap;
            this.objectHandleToNetNamesMap = documentBase.objectHandleToNetNamesMap;
            this.objectHandleToPartDesignatorsMap = documentBase.objectHandleToPartDesignatorsMap;
            this.imageIndex = documentBase.imageIndex;
            this.physicalSheetNumber = documentBase.physicalSheetNumber;
            this.netsMap = documentBase.netsMap;
            this.harnessNetsMap = documentBase.harnessNetsMap;
            this.netIdToDifferentialPair = documentBase.netIdToDifferentialPair;
        }

        /// <summary>
        /// Each abstract Collect method runs at most once per shared Lazy, on first access. Its
        /// result is then kept and serves every later count and index call.
        /// </summary>
        protected abstract IReadOnlyList<NetAdapter> CollectNetAdapters();

        protected abstract IReadOnlyList<BusAdapter> CollectBusAdapters();

        protected abstract IReadOnlyList<HarnessNetAdapter> CollectHarnessNetAdapters();

        protected abstract IDMObjectsList CollectNetItemAdapters();

        protected abstract IReadOnlyList<SheetSymbolAdapter> CollectSheetSymbolAdapters();

        protected abstract IReadOnlyList<HarnessConnectorAdapter> CollectHarnessConnectorAdapters();

        protected abstract IReadOnlyList<BlanketAdapter> CollectBlanketAdapters();

        protected abstract IReadOnlyList<DifferentialPairAdapter> CollectDifferentialPairAdapters();

        protected abstract IReadOnlyList<ParameterAdapter> CollectParameterAdapters();

        protected abstract IReadOnlyList<TextFrameAdapter> CollectTextFrameAdapters();

        protected abstract IReadOnlyList<NoteAdapter> CollectNoteAdapters();

        /// <summary>
        /// Keeps the first component for each design item id, in DM_Components order. HashSet.Add
        /// returns false for an id already seen, and that is what drops later components with the
        /// same id. Comparison is the default case-sensitive one. Example: ids R1K, R1K, C1U give
        /// two unique components, the first R1K and C1U.
        /// </summary>
        private IReadOnlyList<ComponentAdapter> CollectUniqueComponents()
        {
            var uniqueComponentsLocal = new List<ComponentAdapter>();
            var addedUniqueDesignator = new HashSet<string>();
            foreach (var componentAdapter in UDMUtils.GetObjectAdapters<ComponentAdapter>(this.DM_ComponentCount(), this.DM_Components))
            {
                if (addedUniqueDesignator.Add(componentAdapter.DM_DesignItemID()))
                {
                    uniqueComponentsLocal.Add(componentAdapter);
                }
            }

            return uniqueComponentsLocal;
        }

        /// <summary>
        /// Groups all nets by DM_NetName ignoring case, so VCC and vcc land under one key; every
        /// net that shares a name is kept.
        /// </summary>
        private MultiMapFast<string, NetAdapter> CollectNetNameToNetsMap()
        {
            var map = new MultiMapFast<string, NetAdapter>(StringComparer.OrdinalIgnoreCase);
            foreach (var netAdapter in UDMUtils.GetObjectAdapters<NetAdapter>(this.DM_NetCount(), this.DM_Nets))
            {
                map.Add(netAdapter.DM_NetName(), netAdapter);
            }

            return map;
        }

        /// <summary>
        /// Builds the designator-to-parts map and, in the same pass, fills fullPinNameToPinsMap.
        /// Each pin is stored once per mapped pin designator it reports: a pin of U1 mapped to A1
        /// and B1 goes under U1-A1 and U1-B1. A second run would add every pin again, which the
        /// Lazy wrapper prevents.
        /// </summary>
        private MultiMapFast<string, PartAdapter> CollectPhysicalDesignatorToPartsMapAndInitFullPinNameToPinsMap()
        {
            var map = new MultiMapFast<string, PartAdapter>(StringComparer.OrdinalIgnoreCase);
            foreach (var partAdapter in UDMUtils.GetObjectAdapters<PartAdapter>(this.DM_PartCount(), this.DM_Parts))
            {
                map.Add(partAdapter.DM_PhysicalDesignator(), partAdapter);

                foreach (var pin in UDMUtils.GetObjectAdapters<NetItemPinAdapter>(partAdapter.DM_PinCount(), partAdapter.DM_Pins))
                {
                    var mappedPinDesignators = pin.GetMappedPinDesignators("PCBLIB");
                    foreach (var pinDesignator in mappedPinDesignators)
                    {
                        // The hyphen char in the interpolation gives keys of the form
                        // designator-pin, which is the form GetPinsByFullPadName looks up.
                        this.fullPinNameToPinsMap.Add($"{pin.DM_PhysicalPartDesignator()}{'-'}{pinDesignator}", pin);
                    }
                }
            }

            return map;
        }

        /// <summary>
        /// Walks DM_PinPair up to DM_PinPairsCount. Both return nothing in this class, so the map
        /// stays empty unless a subclass overrides them.
        /// </summary>
        private MultiMapFast<string, PinPairAdapter> CollectPinPairNameToPinPairsMap()
        {
            var map = new MultiMapFast<string, PinPairAdapter>(StringComparer.OrdinalIgnoreCase);
            foreach (var pinPairAdapter in UDMUtils.GetObjectAdapters<PinPairAdapter>(this.DM_PinPairsCount(), this.DM_PinPair))
            {
                map.Add(pinPairAdapter.DM_Name(), pinPairAdapter);
            }

            return map;
        }

        /// <summary>
        /// Same as the pin pair map: DM_xNetsCount is 0 here, so the map is empty unless a subclass
        /// overrides the xNet members.
        /// </summary>
        private MultiMapFast<string, XNetAdapter> CollectxNetNameToxNetsMap()
        {
            var map = new MultiMapFast<string, XNetAdapter>(StringComparer.OrdinalIgnoreCase);
            foreach (var xNetAdapter in UDMUtils.GetObjectAdapters<XNetAdapter>(this.DM_xNetsCount(), this.DM_xNet))
            {
                map.Add(xNetAdapter.DM_Name(), xNetAdapter);
            }

            return map;
        }

        /// <summary>
        /// TryAdd keeps the first part for a unique id and skips later duplicates without throwing;
        /// keys compare case-sensitively.
        /// </summary>
        private IReadOnlyDictionary<string, PartAdapter> CollectUniqueIdToPartMap()
        {
            var dict = new Dictionary<string, PartAdapter>();
            foreach (var partAdapter in UDMUtils.GetObjectAdapters<PartAdapter>(this.DM_PartCount(), this.DM_Parts))
            {
                var uniqueId = partAdapter.DM_UniqueId();
                dict.TryAdd(uniqueId, partAdapter);
            }

            return dict;
        }

        /// <summary>
        /// Same first-wins rule as the part map, written with ContainsKey and Add.
        /// </summary>
        private IReadOnlyDictionary<string, ComponentAdapter> CollectUniqueIdToComponentMap()
        {
            var dict = new Dictionary<string, ComponentAdapter>();
            foreach (var componentAdapter in UDMUtils.GetObjectAdapters<ComponentAdapter>(this.DM_ComponentCount(), this.DM_Components))
            {
                var uniqueId = componentAdapter.DM_UniqueId();
                if (!dict.ContainsKey(uniqueId))
                {
                    dict.Add(uniqueId, componentAdapter);
                }
            }

            return dict;
        }

        /// <summary>
        /// Maps each object handle to every net name it touches. Bus sections are walked first,
        /// then the document's nets, covering net items, removed net items, removed harness entries
        /// and wire lines. A handle reached from several nets therefore collects names from each of
        /// them.
        /// </summary>
        private MultiMapFast<string, string> CollectObjectHandleToNetNamesMap()
        {
            var netNamesForObjectHandlesMap = new MultiMapFast<string, string>();
            // Memo of names per net, so each net's names are worked out once however many objects
            // share that net.
            var netNamesForNetsMap = new MultiMapFast<RT_Workspace.INet, string>();

            // Reads the object's handle and adds each of the net's names that is not already
            // recorded under that handle.
            void AddNetNamesForObject(RT_Workspace.IDMObject dmObject, RT_Workspace.INet net)
            {
                string handle = dmObject.DM_SchHandle();
                foreach (var otherNetName in GetNetNamesForNetsMap(net))
                {
                    // ContainsValue keeps each name once per handle when the same object is
                    // reached through several of the loops below.
                    if (!netNamesForObjectHandlesMap.ContainsValue(handle, otherNetName))
                    {
                        netNamesForObjectHandlesMap.Add(handle, otherNetName);
                    }
                }
            }

            // Returns the memoized names for a net, or derives them. A bus section expands to its
            // prefix plus each index in its range; any other net gives its full name with a
            // leading harness-type qualifier removed. When nothing is derived, nothing is
            // memoized, and the empty result is recomputed next time.
            IEnumerable<string> GetNetNamesForNetsMap(RT_Workspace.INet? net)
            {
                if (net == null)
                {
                    return Array.Empty<string>();
                }

                if (netNamesForNetsMap.TryGetValue(net, out var netNames))
                {
                    return netNames;
                }


                // Both bus kinds loop upward, with the bounds taken from opposite range values;
                // any other bus kind adds nothing. Example: prefix D with a low-value-first range
                // of 0 to 3 gives D0, D1, D2, D3.
                if (net.DM_IsBusSection())
                {
                    if (net.DM_BusKind() == Rt_Util.TBusKind.eBusKindLowValueFirst)
                    {
                        // If value1 exceeds value2 the loop does not run and the section gets no
                        // names.
                        for (int i = net.DM_BusRangeValue1(), end = net.DM_BusRangeValue2(); i <= end; i++)
                        {
                            netNamesForNetsMap.Add(net, net.DM_BusPrefix() + i);
                        }
                    }
                    else if (net.DM_BusKind() == Rt_Util.TBusKind.eBusKindHighValueFirst)
                    {
                        // Here value2 is the start. With value1 7 and value2 4 the loop runs from
                        // 4 up to 7, giving D4 through D7; if value2 exceeds value1, nothing is
                        // added.
                        for (int i = net.DM_BusRangeValue2(), end = net.DM_BusRangeValue1(); i <= end; i++)
                        {
                            netNamesForNetsMap.Add(net, net.DM_BusPrefix() + i);
                        }
                    }
                }
                else
                {
                    // A non-bus net gives at most one name; an empty or null full name gives none.
                    string netName = net.DM_FullNetName();
                    if (!string.IsNullOrEmpty(netName))
                    {
                        // Strips a leading harness type and dot, ignoring case: with harness type
                        // USB, the name usb.DP becomes DP. A name that does not start with that
                        // prefix is kept whole.
                        string harnessType = net.DM_HarnessType();
                        if (!string.IsNullOrEmpty(harnessType) && netName.StartsWithIgnoreCase(harnessType + "."))
                        {
                            netName = netName.Substring(harnessType.Length + 1);
                        }

                        netNamesForNetsMap.Add(net, netName);
                    }
                }

                // Read again so the caller gets the stored collection that was just filled.
                if (netNamesForNetsMap.TryGetValue(net, out netNames))
                {
                    return netNames;
                }

                return Array.Empty<string>();
            }

            // Iterate over busses as buses are not contained in the netmap

            int busesCount = DM_BusCount();
            // Each line of a section is tagged with the names of that section.
            for (int i = 0; i < busesCount; i++)
            {
                RT_Workspace.IBus bus = DM_Buses(i);
                int sectionCount = bus.DM_SectionCount();
                for (int j = 0; j < sectionCount; j++)
                {
                    RT_Workspace.INet net = bus.DM_Sections(j);
                    int lineCount = net.DM_LineCount();
                    for (int k = 0; k < lineCount; k++)
                    {
                        AddNetNamesForObject(net.DM_Lines(k), net);
                    }
                }
            }

            // Iterate over nets

            int netsCount = this.DM_NetCount();
            // For every net, all four kinds of attached objects take that net's names.
            for (int i = 0; i < netsCount; i++)
            {
                RT_Workspace.INet net = this.DM_Nets(i);

                int netItemsCount = net.DM_AllNetItemCount();
                for (int j = 0; j < netItemsCount; j++)
                {
                    AddNetNamesForObject(net.DM_AllNetItems(j), net);
                }

                // Removed items and removed harness entries are included, so their handles still
                // resolve to the net's names.
                int removedNetsCount = net.DM_RemovedNetItemCount();
                for (int j = 0; j < removedNetsCount; j++)
                {
                    AddNetNamesForObject(net.DM_RemovedNetItems(j), net);
                }

                int removedHarnessEntriesCount = net.DM_RemovedHarnessEntryCount();
                for (int j = 0; j < removedHarnessEntriesCount; j++)
                {
                    AddNetNamesForObject(net.DM_RemovedHarnessEntries(j), net);
                }

                int lineCount = net.DM_LineCount();
                for (int j = 0; j < lineCount; j++)
                {
                    AddNetNamesForObject(net.DM_Lines(j), net);
                }
            }

            return netNamesForObjectHandlesMap;
        }

        /// <summary>
        /// Maps each part's schematic handle to its physical designator. Parts that share a handle
        /// collect all of their distinct designators.
        /// </summary>
        private MultiMapFast<string, string> CollectObjectHandleToPartDesignatorsMap()
        {
            var partDesignatorsForObjectHandlesMap = new MultiMapFast<string, string>();

            int componentCount = this.DM_PartCount();
            for (int i = 0; i < componentCount; i++)
            {
                RT_Workspace.IPart part = this.DM_Parts(i);
                string physicalDesignator = part.DM_PhysicalDesignator();

                string handle = part.DM_SchHandle();
                // Skips a designator already recorded for this handle, so a repeated pair is
                // stored once.
                if (!partDesignatorsForObjectHandlesMap.ContainsValue(handle, physicalDesignator))
                {
                    partDesignatorsForObjectHandlesMap.Add(handle, physicalDesignator);
                }
            }

            return partDesignatorsForObjectHandlesMap;
        }

        internal override IDMObjectType ObjectType()
        {
            return IDMObjectType.eDocument;
        }

        /// <summary>
        /// Virtual source of the compiled data used by the occurrence lookups below; by default it
        /// is the project's.
        /// </summary>
        protected virtual CompiledData GetCompiledData()
        {
            return this.Project.CompiledData;
        }

        public IReadOnlyList<NetAdapter> GetNetAdapters()
        {
            return this.netAdapters.Value;
        }

        /// <summary>
        /// Returns harness nets typed as NetAdapter. The covariant IReadOnlyList conversion
        /// compiles because HarnessNetAdapter derives from NetAdapter.
        /// </summary>
        public IReadOnlyList<NetAdapter> GetHarnessNetAdapters()
        {
            return this.harnessNetAdapters.Value;
        }

        /// <summary>
        /// Lets subclasses force the net item list to be collected ahead of a query; reading Value
        /// is enough, and the result is discarded.
        /// </summary>
        protected void InitNetItemsIfNeeded()
        {
            if (!this.netItemAdapters.IsValueCreated)
            {
                _ = this.netItemAdapters.Value;
            }
        }

        /// <summary>
        /// Reading physicalDesignatorToPartsMap runs its factory, which is the only code that fills
        /// fullPinNameToPinsMap.
        /// </summary>
        private void InitFullPinNameToPinsMapIfNeeded()
        {
            if (!this.physicalDesignatorToPartsMap.IsValueCreated)
            {
                _ = this.physicalDesignatorToPartsMap.Value;
            }
        }

        #region RT_Workspace.IDMObject

        /// <summary>
        /// No range check is done here: argIndex must lie between 0 and DM_ParameterCount() minus
        /// one. The first call builds the parameter list.
        /// </summary>
        public override RT_Workspace.IParameter DM_Parameters(int argIndex)
        {
            return this.parameterAdapters.Value[argIndex];
        }

        public override int DM_ParameterCount()
        {
            return this.parameterAdapters.Value.Count;
        }

        public override string DM_LongDescriptorString()
        {
            // DM_PhysicalInstanceName returns null in this class, so only subclasses that override
            // it add an instance name to the descriptor.
            return ObjectsDescriptorsUtils.GetDocumentDescriptor(DM_PhysicalInstanceName(), this.DM_FileName());
        }

        public override RT_Workspace.IDocument DM_OwnerDocument()
        {
            // Documents are top-level objects and have no owning document.
            return null;
        }

        public override string DM_OwnerDocumentName()
        {
            // According to the String Compatibility testing, documents should return their filenames.
            return this.DM_FileName();
        }

        /// <summary>
        /// A parameter whose original owner is a document is evaluated in that document's context:
        /// its schematic, plus the hierarchy path of a physical document or an empty path for any
        /// other document. The list searched is this adapter's own parameters. Other parameters
        /// fall back to the base calculation.
        /// </summary>
        public override string DM_CalculateParameterValue(RT_Workspace.IParameter argParameter)
        {
            if (argParameter.DM_OriginalOwner() is DocumentAdapter documentAdapter)
            {
                HierarchyPath hierarchyPath = documentAdapter is DocumentPhysicalAdapter documentPhysicalAdapter
                                                  ? documentPhysicalAdapter.HierarchyPath
                                                  : Melnotro.Sch.SignalCreator.Project.HierarchyPath.Empty;

                return GetCalculatedParameterValue(
                    argParameter,
                    this.GetObjectId(),
                    this.parameterAdapters.Value,
                    this.Project.ProjectData,
                    documentAdapter.Schematic,
                    hierarchyPath,
                    this.Project.ProjectOptions,
                    this.Project.Annotations,
                    this.Project.OrigProjectProvider);
            }

            return base.DM_CalculateParameterValue(argParameter);
        }

        public override string DM_GetStringParameterValue(string argParameterName)
        {
            // Null when no parameter matches, not an empty string.
            return this.DM_GetParameterByName(argParameterName)?.DM_Value();
        }


        public override RT_Workspace.IParameter DM_GetParameterByName(string argParameterName)
        {
            // Linear scan that returns the first parameter whose name matches ignoring case, or
            // null.
            return this.parameterAdapters.Value.FirstOrDefault(
                p => string.Equals(p.DM_Name(), argParameterName, StringComparison.OrdinalIgnoreCase));
        }

        #endregion RT_Workspace.IDMObject

        #region RT_ClientServerInterface.IServerDocument

        RT_ClientServerInterface.IDXPProject RT_ClientServerInterface.IDXPDocument.DM_Project()
        {
            // The as cast yields null when the host project does not implement the client-server
            // project interface.
            return this.DM_Project() as RT_ClientServerInterface.IDXPProject;
        }

        public virtual bool DM_DocumentIsLoaded()
        {
            return true;
        }

        public virtual bool DM_LoadDocument()
        {
            return true;
        }

        public string DM_DocumentKind()
        {
            return "SCH";
        }

        #endregion RT_ClientServerInterface.IServerDocument

        #region Workspace.IDocument

        /// <summary>
        /// Both 0 and 62 are treated as not final, so either value is recomputed on each call. When
        /// the base index is 62, the object helper is asked for the index of the SCH document kind.
        /// If no helper is available, 62 stays and is retried on the next call.
        /// </summary>
        public override int DM_ImageIndex()
        {
            if (this.imageIndex == 0 || this.imageIndex == 62)
            {
                this.imageIndex = base.DM_ImageIndex();
                if (this.imageIndex == 62)
                {
                    var objectHelper = SchCompilator.Instance?.GetIDMObjectHelper() as IDMObjectHelper;
                    if (objectHelper is object)
                    {
                        this.imageIndex = objectHelper.GetImageIndexFromDocumentKind(this.DM_DocumentKind(), false);
                    }
                }
            }

            return this.imageIndex;
        }

        public bool DM_IsPrimaryImplementationDocument()
        {
            return false;
        }

        public virtual RT_Workspace.IDocument DM_LogicalDocument()
        {
            return null;
        }

        public RT_Workspace.IProject DM_Project()
        {
            // Returns the original host project, not the adapter held in Project.
            return this.Project.OrigProjectProvider.OriginalProject;
        }

        public virtual bool DM_IsPhysicalDocument()
        {
            return false;
        }

        public virtual string DM_PhysicalInstancePath()
        {
            return null;
        }

        public virtual string DM_PhysicalInstanceName()
        {
            return null;
        }

        public virtual string DM_PhysicalRoomName()
        {
            return null;
        }

        public virtual RT_Workspace.IDocument DM_PhysicalDocumentParent()
        {
            return null;
        }

        public virtual int DM_PhysicalDocumentCount()
        {
            return 0;
        }

        public int DM_CurrentInstanceNumber()
        {
            return 0;
        }

        public virtual int DM_ChannelIndex()
        {
            // Uses the no-channel index from project options; subclasses with channels override
            // this.
            return this.Project.ProjectOptions.GetNoChannelIndex();
        }

        public virtual string DM_ChannelPrefix()
        {
            return null;
        }

        public RT_Workspace.TChannelRoomNamingStyle DM_ChannelRoomNamingStyle()
        {
            return this.Project.ProjectOptions.ChannelRoomNamingStyle;
        }

        public virtual RT_Workspace.INetItem DM_Ports(int argIndex)
        {
            // Filters the shared net item list by the port type. The index is meant to be bounded
            // by DM_PortCount, which counts that same type.
            return this.netItemAdapters.Value.Get<NetItemAdapter>(argIndex, IDMObjectType.ePort);
        }

        public virtual RT_Workspace.ICrossSheet DM_CrossSheetConnectors(int argIndex)
        {
            return this.netItemAdapters.Value.Get<NetItemCrossSheetAdapter>(argIndex, IDMObjectType.eCrossSheet);
        }

        public RT_Workspace.IComponent DM_UniqueComponents(int argIndex)
        {
            // Indexes the deduplicated component list, not DM_Components; DM_UniqueComponentCount
            // gives the bound.
            return this.uniqueComponents.Value[argIndex];
        }

        public virtual RT_Workspace.IBus DM_Buses(int argIndex)
        {
            return this.busAdapters.Value[argIndex];
        }

        public RT_Workspace.IPart DM_UniqueParts(int argIndex)
        {
            // Unique parts are not exposed: this always returns null, matching a
            // DM_UniquePartCount of 0.
            return null;
        }

        public virtual RT_Workspace.ISheetSymbol DM_SheetSymbols(int argIndex)
        {
            return this.sheetSymbolAdapters.Value[argIndex];
        }

        public virtual RT_Workspace.INet DM_Nets(int argIndex)
        {
            return this.netAdapters.Value[argIndex];
        }

        public RT_Workspace.ITextFrame DM_TextFrames(int argIndex)
        {
            return this.textFrameAdapters.Value[argIndex];
        }

        public RT_Workspace.INote DM_Notes(int argIndex)
        {
            return this.noteAdapters.Value[argIndex];
        }

        public virtual RT_Workspace.IDifferentialPair DM_DifferentialPairs(int argIndex)
        {
            return this.differentialPairAdapters.Value[argIndex];
        }

        public virtual RT_Workspace.IxSignalClass DM_xSignalClass(int argIndex)
        {
            return null;
        }

        /// <summary>
        /// Null here with a count of 0. The pin pair name map only gets entries when a subclass
        /// overrides both members together.
        /// </summary>
        public virtual RT_Workspace.IPinPair DM_PinPair(int argIndex)
        {
            return null;
        }

        public virtual RT_Workspace.IxNet DM_xNet(int argIndex)
        {
            return null;
        }

        public virtual RT_Workspace.IxNetClass DM_xNetClass(int argIndex)
        {
            return null;
        }

        public RT_Workspace.IVHDLEntity DM_VHDLEntities(int argIndex)
        {
            return null;
        }

        public RT_Workspace.IConstraintGroup DM_ConstraintGroups(int argIndex)
        {
            // Constraint groups are not supported. This call and DM_ConstraintGroupCount both
            // throw, so callers cannot enumerate them.
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_ConstraintGroups), this);
        }

        public virtual int DM_ConstraintManagerDatasCount()
        {
            return 0;
        }

        public virtual RT_Workspace.IConstraintManagerData DM_ConstraintManagerData(int index)
        {
            return null;
        }

        public virtual int DM_PortCount()
        {
            // Counts only port-type items among the collected net items.
            return this.netItemAdapters.Value.Count(IDMObjectType.ePort);
        }

        public virtual int DM_CrossSheetConnectorCount()
        {
            return this.netItemAdapters.Value.Count(IDMObjectType.eCrossSheet);
        }

        public int DM_UniqueComponentCount()
        {
            return this.uniqueComponents.Value.Count;
        }

        public virtual int DM_BusCount()
        {
            return this.busAdapters.Value.Count;
        }

        public int DM_UniquePartCount()
        {
            return 0;
        }

        public virtual int DM_SheetSymbolCount()
        {
            return this.sheetSymbolAdapters.Value.Count;
        }

        public virtual int DM_NetCount()
        {
            return this.netAdapters.Value.Count;
        }

        public int DM_TextFrameCount()
        {
            return this.textFrameAdapters.Value.Count;
        }

        public int DM_NoteCount()
        {
            return this.noteAdapters.Value.Count;
        }

        public virtual int DM_DifferentialPairCount()
        {
            return this.differentialPairAdapters.Value.Count;
        }

        public virtual int DM_xSignalClassesCount()
        {
            return 0;
        }

        public virtual int DM_PinPairsCount()
        {
            return 0;
        }

        public virtual int DM_xNetsCount()
        {
            return 0;
        }

        public virtual int DM_xNetClassesCount()
        {
            return 0;
        }

        public int DM_VHDLEntityCount()
        {
            return 0;
        }

        public int DM_ConstraintGroupCount()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_ConstraintGroupCount), this);
        }

        public string DM_ModelKind()
        {
            return "SCH";
        }

        public virtual void DM_UpdateDateModified()
        {
        }

        public virtual bool DM_Compile()
        {
            // Compiling is not done through this adapter in this class, and the call throws.
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_Compile), this);
        }

        /// <summary>
        /// The abstract members supply file identity, hierarchy links, parts, classes, rules, rooms
        /// and the compile operations. The collectors above read DM_Components, DM_Parts and their
        /// counts from here.
        /// </summary>
        public abstract string DM_FullPath();

        public abstract string DM_FileName();

        public abstract RT_Workspace.IDocument DM_ChildDocuments(int argIndex);

        public abstract RT_Workspace.IDocument DM_ChildDocumentsIgnoreScope(int argIndex);

        public abstract RT_Workspace.IDocument DM_ParentDocuments(int argIndex);

        public abstract RT_Workspace.ISheetSymbol DM_ParentSheetSymbols(int argIndex);

        public abstract RT_Workspace.IComponent DM_Components(int argIndex);

        public abstract RT_Workspace.IPart DM_Parts(int argIndex);

        public abstract RT_Workspace.IPart DM_PartsAnnotate(int argIndex);

        public abstract RT_Workspace.IRule DM_Rules(int argIndex);

        public abstract RT_Workspace.IObjectClass DM_ChannelClasses(int argIndex);

        public abstract RT_Workspace.IComponentClass DM_ComponentClasses(int argIndex);

        public abstract RT_Workspace.IObjectClass DM_NetClasses(int argIndex);

        public abstract RT_Workspace.IObjectClassCluster DM_ClassClusters(int argIndex);

        public abstract RT_Workspace.IRoom DM_Rooms(int argIndex);

        public abstract int DM_ChildDocumentCount();

        public abstract int DM_ChildDocumentCountIgnoreScope();

        public abstract int DM_ParentDocumentCount();

        public abstract int DM_ParentSheetSymbolCount();

        public abstract int DM_ComponentCount();

        public abstract int DM_PartCount();

        public abstract int DM_PartAnnotateCount();

        public abstract int DM_RuleCount();

        public abstract int DM_ChannelClassCount();

        public abstract int DM_ComponentClassCount();

        public abstract int DM_NetClassCount();

        public abstract int DM_ClassClusterCount();

        public abstract int DM_RoomCount();

        public abstract int DM_IndentLevel();

        public abstract bool DM_ScrapCompile(bool argForceCompile);

        public abstract bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions);

        public abstract bool DM_NeedsScrapCompile();

        public abstract bool DM_SpatialAnalysis(
            bool argForce,
            bool argAllowAbort,
            bool argAbortOnMouseMove);

        public abstract bool DM_IsDeviceSheet();

        public abstract RT_Workspace.IReuseBlocks DM_ReuseBlocks();

        /// <summary>
        /// Throws in this class; a subclass must override it to create violations.
        /// </summary>
        public virtual RT_Workspace.IViolation DM_CreateViolation(
            RT_Workspace.TErrorKind argErrorKind,
            string argErrorString)
        {
            throw ExceptionUtils.CreateInvalidOperationException(
                "Not implemented: IDocument.DM_CreateViolation", this);
        }

        #endregion Workspace.IDocument

        #region RT_Workspace.IDocumentPart

        public abstract string DM_DocumentID();

        public bool DM_DocumentIsTextual()
        {
            return false;
        }

        public abstract bool DM_IsDocumentFileLessEditing();

        public virtual RT_Workspace.ISignalManager DM_SignalManager()
        {
            // NOTE: SDX35 (or what is now SignalExplorer) uses the internal object
            // to perform certain functions, so we don't implement
            // DM_SignalManager for schematic for now.
            //
            // Previous schematic returns the signal manger object inside the schematic.
            // This is now a SmartSignalManager wrapper for schematic implementation document,
            // and for physical documents it returns the signal manager implied by
            // the project variant, which may be the same object as the schematic implementation document.
            return null;
        }

        public int DM_SpatialAnalysisForTest()
        {
            return 0;
        }

        public abstract RT_Workspace.IObjectClass DM_DifferentialPairClasses(int argIndex);

        public abstract int DM_DifferentialPairClassCount();

        /// <summary>
        /// The same harness net list that GetHarnessNetAdapters and the harness id map read.
        /// </summary>
        public virtual RT_Workspace.INet DM_HarnessNets(int argIndex)
        {
            return this.harnessNetAdapters.Value[argIndex];
        }

        public virtual int DM_HarnessNetCount()
        {
            return this.harnessNetAdapters.Value.Count;
        }

        public virtual RT_Workspace.ISheetSymbol DM_HarnessConnectors(int argIndex)
        {
            return this.harnessConnectorAdapters.Value[argIndex];
        }

        public virtual int DM_HarnessConnectorCount()
        {
            return this.harnessConnectorAdapters.Value.Count;
        }

        public virtual string DM_GetItemRevisionGUID()
        {
            return null;
        }

        public virtual void DM_SetItemRevisionGUID(string argS)
        {
        }

        public virtual RT_Workspace.IBlanket DM_Blankets(int argIndex)
        {
            return this.blanketAdapters.Value[argIndex];
        }

        public virtual int DM_BlanketCount()
        {
            return this.blanketAdapters.Value.Count;
        }

        public bool DM_GetRequiredCapabilities(RT_Workspace.ICapabilityList argCapabilities)
        {
            // This is required to find out what toolchain is required when downloading to a device.
            var parts = UDMUtils.GetObjects<RT_Workspace.IComponent>(this.DM_ComponentCount(), this.DM_Components);

            // Each component with a configurator name adds Configurator: followed by that name
            // with spaces turned to underscores; My Cfg gives Configurator:My_Cfg. The WB_ASP
            // configurator, matched ignoring case, also adds a fixed toolchain entry. A component
            // with a NEXUS_CORE parameter has its capabilities added by the object helper when one
            // is available. The method returns true in every case.
            foreach (RT_Workspace.IComponent part in parts)
            {
                string configurator = part.DM_ConfiguratorName();
                if (configurator != null)
                {
                    argCapabilities.AddFromString("Configurator:" + configurator.Replace(' ', '_'));

                    if (configurator.Equals("WB_ASP", StringComparison.OrdinalIgnoreCase))
                    {
                        argCapabilities.AddFromString("Toolchain:" + "TASKING CHC".Replace(' ', '_'));
                    }
                }

                if (part.DM_GetParameterByName("NEXUS_CORE") != null)
                {
                    var objectHelper = SchCompilator.Instance?.GetIDMObjectHelper() as IDMObjectHelper;
                    objectHelper?.PartProperties_GetCapabilitiesByDeviceName(part as RT_Workspace.IPartProperties, argCapabilities);
                }
            }

            return true;
        }

        public int DM_FSMStateCount()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMStateCount), this);
        }

        public RT_Workspace.IDM_FSMState DM_FSMState(int argIndex)
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMState), this);
        }

        public int DM_FSMTransitionCount()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMTransitionCount), this);
        }

        public RT_Workspace.IDM_FSMTransition DM_FSMTransition(int argIndex)
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMTransition), this);
        }

        public RT_Workspace.INetItem DM_FSMClockPort()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMClockPort), this);
        }

        public RT_Workspace.INetItem DM_FSMResetPort()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_FSMResetPort), this);
        }

        public bool DM_SmartLoad()
        {
            return true;
        }

        public virtual int DM_SheetSizeX()
        {
            // Fixed default sheet size; subclasses can override this and DM_SheetSizey.
            return 1150;
        }

        public virtual int DM_SheetSizey()
        {
            return 760;
        }

        public virtual RT_Workspace.IDocument DM_PhysicalDocument(int argIndex)
        {
            return null;
        }

        #endregion RT_Workspace.IDocumentPart

        #region RT_Workspace.IDocument2

        public virtual void DM_DocumentLoaded()
        {
        }

        #endregion RT_Workspace.IDocument2

        public RT_ClientServerInterface.IServerDocument DM_ServerDocument()
        {
            // Returns null when no client is registered; otherwise the client resolves the
            // document by this adapter's full path.
            var client = IoCProvider.ResolveOptional<RT_ClientServerInterface.IClient>();
            return client?.GetDocumentByPath(this.DM_FullPath());
        }

        public bool DM_IsRequired()
        {
            return false;
        }

        public virtual bool DM_OpenAndFocusDocument()
        {
            return false;
        }

        public string DM_GetState_DocDisplayName(bool argUseServerDoc2)
        {
            // The display name is the file name whatever the argument.
            return this.DM_FileName();
        }

        public virtual RT_Annotation.IDocumentAnnotationOptions DM_AnnotationOptions()
        {
            throw ExceptionUtils.CreateInvalidOperationException(nameof(this.DM_AnnotationOptions), this);
        }

        /// <summary>
        /// Returns an autogenerated GUID for this document adapter. Adapters created from
        /// another document adapter share its GUID.
        /// </summary>
        public string DM_ObjectRevisionId()
        {
            return this.revisionId.ToString();
        }

        public virtual RT_Workspace.IDocument DM_GetDocumentForECO()
        {
            // Used by Relationship Manager; can look like NetList documents.
            return ECOUtils.CreateDocumentForECO(this);
        }

        public virtual RT_SchConstraintsManager.ISchConstraintsManager DM_GetSchConstraintsManager()
        {
            return null;
        }

        public bool DM_IsVirtualDocument()
        {
            return false;
        }

        public virtual RT_Workspace.IClearancesMatrix DM_ClearancesMatrix()
        {
            return null;
        }

        public virtual RT_Workspace.IClearancesMatrix DM_SameClearancesMatrix()
        {
            return null;
        }

        public RT_CommonInterfaces.IStrings DM_GetNetNamesForObject(string objectHandle)
        {
            // The first call builds the whole handle map. An unknown handle gets the shared empty
            // strings object rather than null.
            if (this.objectHandleToNetNamesMap.Value.TryGetValue(objectHandle, out var netNames))
            {
                return new StringsImpl(netNames);
            }

            return StringsImpl.Empty;
        }

        public RT_CommonInterfaces.IStrings DM_GetPartDesignatorsForObject(string objectHandle)
        {
            // Same pattern as the net names lookup: the map is built on first call, and Empty is
            // returned for unknown handles.
            if (this.objectHandleToPartDesignatorsMap.Value.TryGetValue(objectHandle, out var designators))
            {
                return new StringsImpl(designators);
            }

            return StringsImpl.Empty;
        }

        public virtual int DM_SystemFunctionsCount()
        {
            return 0;
        }

        public virtual RT_Workspace.ISystemFunction DM_SystemFunction(int index)
        {
            return null;
        }

        public virtual int PhysicalDocumentIndex()
        {
            // The base index is 1. DM_PhysicalDocumentIndex forwards here, so overriding this one
            // method changes both.
            return 1;
        }

        private string originalDocumentHash = string.Empty;

        /// <summary>
        /// The hash of the original document this one was compiled from, as the host last set it.
        /// </summary>
        public string DM_GetOriginalDocumentHash() => originalDocumentHash;

        /// <summary>
        /// Null is stored as an empty string, so the getter never returns null.
        /// </summary>
        public void DM_SetOriginalDocumentHash(string argValue) => originalDocumentHash = argValue ?? string.Empty;

        /// <summary>
        /// False whenever Project is not a ProjectAdapter; otherwise the project decides.
        /// </summary>
        public bool DM_NeedsCompile() => Project is ProjectAdapter projectAdapter && projectAdapter.NeedsCompile();

        public int DM_PhysicalDocumentIndex()
        {
            return this.PhysicalDocumentIndex();
        }

        public virtual string PhysicalDocumentNumber()
        {
            return string.Empty;
        }

        public string PhysicalSheetNumber()
        {
            // The ??= operator caches only a non-null value, so while the SheetNumber parameter is
            // absent every call searches the parameters again.
            return this.physicalSheetNumber
                ??= this.DM_GetParameterByName("SheetNumber")?.DM_Value();
        }

        public virtual string PhysicalInstanceUniqueIdPath()
        {
            return string.Empty;
        }

        public IEnumerable<IDDMNet> GetNetsByNetName(string? netName)
        {
            // A null name gives an empty sequence; lookup ignores case.
            if (netName != null && this.netNameToNetsMap.Value.TryGetValue(netName, out var nets))
            {
                return nets;
            }

            return Enumerable.Empty<IDDMNet>();
        }

        /// <summary>
        /// Returns an empty sequence if the physical designator cannot be found in the document.
        /// </summary>
        public IEnumerable<IDDMPart> GetPartsByPhysicalDesignator(string? physicalDesignator)
        {
            // Lookup ignores case. The first call builds the part map and, with it, the full pin
            // name map.
            if (physicalDesignator != null)
            {
                if (this.physicalDesignatorToPartsMap.Value.TryGetValue(physicalDesignator, out var parts))
                {
                    return parts;
                }
            }

            return Enumerable.Empty<IDDMPart>();
        }


        /// <summary>
        /// Returns an empty sequence if the full pin name cannot be resolved in the document.
        /// Pattern is [refdes]-[physicalPinName]
        /// example: 'U1-A1'
        /// Only supports names of pins belonging to the top-level part, excluding repeated parts and harness entries.
        /// </summary>
        public IEnumerable<IDDMPin> GetPinsByFullPadName(string? fullPinName)
        {
            if (fullPinName != null)
            {
                // Needed because the pin map has no Lazy of its own; without this call the map
                // could still be empty and every lookup would miss. Keys ignore case, so u1-a1
                // finds U1-A1.
                this.InitFullPinNameToPinsMapIfNeeded();
                if (this.fullPinNameToPinsMap.TryGetValue(fullPinName, out var pin))
                {
                    return pin;
                }
            }

            return Enumerable.Empty<IDDMPin>();
        }

        public IEnumerable<IDDMPinPair> GetPinPairsByPinPairName(string? pinPairName)
        {
            // Always misses in this class because DM_PinPairsCount is 0; only a subclass that
            // overrides the pin pair members gets matches.
            if (pinPairName != null)
            {
                if (this.pinPairNameToPinPairsMap.Value.TryGetValue(pinPairName, out var pinPairAdapter))
                {
                    return pinPairAdapter;
                }
            }

            return Enumerable.Empty<IDDMPinPair>();
        }

        public IEnumerable<IDDMxNet> GetxNetsByxNetName(string? xNetName)
        {
            // Always misses in this class because DM_xNetsCount is 0; a subclass must override the
            // xNet members.
            if (xNetName != null)
            {
                if (this.xNetNameToxNetsMap.Value.TryGetValue(xNetName, out var xNetAdapter))
                {
                    return xNetAdapter;
                }
            }

            return Enumerable.Empty<IDDMxNet>();
        }

        public bool TryGetPartByUniqueId(string? uniqueId, out IDDMPart part)
        {
            // Unique ids compare case-sensitively; when ids repeat, the first part collected wins.
            if (uniqueId != null && this.uniqueIdToPartMap.Value.TryGetValue(uniqueId, out var actualPart))
            {
                part = actualPart;
                return true;
            }

            part = null;
            return false;
        }

        public bool TryGetComponentByUniqueId(string? uniqueId, out IDDMComponent component)
        {
            // Same rules as the part lookup: case-sensitive ids, and the first component collected
            // wins.
            if (uniqueId != null && this.uniqueIdToComponentMap.Value.TryGetValue(uniqueId, out var actualComponent))
            {
                component = actualComponent;
                return true;
            }

            component = null;
            return false;
        }

        public virtual bool TryGetOrCreateXNetDefinitionByNetName(string? netName, out RT_Workspace.IElectronicsSystemDesignNetImplementation? xNetDefinition)
        {
            // virtual method for XDocumentImplementationAdapter
            xNetDefinition = null;
            return false;
        }

        /// <summary>
        /// Dictionary.Add throws on a repeated Id, so net ids must be unique within netAdapters.
        /// The harness map below has the same rule.
        /// </summary>
        protected virtual IReadOnlyDictionary<Layer3Id, NetAdapter> CollectNetsMap()
        {
            Dictionary<Layer3Id, NetAdapter> map = new();
            foreach (NetAdapter net in this.netAdapters.Value)
            {
                map.Add(net.Id, net);
            }

            return map;
        }

        protected virtual IReadOnlyDictionary<Layer3Id, HarnessNetAdapter> CollectHarnessNetsMap()
        {
            Dictionary<Layer3Id, HarnessNetAdapter> map = new();
            foreach (HarnessNetAdapter net in this.harnessNetAdapters.Value)
            {
                map.Add(net.Id, net);
            }

            return map;
        }

        /// <summary>
        /// Each pair is filed under the Id of its positive net and of its negative net, skipping
        /// any side that is not a NetAdapter. A net shared by two pairs maps to both.
        /// </summary>
        private IReadOnlyMultiMapFast<Layer3Id, DifferentialPairAdapter> CollectNetIdToDifferentialPair()
        {
            MultiMapFast<Layer3Id, DifferentialPairAdapter> map = new();
            foreach (var diffPair in this.differentialPairAdapters.Value)
            {
                if (diffPair.DM_PositiveNet() is NetAdapter posNetAdapter)
                {
                    map.Add(posNetAdapter.Id, diffPair);
                }

                if (diffPair.DM_NegativeNet() is NetAdapter negNetAdapter)
                {
                    map.Add(negNetAdapter.Id, diffPair);
                }
            }

            return map;
        }

        /// <summary>
        /// The cache key is the layer-2 id and the room name only; the second tuple item is passed
        /// to the generator but is not part of the key. A null result is returned without being
        /// cached.
        /// </summary>
        private NetPropertiesAdapter GetOrCreateNetProperties((Layer2Id, TObjectId) objectDetails, string physicalRoomName, Func<(Layer2Id, TObjectId), string, NetPropertiesAdapter?> netPropertiesGenerator)
        {
            NetPropertiesAdapter? result;
            if (this.objectIdAndPhysicalRoomNameToNetProperties == null ||
                !this.objectIdAndPhysicalRoomNameToNetProperties.TryGetValue(
                    (objectDetails.Item1, physicalRoomName), out result))
            {
                result = netPropertiesGenerator(objectDetails, physicalRoomName);
                if (result != null)
                {
                    this.AddNetProperties(objectDetails.Item1, physicalRoomName, result);
                }
            }

            return result;
        }

        /// <summary>
        /// Same pattern, keyed by the layer-2 id alone; room names play no part in directive
        /// properties.
        /// </summary>
        private DirectivePropertiesAdapter GetOrCreateDirectiveProperties((Layer2Id, TObjectId) objectDetails,
            Func<(Layer2Id, TObjectId), DirectivePropertiesAdapter?> directivePropertiesGenerator)
        {
            DirectivePropertiesAdapter? result;
            if (this.objectIdToDirectiveProperties == null ||
                !this.objectIdToDirectiveProperties.TryGetValue(objectDetails.Item1, out result))
            {
                result = directivePropertiesGenerator(objectDetails);
                if (result != null)
                {
                    this.AddDirectiveProperties(objectDetails.Item1, result);
                }
            }

            return result;
        }

        private void AddNetProperties(Layer2Id objectId, string physicalRoomName,
            NetPropertiesAdapter netProperties)
        {
            // Add throws if the key is already present. Callers only add after a failed lookup, so
            // each key is added once.
            this.objectIdAndPhysicalRoomNameToNetProperties ??=
                new Dictionary<(Layer2Id, string), NetPropertiesAdapter>();
            this.objectIdAndPhysicalRoomNameToNetProperties.Add((objectId, physicalRoomName), netProperties);
        }

        private void AddDirectiveProperties(Layer2Id objectId, DirectivePropertiesAdapter directiveProperties)
        {
            this.objectIdToDirectiveProperties ??= new Dictionary<Layer2Id, DirectivePropertiesAdapter>();
            this.objectIdToDirectiveProperties.Add(objectId, directiveProperties);
        }

        /// <summary>
        /// Null when no suitable occurrence exists or its signal has no net adapter; the caller
        /// then skips caching.
        /// </summary>
        private NetPropertiesAdapter? CreateNetProperties(
            (Layer2Id, TObjectId) objectDetails, string physicalRoomName)
        {
            NetAdapter net = this.GetNet(objectDetails, physicalRoomName, out ObjectInfo objectOccurrenceToUse);
            if (objectOccurrenceToUse is null || net is null)
            {
                return null;
            }

            return this.CreateNetPropertiesAdapter(objectOccurrenceToUse, net);
        }
        
        /// <summary>
        /// Builds an adapter even over an empty net sequence, so directive properties are cached
        /// and non-null for every id requested.
        /// </summary>
        private DirectivePropertiesAdapter CreateDirectiveProperties(
            (Layer2Id, TObjectId) objectDetails)
        {
            var netAdapters = this.GetDirectiveNets(objectDetails);
            return this.CreateDirectivePropertiesAdapter(netAdapters);
        }

        /// <summary>
        /// Chooses the occurrence for the room, then maps its global signal id to an adapter.
        /// Occurrences reached through harness entries use the harness net map; all others use the
        /// regular net map. Either lookup yields null when the id is unknown.
        /// </summary>
        private NetAdapter GetNet((Layer2Id, TObjectId) objectDetails, string? physicalRoomName, out ObjectInfo objectOccurrenceToUse)
        {
            objectOccurrenceToUse = this.GetObjectOccurrenceToUse(objectDetails, physicalRoomName);
            if (objectOccurrenceToUse is null)
            {
                return null;
            }

            Layer3Id globalSignalId = objectOccurrenceToUse.GlobalSignal.Id;
            if (objectOccurrenceToUse.HarnessEntriesPath != null)
            {
                // The net adapter for harness entries represents combined harness entries path
                return this.GetHarnessNet(globalSignalId);
            }

            // The net adapter maps with the global signal in some manner
            return this.GetNet(globalSignalId);
        }

        /// <summary>
        /// Returns nets only when the object has a usable occurrence on the default path. Its
        /// layer-2 id, as text, names the directive in compiled data. Wide nets and unknown ids are
        /// filtered out by GetRegularNets.
        /// </summary>
        public IEnumerable<NetAdapter> GetDirectiveNets((Layer2Id, TObjectId) objectDetails)
        {
            if (this.GetObjectOccurrenceToUse(objectDetails, null) is not  null)
            {
                string id = objectDetails.Item1.ToString();
                var collector = this.GetCompiledData().GetObjectsOccurrencesCollector();
                return this.GetRegularNetsOfDirective(id, collector);
            }

            return Array.Empty<NetAdapter>();
        }

        /// <summary>
        /// Picks one occurrence of the object on the hierarchy path chosen for the room, or null.
        /// On that path, harness occurrences count only with an empty harness entries path, and bus
        /// occurrences only with signal index -2. Repeated occurrences keep the lowest repeat
        /// value, and any other occurrence is taken as found.
        /// </summary>
        private ObjectInfo GetObjectOccurrenceToUse((Layer2Id, TObjectId) objectDetails, string physicalRoomName)
        {
            ObjectInfo result = null;
            ObjectsOccurrencesCollector collector = this.GetCompiledData().GetObjectsOccurrencesCollector();
            HierarchyPath pathToLookFor = null;
            // Starts at int.MaxValue so any real repeat value is smaller. Staying at MaxValue also
            // tells the loop that no repeated occurrence has been seen.
            int repeatValueToLookFor = int.MaxValue;
            
            foreach (var objectOccurrence in collector.GetObjectOccurrences(
                         objectDetails.Item1, objectDetails.Item2))
            {
                if (pathToLookFor == null)
                {
                    // Only the first occurrence decides the path. If its schematic is not a
                    // logical document on the project's main path, the loop breaks and null is
                    // returned.
                    if (!(this.Project.GetDocumentByPath(objectOccurrence.Value.GetSchematicFilePath()) is DocumentLogicalAdapter logic)
                        || !this.Project.ProjectStructure.IsSchematicInMainPath(logic.Schematic.Id))
                    {
                        break;
                    }

                    pathToLookFor = this.GetHierarchyPathToLookFor(logic, physicalRoomName);
                }

                if (objectOccurrence.HierarchyPath.Equals(pathToLookFor))
                {
                    if (objectOccurrence.HarnessEntriesPath != null)
                    {
                        // A non-empty harness entries path is never chosen.
                        if (objectOccurrence.HarnessEntriesPath.IsEmpty())
                        {
                            // In this case, the net is in the main path
                            result = objectOccurrence;
                        }
                    }
                    else if (objectOccurrence.BusSignalIndex.HasValue)
                    {
                        // Only this exact bus signal index is accepted; occurrences with other
                        // indexes are passed over.
                        if (objectOccurrence.BusSignalIndex.Value == -2)
                        {
                            result = objectOccurrence;
                        }
                    }
                    else
                    {
                        int? repeatValue = objectOccurrence.RepeatValue;
                        // A repeated occurrence replaces the result only with a strictly lower
                        // repeat value.
                        if (repeatValue.HasValue)
                        {
                            if (repeatValue.Value < repeatValueToLookFor)
                            {
                                repeatValueToLookFor = repeatValue.Value;
                                result = objectOccurrence;
                            }
                        }
                        else
                        {
                            result = objectOccurrence;
                        }
                    }

                    // Stops at the first match unless a repeat value was recorded; after that it
                    // keeps scanning for a smaller one. Example: repeat values 3, 1, 2 on the path
                    // give the occurrence with 1.
                    if (result != null && repeatValueToLookFor == int.MaxValue)
                    {
                        break;
                    }
                }
            }

            return result;
        }

        protected virtual NetPropertiesAdapter CreateNetPropertiesAdapter(ObjectInfo objectOccurrence,
            NetAdapter baseNet)
        {
            return new NetPropertiesAdapter(objectOccurrence, baseNet, this);
        }

        private DirectivePropertiesAdapter CreateDirectivePropertiesAdapter(IEnumerable<NetAdapter> directiveNets)
        {
            return new DirectivePropertiesAdapter(directiveNets, this);
        }

        /// <summary>
        /// With a room name whose physical document exists, that document's path is used; otherwise
        /// the first physical document's path. First() throws if the logical document has no
        /// physical documents.
        /// </summary>
        protected virtual HierarchyPath GetHierarchyPathToLookFor(DocumentLogicalAdapter objectDocument, string physicalRoomName)
        {
            if (physicalRoomName != null)
            {
                var documentPhysicalAdapter = objectDocument.GetDocumentPhysicalAdapter(physicalRoomName);
                if (documentPhysicalAdapter != null)
                {
                    return documentPhysicalAdapter.HierarchyPath;
                }
            }
            
            // If there is no physical document, look for logical document or the first one
            return objectDocument.GetDocumentPhysicalAdapters().First().HierarchyPath;
        }
        
        /// <summary>
        /// Null when no net has this id.
        /// </summary>
        public virtual NetAdapter GetNet(Layer3Id netId)
        {
            this.netsMap.Value.TryGetValue(netId, out var net);
            return net;
        }
        
        public virtual HarnessNetAdapter GetHarnessNet(Layer3Id harnessNetId)
        {
            this.harnessNetsMap.Value.TryGetValue(harnessNetId, out var net);
            return net;
        }

        /// <summary>
        /// The global signal ids attached to the directive in compiled data, turned into regular
        /// net adapters.
        /// </summary>
        public IEnumerable<NetAdapter> GetRegularNetsOfDirective(string directiveId,
            ObjectsOccurrencesCollector objectsOccurrencesCollector)
        {
            var netsIds = objectsOccurrencesCollector.GetDirectiveGlobalSignalsIds(directiveId);
            return this.GetRegularNets(netsIds);
        }

        /// <summary>
        /// Iterator: nothing is looked up until the result is enumerated, and each enumeration
        /// repeats the lookups. Ids without a net, and wide nets, are skipped.
        /// </summary>
        public IEnumerable<NetAdapter> GetRegularNets(IEnumerable<Layer3Id> netsIds)
        {
            foreach (var netId in netsIds)
            {
                var net = this.GetNet(netId);
                if (net != null && net is not WideNetAdapter)
                {
                    yield return net;
                }
            }
        }

        public IReadOnlyList<DifferentialPairAdapter> GetDifferentialPair(Layer3Id netId)
        {
            this.netIdToDifferentialPair.Value.TryGetValue(netId, out var differentialPairs);
            // Returns a new list on each call, so callers can change it without touching the map.
            return differentialPairs.ToList();
        }

        #region RT_CrossSectionProvider.IPropertiesDataModelProvider

        public RT_PropertiesDataModel.INetProperties DM_GetNetProperties(string objectHandle)
        {
            // No room name is passed, so the path falls back to the first physical document's.
            return this.GetNetPropertiesInternal(objectHandle);
        }

        public RT_PropertiesDataModel.INetProperties DM_GetNetPropertiesForSpecificRoom(string objectHandle,
            string physicalRoomName)
        {
            return this.GetNetPropertiesInternal(objectHandle, physicalRoomName);
        }

        private RT_PropertiesDataModel.INetProperties GetNetPropertiesInternal(string objectHandle,
            string physicalRoomName = null)
        {
            // Turns the handle into the (layer-2 id, object id) pair that the occurrence collector
            // and the caches use.
            var objectDetails = this.GetCompiledData().GetObjectsOccurrencesCollector().GetObjectDetails(objectHandle);
            return this.GetOrCreateNetProperties(objectDetails, physicalRoomName, this.CreateNetProperties);
        }
        
        /// <summary>
        /// Resolves the net directly on each call, without going through the property cache.
        /// </summary>
        public RT_Workspace.INet DM_GetNet(string objectHandle)
        {
            var objectDetails = this.GetCompiledData().GetObjectsOccurrencesCollector().GetObjectDetails(objectHandle);
            return this.GetNet(objectDetails, null, out _);
        }
        
        public RT_PropertiesDataModel.IDirectiveProperties DM_GetDirectiveProperties(string objectHandle)
        {
            var objectDetails = this.GetCompiledData().GetObjectsOccurrencesCollector().GetObjectDetails(objectHandle);
            // Directive properties are built once per layer-2 id and then served from the cache.
            return this.GetOrCreateDirectiveProperties(objectDetails, this.CreateDirectiveProperties);
        }

        #endregion
    }
}
