/*
 * Declares a COM interface for a harness component that brings the component, part and
 * workspace-object members together in one IUnknown-based vtable, ending with DM_ObjectType.
 * Callers read designators, locations, library and source data, pins, implementations, sub-parts
 * and physical components. They can also set part IDs, footprint GUIDs and an external part
 * handle. Strings cross as BSTRs, and most bools cross as one byte.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace;

/// <summary>
/// COM interop builds this vtable only from the members declared in this interface, not from the
/// interfaces it inherits. Every slot the native table holds must therefore be declared here, in
/// the same order.
/// </summary>
[ComVisible(true)]
[Guid("5086EDF0-0AD0-4C74-A203-6A9FDB6AB808")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IHarnessComponent : IComponent, IPart, IDMObject
{
    nint DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();

    int DM_LocationX();

    int DM_LocationY();

    int DM_GeneralField();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LocationString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LongDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ShortDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ObjectKindString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ObjectKindStringForCrossProbe();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PrimaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SecondaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullCrossProbeString();

    int DM_ImageIndex();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_OwnerDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentFullPath();

    int DM_CurrentSheetInstanceNumber();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_ValidForNavigation();

    int DM_NetIndex_Flat();

    int DM_NetIndex_Sheet();

    int DM_NetIndex_SubNet();

    int DM_SheetIndex_Logical();

    int DM_SheetIndex_Physical();

    nint DM_PCBObjectHandle();

    nint DM_SCHObjectHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();

    [return: MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity DM_VHDLEntity();

    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();

    void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    /// <summary>
    /// DM_ObjectKind returns a TWorkspaceObjectId, while DM_ObjectType at the end returns a
    /// THarnessObjectType. They are separate slots with separate result types.
    /// </summary>
    TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([In] [MarshalAs(UnmanagedType.BStr)] string argParameterName);

    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_DoCrossProbeBase();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();

    TRect DM_BoundingRectangle();

    TRect DM_BoundingRectangle_Full();

    TRect DM_BoundingRectangle_Designator();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();

    /// <summary>
    /// DM_Pins, DM_Implementations, DM_SubParts and DM_PhysicalComponents each take an int index
    /// and each has a count method declared later. The interface does no bounds checking, so the
    /// accepted range is whatever the implementation allows.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INetItem DM_Pins(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IComponentImplementation DM_Implementations(int argIndex);

    /// <summary>
    /// Selects the implementation by a type string passed as a BSTR rather than by index.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IComponentImplementation DM_CurrentImplementation([MarshalAs(UnmanagedType.BStr)] string argType);

    int DM_PinCount();

    int DM_ImplementationCount();

    int DM_DesignatorLocationX();

    int DM_DesignatorLocationY();

    int DM_ReferenceLocationX();

    int DM_ReferenceLocationY();

    int DM_CenterLocationX();

    int DM_CenterLocationY();

    int DM_FirstPinLocationX();

    int DM_FirstPinLocationY();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Layer();

    /// <summary>
    /// The rotation is a double, the only floating-point value in this interface; all the location
    /// getters return ints.
    /// </summary>
    double DM_Rotation();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Footprint();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Comment();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SubProject();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ChildVHDLEntity();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PhysicalDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullPhysicalDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullLogicalDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullPhysicalDesignatorForDisplay();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_FullLogicalDesignatorForDisplay();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_ChildProjectSheet();

    int DM_InstanceCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LogicalDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_AssignedDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculatedDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdPath();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PartType();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_LibraryReference();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ConfiguratorName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ConfigurationParameters();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SourceLibraryName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SourceUniqueId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SourceHierarchicalPath();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SourceDesignator();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Description();

    int DM_PartID();

    /// <summary>
    /// byte is blittable, so this member needs no MarshalAs and returns the native unsigned 8-bit
    /// value unchanged.
    /// </summary>
    byte DM_DisplayMode();

    int DM_MaxPartCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_LogicalOwnerDocument();

    int DM_ChannelOffset();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_DesignatorLocked();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_PartIdLocked();

    TComponentKind DM_ComponentKind();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NewDesignator();

    /// <summary>
    /// The old and new part IDs are exposed as getter and setter methods rather than properties, so
    /// each getter and each setter occupies its own vtable slot.
    /// </summary>
    int DM_OldPartId();

    void DM_SetOldPartId(int argValue);

    int DM_NewPartId();

    void DM_SetNewPartId(int argValue);

    int DM_Height();

    void DM_AddConfigurationParameters();

    void DM_SetExternalPartHandle([MarshalAs(UnmanagedType.BStr)] string argPCBComponentHandle);

    int DM_AllPinCount();

    /// <summary>
    /// Takes an IDMObject, even though the parameter is named argDocument, and returns an IPart
    /// rather than an IHarnessComponent. A caller that needs the harness members has to cast the
    /// result, which triggers a QueryInterface call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPart DM_Replicate([In] [MarshalAs(UnmanagedType.Interface)] IDMObject argDocument);

    /// <summary>
    /// These setters mark their BSTR argument [In], so the string is only sent and never copied
    /// back.
    /// </summary>
    void DM_SetFootprintItemGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_SetFootprintRevisionGUID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ExternalPartHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatabaseTableName();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsWireTermination();

    [return: MarshalAs(UnmanagedType.Interface)]
    IPart DM_SubParts(int argIndex);

    [return: MarshalAs(UnmanagedType.Interface)]
    IComponent DM_PhysicalComponents(int argIndex);

    int DM_SubPartCount();

    int DM_PhysicalComponentCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PhysicalPath();

    /// <summary>
    /// The _IComponent variants occupy slots distinct from DM_UniqueId, DM_UniqueIdName and
    /// DM_UniqueIdPath declared earlier. Both sets return BSTRs, so the compiler will not catch a
    /// call to the wrong one.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueId_IComponent();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdFromFlatComponent();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdName_IComponent();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueIdPath_IComponent();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NexusDeviceId();

    /// <summary>
    /// Unlike the one-byte bools elsewhere, these two parameters use UnmanagedType.Bool, a
    /// four-byte Win32 BOOL, so the native method must read them at that size.
    /// </summary>
    void DM_IncrementallyUpdatePhysicalDesignators([MarshalAs(UnmanagedType.Bool)] bool argNewHasDesignatorRecord, [MarshalAs(UnmanagedType.Bool)] bool argNewDesignatorLocked, [MarshalAs(UnmanagedType.BStr)] string argNewPhysicalDesignator);

    void DM_DoCrossProbe();

    /// <summary>
    /// This is the last slot, so a member added after it extends the vtable without moving any
    /// existing slot. Anything inserted earlier shifts this slot along with the ones before it.
    /// </summary>
    THarnessObjectType DM_ObjectType();
}
