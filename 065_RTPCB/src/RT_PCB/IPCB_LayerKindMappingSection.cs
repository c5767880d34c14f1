/*
 * Declares the COM interface for a binary storage section holding a mechanical layer kind mapping.
 * Besides the section's name, its storage and its file import and export, it exposes three indexed
 * lists: primitive items, primitive GUIDs and extended group indices. Each list has a count, an
 * indexed getter, an adder and a matching Apply, ApplyGUIDs or ApplyExtendedIndices call.
 * GetState_LayerKindMapping hands out the mapping itself.
 */
using Basic;
using RT_ParameterList;
using System.Runtime.InteropServices;

namespace RT_PCB;

//;IPCB_LayerKindMappingSection

[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("AEEB8987-CBC9-4FB6-B16B-93008B6319BB")]
public interface IPCB_LayerKindMappingSection : IPCB_BinarySection
{
    void PrepareToSave();
    int GetState_RecordCount();
    /// <summary>
    /// Returns success as a one-byte bool, and the import options struct is passed by value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromFile(
       [In] TStructuredStorageFileSectionImportOptions argOptions);
    void Export_ToFile();
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SectionName();
    void SetState_SectionName(
       [In][MarshalAs(UnmanagedType.BStr)] string argName);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetProperty_Item(int argIndex);

    int GetProperty_ItemsCount();
    void SetItemAtPosition(int argIndex,
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    IParameterList GetState_Parameter();

    void AddItem(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    void Apply();
    void SetState_StorageSection(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StructuredStorage GetState_StorageSection();
    void CloseSection();
    void RegisterWithBoard();
    int GuidsCount();

    TPrimitiveGUID GetGUID(int argIndex);

    void AddGUID([In] TPrimitiveGUID argData);
    void ApplyGUIDs();
    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedsToProcess();
    void AddExtraPrimitive(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    void CollectExtraPrimitives();
    void IndexExtraPrimitives(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);
    int ExtendedIndexCount();

    TReferenceToGroup GetExtendedIndex(int argIndex);

    void AddExtendedIndex([In] TReferenceToGroup argData);
    void ApplyExtendedIndices();
    void SetProperty_ItemsCount(int argCount);
    /// <summary>
    /// SetIndexes and GetIndexes carry the same six per-primitive integers in the same order,
    /// passed in by value and returned through out parameters. RemoveIndexes takes only the
    /// primitive.
    /// </summary>
    void SetIndexes(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive,
       int argvNet, int argvPolygon, int argvComponent,
       int argvPadOwner, int argvCoordinate, int argvDimension);
    void GetIndexes(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive,
       out int argvNet, out int argvPolygon, out int argvComponent,
       out int argvPadOwner, out int argvCoordinate, out int argvDimension);
    void RemoveIndexes(
       [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    /// <summary>
    /// The storage handle crosses as a raw pointer-sized integer (nint), so the runtime neither
    /// converts it nor keeps anything alive on its behalf.
    /// </summary>
    void ExportLayerKindMapping_ToFile(nint argStorage);
    void ImportLayerKindMapping_FromFile(nint argStorage);
    [return: MarshalAs(UnmanagedType.Interface)]
    IMechanicalLayerKindMap GetState_LayerKindMapping();
};
