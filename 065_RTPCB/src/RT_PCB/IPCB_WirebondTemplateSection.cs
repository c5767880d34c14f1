/*
 * Declares the COM vtable of a binary file section that stores wirebond templates. It moves
 * records to and from structured storage, gives indexed access to its primitives, keeps GUID and
 * extended-index lists, tracks six owner indexes per primitive, and finds a template by id.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using RT_ParameterList;

namespace RT_PCB;

/// <summary>
/// The interface is IUnknown-based and derives from IPCB_BinarySection, yet all its members are
/// listed here, because base methods are not part of this interface's vtable under COM interop.
/// </summary>
[ComVisible(true)]
[InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
[GuidAttribute("CD238CCF-E6F8-4715-A9A1-F9D10B888FA4")]
public interface IPCB_WirebondTemplateSection : IPCB_BinarySection
{
  void PrepareToSave();

    int GetState_RecordCount();

    [return: MarshalAs(UnmanagedType.U1)]
    bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

    void Export_ToFile();

    /// <summary>
    /// The section name crosses explicitly as a BSTR in both directions.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SectionName();
    void SetState_SectionName(
        [MarshalAs(UnmanagedType.BStr)] [In]string argName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetProperty_Item([In]int argIndex);

    int GetProperty_ItemsCount();

    /// <summary>
    /// Places a primitive at a given index, alongside AddItem, which takes no index. Both pass the
    /// primitive in only.
    /// </summary>
    void SetItemAtPosition(
        [In]int argIndex,
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameterList GetState_Parameter();

    void AddItem(
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_Primitive argPrimitive);

    void Apply();

    void SetState_StorageSection(
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_StructuredStorage argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StructuredStorage GetState_StorageSection();

    void CloseSection();

    void RegisterWithBoard();

    /// <summary>
    /// GUIDs and extended indexes each get a count, an indexed getter, an adder and an apply step,
    /// declared as neighbouring slots.
    /// </summary>
    int GuidsCount();

    TPrimitiveGUID GetGUID([In]int argIndex);

    void AddGUID(
        [In]TPrimitiveGUID argData);

    void ApplyGUIDs();

    [return: MarshalAs(UnmanagedType.U1)]
    bool NeedsToProcess();

    void AddExtraPrimitive(
        [MarshalAs(UnmanagedType.Interface)][In]IPCB_Primitive argPrimitive);

    void CollectExtraPrimitives(); 

    void IndexExtraPrimitives(
        [MarshalAs(UnmanagedType.Interface)] [In] IPCB_IndexForSaveIndexer argIndexer);

    int ExtendedIndexCount();

    TReferenceToGroup GetExtendedIndex(
        [In]int argIndex);

    void AddExtendedIndex(
        [In]TReferenceToGroup argData);

    void ApplyExtendedIndices();

    void SetProperty_ItemsCount(
        [In]int argCount);

    /// <summary>
    /// SetIndexes and GetIndexes carry the same six owner indexes in the same order, one inward and
    /// one outward. GetIndexes fills all six through out parameters.
    /// </summary>
    void SetIndexes(
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_Primitive argPrimitive,
        [In]int argvNet,
        [In]int argvPolygon,
        [In]int argvComponent,
        [In]int argvPadOwner,
        [In]int argvCoordinate,
        [In]int argvDimension);

    void GetIndexes(
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_Primitive argPrimitive,
        out int argvNet,
        out int argvPolygon,
        out int argvComponent,
        out int argvPadOwner,
        out int argvCoordinate,
        out int argvDimension);

    void RemoveIndexes(
        [MarshalAs(UnmanagedType.Interface)] [In]IPCB_Primitive argPrimitive);

    /// <summary>
    /// Lookup by string id returns a template interface, whereas item access returns an
    /// IPCB_Primitive.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_WirebondTemplate GetWirebondTemplateByID(
        [In]string argID);
}
