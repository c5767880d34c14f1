/*
 * Presents the whole project's compiled data as a single flattened document. Nets, buses, parts,
 * components and similar lists come straight from the project adapter, and some are sorted first.
 * Derived collections such as rules, classes, rooms and xSignals are built by collectors on first
 * access through Lazy fields, and several of those factories read other lazies' Value, so one
 * access can trigger a chain (class clusters force component classes and the net class container).
 * Hierarchy queries report nothing and compile or analysis calls report success without work. Port
 * names and cross-sheet texts are indexed so GetLinkObject can pair an object with its
 * counterpart.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.Adapters.Collectors;
using Melnotro.Sch.Compilation.Adapters.Collectors.System;
using Melnotro.Sch.Compilation.Adapters.Comparators;
using Melnotro.Sch.Compilation.Adapters.Constraints;
using Melnotro.Sch.Compilation.Adapters.System;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.AdaptersUtils.Flattening;
using Melnotro.Sch.Compilation.Errors;
using Melnotro.Sch.Compilation.Interfaces;
using Melnotro.Sch.Core.Design;
using Melnotro.Sch.Interfaces;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Design;
using Melnotro.Sch.SignalCreator.Model;
using RT_SchConstraintsManager;
using RT_SchDataModel;
using RT_Workspace;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Melnotro.Sch.Compilation.Adapters;

/// <summary>
/// Just a wrapper.
/// </summary>
public class DocumentFlattenedAdapter : DocumentBaseAdapter
{
    /// <summary>
    /// Each Lazy built from a delegate uses the default thread-safe mode, so a collection is
    /// computed at most once per Lazy instance even when first touched from several threads.
    /// </summary>
    private readonly Lazy<IReadOnlyList<PartAdapter>> partAdapters;
    private readonly Lazy<IReadOnlyList<ComponentAdapter>> componentAdapters;
    private readonly Lazy<ConstraintsManagerAdapter> constraintsManagerAdapter;
    private readonly Lazy<IReadOnlyList<RuleAdapter>> ruleAdapters;
    private readonly Lazy<IReadOnlyList<ChannelClassAdapter>> channelClassAdapters;
    private readonly Lazy<IReadOnlyList<ComponentClassAdapter>> componentClassAdapters;
    private readonly Lazy<NetClassAdaptersContainer> netClassAdaptersContainer;
    private readonly Lazy<IReadOnlyList<ClassClusterAdapter>> classClusterAdapters;
    private readonly Lazy<IReadOnlyList<DifferentialPairClassAdapter>> differentialPairClassAdapters;
    private readonly Lazy<IReadOnlyList<RoomAdapter>> roomAdapters;
    private readonly Lazy<IReadOnlyList<XSignalClassAdapter>> xSignalClassAdapters;
    private readonly Lazy<IReadOnlyList<PinPairAdapter>> pinPairAdapters;
    private readonly Lazy<IReadOnlyList<XNetAdapter>> xNetAdapters;
    private readonly Lazy<IReadOnlyList<XNetClassAdapter>> xNetClassAdapters;
    private readonly Lazy<ReuseBlockAdaptersContainer> reuseBlockAdaptersContainer;
    private readonly Lazy<Dictionary<string, List<INetItem>>> netItemFromPortName;
    private readonly Lazy<Dictionary<string, List<INetItem>>> netItemFromCrossSheetText;
    private readonly Lazy<IReadOnlyList<IConstraintManagerData>> constraintManagerDataAdapters;
    private readonly Lazy<IReadOnlyList<SystemFunctionAdapter>> systemFunctionAdapters;
    /// <summary>
    /// Parts that are not inferred objects, filled on first call to DM_PartsAnnotate or
    /// DM_PartAnnotateCount; unlike the Lazy fields it is a plain field with no thread-safety
    /// guard.
    /// </summary>
    private List<PartAdapter> partAnnotateAdapters;

    public DocumentFlattenedAdapter(Layer3Id id,
        IProjectAdapter project) : base(id, project)
    {
        partAdapters = new Lazy<IReadOnlyList<PartAdapter>>(Project.GetPartAdapters);
        componentAdapters = new Lazy<IReadOnlyList<ComponentAdapter>>(Project.GetComponentAdapters);
        // The value may be null when the new constraints manager mode is off, and the rule and
        // differential pair collectors receive that value as it is.
        constraintsManagerAdapter = new Lazy<ConstraintsManagerAdapter>(CreateConstraintsManagerAdapter);
        // Reading ruleAdapters.Value forces constraintsManagerAdapter first, so rules are always
        // collected against the same constraints manager instance the document exposes.
        ruleAdapters = new Lazy<IReadOnlyList<RuleAdapter>>(
            () =>
                new RuleAdaptersCollector(this, constraintsManagerAdapter.Value).CollectRuleAdapters());
        channelClassAdapters = new Lazy<IReadOnlyList<ChannelClassAdapter>>(
            () => new ChannelClassAdaptersCollector(this).CollectChannelClassAdapters());
        // Shares the component list with DM_Components, so component classes refer to the same
        // adapter objects the document returns.
        componentClassAdapters = new Lazy<IReadOnlyList<ComponentClassAdapter>>(
            () => new ComponentClassAdaptersCollector(this, componentAdapters.Value).CollectComponentClassAdapters());
        netClassAdaptersContainer = new Lazy<NetClassAdaptersContainer>(
            () => new NetClassAdaptersCollector(this, false).CollectNetClassAdapters());
        // Forcing this Lazy also forces component classes and the net class container if they are
        // not built yet.
        classClusterAdapters = new Lazy<IReadOnlyList<ClassClusterAdapter>>(
            () => new ClassClusterAdaptersCollector(
                this,
                componentClassAdapters.Value,
                netClassAdaptersContainer.Value).CollectClassClusterAdapters());
        differentialPairClassAdapters = new Lazy<IReadOnlyList<DifferentialPairClassAdapter>>(
            () => new DifferentialPairClassAdaptersCollector(
                this, false)
            .CollectDifferentialPairClassAdapters());
        // Rooms are derived only from component classes and do not receive this document.
        roomAdapters = new Lazy<IReadOnlyList<RoomAdapter>>(
            () => new RoomAdaptersCollector(componentClassAdapters.Value).CollectRoomAdapters());
        xSignalClassAdapters = new Lazy<IReadOnlyList<XSignalClassAdapter>>(
            () => new XSignalClassAdaptersCollector(this).Collect());
        pinPairAdapters = new Lazy<IReadOnlyList<PinPairAdapter>>(
            () => new PinPairAdaptersCollector(this).Collect());
        xNetAdapters = new Lazy<IReadOnlyList<XNetAdapter>>(
            () => new XNetAdaptersCollector(this).Collect());
        xNetClassAdapters = new Lazy<IReadOnlyList<XNetClassAdapter>>(
            () => new XNetClassAdaptersCollector(this).Collect());
        // The collector is given every physical document of the project, not just the top
        // schematic.
        reuseBlockAdaptersContainer = new Lazy<ReuseBlockAdaptersContainer>(
            () => new ReuseBlockAdaptersCollector(this, Project.GetDocumentPhysicalAdapters()).CollectReuseBlockAdapters());
        // Both lookup maps are built from this document's own port and cross-sheet lists on the
        // first GetLinkObject call that needs them.
        netItemFromPortName = new Lazy<Dictionary<string, List<INetItem>>>(GetPortNameMap);
        netItemFromCrossSheetText = new Lazy<Dictionary<string, List<INetItem>>>(GetCrossSheetMap);
        constraintManagerDataAdapters = new Lazy<IReadOnlyList<IConstraintManagerData>>(
            () => new ConstraintManagerDatasCollector(this).Collect());
        systemFunctionAdapters = new Lazy<IReadOnlyList<SystemFunctionAdapter>>(
            () => new SystemFunctionAdaptersCollector(this).Collect());
    }

    /// <summary>
    /// Shares the very same Lazy instances with the source adapter, so whichever of the two forces
    /// a collection first builds it for both.
    /// </summary>
    protected DocumentFlattenedAdapter(Layer3Id id,
        DocumentFlattenedAdapter documentFlattened) : base(id, documentFlattened)
    {
        partAdapters = documentFlattened.partAdapters;
        componentAdapters = documentFlattened.componentAdapters;
        constraintsManagerAdapter = documentFlattened.constraintsManagerAdapter;
        ruleAdapters = documentFlattened.ruleAdapters;
        channelClassAdapters = documentFlattened.channelClassAdapters;
        componentClassAdapters = documentFlattened.componentClassAdapters;
        netClassAdaptersContainer = documentFlattened.netClassAdaptersContainer;
        classClusterAdapters = documentFlattened.classClusterAdapters;
        differentialPairClassAdapters = documentFlattened.differentialPairClassAdapters;
        roomAdapters = documentFlattened.roomAdapters;
        xSignalClassAdapters = documentFlattened.xSignalClassAdapters;
        pinPairAdapters = documentFlattened.pinPairAdapters;
        xNetAdapters = documentFlattened.xNetAdapters;
        xNetClassAdapters = documentFlattened.xNetClassAdapters;
        reuseBlockAdaptersContainer = documentFlattened.reuseBlockAdaptersContainer;
        // This copies the current list reference, or null if the source has not built it yet; in
        // the null case each adapter later builds its own separate list.
        partAnnotateAdapters = documentFlattened.partAnnotateAdapters;
        netItemFromPortName = documentFlattened.netItemFromPortName;
        netItemFromCrossSheetText = documentFlattened.netItemFromCrossSheetText;
        constraintManagerDataAdapters = documentFlattened.constraintManagerDataAdapters;
        systemFunctionAdapters = documentFlattened.systemFunctionAdapters;
    }

    protected override IReadOnlyList<NetAdapter> CollectNetAdapters()
    {
        // ToList yields a new list, so sorting it does not reorder the project's own collection.
        var netAdapters = Project.GetNetAdapters().ToList();
        netAdapters.Sort(Comparisons.NetAdapterWithNamesInDescendingOrderComparison);
        return netAdapters;
    }

    protected override IReadOnlyList<BusAdapter> CollectBusAdapters()
    {
        // Buses are returned in project order without sorting, unlike nets.
        return Project.GetBusAdapters();
    }

    protected override IReadOnlyList<HarnessNetAdapter> CollectHarnessNetAdapters()
    {
        return Project.GetHarnessNetAdapters();
    }

    protected override IDMObjectsList CollectNetItemAdapters()
    {
        // Net items are copied one by one into the project's object list type so that they can be
        // sorted per object type below.
        IDMObjectsList toReturn = new IDMObjectsList();
        foreach (NetItemAdapter adapter in Project.GetNetItemAdapters())
        {
            toReturn.Add(adapter);
        }

        // Only the cross-sheet and port groups are passed to Sort, both with the same comparator.
        toReturn.Sort(IDMObjectType.eCrossSheet, NetItemAdaptersComparator.Instance);
        toReturn.Sort(IDMObjectType.ePort, NetItemAdaptersComparator.Instance);
        return toReturn;
    }

    protected override IReadOnlyList<SheetSymbolAdapter> CollectSheetSymbolAdapters()
    {
        var sheetSymbolAdapters = Project.GetSheetSymbolAdapters().ToList();
        sheetSymbolAdapters.Sort(Comparisons.SheetSymbolAdapterComparison);
        return sheetSymbolAdapters;
    }

    protected override IReadOnlyList<HarnessConnectorAdapter> CollectHarnessConnectorAdapters()
    {
        var harnessConnectorAdapter = Project.GetHarnessConnectorAdapters().ToList();
        harnessConnectorAdapter.Sort(Comparisons.HarnessConnectorAdapterComparison);
        return harnessConnectorAdapter;
    }

    protected override IReadOnlyList<BlanketAdapter> CollectBlanketAdapters()
    {
        return Project.GetBlanketAdapters();
    }

    protected override IReadOnlyList<DifferentialPairAdapter> CollectDifferentialPairAdapters()
    {
        // A new collector is built on every call, and it forces the constraints manager Lazy;
        // Project.GetNetAdapter is passed as the lookup used to resolve nets.
        return new DifferentialPairAdaptersCollector(this, Project.CompiledData, Project.GetNetAdapter, constraintsManagerAdapter.Value, false).CollectDifferentialPairAdapters();
    }

    protected override IReadOnlyList<ParameterAdapter> CollectParameterAdapters()
    {
        List<ParameterAdapter> parameterAdapters = new List<ParameterAdapter>();

        // Parameters are gathered from every physical document in project order, then duplicates
        // are removed before sorting, so which duplicate survives depends on that gathering order.
        foreach (var documentPhysicalAdapter in Project.GetDocumentPhysicalAdapters())
        {
            parameterAdapters.AddRange(UDMUtils.GetObjectAdapters<ParameterAdapter>(documentPhysicalAdapter.DM_ParameterCount(), documentPhysicalAdapter.DM_Parameters));
        }

        RemoveRedundantParameters(parameterAdapters);
        parameterAdapters.Sort(Comparisons.ParameterAdapterComparison);

        return parameterAdapters;
    }

    /// <summary>
    /// Inner task compiler may create a single paramter child to an object per physical sheet (or harness definition).
    /// Need to find duplicates and leave only one of them. Otherwise we may have several "Designator" parameters that stays for displaying only parameters.
    /// </summary>
    private void RemoveRedundantParameters(List<ParameterAdapter> parameters)
    {
        // Groups list positions by name and configuration name, compared ignoring case, with null
        // treated as an empty string.
        Dictionary<string, List<int>> parameterIndexesByKey = new Dictionary<string, List<int>>(StringComparer.OrdinalIgnoreCase);
        for (int i = 0; i < parameters.Count; i++)
        {
            ParameterAdapter parameter = parameters[i];
            string name = parameter.DM_Name() ?? string.Empty;
            string configurationName = parameter.DM_ConfigurationName() ?? string.Empty;
            // The control character separator keeps name "ab" with configuration "c" apart from
            // name "a" with configuration "bc".
            string key = $"{name}{'\u0001'}{configurationName}";
            if (!parameterIndexesByKey.TryGetValue(key, out var indexes))
            {
                indexes = new List<int>();
                parameterIndexesByKey.Add(key, indexes);
            }

            indexes.Add(i);
        }

        // Entries are nulled instead of removed so the stored indexes stay valid while the groups
        // are walked.
        bool hasRemoved = false;
        foreach (var indexes in parameterIndexesByKey.Values)
        {
            // For names other than Rule, every entry but the last in a group is dropped: three
            // "Designator" parameters at positions 2, 5 and 9 leave only the one at 9.
            for (int i = 0; i < indexes.Count - 1; i++)
            {
                ParameterAdapter parameter = parameters[indexes[i]];
                // Rule parameters are dropped only when a later one in the group has the same
                // value ignoring case: values A, B, a become B, a, because A matches the later a.
                bool isRule = string.Equals(parameter.DM_Name(), "Rule", StringComparison.OrdinalIgnoreCase);
                for (int j = i + 1; j < indexes.Count; j++)
                {
                    ParameterAdapter other = parameters[indexes[j]];
                    if (!isRule || string.Equals(parameter.DM_Value(), other.DM_Value(), StringComparison.OrdinalIgnoreCase))
                    {
                        parameters[indexes[i]] = null;
                        hasRemoved = true;
                        break;
                    }
                }
            }
        }

        // The list is compacted only when something was marked, so a list with no duplicates is
        // left untouched.
        if (hasRemoved)
        {
            parameters.RemoveAll(p => p == null);
        }
    }

    protected override IReadOnlyList<TextFrameAdapter> CollectTextFrameAdapters()
    {
        List<TextFrameAdapter> textFrameAdapters = new List<TextFrameAdapter>();
        
        // Text frames are gathered from every physical document in order, with no deduplication or
        // sorting.
        foreach (var documentPhysicalAdapter in Project.GetDocumentPhysicalAdapters())
        {
            foreach (var textFrame in UDMUtils.GetObjects<ITextFrame>(documentPhysicalAdapter.DM_TextFrameCount(), i => documentPhysicalAdapter.DM_TextFrames(i)))
            {
                textFrameAdapters.Add(textFrame as TextFrameAdapter);
            }
        }

        return textFrameAdapters;
    }

    protected override IReadOnlyList<NoteAdapter> CollectNoteAdapters()
    {
        List<NoteAdapter> noteAdapters = new List<NoteAdapter>();
        // Notes follow the same gathering as text frames: physical-document order, no
        // deduplication, no sorting.
        foreach (var documentPhysicalAdapter in Project.GetDocumentPhysicalAdapters())
        {
            foreach (var note in UDMUtils.GetObjects<INote>(documentPhysicalAdapter.DM_NoteCount(),
                         i => documentPhysicalAdapter.DM_Notes(i)))
            {
                noteAdapters.Add(note as NoteAdapter);
            }
        }

        return noteAdapters;
    }

    private ConstraintsManagerAdapter CreateConstraintsManagerAdapter()
    {
        // Returns null when the new constraints manager mode is off, which is why the clearance
        // matrix getters below use null-conditional access.
        return Project.IsNewConstraintsManagerModeEnabled() ? new ConstraintsManagerAdapter(this) : null;
    }

    private SchematicData GetTopSchematic()
    {
        // Looked up again on every call; the source object, core object, full path and file name
        // all go through this lookup.
        return Project.Schematics.Get(Project.ProjectStructure.TopSchematicId);
    }

    public override ISchDataObject GetSourceObject()
    {
        var topSchematic = GetTopSchematic();
        // When no top schematic is found the source object is null rather than an exception.
        return topSchematic?.SchData;
    }

    public override ICoreObject GetCoreObject()
    {
        return GetTopSchematic();
    }

    internal override IDMObjectType ObjectType()
    {
        return IDMObjectType.eDocument;
    }

    /// <summary>
    /// A flattened document has no schematic handle of its own, so none is reported.
    /// </summary>
    public override string DM_SchHandle()
    {
        return null;
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdDocumentFlattened;
    }

    public override string DM_FullPath()
    {
        return GetTopSchematic()?.GetFilePath();
    }

    public override string DM_FileName()
    {
        return PathHelper.GetFileName(GetTopSchematic()?.GetFilePath());
    }

    /// <summary>
    /// The flattened document has no hierarchy, matching the zero counts from DM_ChildDocumentCount
    /// and the related count methods.
    /// </summary>
    public override IDocument DM_ChildDocuments(int argIndex)
    {
        return null;
    }

    public override IDocument DM_ChildDocumentsIgnoreScope(int argIndex)
    {
        return null;
    }

    public override IDocument DM_ParentDocuments(int argIndex)
    {
        return null;
    }

    public override ISheetSymbol DM_ParentSheetSymbols(int argIndex)
    {
        return null;
    }

    /// <summary>
    /// Indexers read the same Lazy list as the matching count method, so any index from 0 to count
    /// minus one is valid.
    /// </summary>
    public override IComponent DM_Components(int argIndex)
    {
        return componentAdapters.Value[argIndex];
    }

    public override IPart DM_Parts(int argIndex)
    {
        return partAdapters.Value[argIndex];
    }

    public override IPart DM_PartsAnnotate(int argIndex)
    {
        // Indexes refer to the filtered list, not to DM_Parts: with parts P0 (inferred), P1, P2,
        // annotate index 0 returns P1.
        partAnnotateAdapters ??= partAdapters.Value.Where(p => !p.DM_IsInferredObject()).ToList();
        return partAnnotateAdapters[argIndex];
    }

    public override IRule DM_Rules(int argIndex)
    {
        return ruleAdapters.Value[argIndex];
    }

    public override IObjectClass DM_ChannelClasses(int argIndex)
    {
        return channelClassAdapters.Value[argIndex];
    }

    public override IComponentClass DM_ComponentClasses(int argIndex)
    {
        return componentClassAdapters.Value[argIndex];
    }

    public override IObjectClass DM_NetClasses(int argIndex)
    {
        // Net classes come from the container's NetClasses list rather than a plain Lazy list.
        return netClassAdaptersContainer.Value.NetClasses[argIndex];
    }

    public override IObjectClassCluster DM_ClassClusters(int argIndex)
    {
        return classClusterAdapters.Value[argIndex];
    }

    public override IRoom DM_Rooms(int argIndex)
    {
        return roomAdapters.Value[argIndex];
    }

    public override IxSignalClass DM_xSignalClass(int argIndex)
    {
        return xSignalClassAdapters.Value[argIndex];
    }

    public override IPinPair DM_PinPair(int argIndex)
    {
        return pinPairAdapters.Value[argIndex];
    }

    public override IxNet DM_xNet(int argIndex)
    {
        return xNetAdapters.Value[argIndex];
    }

    public override IxNetClass DM_xNetClass(int argIndex)
    {
        return xNetClassAdapters.Value[argIndex];
    }

    public override int DM_ChildDocumentCount()
    {
        return 0;
    }

    public override int DM_ChildDocumentCountIgnoreScope()
    {
        return 0;
    }

    public override int DM_ParentDocumentCount()
    {
        return 0;
    }

    public override int DM_ParentSheetSymbolCount()
    {
        return 0;
    }

    public override int DM_ComponentCount()
    {
        return componentAdapters.Value.Count;
    }

    public override int DM_PartCount()
    {
        return partAdapters.Value.Count;
    }

    public override int DM_PartAnnotateCount()
    {
        // Builds the same filtered list as DM_PartsAnnotate, so whichever of the two runs first
        // fills the field for both.
        partAnnotateAdapters ??= partAdapters.Value.Where(p => !p.DM_IsInferredObject()).ToList();
        return partAnnotateAdapters.Count;
    }

    public override int DM_RuleCount()
    {
        return ruleAdapters.Value.Count;
    }

    public override int DM_ChannelClassCount()
    {
        return channelClassAdapters.Value.Count;
    }

    public override int DM_ComponentClassCount()
    {
        return componentClassAdapters.Value.Count;
    }

    public override int DM_NetClassCount()
    {
        return netClassAdaptersContainer.Value.NetClasses.Count;
    }

    public override int DM_ClassClusterCount()
    {
        return classClusterAdapters.Value.Count;
    }

    public override int DM_RoomCount()
    {
        return roomAdapters.Value.Count;
    }

    public override int DM_xSignalClassesCount()
    {
        return xSignalClassAdapters.Value.Count;
    }

    public override int DM_PinPairsCount()
    {
        return pinPairAdapters.Value.Count;
    }

    public override int DM_xNetsCount()
    {
        return xNetAdapters.Value.Count;
    }

    public override int DM_xNetClassesCount()
    {
        return xNetClassAdapters.Value.Count;
    }

    public override int DM_ConstraintManagerDatasCount()
    {
        return constraintManagerDataAdapters.Value.Count;
    }

    public override IConstraintManagerData DM_ConstraintManagerData(int index)
    {
        return constraintManagerDataAdapters.Value[index];
    }

    public override int DM_IndentLevel()
    {
        return 0;
    }

    /// <summary>
    /// Compilation is not performed here; the call reports success and DM_NeedsScrapCompile reports
    /// that none is needed.
    /// </summary>
    public override bool DM_ScrapCompile(bool argForceCompile)
    {
        return true;
    }

    public override bool DM_ScrapCompileWithOptions(bool argForceCompile, string argOptions)
    {
        return true;
    }

    public override bool DM_NeedsScrapCompile()
    {
        return false;
    }

    /// <summary>
    /// Spatial analysis is likewise skipped and reported as successful whatever the arguments.
    /// </summary>
    public override bool DM_SpatialAnalysis(bool argForce, bool argAllowAbort, bool argAbortOnMouseMove)
    {
        return true;
    }

    public override string DM_DocumentID()
    {
        return null;
    }

    public override bool DM_IsDocumentFileLessEditing()
    {
        return false;
    }

    public override IObjectClass DM_DifferentialPairClasses(int argIndex)
    {
        return differentialPairClassAdapters.Value[argIndex];
    }

    public override int DM_DifferentialPairClassCount()
    {
        return differentialPairClassAdapters.Value.Count;
    }

    public override bool DM_IsDeviceSheet()
    {
        return false;
    }

    public override IReuseBlocks DM_ReuseBlocks()
    {
        // The reuse block container itself is returned as the IReuseBlocks result.
        return reuseBlockAdaptersContainer.Value;
    }

    /// <summary>
    /// Groups this document's ports by port name, ignoring case; ports with null or empty names are
    /// skipped, and each list keeps port order.
    /// </summary>
    private Dictionary<string, List<INetItem>> GetPortNameMap()
    {
        Dictionary<string, List<INetItem>> result = new Dictionary<string, List<INetItem>>(StringComparer.OrdinalIgnoreCase);
        foreach (INetItem port in ListUtils.GetObjects<INetItem>(DM_PortCount(), DM_Ports))
        {
            string portName = port.DM_PortName();
            if (string.IsNullOrEmpty(portName))
            {
                continue;
            }

            if (!result.TryGetValue(portName, out var netItems))
            {
                netItems = new List<INetItem>();
                result.Add(portName, netItems);
            }

            netItems.Add(port);
        }

        return result;
    }

    /// <summary>
    /// Groups cross-sheet connectors by their text, ignoring case, skipping empty texts.
    /// </summary>
    private Dictionary<string, List<INetItem>> GetCrossSheetMap()
    {
        Dictionary<string, List<INetItem>> result = new Dictionary<string, List<INetItem>>(StringComparer.OrdinalIgnoreCase);
        foreach (ICrossSheet crossSheet in ListUtils.GetObjects<ICrossSheet>(DM_CrossSheetConnectorCount(), DM_CrossSheetConnectors))
        {
            string crossSheetText = crossSheet.DM_CrossSheetText();
            if (string.IsNullOrEmpty(crossSheetText))
            {
                continue;
            }

            if (!result.TryGetValue(crossSheetText, out var netItems))
            {
                netItems = new List<INetItem>();
                result.Add(crossSheetText, netItems);
            }

            // Every cross-sheet connector must also implement INetItem, otherwise this cast
            // throws.
            netItems.Add((INetItem)crossSheet);
        }

        return result;
    }

    /// <summary>
    /// Finds the object linked to netItem: first another item with the same port name, then another
    /// with the same cross-sheet text, else null. Items are told apart by unique id name, so
    /// netItem itself is never returned. Example: ports "CLK" with ids U1 and U2 and "clk" with U3;
    /// querying U1 returns U2, the first other entry in port order.
    /// </summary>
    public INetItem GetLinkObject(INetItem netItem)
    {
        string uniqueId = netItem.DM_UniqueIdName();
        string netItemPortName = netItem.DM_PortName();
        if (!string.IsNullOrEmpty(netItemPortName) && netItemFromPortName.Value.TryGetValue(netItemPortName, out var netItems))
        {
            var resItem = netItems.FirstOrDefault(i => i.DM_UniqueIdName() != uniqueId);
            if (resItem != null)
            {
                return resItem;
            }
        }
        
        // Reached when the port name is empty, unknown, or shared by no other item.
        string netItemCrossSheetText = netItem.DM_CrossSheetText();
        if (!string.IsNullOrEmpty(netItemCrossSheetText) && netItemFromCrossSheetText.Value.TryGetValue(netItemCrossSheetText, out netItems))
        {
            var resItem = netItems.FirstOrDefault(i => i.DM_UniqueIdName() != uniqueId);
            if (resItem != null)
            {
                return resItem;
            }
        }

        return null;
    }

    public override ISchConstraintsManager DM_GetSchConstraintsManager()
    {
        return constraintsManagerAdapter.Value;
    }

    public override IClearancesMatrix DM_ClearancesMatrix()
    {
        return constraintsManagerAdapter.Value?.ClearancesMatrixAdapter;
    }

    public override IClearancesMatrix DM_SameClearancesMatrix()
    {
        return constraintsManagerAdapter.Value?.SameClearancesMatrixAdapter;
    }

    public override int DM_SystemFunctionsCount()
    {
        return systemFunctionAdapters.Value.Count;
    }

    public override ISystemFunction DM_SystemFunction(int index)
    {
        return systemFunctionAdapters.Value[index];
    }

    /// <summary>
    /// Uses the first net with the given name; if it is a NetAdapter and the project can get or
    /// create a definition for its id, that definition is returned.
    /// </summary>
    public override bool TryGetOrCreateXNetDefinitionByNetName(string netName, out IElectronicsSystemDesignNetImplementation xNetDefinition)
    {
        if (GetNetsByNetName(netName).FirstOrDefault() is NetAdapter csNet && 
            Project.TryGetOrCreateXNetDefinitionAdapterByNetAdapterId(csNet.Id, this, out XNetDefinitionAdapter existingXNetDefinitionAdapter))
        {
            xNetDefinition = existingXNetDefinitionAdapter;
            return true;
        }

        // Falls back to the base behaviour when no such net exists or the project lookup fails.
        return base.TryGetOrCreateXNetDefinitionByNetName(netName, out xNetDefinition);
    }

    protected override IReadOnlyDictionary<Layer3Id, NetAdapter> CollectNetsMap()
    {
        // The nets map is taken as it is from the project, keyed by net id.
        return Project.GetNetsDictionary();
    }
}
