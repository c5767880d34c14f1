/*
 * Declares, for COM interop, the IUnknown-based interface through which managed code reaches a
 * clearance-matrix rule object implemented natively. Because the interface type is IUnknown, the
 * runtime builds its vtable strictly from the order of the methods listed here, so the native
 * object must expose the same slots in the same sequence. The members from DM_ObjectAdress to
 * DM_IsPartOfReuseBlock repeat, in the same order, the block that opens IClearancesMatrixScope and
 * IComponent, and the rule's own members follow. DM_FromScope and DM_ToScope hand out
 * IClearancesMatrixScope objects, which can then be compared through that interface's DM_SameAs.
 */
using rt_basic;
using System.Runtime.InteropServices;

namespace RT_Workspace;


/// <summary>
/// This GUID is the interface identifier the runtime requests from the native object when a COM
/// pointer is cast to this interface, so it must match the identifier the native side answers to.
/// </summary>
[Guid("9FBC1E88-D2E8-4134-B258-9D47EA41090E")]
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IClearancesMatrixRule : IRule, IDMObject
{
    /// <summary>
    /// nint is pointer-sized, so the returned address is 4 bytes wide in a 32-bit process and 8
    /// bytes in a 64-bit one.
    /// </summary>
    nint DM_ObjectAdress();
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters( int argIndex);
    int DM_ParameterCount();
    /// <summary>
    /// I1 marshals the result as a one-byte boolean instead of the default four-byte Win32 BOOL, so
    /// the native method must return a single byte; every I1 return below follows the same rule.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsInferredObject();
    int DM_LocationX();
    int DM_LocationY();
    int DM_GeneralField();
    /// <summary>
    /// BStr makes the marshaller turn the returned BSTR into a managed string and release the
    /// native copy; each BStr return in this interface behaves the same way.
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
    /// [In] limits marshalling to the call direction, so nothing the callee does to the argument is
    /// copied back to the caller.
    /// </summary>
    void DM_SetVCSProject([MarshalAs(UnmanagedType.Interface)][In] object argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString([MarshalAs(UnmanagedType.BStr)]string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue([MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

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
    /// The rule's own members begin here, after the shared block; inserting a member anywhere above
    /// this point would shift every slot that follows and misalign the calls.
    /// </summary>
    int DM_RuleKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Scope1Expression();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Scope2Expression();
    int DM_MaxWidth();
    int DM_MinWidth();
    int DM_PreferedWidth();
    int DM_ViaHole();
    int DM_ViaWidth();
    int DM_MinViaHole();
    int DM_MaxViaHole();
    int DM_MinViaWidth();
    int DM_MaxViaWidth();
    int DM_ViaStyle();
    int DM_Topology();
    int DM_Priority();
    int DM_RoutingLayers( int argIndexLayer);
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Attributes();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Description();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_RuleName();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_Comment();
    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_UniqueId();
    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsAdvanced();
    /// <summary>
    /// Both scope getters return IClearancesMatrixScope, the interface declared beside this one, so
    /// the two ends of a rule are inspected through that type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IClearancesMatrixScope DM_FromScope();
    [return: MarshalAs(UnmanagedType.Interface)]
    IClearancesMatrixScope DM_ToScope();
    int DM_LayerType();
    /// <summary>
    /// DM_LayerId is the only unsigned result in this interface, returned as a 32-bit unsigned
    /// integer.
    /// </summary>
    uint DM_LayerId();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_OverrideClearancePairs();
}
