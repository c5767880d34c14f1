/*
 * Presents one schematic as a logical document behind the IDocument-style DM_* interface, with its
 * nets, buses, harness nets, components, sheet symbols, blankets, harness connectors and
 * differential pairs built on demand from a compiled model. DM_Compile produces compiled data
 * through ProjectCompiler and hands it to a UDMModelBuilder, whose collectors the Collect*
 * overrides then read and sort. Most DM_* accessors first call CompileIfNeeded, so the first query
 * of a document triggers its compilation. The class also keeps the physical document adapters
 * registered for it, looked up by room name, and maps of removed port and sheet-entry adapters
 * that are filled while net items are collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Melnotro.Sch.Base.UDM.Adapters;
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Collectors;
using Melnotro.Sch.Compilation.Adapters.Comparators;
using Melnotro.Sch.Compilation.Adapters.PropertiesDataModel;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using Melnotro.Sch.SignalCreator.ProjectUtils;
using RT_Workspace;
using Rt_Schematic;
using RT_Annotation;

namespace Melnotro.Sch.Compilation.Adapters;

public class DocumentLogicalAdapter : DocumentAdapter
{
    /// <summary>
    /// Filled only through AddDocumentPhysicalAdapter. DM_PhysicalDocument indexes it directly, and
    /// its first element supplies DM_IndentLevel. The copy constructor shares this same list
    /// instance, so additions through either adapter are visible to both.
    /// </summary>
    private readonly List<DocumentPhysicalAdapter> documentPhysicalAdapters = new();

    /// <summary>
    /// Stays null until CompileNetItemAdapters finds a removed port, and it only ever holds removed
    /// port adapters keyed by the port's Layer2Id. Until then GetPort returns null.
    /// </summary>
    private Dictionary<Layer2Id, NetItemPortAdapter>? portsMap;
    /// <summary>
    /// Holds removed sheet-entry adapters only, keyed by the sheet entry's Layer2Id. It is created
    /// lazily in the same way as portsMap.
    /// </summary>
    private Dictionary<Layer2Id, NetItemSheetEntryAdapter>? sheetEntriesMap;

    /// <summary>
    /// Null until DM_Compile runs. While it is null, or while one of its collectors is null, every
    /// Collect* method returns an empty result instead of throwing.
    /// </summary>
    private UDMModelBuilder? udmModelBuilder;

    public DocumentLogicalAdapter(Layer3Id id, IProjectAdapter project, SchematicData schematic)
        : base(id, project, schematic)
    {
    }

    /// <summary>
    /// Copies references rather than contents. The new adapter reuses the source's compiled model
    /// and maps, and compiling either one replaces only that instance's builder field.
    /// </summary>
    protected DocumentLogicalAdapter(Layer3Id id, DocumentLogicalAdapter documentLogical)
        : base(id, documentLogical)
    {
        documentPhysicalAdapters = documentLogical.documentPhysicalAdapters;

        portsMap = documentLogical.portsMap;
        sheetEntriesMap = documentLogical.sheetEntriesMap;

        udmModelBuilder = documentLogical.udmModelBuilder;
    }

    protected override IReadOnlyList<NetAdapter> CollectNetAdapters()
    {
        // The `is not { } x` pattern both tests for null and binds the collector. An uncompiled
        // document therefore yields an empty array here.
        if (udmModelBuilder?.NetAdaptersCollector is not { } netAdaptersCollector)
            return Array.Empty<NetAdapter>();

        // The collector's dictionary values are copied into a new list, so the sort below does not
        // reorder the collector's own data.
        var netAdapters = netAdaptersCollector.GetNetAdapters().Values.ToList();
        netAdapters.Sort(Comparisons.NetAdapterComparison);
        return netAdapters;
    }

    protected override IReadOnlyList<BusAdapter> CollectBusAdapters()
    {
        if (udmModelBuilder?.NetAdaptersCollector is not { } netAdaptersCollector)
            return Array.Empty<BusAdapter>();

        return netAdaptersCollector.GetBusAdapters();
    }

    protected override IReadOnlyList<HarnessNetAdapter> CollectHarnessNetAdapters()
    {
        if (udmModelBuilder?.NetAdaptersCollector is not { } netAdaptersCollector)
            return Array.Empty<HarnessNetAdapter>();

        return netAdaptersCollector.GetHarnessNetAdapters();
    }

    /// <summary>
    /// Merges live and removed net item adapters into one list. Removed ports and sheet entries are
    /// also recorded in the lookup maps as a side effect, which is what GetPort and GetSheetEntry
    /// depend on.
    /// </summary>
    protected override IDMObjectsList CollectNetItemAdapters()
    {
        var netItemAdapters = new IDMObjectsList();

        if (udmModelBuilder?.NetItemAdaptersCollector is { } netItemAdaptersCollector)
        {
            foreach (var netItemAdapter in netItemAdaptersCollector.GetNetItemAdapters().Values)
            {
                netItemAdapters.Add(netItemAdapter);
            }

            foreach (var removedNetItemAdapter in netItemAdaptersCollector.GetRemovedNetItemAdapters().Values)
            {
                netItemAdapters.Add(removedNetItemAdapter);

                if (removedNetItemAdapter is NetItemPortAdapter portAdapter)
                {
                    portsMap ??= new Dictionary<Layer2Id, NetItemPortAdapter>();
                    // The indexer assignment means a later adapter with the same port Id replaces
                    // an earlier one instead of throwing.
                    portsMap[portAdapter.Port.Id] = portAdapter;
                }
                else if (removedNetItemAdapter is NetItemSheetEntryAdapter sheetEntryAdapter)
                {
                    sheetEntriesMap ??= new Dictionary<Layer2Id, NetItemSheetEntryAdapter>();
                    sheetEntriesMap[sheetEntryAdapter.SheetEntry.Id] = sheetEntryAdapter;
                }
            }

            // Sort is called only for the cross-sheet and port object types, each with the same
            // comparator instance.
            netItemAdapters.Sort(IDMObjectType.eCrossSheet, NetItemAdaptersComparator.Instance);
            netItemAdapters.Sort(IDMObjectType.ePort, NetItemAdaptersComparator.Instance);
        }

        return netItemAdapters;
    }

    protected override IReadOnlyList<SheetSymbolAdapter> CollectSheetSymbolAdapters()
    {
        if (udmModelBuilder?.SheetSymbolAdaptersCollector is not { } sheetSymbolAdaptersCollector)
            return Array.Empty<SheetSymbolAdapter>();

        var sheetSymbolAdapters = sheetSymbolAdaptersCollector.GetSheetSymbolAdapters().Values.ToList();
        sheetSymbolAdapters.Sort(Comparisons.SheetSymbolAdapterComparison);
        return sheetSymbolAdapters;
    }

    protected override IReadOnlyList<HarnessConnectorAdapter> CollectHarnessConnectorAdapters()
    {
        if (udmModelBuilder?.HarnessConnectorAdaptersCollector is not { } harnessConnectorAdaptersCollector)
            return Array.Empty<HarnessConnectorAdapter>();

        var harnessConnectorAdapters = harnessConnectorAdaptersCollector.GetHarnessConnectorAdapters().Values.ToList();
        harnessConnectorAdapters.Sort(Comparisons.HarnessConnectorAdapterComparison);
        return harnessConnectorAdapters;
    }

    protected override IReadOnlyList<BlanketAdapter> CollectBlanketAdapters()
    {
        if (udmModelBuilder?.BlanketAdaptersCollector is not { } blanketAdaptersCollector)
            return Array.Empty<BlanketAdapter>();

        return blanketAdaptersCollector.GetBlanketAdapters();
    }

    /// <summary>
    /// Requires both compiled data and a net collector; if either is missing, the result is empty.
    /// A new collector is built on every call and resolves nets through the net collector's
    /// GetNetAdapter delegate.
    /// </summary>
    protected override IReadOnlyList<DifferentialPairAdapter> CollectDifferentialPairAdapters()
    {
        if (udmModelBuilder?.CompiledData is not { } compiledData
            || udmModelBuilder?.NetAdaptersCollector is not { } netAdaptersCollector)
            return Array.Empty<DifferentialPairAdapter>();

        var differentialPairAdaptersCollector =
            new DifferentialPairAdaptersCollector(this, compiledData, netAdaptersCollector.GetNetAdapter);
        return differentialPairAdaptersCollector.CollectDifferentialPairAdapters();
    }

    /// <summary>
    /// Parent entries come from the project structure, keyed by this schematic's Id.
    /// </summary>
    protected override IReadOnlyList<SchematicEntryInfo> ParentSchematicsFactory()
    {
        return Project.ProjectStructure.GetSchematicParentSchematicsInfos(
            Schematic.Id);
    }

    internal override IReadOnlyList<ComponentAdapter> CollectComponentAdapters()
    {
        if (udmModelBuilder?.ComponentAdaptersCollector is not { } componentAdaptersCollector)
            return Array.Empty<ComponentAdapter>();

        return componentAdaptersCollector.GetComponentAdapters();
    }

    internal override void SortPartAdapters()
    {
        SortPartAdapters(Comparisons.PartAdapterComparison);
    }

    protected override CompilationType GetCompilationType()
    {
        return CompilationType.eLogical;
    }

    /// <summary>
    /// Compiles on first use, but the result can still be null if compilation produced no compiled
    /// data.
    /// </summary>
    protected override Model.CompiledData? GetCompiledData()
    {
        CompileIfNeeded();

        return udmModelBuilder?.CompiledData;
    }

    /// <summary>
    /// Returns the first adapter whose room name matches, ignoring case, or null if none matches.
    /// For example, "Room1" matches an adapter reporting "ROOM1".
    /// </summary>
    public DocumentPhysicalAdapter? GetDocumentPhysicalAdapter(string physicalRoomName)
    {
        return documentPhysicalAdapters.FirstOrDefault(
            docPhysicalAdapter =>
                string.Equals(docPhysicalAdapter.DM_PhysicalRoomName(), physicalRoomName,
                    StringComparison.OrdinalIgnoreCase)
        );
    }

    public IEnumerable<DocumentPhysicalAdapter> GetDocumentPhysicalAdapters()
    {
        return documentPhysicalAdapters;
    }

    public void AddDocumentPhysicalAdapter(DocumentPhysicalAdapter documentPhysicalAdapter)
    {
        documentPhysicalAdapters.Add(documentPhysicalAdapter);
    }

    public void SortDocumentPhysicalAdapters()
    {
        documentPhysicalAdapters.Sort(Comparisons.DocumentPhysicalAdapterComparison);
    }

    /// <summary>
    /// portsMap is only populated inside CollectNetItemAdapters. For that reason the document is
    /// compiled and its net items initialised before the lookup. A port that was never among the
    /// removed adapters returns null.
    /// </summary>
    public NetItemPortAdapter? GetPort(Layer2Id portId)
    {
        CompileIfNeeded();
        InitNetItemsIfNeeded();

        NetItemPortAdapter? port = null;
        portsMap?.TryGetValue(portId, out port);
        return port;
    }

    public NetItemSheetEntryAdapter? GetSheetEntry(Layer2Id sheetEntryId)
    {
        CompileIfNeeded();
        InitNetItemsIfNeeded();

        NetItemSheetEntryAdapter? sheetEntry = null;
        sheetEntriesMap?.TryGetValue(sheetEntryId, out sheetEntry);
        return sheetEntry;
    }

    /// <summary>
    /// Recompiles whenever the builder or its compiled data is null. A compile that leaves
    /// CompiledData null is therefore retried on every later query.
    /// </summary>
    private void CompileIfNeeded()
    {
        if (udmModelBuilder?.CompiledData == null)
        {
            DM_Compile();
        }
    }

    /// <summary>
    /// Parent sheet-symbol queries need each parent document compiled, not this one. That is why
    /// those two overrides call this method instead of CompileIfNeeded.
    /// </summary>
    private void CompileParentDocumentsIfNeeded()
    {
        foreach (var parentDocument in GetParentDocuments())
        {
            parentDocument.CompileIfNeeded();
        }
    }

    /// <summary>
    /// Yields lazily, so each parent adapter is resolved through the project only when the
    /// enumeration reaches it.
    /// </summary>
    private IEnumerable<DocumentLogicalAdapter> GetParentDocuments()
    {
        foreach (var parentSchematicEntryInfo in ParentSchematics.Value)
        {
            yield return GetParentDocument(parentSchematicEntryInfo);
        }
    }

    private DocumentLogicalAdapter GetParentDocument(SchematicEntryInfo parentSchematicEntryInfo)
    {
        return Project.GetDocumentLogicalAdapter(parentSchematicEntryInfo.ParentSchematicId);
    }

    /// <summary>
    /// Counts the registered physical adapters. No compilation is involved.
    /// </summary>
    public override int DM_PhysicalDocumentCount()
    {
        return documentPhysicalAdapters.Count;
    }

    /// <summary>
    /// The index selects a child entry from ChildSchematics, and the project resolves its
    /// ChildSchematicId to the logical adapter.
    /// </summary>
    public override IDocument DM_ChildDocuments(int argIndex)
    {
        return Project.GetDocumentLogicalAdapter(ChildSchematics.Value[argIndex].ChildSchematicId);
    }

    /// <summary>
    /// Same as DM_ChildDocuments, but reads the list of child schematics that ignores scope.
    /// </summary>
    public override IDocument DM_ChildDocumentsIgnoreScope(int argIndex)
    {
        return Project.GetDocumentLogicalAdapter(ChildSchematicsIgnoreScope.Value[argIndex].ChildSchematicId);
    }

    public override IDocument DM_ParentDocuments(int argIndex)
    {
        return GetParentDocument(ParentSchematics.Value[argIndex]);
    }

    /// <summary>
    /// Compiles the parent documents before delegating to the base, because the parent sheet
    /// symbols belong to those documents.
    /// </summary>
    public override ISheetSymbol DM_ParentSheetSymbols(int argIndex)
    {
        CompileParentDocumentsIfNeeded();
        return base.DM_ParentSheetSymbols(argIndex);
    }

    public override INetItem DM_Ports(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Ports(argIndex);
    }

    public override ICrossSheet DM_CrossSheetConnectors(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_CrossSheetConnectors(argIndex);
    }

    public override IComponent DM_Components(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Components(argIndex);
    }

    public override IBus DM_Buses(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Buses(argIndex);
    }

    public override IPart DM_Parts(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Parts(argIndex);
    }

    public override IPart DM_PartsAnnotate(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_PartsAnnotate(argIndex);
    }

    public override ISheetSymbol DM_SheetSymbols(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_SheetSymbols(argIndex);
    }

    public override INet DM_Nets(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Nets(argIndex);
    }

    public override IDifferentialPair DM_DifferentialPairs(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_DifferentialPairs(argIndex);
    }

    public override int DM_ParentSheetSymbolCount()
    {
        CompileParentDocumentsIfNeeded();
        return base.DM_ParentSheetSymbolCount();
    }

    public override int DM_PortCount()
    {
        CompileIfNeeded();
        return base.DM_PortCount();
    }

    public override int DM_CrossSheetConnectorCount()
    {
        CompileIfNeeded();
        return base.DM_CrossSheetConnectorCount();
    }

    public override int DM_ComponentCount()
    {
        CompileIfNeeded();
        return base.DM_ComponentCount();
    }

    public override int DM_BusCount()
    {
        CompileIfNeeded();
        return base.DM_BusCount();
    }

    public override int DM_PartCount()
    {
        CompileIfNeeded();
        return base.DM_PartCount();
    }

    public override int DM_PartAnnotateCount()
    {
        CompileIfNeeded();
        return base.DM_PartAnnotateCount();
    }

    public override int DM_SheetSymbolCount()
    {
        CompileIfNeeded();
        return base.DM_SheetSymbolCount();
    }

    public override int DM_NetCount()
    {
        CompileIfNeeded();
        return base.DM_NetCount();
    }

    public override int DM_DifferentialPairCount()
    {
        CompileIfNeeded();
        return base.DM_DifferentialPairCount();
    }

    /// <summary>
    /// Takes the indent level of the first physical adapter. With no physical adapters registered,
    /// the result is 0.
    /// </summary>
    public override int DM_IndentLevel()
    {
        if (documentPhysicalAdapters.FirstOrDefault() is { } documentPhysicalAdapter)
            return documentPhysicalAdapter.DM_IndentLevel();

        return 0;
    }

    public override void DM_UpdateDateModified()
    {
        // The using declaration disposes the wrapper when the method exits, including on the early
        // return. If no original document is found, nothing is updated.
        using var document =
            new ComWrapperExt<IDocument>(GetOriginalDocument(DM_FullPath()), DM_Project());
        if (document.Value is not { } iDocument)
            return;

        iDocument.DM_UpdateDateModified();
    }

    /// <summary>
    /// The base compile runs first. For a ProjectAdapter, project data, structure and hierarchies
    /// are rebuilt from a ProjectDataLogical view centred on this schematic. Any other project
    /// reuses its existing structures. Both paths take variants, constraints and settings from the
    /// project's current compiled data.
    /// </summary>
    public override bool DM_Compile()
    {
        base.DM_Compile();

        Model.CompiledData compiledData;
        if (Project is ProjectAdapter)
        {
            var projectData = new ProjectDataLogical(Schematic, Project.ProjectData);
            var projectOptions = Project.ProjectOptions;
            var projectStructure =
                new ProjectStructureBuilder(projectData.Schematics, projectOptions).Build();
            var annotations = Project.Annotations;
            var projectHierarchies =
                HierarchyBuilder.Build(projectData, projectStructure, projectOptions, annotations);

            compiledData = ProjectCompiler.CreateCompiledData(
                projectData,
                projectStructure,
                projectHierarchies,
                projectOptions,
                Project.CompiledData.ProjectVariants,
                annotations,
                Project.CompiledData.ConstraintsData,
                default,
                Project.OrigProjectProvider,
                Project.CompiledData.ConstraintsDataEditor,
                Project.CompiledData.CompilationSettings
            );
        }
        else
        {
            compiledData = ProjectCompiler.CreateCompiledData(
                Project.ProjectData,
                Project.ProjectStructure,
                Project.ProjectHierarchies,
                Project.ProjectOptions,
                Project.CompiledData.ProjectVariants,
                Project.Annotations,
                Project.CompiledData.ConstraintsData,
                default,
                Project.OrigProjectProvider,
                Project.CompiledData.ConstraintsDataEditor,
                Project.CompiledData.CompilationSettings
            );
        }

        // Ids are initialised before the builder reads the compiled data.
        compiledData.InitIds();

        // The resolver passed to the builder ignores the hierarchy path and maps any schematic id
        // to the project's logical adapter for it. The builder replaces any earlier one,
        // discarding the previous model.
        udmModelBuilder = new UDMModelBuilder(Project, compiledData, this,
            (id, hierarchyPath) => Project.GetDocumentLogicalAdapter(id));
        udmModelBuilder.Build();

        // Reports success only when the builder ended up holding compiled data.
        return udmModelBuilder?.CompiledData != null;
    }

    public override INet DM_HarnessNets(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_HarnessNets(argIndex);
    }

    public override int DM_HarnessNetCount()
    {
        CompileIfNeeded();
        return base.DM_HarnessNetCount();
    }

    public override ISheetSymbol DM_HarnessConnectors(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_HarnessConnectors(argIndex);
    }

    public override int DM_HarnessConnectorCount()
    {
        CompileIfNeeded();
        return base.DM_HarnessConnectorCount();
    }

    public override IBlanket DM_Blankets(int argIndex)
    {
        CompileIfNeeded();
        return base.DM_Blankets(argIndex);
    }

    public override int DM_BlanketCount()
    {
        CompileIfNeeded();
        return base.DM_BlanketCount();
    }

    /// <summary>
    /// Sheet sizes are read straight from the schematic data and do not need compilation.
    /// </summary>
    public override int DM_SheetSizeX()
    {
        return Schematic.SheetSizeX;
    }

    public override int DM_SheetSizey()
    {
        return Schematic.SheetSizeY;
    }

    /// <summary>
    /// Index into the registered physical adapters, in their current order;
    /// SortDocumentPhysicalAdapters changes that order.
    /// </summary>
    public override IDocument DM_PhysicalDocument(int argIndex)
    {
        return documentPhysicalAdapters[argIndex];
    }

    public override bool DM_OpenAndFocusDocument()
    {
        using var document =
            new ComWrapperExt<IDocument>(GetOriginalDocument(DM_FullPath()), DM_Project());
        return document.Value?.DM_OpenAndFocusDocument() ?? false;
    }

    /// <summary>
    /// Falls back to a fresh default options adapter when the original document cannot be found.
    /// Otherwise the wrapper stays alive while the options are read.
    /// </summary>
    public override IDocumentAnnotationOptions DM_AnnotationOptions()
    {
        var document = GetOriginalDocument(DM_FullPath());
        if (document == null)
            return new DocumentAnnotationOptionsAdapter();

        using var protectedDocument = new ComWrapperExt<IDocument>(document, DM_Project());
        return document.DM_AnnotationOptions();
    }

    /// <summary>
    /// With a collector present, the collector's own dictionary is returned directly, not a copy.
    /// </summary>
    protected override IReadOnlyDictionary<Layer3Id, NetAdapter> CollectNetsMap()
    {
        var map = new Dictionary<Layer3Id, NetAdapter>();

        if (udmModelBuilder?.NetAdaptersCollector is not { } netAdaptersCollector)
            return map;

        return netAdaptersCollector.GetNetAdapters();
    }

    /// <summary>
    /// Dictionary.Add throws if two harness nets share an Id. Unlike the net map, this map is
    /// always a new dictionary built from the collector's list.
    /// </summary>
    protected override IReadOnlyDictionary<Layer3Id, HarnessNetAdapter> CollectHarnessNetsMap()
    {
        var map = new Dictionary<Layer3Id, HarnessNetAdapter>();

        if (udmModelBuilder?.NetAdaptersCollector is { } netAdaptersCollector)
        {
            foreach (var harnessNetAdapter in netAdaptersCollector.GetHarnessNetAdapters())
            {
                map.Add(harnessNetAdapter.Id, harnessNetAdapter);
            }
        }

        return map;
    }

    protected override NetPropertiesAdapter CreateNetPropertiesAdapter(ObjectInfo objectOccurrence, NetAdapter baseNet)
    {
        return new LogicalNetPropertiesAdapter(objectOccurrence, baseNet, this);
    }

    /// <summary>
    /// A logical document is not tied to a hierarchy path, so the empty path is returned whatever
    /// document or room is passed.
    /// </summary>
    protected override HierarchyPath GetHierarchyPathToLookFor(DocumentLogicalAdapter objectDocument,
        string physicalRoomName)
    {
        return HierarchyPath.Empty;
    }

    /// <summary>
    /// Compiles first so the base lookup sees the collected nets.
    /// </summary>
    public override NetAdapter? GetNet(Layer3Id netId)
    {
        CompileIfNeeded();
        return base.GetNet(netId);
    }

    public override HarnessNetAdapter? GetHarnessNet(Layer3Id harnessNetId)
    {
        CompileIfNeeded();
        return base.GetHarnessNet(harnessNetId);
    }

    /// <summary>
    /// Finds the compiled occurrence with the same object Id and type as the physical one and
    /// returns the first that matches it apart from its hierarchy. Returns null when there is no
    /// compiled data or no match.
    /// </summary>
    public ObjectInfo? GetMatchingObjectOccurrence(ObjectInfo physicalObjectOccurrence)
    {
        CompileIfNeeded();

        if (udmModelBuilder?.CompiledData is { } compiledData)
        {
            TObjectId typeId = physicalObjectOccurrence.Type;
            foreach (var matchingObjectOccurrence in compiledData.GetObjectsOccurrencesCollector()
                         .GetObjectOccurrences(physicalObjectOccurrence.Value.Id, typeId))
            {
                if (matchingObjectOccurrence.EqualsWithoutHierarchy(physicalObjectOccurrence))
                    return matchingObjectOccurrence;
            }
        }

        return null;
    }
}
