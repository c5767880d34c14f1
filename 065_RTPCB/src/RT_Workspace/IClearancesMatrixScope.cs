/*
 * Declares the IUnknown-based COM interface for a clearance-matrix scope, the object type that
 * IClearancesMatrixRule returns from DM_FromScope and DM_ToScope. It opens with the same ordered
 * block of shared members as the rule and component interfaces, then adds three members of its
 * own. The vtable follows declaration order, so the native implementation must keep exactly this
 * sequence.
 */
using rt_basic;
using System.Runtime.InteropServices;

namespace RT_Workspace;


/// <summary>
/// The runtime requests this identifier from the native object whenever a scope pointer is cast to
/// this interface.
/// </summary>
[Guid("D211CF89-0DB2-4699-BA0A-58ABE0F67939")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IClearancesMatrixScope : IDMObject
{
    nint DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters( int argIndex);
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
    /// The two object handles come back as pointer-sized integers, while DM_PcbHandle and
    /// DM_SchHandle below return strings through BSTR marshalling.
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
    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface)][In] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    /// <summary>
    /// TWorkspaceObjectId and the TRect results carry no MarshalAs attribute, so they use the
    /// default marshalling for their declared types.
    /// </summary>
    TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([MarshalAs(UnmanagedType.BStr)][In] string argParameterName);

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
    /// The scope's own members start here, after the shared block, so they occupy the last three
    /// slots of the vtable.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Name();
    uint DM_ItemType();
    /// <summary>
    /// DM_SameAs receives another scope as an interface pointer passed in only and answers with a
    /// one-byte boolean; the comparison itself runs inside the native object, not in managed code.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_SameAs([MarshalAs(UnmanagedType.Interface)][In] IClearancesMatrixScope argOther);

}
