/*
 * Declares the base COM vtable shared by system-design objects: identity, parameters, location,
 * descriptor and cross-probe strings, owner document, net and sheet indices, native handles,
 * bounding rectangles and state flags. The harness-definition and module-entry interfaces repeat
 * this exact member list at the start of their own vtables and then add their own collections, so
 * this list is the template they must track. Every call goes straight to the native object, with
 * strings returned as BSTRs and flags as one-byte booleans.
 */
using System;
using System.Runtime.InteropServices;
using RT_Workspace;
namespace RT_SystemDesign.ECO;
/// <summary>
/// With InterfaceIsIUnknown the runtime places IUnknown's three methods first and then these
/// members in declaration order, and the GUID is the ID the native object must answer when queried.
/// </summary>
[Guid("C7605B70-C981-4705-94C9-7366A4C3F051")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDM_SystemDesignObject : IDMObject
{
    /// <summary>
    /// Editing this list means editing the copies in the derived interfaces the same way, or their
    /// slots stop lining up with the native layout.
    /// </summary>
    nint DM_ObjectAdress();
    /// <summary>
    /// DM_Parameters is read by index with DM_ParameterCount as its bound; DM_GetParameterByName
    /// and DM_GetStringParameterValue further down give lookups by name instead.
    /// </summary>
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
    /// <summary>
    /// nint keeps these handles pointer-sized, so they are 4 bytes in a 32-bit process and 8 in a
    /// 64-bit one.
    /// </summary>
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
}
