/*
 * Declares the COM interface for a library section of binary storage. It exposes the section's
 * indexed primitive items and its GUID and extended-index lists, each with count, get-by-index,
 * add and apply members. It also handles per-primitive index values and import or export to file.
 * Members redeclared with new take this interface's own vtable slots, so the whole declaration
 * order must match the native layout.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB;

[ComVisible(true)]
[Guid("D452DCAA-0B77-4397-ABFB-6CB0B81E07C7")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_LibrarySection : IPCB_BinarySection {
    new void PrepareToSave();

    int GetState_RecordCount();

    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

    void Export_ToFile();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SectionName();

    /// <summary>
    /// The name is marshaled as a BSTR and only sent in, never copied back.
    /// </summary>
    void SetState_SectionName([MarshalAs(UnmanagedType.BStr), In] string argName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetProperty_Item(int argIndex);

    int GetProperty_ItemsCount();

    void SetItemAtPosition(
        int argIndex,
        [MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameterList GetState_Parameter();

    void AddItem([MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive);

    new void Apply();

    void SetState_StorageSection([MarshalAs(UnmanagedType.Interface), In] IPCB_StructuredStorage argValue);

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
        [MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive);

    void CollectExtraPrimitives();

    void IndexExtraPrimitives(
        [MarshalAs(UnmanagedType.Interface), In] IPCB_IndexForSaveIndexer argIndexer);

    int ExtendedIndexCount();

    TReferenceToGroup GetExtendedIndex(int argIndex);

    void AddExtendedIndex([In] TReferenceToGroup argData);

    void ApplyExtendedIndices();

    void SetProperty_ItemsCount(int argCount);

    /// <summary>
    /// SetIndexes and GetIndexes carry the same six ints in the same order; GetIndexes fills all
    /// six through out parameters.
    /// </summary>
    void SetIndexes(
        [MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive, int argvNet,
        int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate,
        int argvDimension);

    void GetIndexes(
        [MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive, out int argvNet,
        out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate,
        out int argvDimension);

    void RemoveIndexes(
        [MarshalAs(UnmanagedType.Interface), In] IPCB_Primitive argPrimitive);

    /// <summary>
    /// The Guid is marshaled by value as the 16-byte GUID structure, and the checksum as an
    /// unsigned 32-bit integer.
    /// </summary>
    void
        ImportModel_FromFile([In] Guid argModelID, uint argCheckSum);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromFile_LoadComponent();
}
