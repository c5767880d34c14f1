using RT_Workspace;

namespace Melnotro.Har.Core.UDM.Adapters;

/// <summary>
/// The members of the host's part (RT_Workspace.IPart) that this version of the adapter did not hold:
/// a harness part is a single instance in its first display mode, with no child sheet, sub-project,
/// VHDL entity, database table or external (board) handle; its assigned designator is its physical
/// designator and its library reference its design item. The flattened component overrides the
/// locations.
/// </summary>
public abstract partial class PartAdapterBase
{
    public void DM_AddConfigurationParameters() { }
    public string DM_AssignedDesignator() => DM_PhysicalDesignator();
    public virtual int DM_CenterLocationX() => 0;
    public virtual int DM_CenterLocationY() => 0;
    public IDocument DM_ChildProjectSheet() => null;
    public string DM_ChildVHDLEntity() => string.Empty;
    public string DM_DatabaseTableName() => string.Empty;
    public byte DM_DisplayMode() => 0;
    public string DM_ExternalPartHandle() => string.Empty;
    public virtual int DM_FirstPinLocationX() => 0;
    public virtual int DM_FirstPinLocationY() => 0;
    public int DM_InstanceCount() => 1;
    public string DM_LibraryReference() => DM_DesignItemID();
    public IPart DM_Replicate(IDMObject argDocument) => null;
    public void DM_SetExternalPartHandle(string argPCBComponentHandle) { }
    public void DM_SetFootprintItemGUID(string argValue) { }
    public void DM_SetFootprintRevisionGUID(string argValue) { }
    public string DM_SourceHierarchicalPath() => string.Empty;
    public string DM_SubProject() => string.Empty;

    // A harness part is one instance of its component; its unique id is its design object's (the
    // compiler's unique id repair does not change it).
    public Melnotro.Sch.Interfaces.Compilation.DDM.IDDMComponent OwnerComponent() => this as Melnotro.Sch.Interfaces.Compilation.DDM.IDDMComponent;
    public void SetUniqueIdName(string value) { }
    public void SetUniqueIdPath(string value) { }

    // The host component's members (the wiring and flattened component adapters are components): a
    // harness component is its own single physical component, its ids are the part's.
    public string DM_NexusDeviceId() => string.Empty;
    public int DM_PhysicalComponentCount() => 1;
    public IComponent DM_PhysicalComponents(int argIndex) => this as IComponent;
    public string DM_UniqueIdFromFlatComponent() => DM_UniqueId();
    public string DM_UniqueIdName_IComponent() => DM_UniqueIdName();
    public string DM_UniqueIdPath_IComponent() => DM_UniqueIdPath();
    public string DM_UniqueId_IComponent() => DM_UniqueId();
    public void DM_IncrementallyUpdatePhysicalDesignators(bool argNewHasDesignatorRecord, bool argNewDesignatorLocked, string argNewPhysicalDesignator) { }
}
