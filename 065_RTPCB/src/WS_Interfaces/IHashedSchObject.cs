/*
 * Declares the schematic counterpart of the hashed PCB object contract in this document. The DM_
 * members and the re-declared inherited members appear in the same order, but AddContainedObject
 * takes an ISch_BasicContainer, and the layout ends at UpdateAllHashCodes with no PCB parameter
 * accessors. Because callers bind by vtable slot, the declaration order is the binary layout that
 * native code expects.
 */
using System.Runtime.InteropServices;

using rt_basic;
using RT_Workspace;
using Rt_Schematic;


namespace WS_Interfaces
{
  /// <summary>
  /// A GUID distinct from the PCB interface's, so QueryInterface can tell the two contracts apart
  /// even though their leading members match.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("5164E9C8-2F0A-4DCA-80BB-4E7D09D128E7")]
  public interface IHashedSchObject : IHashedObject, IDMObject
  {
    int DM_CurrentSheetInstanceNumber();

    /// <summary>
    /// Returns this same schematic interface type, so a returned child can itself receive further
    /// contained objects.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IHashedSchObject AddContainedObject(
      [In, MarshalAs(UnmanagedType.Interface)] IDocument argDocument,
      [In, MarshalAs(UnmanagedType.Interface)] ISch_BasicContainer argSchObject);

    /// <summary>
    /// Pointer-sized integer whose width follows the process bitness; it must not be stored in an
    /// int.
    /// </summary>
    nint DM_ObjectAdress();

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameter DM_Parameters(int argIndex);

    int DM_ParameterCount();

    /// <summary>
    /// Marshaled as a single byte, matching every other boolean in this interface, so native code
    /// must not return a four-byte BOOL here.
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
    /// Raw handles for the PCB and schematic sides, returned as nint; the BSTR versions that follow
    /// are separate slots.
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
    /// The new keyword places these inherited members into this interface's own vtable, because
    /// interop does not lay out base interface methods for IUnknown-derived interfaces.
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

    /// <summary>
    /// The argument crosses as an untyped interface pointer, so any COM object can be passed.
    /// </summary>
    new void UpdateAllHashCodes(
      [In, MarshalAs(UnmanagedType.Interface)] object argObject);
  }
}
