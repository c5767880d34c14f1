using System;
using System.Runtime.InteropServices;
using RT_Workspace;
namespace RT_SystemDesign.ECO;
/// <summary>
/// The slot order comes from IDM_SystemDesignObject and must be kept. The members from DM_Title
/// onward are module-specific and follow the shared block, so new members can only be appended
/// after DM_Source.
/// </summary>
[Guid("97136DF5-43E8-41D1-BDCB-AB20E3B21875")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IDM_SystemDesignModule : IDM_SystemDesignObject, IDMObject
{
    /// <summary>
    /// This is a native address the size of a pointer. Keep it as nint so the layout matches on
    /// both 32-bit and 64-bit hosts.
    /// </summary>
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
    /// Title and the file names come back as BSTRs. The marshaler copies each one into a managed
    /// string and frees the native buffer, so callers own only the managed copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Title();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SourceProjectFileName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_BoardFileName();
    /// <summary>
    /// DM_EntryCount bounds the index passed to DM_Entries, which runs from 0 to DM_EntryCount
    /// minus one. An empty module returns 0, and then no index is valid.
    /// </summary>
    int DM_EntryCount();
    [return: MarshalAs(UnmanagedType.Interface)]
    IDM_SystemDesignModuleEntry DM_Entries(int argIndex);
    /// <summary>
    /// This is the last slot. Anything added must come after it so the earlier slot positions do
    /// not move.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Source();
}
