/*
 * Declares the COM vtable through which managed code reads a harness definition from the native
 * system-design model: the object members every system-design object exposes, then counts and
 * indexed getters for the harness's entries, components and connections. A caller walks each
 * collection by asking for its count and fetching items one index at a time, and each item comes
 * back as another COM interface from the same namespace. Every call goes straight through the
 * native object's vtable, so nothing here keeps managed state.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
namespace RT_SystemDesign.ECO;
/// <summary>
/// The GUID is the interface ID the runtime asks the native object for, so it must match the native
/// side; with InterfaceIsIUnknown the vtable holds IUnknown's three slots followed by the members
/// below in declaration order.
/// </summary>
[Guid("9738E7DA-10F3-47FA-A1B0-2E16A8B3C5DA")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDM_SystemDesignHarnessDefinition : IDM_SystemDesignBaseDefinition, IDM_SystemDesignObject, IDMObject
{
    /// <summary>
    /// Members from here to DM_Designator repeat IDM_SystemDesignObject's list in the same order,
    /// because .NET builds an IUnknown-based interface's vtable only from the members it declares
    /// itself; reordering, inserting or dropping any line shifts every later slot onto the wrong
    /// native method.
    /// </summary>
    nint DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);
    int DM_ParameterCount();
    /// <summary>
    /// MarshalAs I1 makes these flags one-byte booleans rather than the default four-byte Win32
    /// BOOL, so the native return must be a single byte.
    /// </summary>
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
    void DM_SetVCSProject([In][MarshalAs(UnmanagedType.Interface)] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
    TWorkspaceObjectId DM_ObjectKind();
    void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([In][MarshalAs(UnmanagedType.BStr)] string argParameterName);
    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);
    void DM_DoCrossProbeBase();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();
    rt_basic.TRect DM_BoundingRectangle();
    rt_basic.TRect DM_BoundingRectangle_Full();
    rt_basic.TRect DM_BoundingRectangle_Designator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Designator();
    /// <summary>
    /// DM_GetSdId and DM_GetSource sit between the shared object members and the collection
    /// getters, and that position fixes their vtable slots.
    /// </summary>
    int DM_GetSdId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetSource();
    /// <summary>
    /// Each count bounds the index passed to the getter that follows it, for entries, components
    /// and connections alike.
    /// </summary>
    int DM_GetEntryCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignEntryDefinition DM_GetEntry(int argIndex);
    int DM_GetComponentCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignComponentDefinition DM_GetComponent(int argIndex);
    int DM_GetConnectionCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignConnectionDefinition DM_GetConnection(int argIndex);
}
