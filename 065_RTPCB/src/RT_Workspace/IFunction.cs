/*
 * Declares an IUnknown-based COM interface for a function object in the workspace. It exposes
 * count methods paired with index getters for parameters, interfaces, key components and
 * implementing documents, along with descriptor and cross-probe strings, net and sheet indexes,
 * bounding rectangles and status flags. Every string crosses as a BSTR and every bool as a
 * one-byte value. Interface-typed results arrive as COM interface pointers that the runtime wraps
 * for managed callers.
 */
using System.Runtime.InteropServices;
using rt_basic;

namespace RT_Workspace;

/// <summary>
/// The GUID is the interface ID used by QueryInterface. With InterfaceIsIUnknown, the vtable
/// follows declaration order after the three IUnknown slots. Renaming a member does no harm, but
/// inserting, removing or reordering one shifts every later slot that native callers rely on.
/// </summary>
[Guid("33716D61-85E6-4822-B290-B742AFCB62A8")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IFunction : IDMObject
{
    /// <summary>
    /// Returns a pointer-sized integer, 64 bits in a 64-bit process and 32 bits in a 32-bit one.
    /// The marshaller treats it as a plain number and does not track what it points to or how long
    /// that lives.
    /// </summary>
    nint DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    /// <summary>
    /// UnmanagedType.I1 makes the native side exchange a one-byte bool. Without it, the marshaller
    /// would expect a four-byte Win32 BOOL, and the sizes on the two sides would no longer agree.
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

    /// <summary>
    /// The argument goes in only, as an interface pointer for whatever object is passed; nothing is
    /// marshalled back to the caller.
    /// </summary>
    void DM_SetVCSProject([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    /// <summary>
    /// TWorkspaceObjectId, like the TRect results further down, comes back by value with no
    /// MarshalAs. Its managed layout therefore has to match the native layout exactly.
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

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Name();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchematicFileName();

    int DM_InterfacesCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDMInterface DM_Interface(int argIndex);

    int DM_KeyComponentsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IKeyComponent DM_KeyComponent(int argIndex);

    int DM_ImplementingDocumentsCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_ImplementingDocument(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueId();

    /// <summary>The function's key components per implementation document.</summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IFunctionKeyComponents DM_FunctionKeyComponents();
}
