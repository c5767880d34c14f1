/*
 * Declares the COM contract for a hashed PCB design object, covering descriptor and cross-probe
 * strings, location, net and sheet indices, parameters, bounding rectangles and contained objects.
 * The interface is IUnknown-based, so callers reach each method by its vtable slot. The
 * declaration order below is therefore the binary layout and must match the native side exactly:
 * inserting, removing or reordering a member shifts every later slot. Strings cross as BSTRs,
 * booleans as single bytes, and addresses and handles as native-sized integers.
 */
using System.Runtime.InteropServices;

using rt_basic;
using RT_InterfaceListAdapter;
using RT_PCB;
using RT_Workspace;


using System;
namespace WS_Interfaces
{
  /// <summary>
  /// The GUID is the identity callers query for, so changing it makes existing QueryInterface calls
  /// for this interface fail.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("139D5EB0-C3DD-472D-9F68-B82953BD8CB4")]
  public interface IHashedPCBObject : IHashedObject, IDMObject
  {
    int DM_CurrentSheetInstanceNumber();

    /// <summary>
    /// Takes a document and a PCB primitive and returns a result typed as this same interface, so
    /// AddContainedObject can be called again on what it returns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IHashedPCBObject AddContainedObject(
      [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
      [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPcbObject);

    /// <summary>
    /// The nint return is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one.
    /// Narrowing it to int would truncate it in a 64-bit process.
    /// </summary>
    nint DM_ObjectAdress();

    /// <summary>
    /// Takes a plain int index, and DM_ParameterCount is the count it pairs with; the declaration
    /// itself sets no range.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    /// <summary>
    /// I1 marshals the result as one byte rather than the default four-byte Win32 BOOL, so the
    /// native method in this slot must return a one-byte boolean.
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

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_ValidForNavigation();

    int DM_NetIndex_Flat();

    int DM_NetIndex_Sheet();

    int DM_NetIndex_SubNet();

    int DM_SheetIndex_Logical();

    int DM_SheetIndex_Physical();

    /// <summary>
    /// Both object handles come back as native-sized integers, which keeps them opaque to managed
    /// code. The string-returning DM_PcbHandle and DM_SchHandle are separate slots.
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

    void DM_SetVCSProject(
      [In, MarshalAs(UnmanagedType.Interface)] object argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool DM_IsFormulaString(
      [MarshalAs(UnmanagedType.BStr)] string argFormula);

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_CalculateParameterValue(
      [MarshalAs(UnmanagedType.Interface)] IParameter argParameter);

    TWorkspaceObjectId DM_ObjectKind();

    void DM_ParameterChangesClear();

    [return: MarshalAs(UnmanagedType.BStr)]
    string DM_GetStringParameterValue(
      [In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_GetParameterByName(
      [In, MarshalAs(UnmanagedType.BStr)] string argParameterName);

    void DM_AddParameterBase(
      [MarshalAs(UnmanagedType.BStr)] string argName,
      [MarshalAs(UnmanagedType.BStr)] string argValue);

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
    /// Members marked new re-declare inherited ones so that they get slots in this interface's own
    /// vtable. COM interop does not carry a base interface's methods into a derived IUnknown
    /// interface's layout.
    /// </summary>
    new int Kind();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string Identifier();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string Description();

    new int Hash_Total();

    new TRect BoundingRectangle();

    new int ContainedObjectCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IHashedObject ContainedObjects(int argIndex);

    new void UpdateAllHashCodes(
      [In, MarshalAs(UnmanagedType.Interface)] object argObject);

    /// <summary>
    /// These follow the re-declared members, so their slots come last. PcbParameterName and
    /// PcbParameterValue take the same index, which is counted by PcbParameterCount.
    /// </summary>
    void FillObjectContentParameters();

    int PcbParameterCount();

    [return: MarshalAs(UnmanagedType.BStr)]
    string PcbParameterName(int argIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string PcbParameterValue(int argIndex);
  }
}
