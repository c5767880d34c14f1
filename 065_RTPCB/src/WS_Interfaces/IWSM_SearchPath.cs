/*
 * Declares a COM-visible, IUnknown-based interface for a workspace search path. It combines the
 * general DM_ workspace-object members with accessors for path, subfolders and project, plus
 * setters, library lookup and property editing. Calls go through the vtable in declaration order,
 * with strings as BSTRs, flags as one-byte booleans and object references as COM interface
 * pointers, so the member order is part of the contract.
 */
using System;
using System.Runtime.InteropServices;
using melnotro_workspace;
using DelphiTypes2;
using rt_basic;
using RT_InterfaceListAdapter;
using RT_Workspace;

namespace WS_Interfaces
{
  /// <summary>
  /// The DM_ members of both base interfaces are redeclared first, because .NET COM interop gives
  /// this interface slots only for members declared in its own body. The search-path members come
  /// after them.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("49E87D90-5F8D-493B-A32F-D2A37C70CBD2")]
  public interface IWSM_SearchPath : RT_Workspace.ISearchPath, RT_Workspace.IDMObject
  {
    /// <summary>
    /// The address comes back as a raw IntPtr: no reference is counted, and nothing keeps the
    /// object alive through it.
    /// </summary>
    IntPtr DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();

    int DM_LocationX();

    int DM_LocationY();

    int DM_GeneralField();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_LocationString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_LongDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ShortDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ObjectKindString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_ObjectKindStringForCrossProbe();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_PrimaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_SecondaryCrossProbeString();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_FullCrossProbeString();

    int DM_ImageIndex();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IDocument DM_OwnerDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_OwnerDocumentName();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_OwnerDocumentFullPath();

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
    String DM_PcbHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_SchHandle();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IVHDLEntity DM_VHDLEntity();

    [return: MarshalAs(UnmanagedType.Interface)]
    Object DM_GetVCSProject();

    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface), In] Object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] String argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] RT_Workspace.IParameter argParameter);

    RT_Workspace.TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr), In] String argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr), In] String argParameterName);

    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] String argName, [MarshalAs(UnmanagedType.BStr)] String argValue);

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
    String DM_Path();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DM_AbsolutePath();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IncludeSubFolders();

    [return: MarshalAs(UnmanagedType.Interface)]
    RT_Workspace.IProject DM_Project();

    [return: MarshalAs(UnmanagedType.BStr)]
    String DisplayPath();

    /// <summary>
    /// The flag crosses as one byte, the same encoding as the I1 result of DM_IncludeSubFolders, so
    /// the setter and the getter agree on the boolean format.
    /// </summary>
    void SetIncludeSubFolders([MarshalAs(UnmanagedType.I1), In] bool argValue);

    void SetPath([MarshalAs(UnmanagedType.BStr), In] String argValue);

    /// <summary>
    /// This is declared to return the same interface type, so the result can be used wherever an
    /// IWSM_SearchPath is expected without a cast.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IWSM_SearchPath Replicate();

    /// <summary>
    /// The caller supplies the list as a COM interface pointer, and the method returns nothing, so
    /// its signature offers no way to pass results back except through that list object.
    /// </summary>
    void FindAllLibrariesOnPath([MarshalAs(UnmanagedType.Interface), In] RT_InterfaceListAdapter.IInterfaceListAdapter argList);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DoEditProperties();
  }
}
