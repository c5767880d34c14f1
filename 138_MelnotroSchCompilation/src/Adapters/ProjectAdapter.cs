/*
 * Exposes a compiled schematic project as adapter objects and answers lookups, validation requests
 * and change notifications for it. The constructor only sets up document adapters, the violations
 * manager and error-level settings; DoCompile runs once to build the flattened document. It gets
 * the component, net, bus, harness, sheet-symbol, blanket and net-item adapters from a
 * UDMModelBuilder and stores them in lookup maps. Until DoCompile runs, every lookup answers from
 * empty collections. Error-level setters raise a flag that the next violation query or
 * messages-manager run passes to the validator and then clears.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Collectors;
using Melnotro.Sch.Compilation.Adapters.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.ElectronicsSystemDesign;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Compilation.Model;
using Melnotro.Sch.Compilation.ModelUtils;
using Melnotro.Sch.Compilation.Validation;
using Melnotro.Sch.Core;
using Melnotro.Sch.Core.Debug;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Core.Interfaces;
using Melnotro.Sch.Core.Model;
using Melnotro.Sch.Core.ProjectUtils;
using Melnotro.Sch.Core.Validation;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Core;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Interfaces.Validation;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.Layer2Base.Validation;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.DataModel.Objects;
using NLog;
using RT_ClientServerInterface;
using RT_SafeInterfaceList;
using RT_Workspace;
using Rt_Schematic;
using Rt_UnifiedDataModel;

namespace Melnotro.Sch.Compilation.Adapters
{
    /// <summary>
    /// Besides the main adapter interface it answers parts and connection links by physical name,
    /// reading CompiledData directly rather than the adapter maps.
    /// </summary>
    public class ProjectAdapter : IProjectAdapter, IGetObjectsByPhysicalName
    {
        private static readonly Logger Logger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Source of all compiled project state; most other properties below simply forward to
        /// members of this object.
        /// </summary>
        public CompiledData CompiledData { get; }
        public ProjectData ProjectData { get; }
        public ProjectStructure ProjectStructure => CompiledData.ProjectStructure;
        public ProjectHierarchies ProjectHierarchies => CompiledData.Hierarchies;
        public Melnotro.Sch.Data.Project.Project.ProjectOptions ProjectOptions => CompiledData.ProjectOptions;
        public Annotations Annotations => CompiledData.Annotations;
        public IOriginalProjectProvider OrigProjectProvider => CompiledData.OrigProjectProvider;

        public int Version { get; set; }
        public IViolationsManager ViolationsManager => violationsManager;
        public ISchematicsCollection Schematics => ProjectData.Schematics;

        /// <summary>
        /// Every adapter collection starts empty so that getters called before DoCompile return
        /// empty results instead of failing; the Collect methods later replace each field wholesale
        /// with the collector's result.
        /// </summary>
        private IReadOnlyList<ComponentAdapter> componentAdapters = Array.Empty<ComponentAdapter>();
        private IReadOnlyDictionary<Layer3Id, ComponentAdapter> componentAdaptersMap = new Dictionary<Layer3Id, ComponentAdapter>();
        private IReadOnlyList<PartAdapter> partAdapters = Array.Empty<PartAdapter>();

        private IReadOnlyDictionary<Layer3Id, NetAdapter> netAdapters = new Dictionary<Layer3Id, NetAdapter>();
        /// <summary>
        /// Per-schematic maps keyed by a hierarchy id (a document id plus its hierarchy path), so
        /// each placed occurrence of a sheet has its own entry.
        /// </summary>
        private IReadOnlyDictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>> schematicHIdToNetsDictionary = new Dictionary<HierarchyObjId, Dictionary<Layer3Id, NetAdapter>>();
        /// <summary>
        /// Maps a global net id to the local nets it groups, and the next field maps the other way;
        /// both are filled from NetAdaptersCollector in CollectNetAdapters.
        /// </summary>
        private IReadOnlyDictionary<Layer3Id, List<NetAdapter>> globalToLocalNetAdapters = new Dictionary<Layer3Id, List<NetAdapter>>();
        private IReadOnlyDictionary<Layer3Id, NetAdapter> localToGlobalNetAdapter = new Dictionary<Layer3Id, NetAdapter>();

        private IReadOnlyList<BusAdapter> busAdapters = Array.Empty<BusAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, List<BusAdapter>> schematicHIdToBusesList = new Dictionary<HierarchyObjId, List<BusAdapter>>();

        private IReadOnlyList<HarnessNetAdapter> harnessNetAdapters = Array.Empty<HarnessNetAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, List<HarnessNetAdapter>> schematicHIdToHarnessNetsList = new Dictionary<HierarchyObjId, List<HarnessNetAdapter>>();

        /// <summary>
        /// Unlike the collections above, these two dictionaries are readonly and are filled in
        /// place, both during DoCompile and later on demand through
        /// TryGetOrCreateXNetDefinitionAdapterByNetAdapterId.
        /// </summary>
        private readonly Dictionary<Layer3Id, XNetDefinitionAdapter> xNetDefinitionAdapters = new Dictionary<Layer3Id, XNetDefinitionAdapter>();
        /// <summary>
        /// Reverse index from each signal (net adapter) id to the XNet definition containing it; if
        /// a signal appears in more than one XNet, the XNet added last wins.
        /// </summary>
        private readonly Dictionary<Layer3Id, XNetDefinitionAdapter> netAdapterIdToXNetDefinitionAdapters = new Dictionary<Layer3Id, XNetDefinitionAdapter>();

        private IReadOnlyDictionary<Layer3Id, NetItemAdapter> netItemAdapters = new Dictionary<Layer3Id, NetItemAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, IDMObjectsList> schematicHIdToNetItemsList = new Dictionary<HierarchyObjId, IDMObjectsList>();
        /// <summary>
        /// Removed net items are kept per schematic separately from current ones; both lookups
        /// share the same empty fallback list.
        /// </summary>
        private IReadOnlyDictionary<HierarchyObjId, IDMObjectsList> schematicHIdToRemovedNetItemsList = new Dictionary<HierarchyObjId, IDMObjectsList>();

        private IReadOnlyDictionary<ChannelHierarchyObjId, SheetSymbolAdapter> sheetSymbolAdapters = new Dictionary<ChannelHierarchyObjId, SheetSymbolAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, List<SheetSymbolAdapter>> schematicHIdToSheetSymbolsList = new Dictionary<HierarchyObjId, List<SheetSymbolAdapter>>();

        private IReadOnlyDictionary<HierarchyObjId, HarnessConnectorAdapter> harnessConnectorAdapters = new Dictionary<HierarchyObjId, HarnessConnectorAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, List<HarnessConnectorAdapter>> schematicHIdToHarnessConnectorsList = new Dictionary<HierarchyObjId, List<HarnessConnectorAdapter>>();

        private IReadOnlyList<BlanketAdapter> blanketAdapters = Array.Empty<BlanketAdapter>();
        private IReadOnlyDictionary<HierarchyObjId, List<BlanketAdapter>> schematicHIdToBlanketsList = new Dictionary<HierarchyObjId, List<BlanketAdapter>>();

        private readonly SchViolationsManager violationsManager;
        /// <summary>
        /// Taken from CompiledData during DoCompile; GetConnectionLinkOccurrences dereferences it,
        /// so that method requires compilation to have run.
        /// </summary>
        private ObjectsOccurrencesCollector objectsOccurrencesCollector;

        /// <summary>
        /// Cached delegate for looking up a net color by net name; only a non-null result is
        /// cached, so a failed lookup is retried on the next call.
        /// </summary>
        private Func<string, uint> netColorsProvider;

        private readonly DocumentAdaptersCollection documents;
        /// <summary>
        /// Set once, at the start of DoCompile; its presence is what IsFlattened, NeedsCompile and
        /// the DoCompile guard test.
        /// </summary>
        private DocumentFlattenedAdapter documentFlattenedAdapter;
        /// <summary>
        /// Stays null unless the compiled data carries a valid electronics-system-design document.
        /// </summary>
        private ElectronicsSystemDesignDocumentAdapter esdDocumentAdapter;

        /// <summary>
        /// Static fallbacks returned when a schematic has no entry; they are shared by every
        /// instance, so callers must not add to them, in particular the mutable IDMObjectsList,
        /// which both net-item getters return.
        /// </summary>
        private static readonly Dictionary<Layer3Id, NetAdapter> EmptyNetsDictionary = new Dictionary<Layer3Id, NetAdapter>();
        private static readonly IReadOnlyList<BusAdapter> EmptyBusesList = Array.Empty<BusAdapter>();
        private static readonly IReadOnlyList<HarnessNetAdapter> EmptyHarnessNetsList = Array.Empty<HarnessNetAdapter>();
        private static readonly IDMObjectsList EmptyNetItemsList = new IDMObjectsList();
        private static readonly IReadOnlyList<SheetSymbolAdapter> EmptySheetSymbolsList = Array.Empty<SheetSymbolAdapter>();
        private static readonly IReadOnlyList<HarnessConnectorAdapter> EmptyHarnessConnectorsList = Array.Empty<HarnessConnectorAdapter>();
        private static readonly IReadOnlyList<BlanketAdapter> EmptyBlanketsList = Array.Empty<BlanketAdapter>();

        /// <summary>
        /// Volatile so that a query from another thread sees DoCompile's start and end flag without
        /// locking.
        /// </summary>
        private volatile bool isInCompilationState;

        private readonly ERCConnectionMatrix ercConnectionMatrix;
        private readonly ErrorReportingOptions errorReportingOptions;
        /// <summary>
        /// Set by the two error-level setters and cleared right after each validator start, so a
        /// change is passed to the validator exactly once.
        /// </summary>
        private bool wereErrorLevelsModified;

        /// <summary>
        /// Null means not yet decided; the first query or forced enablement fixes the value for
        /// this instance.
        /// </summary>
        private bool? isNewConstraintsManagerModeEnabled;

        public ProjectAdapter(CompiledData compiledData)
        {
            this.CompiledData = compiledData ?? throw new ArgumentNullException(nameof(compiledData));
            this.ProjectData = compiledData.Project;

            // The violations manager and document collection receive this adapter as their owner,
            // so they are created here once and never replaced.
            violationsManager = new SchViolationsManager(this);
            documents = new DocumentAdaptersCollection(this.ProjectData, this.ProjectHierarchies, this);

            // Builds this adapter's own matrix and reporting-option objects from the project
            // options; the as casts give null when the options are of another type, and the
            // setters below change these instances.
            ercConnectionMatrix = new ERCConnectionMatrix(CompiledData.ProjectOptions.ERCConnectionMatrix as ERCConnectionMatrix);
            errorReportingOptions = new ErrorReportingOptions(compiledData.ProjectOptions.ErrorReporting as ErrorReportingOptions);
            wereErrorLevelsModified = false;
        }

        /// <summary>
        /// True once DoCompile has begun, even if compilation did not finish.
        /// </summary>
        public bool IsFlattened() => documentFlattenedAdapter != null;

        public IReadOnlyList<PartAdapter> GetPartAdapters() => partAdapters;

        public IReadOnlyList<ComponentAdapter> GetComponentAdapters() => componentAdapters;

        /// <summary>
        /// Returns null for an unknown id or before compilation, as TryGetValue leaves the out
        /// value at default.
        /// </summary>
        public ComponentAdapter GetComponentAdapter(Layer3Id componentAdapterId)
        {
            componentAdaptersMap.TryGetValue(componentAdapterId, out var componentAdapter);
            return componentAdapter;
        }

        public NetAdapter GetNetAdapter(Layer3Id netAdapterId)
        {
            netAdapters.TryGetValue(netAdapterId, out var netAdapter);
            return netAdapter;
        }

        public IEnumerable<NetAdapter> GetNetAdapters() => netAdapters.Values;

        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary() => netAdapters;

        /// <summary>
        /// Returns the shared empty dictionary when the schematic occurrence has no nets, so
        /// callers can iterate without a null check.
        /// </summary>
        public IReadOnlyDictionary<Layer3Id, NetAdapter> GetNetsDictionary(HierarchyObjId schematicHId)
        {
            schematicHIdToNetsDictionary.TryGetValue(schematicHId, out var netsDictionary);
            return netsDictionary ?? EmptyNetsDictionary;
        }

        public IReadOnlyList<BusAdapter> GetBusAdapters() => busAdapters;

        public IReadOnlyList<BusAdapter> GetBusesList(HierarchyObjId schematicHId)
        {
            schematicHIdToBusesList.TryGetValue(schematicHId, out var busList);
            return busList ?? EmptyBusesList;
        }

        public IReadOnlyList<HarnessNetAdapter> GetHarnessNetAdapters() => harnessNetAdapters;

        public IReadOnlyList<HarnessNetAdapter> GetHarnessNetsList(HierarchyObjId schematicHId)
        {
            schematicHIdToHarnessNetsList.TryGetValue(schematicHId, out var harnessNetList);
            return harnessNetList ?? EmptyHarnessNetsList;
        }

        public IEnumerable<NetItemAdapter> GetNetItemAdapters() => netItemAdapters.Values;

        public IDMObjectsList GetNetItemsList(HierarchyObjId schematicHId)
        {
            schematicHIdToNetItemsList.TryGetValue(schematicHId, out var netItemsList);
            return netItemsList ?? EmptyNetItemsList;
        }

        public IDMObjectsList GetRemovedNetItemsList(HierarchyObjId schematicHId)
        {
            schematicHIdToRemovedNetItemsList.TryGetValue(schematicHId, out var removedNetItemsList);
            return removedNetItemsList ?? EmptyNetItemsList;
        }

        public IEnumerable<SheetSymbolAdapter> GetSheetSymbolAdapters() => sheetSymbolAdapters.Values;

        public IReadOnlyList<SheetSymbolAdapter> GetSheetSymbolsList(HierarchyObjId schematicHId)
        {
            schematicHIdToSheetSymbolsList.TryGetValue(schematicHId, out var sheetSymbolsList);
            return sheetSymbolsList ?? EmptySheetSymbolsList;
        }

        public IEnumerable<HarnessConnectorAdapter> GetHarnessConnectorAdapters() => harnessConnectorAdapters.Values;

        public IReadOnlyList<HarnessConnectorAdapter> GetHarnessConnectorsList(HierarchyObjId schematicHId)
        {
            schematicHIdToHarnessConnectorsList.TryGetValue(schematicHId, out var harnessConnectorsList);
            return harnessConnectorsList ?? EmptyHarnessConnectorsList;
        }

        public IReadOnlyList<BlanketAdapter> GetBlanketAdapters() => blanketAdapters;

        public IReadOnlyList<BlanketAdapter> GetBlanketsList(HierarchyObjId schematicHId)
        {
            schematicHIdToBlanketsList.TryGetValue(schematicHId, out var blanketsList);
            return blanketsList ?? EmptyBlanketsList;
        }

        /// <summary>
        /// Reads only the cache; unlike the method below it never creates a definition.
        /// </summary>
        public XNetDefinitionAdapter GetXNetDefinitionAdapter(Layer3Id xNetDefinitionAdapterId) => xNetDefinitionAdapters.TryGetValue(xNetDefinitionAdapterId, out var xNetDefinitionAdapter) ? xNetDefinitionAdapter : null;

        /// <summary>
        /// Looks the net id up in the reverse index first; only on a miss does it ask CompiledData
        /// for the XNet containing that signal and build an adapter, which is also registered for
        /// every signal of that XNet. Returns false with a null out value when neither source knows
        /// the id.
        /// </summary>
        public bool TryGetOrCreateXNetDefinitionAdapterByNetAdapterId(Layer3Id netAdapterId, DocumentFlattenedAdapter docFlattenedAdapter, out XNetDefinitionAdapter xNetDefinitionAdapter)
        {
            if (!netAdapterIdToXNetDefinitionAdapters.TryGetValue(netAdapterId, out xNetDefinitionAdapter) &&
               CompiledData.TryGetOrCreateXNetBySignalId(netAdapterId, out XNetInfo netInfo))
            {
                xNetDefinitionAdapter = CreateAndAddToCollectionsXNetDefinitionAdapter(netInfo, docFlattenedAdapter);
            }

            return xNetDefinitionAdapter != null;
        }

        /// <summary>
        /// Empty when no design document was compiled, so callers need no null check.
        /// </summary>
        public IEnumerable<ElectronicsSystemDesignInterfaceAdapter> GetInterfaceAdapters() => esdDocumentAdapter?.InterfaceAdapters ?? Enumerable.Empty<ElectronicsSystemDesignInterfaceAdapter>();

        public DocumentLogicalAdapter GetDocumentLogicalAdapter(Layer2Id docLogicalAdapterId)
        {
            documents.DocumentsLogical.TryGetValue(docLogicalAdapterId, out var docLogicalAdapter);
            return docLogicalAdapter;
        }

        public DocumentLogicalAdapter GetDocumentLogicalAdapter(string docLogicalAdapterPath)
        {
            documents.TryGetDocumentLogicalByPath(docLogicalAdapterPath, out var docLogicalAdapter);
            return docLogicalAdapter;
        }

        public DocumentLogicalAdapter GetDocumentLogicalAdapterByUniqueId(string docLogicalAdapterUniqueId)
        {
            documents.TryGetDocumentLogicalByUniqueId(docLogicalAdapterUniqueId, out var docLogicalAdapter);
            return docLogicalAdapter;
        }

        /// <summary>
        /// Copies the values into a new list on each call, so the result is a snapshot that later
        /// changes to the collection do not affect.
        /// </summary>
        public IReadOnlyList<DocumentLogicalAdapter> GetDocumentLogicalAdapters()
        {
            return documents.DocumentsLogical.Values.ToList();
        }

        /// <summary>
        /// Combines the document id and hierarchy path into the same key type the physical
        /// documents are stored under.
        /// </summary>
        public DocumentPhysicalAdapter GetDocumentPhysicalAdapter(Layer2Id docPhysicalAdapterId, HierarchyPath docPhysicalAdapterHierarchyPath)
        {
            var docPhysicalAdapterHId = new HierarchyObjId(docPhysicalAdapterId, docPhysicalAdapterHierarchyPath);
            return GetDocumentPhysicalAdapter(docPhysicalAdapterHId);
        }

        public DocumentPhysicalAdapter GetDocumentPhysicalAdapter(HierarchyObjId docPhysicalAdapterHId)
        {
            documents.TryGetDocumentPhysical(docPhysicalAdapterHId, out var docPhysicalAdapter);
            return docPhysicalAdapter;
        }

        /// <summary>
        /// Resolves through the logical document first and then picks its physical instance by room
        /// name; null if the path is unknown.
        /// </summary>
        public DocumentPhysicalAdapter GetDocumentPhysicalAdapter(string docPhysicalAdapterPath, string docPhysicalAdapterPhysicalRoomName)
        {
            documents.TryGetDocumentLogicalByPath(docPhysicalAdapterPath, out var docLogicalAdapter);
            return docLogicalAdapter?.GetDocumentPhysicalAdapter(docPhysicalAdapterPhysicalRoomName);
        }

        public ElectronicsSystemDesignDocumentAdapter GetElectronicsSystemDesignDocumentAdapter() => esdDocumentAdapter;

        public IReadOnlyList<DocumentPhysicalAdapter> GetDocumentPhysicalAdapters()
        {
            return documents.DocumentsPhysical;
        }

        /// <summary>
        /// Builds the flattened model once per adapter; later calls return at once because the
        /// flattened document is already set.
        /// </summary>
        public void DoCompile()
        {
            if (documentFlattenedAdapter != null) return;

            // Raised for the whole build so IsInCompilationState reports true meanwhile; the
            // finally block lowers it and ends the progress report even when a step throws.
            isInCompilationState = true;
            try
            {
                DebugAdapter.Instance.Access?.ProgressStart(ProgressType.eUdm);

                // Assigned before the builder runs because the builder takes it as the document
                // that the built objects belong to.
                documentFlattenedAdapter = new DocumentFlattenedAdapter(Layer3Id.Create(), this);

                // The builder receives a delegate to GetDocumentPhysicalAdapter so it can resolve
                // physical documents through this adapter's collection.
                var modelBuilder = new UDMModelBuilder(this, CompiledData, documentFlattenedAdapter, GetDocumentPhysicalAdapter);
                modelBuilder.Build();

                // Copies the results out of the builder's collectors into this adapter's fields;
                // net adapters must be in place before the XNet step, whose adapters read
                // netAdapters when their signal list is enumerated.
                CollectSheetSymbolAdapters(modelBuilder.SheetSymbolAdaptersCollector);
                CollectHarnessConnectorAdapters(modelBuilder.HarnessConnectorAdaptersCollector);
                CollectComponentAdapters(modelBuilder.ComponentAdaptersCollector);
                CollectNetItemAdapters(modelBuilder.NetItemAdaptersCollector);
                CollectNetAdapters(modelBuilder.NetAdaptersCollector);
                CollectBlanketAdapters(modelBuilder.BlanketAdaptersCollector);
                // Creates a definition adapter for every XNet CompiledData reports and fills both
                // XNet dictionaries.
                CollectXNetDefinitionAdapters(documentFlattenedAdapter);

                objectsOccurrencesCollector = CompiledData.GetObjectsOccurrencesCollector();

                // The active document comes from an optional extension service; when none is
                // registered an empty path is passed.
                documents.CompileActiveDocument(IoCProvider.Resolve<ISchDynamicCompilatorExt>()?.GetActiveDocument() ?? string.Empty);

                // The design document is compiled last and only when its data is valid; otherwise
                // esdDocumentAdapter stays null.
                var esdCompiledData = CompiledData.EsdCompiledData;
                if (esdCompiledData.IsValid)
                {
                    esdDocumentAdapter = new ElectronicsSystemDesignDocumentAdapter(esdCompiledData.EsdDocument, this);
                    var esdModelBuilder = new ElectronicsSystemDesignUDMModelBuilder(esdCompiledData, esdDocumentAdapter);
                    esdModelBuilder.Build();
                }
            }
            finally
            {
                isInCompilationState = false;
                DebugAdapter.Instance.Access?.ProgressEnd(ProgressType.eUdm);
            }
        }

        private void CollectSheetSymbolAdapters(SheetSymbolAdaptersCollector sheetSymbolAdaptersCollector)
        {
            sheetSymbolAdapters = sheetSymbolAdaptersCollector.GetSheetSymbolAdapters();
            schematicHIdToSheetSymbolsList = sheetSymbolAdaptersCollector.GetSchematicHIdToSheetSymbolsList();
        }

        private void CollectHarnessConnectorAdapters(HarnessConnectorAdaptersCollector harnessConnectorAdaptersCollector)
        {
            harnessConnectorAdapters = harnessConnectorAdaptersCollector.GetHarnessConnectorAdapters();
            schematicHIdToHarnessConnectorsList = harnessConnectorAdaptersCollector.GetSchematicHIdToHarnessConnectorsList();
        }

        private void CollectComponentAdapters(ComponentAdaptersCollector componentAdaptersCollector)
        {
            componentAdapters = componentAdaptersCollector.GetComponentAdapters();
            componentAdaptersMap = componentAdaptersCollector.GetComponentAdaptersMap();
            partAdapters = componentAdaptersCollector.GetPartAdapters();
        }

        private void CollectNetItemAdapters(NetItemAdaptersCollector netItemAdaptersCollector)
        {
            netItemAdapters = netItemAdaptersCollector.GetNetItemAdapters();
            schematicHIdToNetItemsList = netItemAdaptersCollector.GetSchematicHIdToNetItemsList();
            schematicHIdToRemovedNetItemsList = netItemAdaptersCollector.GetSchematicHIdToRemovedNetItemsList();
        }

        /// <summary>
        /// Net, bus and harness-net results all come from the same collector, together with the
        /// global and local net mappings.
        /// </summary>
        private void CollectNetAdapters(NetAdaptersCollector netAdaptersCollector)
        {
            netAdapters = netAdaptersCollector.GetNetAdapters();
            schematicHIdToNetsDictionary = netAdaptersCollector.GetSchematicHIdToNetsDictionary();
            globalToLocalNetAdapters = netAdaptersCollector.GetGlobalToLocalNetAdapters();
            localToGlobalNetAdapter = netAdaptersCollector.GetLocalToGlobalNetAdapter();

            busAdapters = netAdaptersCollector.GetBusAdapters();
            schematicHIdToBusesList = netAdaptersCollector.GetSchematicHIdToBusesList();

            harnessNetAdapters = netAdaptersCollector.GetHarnessNetAdapters();
            schematicHIdToHarnessNetsList = netAdaptersCollector.GetSchematicHIdToHarnessNetsList();
        }

        private void CollectBlanketAdapters(BlanketAdaptersCollector blanketAdaptersCollector)
        {
            blanketAdapters = blanketAdaptersCollector.GetBlanketAdapters();
            schematicHIdToBlanketsList = blanketAdaptersCollector.GetSchematicHIdToBlanketsList();
        }

        private void CollectXNetDefinitionAdapters(DocumentFlattenedAdapter docFlattenedAdapter)
        {
            foreach (var net in CompiledData.GetXNets())
            {
                CreateAndAddToCollectionsXNetDefinitionAdapter(net, docFlattenedAdapter);
            }
        }

        /// <summary>
        /// Builds one XNet definition adapter, stores it by XNet id, and points each of the XNet's
        /// signal ids at it; an existing entry with the same key is overwritten.
        /// </summary>
        private XNetDefinitionAdapter CreateAndAddToCollectionsXNetDefinitionAdapter(XNetInfo xNet, DocumentFlattenedAdapter docFlattenedAdapter)
        {
            var xNetDefinitionAdapter = new XNetDefinitionAdapter(xNet, docFlattenedAdapter, GetSignalsAdapters());
            xNetDefinitionAdapters[xNet.Id] = xNetDefinitionAdapter;

            foreach (var signal in xNet.Signals)
            {
                netAdapterIdToXNetDefinitionAdapters[signal.Id] = xNetDefinitionAdapter;
            }

            return xNetDefinitionAdapter;

            // Lazy iterator: it reads netAdapters when enumerated, not when the adapter is
            // created, and silently skips signals with no net adapter, so an XNet with three
            // signals of which one is unknown yields two nets.
            IEnumerable<NetAdapter> GetSignalsAdapters()
            {
                foreach (var signal in xNet.Signals)
                {
                    if (netAdapters.TryGetValue(signal.Id, out var netAdapter))
                    {
                        yield return netAdapter;
                    }
                }
            }
        }

        /// <summary>
        /// Publishes the compiled model to the change notifier and, when a comparison result is
        /// given, also the component-level differences; does nothing before compilation.
        /// </summary>
        public void NotificationProcess(ComparisonResult result = null)
        {
            if (documentFlattenedAdapter == null)
                return;

            string schematicPath = ProjectData.ProjectFilePath;

            var notifier = IoCProvider.Resolve<IUDMModelChangeNotifier>();

            // The full-model notification is always sent, with or without a comparison result.
            notifier.Notify(schematicPath, ProjectData.Version, documentFlattenedAdapter, ViolationsManager);

            if (result != null)
            {
                var addedComponents = new List<IDMObject>();
                var updatedComponents = new List<IDMObject>();
                var removedComponents = new List<IntPtr>();

                // Added and updated ids are mapped to current component adapters; ids with no
                // adapter are dropped, so two added ids of which one is unmapped report A: 1.
                foreach (var id in result.AddedPartsOccurrencesIds)
                {
                    if (componentAdaptersMap.TryGetValue(id, out var componentAdapter))
                    {
                        addedComponents.Add(componentAdapter);
                    }
                }
                foreach (var id in result.UpdatedPartsOccurrencesIds)
                {
                    if (componentAdaptersMap.TryGetValue(id, out var componentAdapter))
                    {
                        updatedComponents.Add(componentAdapter);
                    }
                }
                // Removed components no longer have adapters, so each is sent as an IntPtr built
                // from the id's hash code.
                foreach (var id in result.RemovedPartsOccurrencesIds)
                {
                    removedComponents.Add(new IntPtr(id.GetHashCode()));
                }

                if (Logger.IsInfoEnabled)
                {
                    Logger.Info("(V{3}) Notify UDM changes, A: {0} / U: {1} / R: {2}", addedComponents.Count, updatedComponents.Count, removedComponents.Count,
                        ProjectData.Version);
                }

                // The difference notification is skipped when all three lists are empty.
                if (addedComponents.Count > 0 || updatedComponents.Count > 0 || removedComponents.Count > 0)
                {
                    notifier.Notify(schematicPath, ProjectData.Version, addedComponents, updatedComponents, removedComponents);
                }
            }
        }

        public bool GetReportSuppressedErrorsInMessages()
        {
            return ProjectOptions.ReportSuppressedErrorsInMessages;
        }

        /// <summary>
        /// Null when there is no original project.
        /// </summary>
        public IUnifiedDataModel GetDataModel()
        {
            return OrigProjectProvider.OriginalProject?.DM_DataModel();
        }

        public bool IsOneOfHierarchicalScopes()
        {
            return ProjectUtils.IsOneOfHierarchicalScopes(CompiledData.HierarchyMode);
        }

        /// <summary>
        /// No bounds check here; the index goes straight to the physical document list.
        /// </summary>
        public IDocument GetPhysicalDocument(int index)
        {
            Logger.Trace("(V{1}) ProjectAdapter.GetPhysicalDocument (Index:{0})", index, ProjectData.Version);
            return documents.DocumentsPhysical[index];
        }

        public int GetPhysicalDocumentsCount()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetPhysicalDocumentsCount", ProjectData.Version);
            return documents.DocumentsPhysical.Count;
        }

        public IDocument GetTopLevelLogicalDocument()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetTopLevelLogicalDocument", ProjectData.Version);
            // Uses the top schematic's file path; when the schematic is not found, a null path is
            // passed to the lookup.
            documents.TryGetDocumentLogicalByPath(Schematics.Get(ProjectStructure.TopSchematicId)?.GetFilePath(), out var logicalDocument);
            return logicalDocument;
        }

        public IDocument GetTopLevelPhysicalDocument()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetTopLevelPhysicalDocument", ProjectData.Version);
            // The top schematic with an empty hierarchy path identifies the root occurrence among
            // physical documents.
            var topPhysicalDocumentHId = new HierarchyObjId(ProjectStructure.TopSchematicId, HierarchyPath.Empty);
            documents.TryGetDocumentPhysical(topPhysicalDocumentHId, out var physicalDocument);
            return physicalDocument;
        }

        public IDocument GetDocumentFlattened()
        {
            Logger.Trace("(V{1}) ProjectAdapter.GetDocumentFlattened {0}", documentFlattenedAdapter != null, ProjectData.Version);
            return documentFlattenedAdapter;
        }

        /// <summary>
        /// Starts validation if needed before counting, so the count reflects the current error
        /// levels.
        /// </summary>
        public int GetViolationsCount()
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetViolationsCount", ProjectData.Version);

            // Passes whether error levels changed since the last start, then clears the flag so
            // the same change is not reported again.
            IoCProvider.Resolve<IProjectValidator>().StartIfNeeded(ProjectData, errorReportingOptions, ercConnectionMatrix, wereErrorLevelsModified, CompiledData, this.ViolationsManager);
            wereErrorLevelsModified = false;

            return this.ViolationsManager.GetViolations().Count;
        }

        public IViolation GetViolation(int index)
        {
            Logger.Trace("(V{0}) ProjectAdapter.GetViolation (Index:{1})", ProjectData.Version, index);

            IoCProvider.Resolve<IProjectValidator>().StartIfNeeded(ProjectData, errorReportingOptions, ercConnectionMatrix, wereErrorLevelsModified, CompiledData, this.ViolationsManager);
            wereErrorLevelsModified = false;

            return this.ViolationsManager.GetViolation(index);
        }

        /// <summary>
        /// Only logs; no violations are removed.
        /// </summary>
        public void ClearViolations()
        {
            Logger.Trace("(V{0}) ProjectAdapter.ClearViolations", ProjectData.Version);
        }

        public IDocument GetDocumentByPath(string documentPath)
        {
            return GetRealOrPlaceholderDocumentByPath(documentPath);
        }

        /// <summary>
        /// Returns the known logical document for the path; for an unknown path it returns the
        /// design document only on a case-insensitive full-path match, and otherwise builds a
        /// placeholder document.
        /// </summary>
        private IDocument GetRealOrPlaceholderDocumentByPath(string documentPath)
        {
            documents.TryGetDocumentLogicalByPath(documentPath, out var docLogicalAdapter);
            if (docLogicalAdapter == null)
            {
                if (documentPath.IsElectronicsSystemDesignDocument())
                {
                    // Any other design-document path gives null rather than a placeholder.
                    return documentPath.EqualsIgnoreCase(esdDocumentAdapter?.DM_FullPath()) ? esdDocumentAdapter : null;
                }

                // The null check comes after the design-document test, so from here on a null path
                // is treated as an empty one.
                documentPath = documentPath ?? string.Empty;
                if (Logger.IsDebugEnabled)
                {
                    Logger.Debug($"(V{ProjectData.Version}) Try to get missing document: {documentPath} from project: {ProjectData.ProjectFilePath}");
                }

                // The placeholder gets fresh ids and is not stored in the document collection, so
                // repeated calls with the same path return distinct objects.
                var daDesignObject = new SchematicDataPlaceholder(Layer2Id.Create(), new SchDataSheet(null, TObjectId.eSheet), null, documentPath);
                daDesignObject.SetOwner(ProjectData);

                // Carries over the device-sheet setting when the project options list this path.
                if (ProjectOptions.DocumentsOptions.TryGet(documentPath, out var documentProjectOptions))
                {
                    daDesignObject.IsDeviceSheet = documentProjectOptions.IsDeviceSheet;
                }

                return new DocumentLogicalAdapter(Layer3Id.Create(), this, daDesignObject);
            }

            return docLogicalAdapter;
        }

        /// <summary>
        /// Runs the pending and long-running validators, then replaces the workspace message list
        /// with the current violations.
        /// </summary>
        public void PopulateMessagesManager(bool showMessagePanel)
        {
            IProjectValidator validator = IoCProvider.Resolve<IProjectValidator>();
            validator.StartIfNeeded(ProjectData, errorReportingOptions, ercConnectionMatrix, wereErrorLevelsModified, CompiledData, this.ViolationsManager);
            wereErrorLevelsModified = false;

            // Runs after StartIfNeeded, which has already consumed the error-level flag.
            validator.StartLongRunning(ProjectData, errorReportingOptions, ercConnectionMatrix, CompiledData, this.ViolationsManager);

            int addedErrors = 0;
            // With no workspace registered, validation still runs but no messages are written and
            // the log reports 0.
            if (IoCProvider.ResolveOptional<IWorkspace>() is { } workspace)
            {
                // The using declaration disposes the wrapper when the if block ends, after both
                // message calls.
                using var messagesManagerSafe = new ComWrapperExt<IDXPMessagesManager>(workspace.DM_MessagesManager(), workspace, false);
                // Existing messages are cleared first, so repeated calls do not stack duplicates
                // from earlier runs.
                ViolationsManager.ClearMessagesManager(messagesManagerSafe.Value);
                addedErrors = this.ViolationsManager.PopulateMessagesManager(messagesManagerSafe.Value, showMessagePanel);
            }

            Logger.Info("(V{1}) ProjectAdapter.PopulateMessagesManager ({0})", addedErrors, ProjectData.Version);
        }

        public IDocument GetScrapDocument(string documentPath)
        {
            Logger.Trace("(V{1}) ProjectAdapter.GetScrapDocument (DocumentPath:{0})", documentPath, ProjectData.Version);
            return GetRealOrPlaceholderDocumentByPath(documentPath);
        }

        public TFlattenMode GetHierarchyModeForCompile()
        {
            var result = CompiledData.HierarchyMode;

            Logger.Trace("(V{1}) ProjectAdapter.GetHierarchyModeForCompile: {0}", result, ProjectData.Version);
            return result;
        }

        public bool IsInCompilationState()
        {
            Logger.Trace("(V{1}) ProjectAdapter.IsInCompilationState: {0}", isInCompilationState, ProjectData.Version);
            return isInCompilationState;
        }

        /// <summary>
        /// True until DoCompile has set the flattened document.
        /// </summary>
        public bool NeedsCompile()
        {
            Logger.Trace("(V{1}) ProjectAdapter.NeedsCompile: {0}", documentFlattenedAdapter == null, ProjectData.Version);
            return documentFlattenedAdapter == null;
        }

        public IDocument GetDocumentByDocumentId(string documentId)
        {
            Logger.Trace("(V{1}) ProjectAdapter.GetDocumentByDocumentId (DocumentId:{0})", documentId, ProjectData.Version);
            documents.TryGetDocumentLogicalByUniqueId(documentId, out var documentLogical);
            return documentLogical;
        }

        /// <summary>
        /// Collects the names of nets connected to the given net and assigns one color to all of
        /// them; a net that is not a NetAdapter is passed on as null.
        /// </summary>
        public void SetConnectedNetsColor(INet net, uint color)
        {
            Logger.Trace("(V{1}) ProjectAdapter.SetConnectedNetsColor (Net, Color:{0})", color, ProjectData.Version);

            var utils = new NetColorUtils(this);
            utils.CollectNetNamesForNetColor(net as NetAdapter);
            utils.AssignNetColorToNetNames(color);
        }

        /// <summary>
        /// Gathers names from every net in the list into one collector before assigning the color
        /// once.
        /// </summary>
        public void SetConnectedNetsColor(ISafeInterfaceList nets, uint color)
        {
            Logger.Trace("(V{1}) ProjectAdapter.SetConnectedNetsColor (Nets, Color:{0})", color, ProjectData.Version);

            var utils = new NetColorUtils(this);
            int numOfNets = nets.GetCount_ISafeInterfaceList();
            for (int i = 0; i < numOfNets; i++)
            {
                utils.CollectNetNamesForNetColor(nets.Get_ISafeInterfaceList(i) as NetAdapter);
            }
            utils.AssignNetColorToNetNames(color);
        }

        /// <summary>
        /// False when the id is not a global net or before compilation.
        /// </summary>
        public bool TryGetLocalNets(Layer3Id globalNetAdapterId, out List<NetAdapter> localNetAdapters) =>
            globalToLocalNetAdapters.TryGetValue(globalNetAdapterId, out localNetAdapters);

        public bool TryGetGlobalNet(Layer3Id localNetAdapterId, out NetAdapter globalNetAdapter) =>
            localToGlobalNetAdapter.TryGetValue(localNetAdapterId, out globalNetAdapter);

        /// <summary>
        /// Requires DoCompile to have run, since the occurrences collector is null before it.
        /// </summary>
        public IEnumerable<ObjectInfo> GetConnectionLinkOccurrences(Layer2Id connectionLinkId) => objectsOccurrencesCollector.GetConnectionLinkOccurrences(connectionLinkId);

        /// <summary>
        /// Lazily binds to the DDM project's color lookup; stays null if the compilator instance or
        /// project is unavailable.
        /// </summary>
        public Func<string, uint> GetNetColorsProvider()
        {
            if (netColorsProvider == null)
            {
                var ddmProject = Melnotro.Sch.Compilation.Compiler.SchCompilator.Instance?.GetDDMProject(ProjectData.ProjectFilePath);
                if (ddmProject != null)
                {
                    netColorsProvider = ddmProject.GetNetColorByName;
                }
            }
            return netColorsProvider;
        }

        public IDocument GetDocumentByName(string documentName)
        {
            Logger.Trace("(V{1}) ProjectAdapter.GetDocumentByName (DocumentName:{0})", documentName, ProjectData.Version);
            documents.TryGetDocumentLogicalByName(documentName, out var documentLogical);
            return documentLogical;
        }

        /// <summary>
        /// Changes the level for one error kind and marks levels as modified so the next validator
        /// start sees it.
        /// </summary>
        public void SetErrorLevels(TErrorKind errorKind, TErrorLevel errorLevel)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("(V{2}) ProjectAdapter.SetErrorLevels (ErrorKind:{0}, ErrorLevel:{1})", errorKind, errorLevel, ProjectData.Version);
            }

            errorReportingOptions.SetErrorLevel(errorKind, errorLevel);
            wereErrorLevelsModified = true;
        }

        /// <summary>
        /// Changes one cell of the connection matrix, marking levels as modified the same way as
        /// SetErrorLevels.
        /// </summary>
        public void SetErrorLevelsForConnections(TConnectionCode row, TConnectionCode column, TErrorLevel errorLevel)
        {
            if (Logger.IsTraceEnabled)
            {
                Logger.Trace("(V{3}) ProjectAdapter.SetErrorLevelsForConnections (Row:{0}, Column:{1}, ErrorLevel:{2})", row, column, errorLevel, ProjectData.Version);
            }

            ercConnectionMatrix.SetErrorLevel(row, column, errorLevel);
            wereErrorLevelsModified = true;
        }

        /// <summary>
        /// Runs the on-demand validator if one is registered; unlike the queries above it ignores
        /// the error-level flag.
        /// </summary>
        public void Validate()
        {
            Logger.Trace("(V{0}) ProjectAdapter.Validate", ProjectData.Version);

            IoCProvider.ResolveOptional<IProjectValidatorOnDemand>()?.Start(ProjectData, errorReportingOptions, ercConnectionMatrix, CompiledData, this.ViolationsManager);
        }

        /// <summary>
        /// Reads the setting from the original project on first call and caches it; false when
        /// there is no original project or it does not expose project properties.
        /// </summary>
        public bool IsNewConstraintsManagerModeEnabled()
        {
            isNewConstraintsManagerModeEnabled ??= (OrigProjectProvider.OriginalProject as IProjectProperties)?.DM_ConstraintManagerFlow() ?? false;

            return isNewConstraintsManagerModeEnabled.Value;
        }

        /// <summary>
        /// Has effect only before the mode has been decided; once read or forced, the value stays
        /// as it is.
        /// </summary>
        public void ForceNewConstraintsManagerModeEnablementIfPossible()
        {
            if (!isNewConstraintsManagerModeEnabled.HasValue)
            {
                isNewConstraintsManagerModeEnabled = true;
            }
        }

        /// <summary>
        /// Flattens the sub-parts of every part under the name, so two parts with three and two
        /// sub-parts yield five Part objects; an unknown name gives an empty sequence.
        /// </summary>
        public IEnumerable<Part> GetPartsByPhysicalName(string physicalName)
        {
            if (!CompiledData.GetParts().TryGetValue(physicalName, out var parts))
            {
                return Enumerable.Empty<Part>();
            }

            return parts.SelectMany(part => part.GetSubParts()).Select(subPart => subPart.Part);
        }

        /// <summary>
        /// Lazy iterator over the signals with this physical name; only wire objects whose value is
        /// a ConnectionLink are yielded, and an unknown name yields nothing.
        /// </summary>
        public IEnumerable<ConnectionLink> GetConnectionLinksByPhysicalName(string physicalName)
        {
            if (CompiledData.GetSignalsMap().TryGetValue(physicalName, out var signals))
            {
                foreach (var signal in signals)
                {
                    foreach (var objectInfo in signal.Objects)
                    {
                        if (objectInfo.Type == TObjectId.eWire && objectInfo.Value is ConnectionLink connectionLink)
                        {
                            yield return connectionLink;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tells the violations manager about the new active document before compiling that
        /// document's adapters.
        /// </summary>
        public void DocumentActivated(string activeDocumentFullPath)
        {
            this.ViolationsManager.DocumentChanged(activeDocumentFullPath);
            documents.CompileActiveDocument(activeDocumentFullPath);
        }
    }
}
