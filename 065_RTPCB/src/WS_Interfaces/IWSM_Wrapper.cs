/*
 * Defines a COM-visible, IUnknown-based interface for a design-object wrapper. DM_ queries cover
 * location, descriptors, cross-probe strings, the owner document, net and sheet indexes, bounding
 * rectangles and grouped schematic objects, and Get/Set accessor pairs and MoveBy change the
 * wrapper. The MarshalAs attributes fix the wire type of each value, and because clients bind by
 * vtable slot, the declaration order is the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_ClientServerInterface;

namespace WS_Interfaces;

/// <summary>
/// The Guid is the IID that COM clients query for. Members inherited from the .NET base interfaces
/// are not placed in this interface's COM vtable, so only the members declared here can be reached
/// through it, in this order.
/// </summary>
[Guid("CA1AB10D-B058-4578-B9D5-97AD705456DA")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IWSM_Wrapper : RT_Workspace.IWrapper, RT_Workspace.IDMObject
{
    IntPtr DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_Parameters(int argIndex);
    int DM_ParameterCount();
    /// <summary>
    /// I1 sends the boolean as a single byte. Without it the marshaler would use a four-byte Win32
    /// BOOL, and a caller expecting one byte would misread the value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();
    int DM_LocationX();
    int DM_LocationY();
    int DM_GeneralField();
    /// <summary>
    /// Strings cross as BSTR. Under COM rules the callee allocates the returned BSTR and the caller
    /// frees it, and the interop marshaler does that after copying it into a .NET string.
    /// </summary>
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
    RT_Workspace.IDocument DM_OwnerDocument();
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
    RT_Workspace.IVHDLEntity DM_VHDLEntity();
    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();
    void DM_SetVCSProject(
        [In, MarshalAs(UnmanagedType.Interface)] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString(
        [MarshalAs(UnmanagedType.BStr)] string argFormula);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue(
        [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);
    RT_Workspace.TWorkspaceObjectId DM_ObjectKind();
    void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue(
        [In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_GetParameterByName(
        [In, MarshalAs(UnmanagedType.BStr)] string argParameterName);
    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName,
        [MarshalAs(UnmanagedType.BStr)] string argValue);
    void DM_DoCrossProbeBase();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();
    /// <summary>
    /// Under COM interop's default HRESULT mapping, a struct return such as this TRect is passed
    /// back as a trailing out parameter. A failing HRESULT from a native implementation reaches
    /// managed callers as an exception.
    /// </summary>
    rt_basic.TRect DM_BoundingRectangle();
    rt_basic.TRect DM_BoundingRectangle_Full();
    rt_basic.TRect DM_BoundingRectangle_Designator();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();
    int DM_GroupedSchObjects_Count();
    /// <summary>
    /// This returns the base IWrapper although AddGroupedSchObject takes an IWSM_Wrapper. A caller
    /// that needs this interface's members must cast, which on an interop object performs a
    /// QueryInterface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IWrapper DM_GroupedSchObject(int argi);

    int GetHash();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetIdentifier();
    rt_basic.TRect GetBoundingRectangle();
    int GetKind();
    int GetLayer();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetExtendedDescription();
    
    void SetHash([In] int argValue);
    void SetIdentifier([In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void SetBoundingRectangle([In] rt_basic.TRect argValue);
    void SetKind([In] int argValue);
    void SetLayer([In] int argValue);
    void SetExtendedDescription(
        [In, MarshalAs(UnmanagedType.BStr)] string argValue);
    void AddGroupedSchObject([In, MarshalAs(UnmanagedType.Interface)] IWSM_Wrapper argSchObject);
    void MoveBy(int argDeltaX, int argDeltaY);
}
