/*
 * Declares the IUnknown-based COM interface for a component object, extending IPart and IDMObject.
 * Every member of the shared block that also opens the rule and scope interfaces is declared again
 * here with new, placing those members first in this interface's own vtable, since COM interop
 * does not carry inherited interface members into a derived IUnknown interface's layout. After
 * that block come the component members: indexed accessors paired with count members, designator
 * and identity strings, part-ID getters and setters, and several calls that change the native
 * object.
 */
using rt_basic;
using System.Runtime.InteropServices;

namespace RT_Workspace;


/// <summary>
/// This GUID is the identifier the runtime asks the native component for when the pointer is cast
/// to IComponent.
/// </summary>
[Guid("251516A0-450D-4058-A9BA-131E744E01B4")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IComponent : IPart,  IDMObject
{
    /// <summary>
    /// The new modifier marks these declarations as hiding any same-named base member; calls made
    /// through an IComponent reference bind to the slots declared in this interface.
    /// </summary>
    new nint DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IParameter DM_Parameters( int argIndex);
    new int DM_ParameterCount();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsInferredObject();
    new int DM_LocationX();
    new int DM_LocationY();
    new int DM_GeneralField();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_LocationString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_LongDescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_ShortDescriptorString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_ObjectKindString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_ObjectKindStringForCrossProbe();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_PrimaryCrossProbeString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_SecondaryCrossProbeString();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_FullCrossProbeString();
    new int DM_ImageIndex();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IDocument DM_OwnerDocument();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_OwnerDocumentName();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_OwnerDocumentFullPath();
    new int DM_CurrentSheetInstanceNumber();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_ValidForNavigation();
    new int DM_NetIndex_Flat();
    new int DM_NetIndex_Sheet();
    new int DM_NetIndex_SubNet();
    new int DM_SheetIndex_Logical();
    new int DM_SheetIndex_Physical();
    new nint DM_PCBObjectHandle();
    new nint DM_SCHObjectHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_PcbHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_SchHandle();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IVHDLEntity DM_VHDLEntity();
    [return: MarshalAs(UnmanagedType.Interface)]
    new object DM_GetVCSProject();
    new void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface)][In] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    new TWorkspaceObjectId DM_ObjectKind();

    new void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

    new void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

    new void DM_DoCrossProbeBase();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsDDMObject();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsDDMHarnessObject();
    new TRect DM_BoundingRectangle();

    new TRect DM_BoundingRectangle_Full();

    new TRect DM_BoundingRectangle_Designator();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsObjectDestroyed();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool DM_IsPartOfReuseBlock();
    /// <summary>
    /// DM_Pins, DM_Implementations, DM_SubParts and DM_PhysicalComponents each take an int index
    /// and each has a matching count member, so callers loop up to DM_PinCount,
    /// DM_ImplementationCount, DM_SubPartCount or DM_PhysicalComponentCount; the valid index range
    /// is decided by the native object.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    INetItem DM_Pins( int argIndex);
    [return: MarshalAs(UnmanagedType.Interface)]
    IComponentImplementation DM_Implementations( int argIndex);
    /// <summary>
    /// Unlike the indexed accessors, this one selects an implementation by a string type argument
    /// passed as a BSTR.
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
    /// DM_Rotation is the only floating-point result in this interface, returned as a double.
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
    /// DM_DisplayMode returns a raw byte, the only single-byte numeric result here.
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
    /// <summary>
    /// TComponentKind has no MarshalAs attribute and uses the default marshalling for its declared
    /// type.
    /// </summary>
    TComponentKind DM_ComponentKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NewDesignator();
    /// <summary>
    /// Old and new part IDs each come as a getter and setter pair passing a plain int.
    /// </summary>
    int DM_OldPartId();
    void DM_SetOldPartId( int argValue);
    int DM_NewPartId();
    void DM_SetNewPartId( int argValue);
    int DM_Height();
    void DM_AddConfigurationParameters();
    /// <summary>
    /// The external part handle is set here as a BSTR and read back through DM_ExternalPartHandle
    /// further down.
    /// </summary>
    void DM_SetExternalPartHandle( [MarshalAs(UnmanagedType.BStr)] string argPCBComponentHandle);
    int DM_AllPinCount();
    /// <summary>
    /// DM_Replicate is declared with new so that it takes a slot at this position; it takes an
    /// IDMObject passed in only and returns an IPart interface pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPart DM_Replicate([MarshalAs(UnmanagedType.Interface)][In] IDMObject argDocument);
    void DM_SetFootprintItemGUID([MarshalAs(UnmanagedType.BStr)][In] string argValue);
    void DM_SetFootprintRevisionGUID([MarshalAs(UnmanagedType.BStr)][In] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ExternalPartHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_DatabaseTableName();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsWireTermination();
    [return: MarshalAs(UnmanagedType.Interface)]
    IPart DM_SubParts( int argIndex);
    /// <summary>
    /// DM_PhysicalComponents returns IComponent itself, so a component can hand out further
    /// components through this same interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IComponent DM_PhysicalComponents( int argIndex);
    int DM_SubPartCount();
    int DM_PhysicalComponentCount();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PhysicalPath();
    /// <summary>
    /// The _IComponent suffix keeps these names apart from DM_UniqueId, DM_UniqueIdName and
    /// DM_UniqueIdPath above, because an interface cannot declare two members with the same name
    /// and signature.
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
    /// The two flags use UnmanagedType.Bool, a four-byte Win32 BOOL, unlike the one-byte I1 results
    /// elsewhere, so the native method receives 32-bit boolean arguments; the designator string
    /// travels as a BSTR.
    /// </summary>
    void DM_IncrementallyUpdatePhysicalDesignators([MarshalAs(UnmanagedType.Bool)] bool argNewHasDesignatorRecord, [MarshalAs(UnmanagedType.Bool)] bool argNewDesignatorLocked, [MarshalAs(UnmanagedType.BStr)] string argNewPhysicalDesignator);
    /// <summary>
    /// DM_DoCrossProbe holds the last slot; any new member must be appended after it so that the
    /// offsets of all earlier slots stay unchanged.
    /// </summary>
    void DM_DoCrossProbe();
}
