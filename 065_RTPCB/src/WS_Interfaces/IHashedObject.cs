/*
 * Declares the COM interface for an object that reports data-model attributes. These include
 * location, descriptor and cross-probe strings, net and sheet indices, bounding rectangles and
 * parameters, alongside a kind, an identifier, a hash total and a set of contained objects.
 * Parameters are reached by index through DM_ParameterCount and DM_Parameters, or by name.
 * Children are reached the same way through ContainedObjectCount and ContainedObjects. The
 * interface derives from IDMObject, but native callers using this vtable see only the members
 * declared here, after IUnknown's slots.
 */
namespace WS_Interfaces;

using System.Runtime.InteropServices;

using rt_basic;
using RT_Workspace;

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("021C489B-E9CF-4C74-A260-3027F15D0034")]
public interface IHashedObject : IDMObject
{
    /// <summary>
    /// SysInt marshals as a pointer-sized integer, so the value is 32 bits in a 32-bit process and
    /// 64 bits in a 64-bit one. DM_PCBObjectHandle and DM_SCHObjectHandle use the same width.
    /// </summary>
    [return: MarshalAs(UnmanagedType.SysInt)]
    nint DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_ParameterCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_LocationX();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_LocationY();

    [return: MarshalAs(UnmanagedType.I4)]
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

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_ImageIndex();

    [return: MarshalAs(UnmanagedType.Interface)]
    IDocument DM_OwnerDocument();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentName();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OwnerDocumentFullPath();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_CurrentSheetInstanceNumber();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_ValidForNavigation();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_NetIndex_Flat();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_NetIndex_Sheet();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_NetIndex_SubNet();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_SheetIndex_Logical();

    [return: MarshalAs(UnmanagedType.I4)]
    int DM_SheetIndex_Physical();

    [return: MarshalAs(UnmanagedType.SysInt)]
    nint DM_PCBObjectHandle();

    [return: MarshalAs(UnmanagedType.SysInt)]
    nint DM_SCHObjectHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_PcbHandle();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_SchHandle();

    [return: MarshalAs(UnmanagedType.Interface)]
    IVHDLEntity DM_VHDLEntity();

    [return: MarshalAs(UnmanagedType.Interface)]
    object DM_GetVCSProject();

    void DM_SetVCSProject([In, MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// This member and DM_CalculateParameterValue carry no In attribute, unlike the name lookups
    /// below. By-value BSTR and interface arguments are marshaled inward either way.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)] string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    /// <summary>
    /// Returns TWorkspaceObjectId with no MarshalAs, so it crosses as the type is declared. Kind
    /// below returns an explicit four-byte int instead.
    /// </summary>
    TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName([In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

    void DM_AddParameterBase([MarshalAs(UnmanagedType.BStr)] string argName, [MarshalAs(UnmanagedType.BStr)] string argValue);

    void DM_DoCrossProbeBase();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMObject();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsDDMHarnessObject();

    /// <summary>
    /// These three TRect results, and BoundingRectangle below, are returned as structs by value
    /// with no marshaling attribute. Native code must match TRect's declared layout.
    /// </summary>
    TRect DM_BoundingRectangle();

    TRect DM_BoundingRectangle_Full();

    TRect DM_BoundingRectangle_Designator();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsObjectDestroyed();

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsPartOfReuseBlock();

    [return: MarshalAs(UnmanagedType.I4)]
    int Kind();

    [return: MarshalAs(UnmanagedType.BStr)]
    string Identifier();

    [return: MarshalAs(UnmanagedType.BStr)]
    string Description();

    [return: MarshalAs(UnmanagedType.I4)]
    int Hash_Total();

    TRect BoundingRectangle();

    [return: MarshalAs(UnmanagedType.I4)]
    int ContainedObjectCount();

    /// <summary>
    /// The index is an explicit four-byte int, and each child is again an IHashedObject. The set
    /// can therefore be walked level by level, using ContainedObjectCount at each level.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IHashedObject ContainedObjects([In, MarshalAs(UnmanagedType.I4)] int argIndex);

    /// <summary>
    /// Takes an untyped object and returns nothing, so its effect shows only through later calls on
    /// this object or on the one passed in.
    /// </summary>
    void UpdateAllHashCodes([In, MarshalAs(UnmanagedType.Interface)] object argObject);
}
