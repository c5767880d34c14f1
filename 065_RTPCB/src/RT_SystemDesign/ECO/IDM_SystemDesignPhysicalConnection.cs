/*
 * Declares the IUnknown-based COM interface through which callers query a system-design connection
 * object. It opens with a block of general object queries: parameters, location, descriptor and
 * cross-probe strings, owner document, net and sheet indexes, and bounding rectangles. It then
 * adds connection-specific queries: unique id, designator, index, net name, parent connection id
 * and designator, and its pins. Pairing DM_PinCount with DM_Pins hands back IDM_SystemDesignPin
 * interfaces, which is how a caller walks from a connection to its pins.
 */
using System;
using System.Runtime.InteropServices;
using rt_basic;
using RT_Workspace;

namespace RT_SystemDesign.ECO;

/// <summary>
/// The CLR builds an IUnknown-based interface's vtable only from the members declared on it, in
/// declaration order, so each method here owns a fixed slot after the three IUnknown slots.
/// Inserting, removing or reordering any member shifts every later slot and breaks callers built
/// against the old layout.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("E8190F9E-C067-4F1B-95D5-8646321955D9")]
public interface IDM_SystemDesignPhysicalConnection : IDM_SystemDesignObject, IDMObject
{
    /// <summary>
    /// IntPtr crosses as a bare pointer-sized value: the marshaller neither converts it nor
    /// reference-counts it, unlike the Interface-marshalled returns.
    /// </summary>
    IntPtr DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);
    int DM_ParameterCount();
    /// <summary>
    /// I1 makes this bool travel as a single byte. Without it, a COM interface method would marshal
    /// bool as a two-byte VARIANT_BOOL and the value read back would not match a one-byte native
    /// return.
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
    IntPtr DM_PCBObjectHandle();
    IntPtr DM_SCHObjectHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();
    [return: MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity DM_VHDLEntity();
    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();
    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface), In] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);
    TWorkspaceObjectId DM_ObjectKind();
    void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr), In] string argParameterName);
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr), In] string argParameterName);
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
    string DM_UniqueId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Designator();
    int DM_Index();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_NetName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ParentConnectionId();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_ParentConnectionDesignator();
    int DM_PinCount();
    /// <summary>
    /// Index-based accessor read together with DM_PinCount; each result is the pin interface
    /// declared in this namespace, so this is how a connection leads on to its pins.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignPin DM_Pins(int argIndex);
}
