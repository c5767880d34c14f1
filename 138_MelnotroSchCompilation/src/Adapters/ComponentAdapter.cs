/*
 * Models a whole component made of one or more sub-parts. Owner document name and path,
 * cross-probe strings, schematic handle, source object, device id and channel offset come from the
 * first sub-part, the variation id from the last, and implementations are gathered from every
 * sub-part and sorted. Designator updates are written to the component and then to each sub-part
 * so both stay in step. Host actions go through the compiler's object helper when one is
 * available.
 */
using Melnotro.Sch.Base.Utils;
using Melnotro.Sch.Compilation.AdaptersUtils;
using Melnotro.Sch.Compilation.Compiler;
using Melnotro.Sch.Data.Project;
using Melnotro.Sch.Data.Project.Enums;
using Melnotro.Sch.DMObjectInteraction.Interfaces;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Layer2Base.Design;
using Melnotro.Sch.SignalCreator.Model;
using Melnotro.Sch.SignalCreator.Project;
using RT_Workspace;

namespace Melnotro.Sch.Compilation.Adapters;

public class ComponentAdapter : PartAdapter, IDDMComponent, RT_Workspace.IKeyComponentImplementation
{
    private readonly string flatUniqueId;
    private readonly Func<IPartInfo, string> topSchematicNameProvider;
    private readonly DocumentBaseAdapter ownerDocument;

    public IReadOnlyList<PartAdapter> SubParts { get; }

    public ComponentAdapter(
        Layer3Id id,
        IPartInfo partInfo,
        Func<Layer2Id, HierarchyPath, PartAdapter, DocumentAdapter> ownerDocumentProvider,
        PartAdapter partArgumentForOwnerDocumentProvider,
        List<NetItemPinAdapter> pins,
        List<PartAdapter> subParts,
        string flatUniqueId,
        Func<IPartInfo, string> topSchematicNameProvider,
        DocumentBaseAdapter ownerDocument) : base(id, partInfo, ownerDocumentProvider, partArgumentForOwnerDocumentProvider, pins)
    {
        // At least one sub-part is required, which keeps SubParts[0] and SubParts[^1] valid in the
        // methods below; the check runs after the base constructor has already received the pins.
        if (subParts.Count == 0)
        {
            throw new ArgumentException(
                $"{nameof(ComponentAdapter)} can't be created without at least one sub-{nameof(PartAdapter)}.");
        }

        SubParts = subParts;
        this.topSchematicNameProvider = topSchematicNameProvider;
        this.ownerDocument = ownerDocument;
        // A null or empty flat id falls back to this adapter's own DM_UniqueId(), which
        // DM_UniqueIdFromFlatComponent then returns.
        this.flatUniqueId = !string.IsNullOrEmpty(flatUniqueId) ? flatUniqueId : DM_UniqueId();
    }

    /// <summary>
    /// Copy constructor for derived adapters: it takes a new id but shares the source's sub-part
    /// list, providers and owner document by reference, so both adapters see the same SubParts.
    /// </summary>
    protected ComponentAdapter(
        Layer3Id id,
        ComponentAdapter component) : base(id, component)
    {
        SubParts = component.SubParts;
        topSchematicNameProvider = component.topSchematicNameProvider;
        ownerDocument = component.ownerDocument;
        flatUniqueId = component.flatUniqueId;
    }

    /// <summary>
    /// Flattens every sub-part's implementations into one list and sorts it with the shared
    /// ImplementationBaseAdapter comparison, so the order comes from that comparison rather than
    /// from the order of SubParts.
    /// </summary>
    protected override IReadOnlyList<ImplementationBaseAdapter> CollectImplementations()
    {
        List<ImplementationBaseAdapter> implementations = [];

        foreach (PartAdapter subPart in SubParts)
        {
            foreach (ImplementationBaseAdapter implementationAdapter in UDMUtils.GetObjectAdapters<ImplementationBaseAdapter>(
                         subPart.DM_ImplementationCount(),
                         subPart.DM_Implementations))
            {
                implementations.Add(implementationAdapter);
            }
        }

        implementations.Sort(Comparisons.ImplementationBaseAdapterComparison);

        return implementations;
    }

    /// <summary>
    /// A component is its own owner, so SetOwnerComponent below has nothing to store and ignores
    /// its argument.
    /// </summary>
    public override ComponentAdapter GetOwnerComponent()
    {
        return this;
    }

    public override void SetOwnerComponent(ComponentAdapter ownerComponentToSet)
    {
    }

    public override string DM_LongDescriptorString()
    {
        return ObjectsDescriptorsUtils.GetComponentDescriptor(
            DM_PartType(),
            DM_PhysicalDesignator(),
            DM_FullPhysicalDesignator(),
            DM_LogicalDesignator(),
            DM_FullLogicalDesignator());
    }

    public override string DM_ShortDescriptorString()
    {
        return DM_PhysicalDesignator();
    }

    public override string DM_ObjectKindStringForCrossProbe()
    {
        return Melnotro.Sch.Base.Utils.BasicTypes.GetWorkspaceObjectIdEnumAsString(TWorkspaceObjectId.eIdPart);
    }

    public override string DM_PrimaryCrossProbeString()
    {
        return SubParts[0].DM_PhysicalDesignator();
    }

    public override string DM_SecondaryCrossProbeString()
    {
        return SubParts[0].DM_SecondaryCrossProbeString();
    }

    public override IDocument DM_OwnerDocument()
    {
        return ownerDocument;
    }

    public override string DM_OwnerDocumentName()
    {
        return SubParts[0].DM_OwnerDocumentName();
    }

    public override string DM_OwnerDocumentFullPath()
    {
        return SubParts[0].DM_OwnerDocumentFullPath();
    }

    public override string DM_SchHandle()
    {
        return SubParts[0].DM_SchHandle();
    }

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdFullComponent;
    }

    // IDMObject
    public override RT_SchDataModel.ISchDataObject? GetSourceObject()
    {
        return SubParts[0].GetSourceObject();
    }

    // IPart
    public override int DM_PartID()
    {
        // Fixed at 1 for the whole component, whatever ids its sub-parts carry; DM_NewPartId does
        // the same.
        return 1;
    }

    public override int DM_NewPartId()
    {
        return 1;
    }

    public override string DM_VariationUniqueID()
    {
        // The variation id is the only value here taken from the last sub-part rather than the
        // first.
        return SubParts[^1].DM_VariationUniqueID();
    }

    public IPart DM_SubParts(int argIndex)
    {
        return SubParts[argIndex];
    }

    // IComponent
    public IComponent DM_PhysicalComponents(int argIndex)
    {
        return null!;
    }

    public int DM_SubPartCount()
    {
        return SubParts.Count;
    }

    public int DM_PhysicalComponentCount()
    {
        return 0;
    }

    public string? DM_PhysicalPath()
    {
        // Components owned by a logical document have no physical path and return null.
        if (ownerDocument is DocumentLogicalAdapter)
        {
            return null;
        }

        // Otherwise the path is the top schematic name followed by the part's hierarchy
        // designators, joined with backslashes: a top name "Main" with designators "CH1" and "A"
        // gives "Main\CH1\A".
        string topSchematicName = topSchematicNameProvider.Invoke(PartInfo);
        HierarchyPath partInfoHierarchyPath = PartInfo.HierarchyPath;
        IEnumerable<string> allDesignatorsPath = new[] { topSchematicName }.Concat(partInfoHierarchyPath.GetDesignatorsPath());

        return string.Join("\\", allDesignatorsPath);
    }

    public string DM_UniqueId_IComponent()
    {
        return DM_UniqueId();
    }

    public string DM_UniqueIdFromFlatComponent()
    {
        return flatUniqueId;
    }

    public string DM_UniqueIdName_IComponent()
    {
        return DM_UniqueIdName();
    }

    public string DM_UniqueIdPath_IComponent()
    {
        return DM_UniqueIdPath();
    }

    public string DM_NexusDeviceId()
    {
        return SubParts[0].DM_DesignItemID();
    }

    /// <summary>
    /// Writes the same designator record flag, lock state and designator to the component and then
    /// to every sub-part, so queries answered by either side agree afterwards.
    /// </summary>
    public void DM_IncrementallyUpdatePhysicalDesignators(
        bool argNewHasDesignatorRecord,
        bool argNewDesignatorLocked,
        string argNewPhysicalDesignator)
    {
        // Update Component context
        GetAnnotationOptions().HasDesignatorRecord = argNewHasDesignatorRecord;
        SetDesignatorLocked(argNewDesignatorLocked);
        SetCalculatedDesignator(argNewPhysicalDesignator);

        // Update Sub-Parts context
        foreach (PartAdapter subPart in SubParts)
        {
            subPart.GetAnnotationOptions().HasDesignatorRecord = argNewHasDesignatorRecord;
            subPart.SetDesignatorLocked(argNewDesignatorLocked);
            subPart.SetCalculatedDesignator(argNewPhysicalDesignator);
        }
    }

    /// <summary>
    /// Does nothing when there is no compiler instance or its helper isn't an IDMObjectHelper,
    /// since each step is null-conditional; DM_AddConfigurationParameters below behaves the same
    /// way.
    /// </summary>
    public void DM_DoCrossProbe()
    {
        (SchCompilator.Instance?.GetIDMObjectHelper() as global::DMObjectInteraction.Interfaces.IDMObjectHelper)?.DMObject_DoCrossProbe(this);
    }

    public override void DM_AddConfigurationParameters()
    {
        (SchCompilator.Instance?.GetIDMObjectHelper() as global::DMObjectInteraction.Interfaces.IDMObjectHelper)?.Component_AddConfigurationParameters(this);
    }

    public override int DM_ChannelOffset()
    {
        return SubParts[0].DM_ChannelOffset();
    }

    /// <summary>
    /// Read straight from the part info, not from any sub-part.
    /// </summary>
    public string DM_AssignedKeyComponentId()
    {
        return PartInfo.EsdKeyComponentId;
    }
}
