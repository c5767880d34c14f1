/*
 * Presents a multi-part harness component as one full component: it extends PartAdapter with the
 * list of sub-part adapters and serves sub-part lookups, descriptors and cross-probing from them.
 * The constructor refuses an empty sub-part list, so DM_SubPartCount is at least 1 on any
 * constructed instance.
 */
using Melnotro.Har.Base.Design;
using Melnotro.Har.Core.UDM.AdaptersUtils;
using Melnotro.Sch.Interfaces.Core.Harness;
using Melnotro.Sch.Interfaces.Compilation;
using Melnotro.Sch.Interfaces.Compilation.DDM;
using Melnotro.Sch.Interfaces.Objects;
using Melnotro.Sch.Base.Utils;
using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters;

public class ComponentAdapter : PartAdapter, IDDMComponent, IComponent
{
    public IReadOnlyList<PartAdapter> SubParts { get; }

    public ComponentAdapter(Guid id,
        HarnessComponentBase multipartComponent,
        IReadOnlyList<PartAdapter> subPartsAdapters,
        IReadOnlyList<PinAdapter> pinAdapters,
        DocumentAdapter ownerDocument,
        IHarnessProject project,
        IHarnessProjectOptions projectOptions)
        : base(id, multipartComponent, pinAdapters, ownerDocument, project, projectOptions)
    {
        // The check runs before SubParts is assigned, so an empty list ends construction with
        // ArgumentException instead of producing a component with no parts.
        if (subPartsAdapters.Count == 0)
        {
            throw new ArgumentException("ComponentAdapter can't be created without at least one sub-PartAdapter."); 
        }

        SubParts = subPartsAdapters;
    }

    #region IDMObject implementation

    public override TWorkspaceObjectId DM_ObjectKind()
    {
        return TWorkspaceObjectId.eIdFullComponent;
    }

    public override string DM_LongDescriptorString()
    {
        // The long descriptor combines the part type with the short and full forms of both
        // physical and logical designators, while the short descriptor uses the physical
        // designator alone.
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

    #endregion //IDMObject implementation

    #region IDDMAnnotationObject implementation

    public override int DM_NewPartId()
    {
        // A multi-part component can only have one physical representation. 
        return 1;
    }
    #endregion IDDMAnnotationObject implementation

    #region IComponent implementation

    public IPart DM_SubParts(int index)
    {
        // The index goes straight to the list, so a value outside 0 to DM_SubPartCount() - 1
        // throws ArgumentOutOfRangeException.
        return SubParts[index];
    }

    public int DM_SubPartCount()
    {
        return SubParts.Count;
    }

    public string  DM_PhysicalPath()
    {
        return string.Empty;
    }

    #endregion //IComponent implementation

    public void DM_DoCrossProbe()
    {
        // The watcher is resolved on each call; if it returns no DM object helper, the
        // null-conditional call makes the cross-probe a no-op.
        IHarnessChangesWatcher harnessChangesWatcher = IoCProvider.Resolve<IHarnessChangesWatcher>();
        harnessChangesWatcher.GetDMObjectHelper()?.DMObject_DoCrossProbe(this);
    }
}
