/*
 * Declares an IUnknown-based COM interface, extending IPCB_BinarySection, for one section of a
 * structured-storage file. It holds an indexed list of primitives, a list of TPrimitiveGUID
 * records and a list of TReferenceToGroup extended indices, each with count, get and add members
 * and its own Apply method. Per-primitive owner indices are set and read as six ints, and all
 * members map to vtable slots in declaration order.
 */
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB;

[ComVisible(true)]
[Guid("A2F63AA9-1D28-479E-ADA7-23FA43943700")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_RequiredBinarySection : IPCB_BinarySection
{

    void PrepareToSave();
    int GetState_RecordCount();

    /// <summary>
    /// The import succeeds or fails as a one-byte bool shaped by the
    /// TStructuredStorageFileSectionImportOptions passed in.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromFile([In]
        TStructuredStorageFileSectionImportOptions argOptions);

    void Export_ToFile();

    /// <summary>
    /// BStr is explicit here and matches the interop default: the section name travels as a BSTR
    /// that the marshaler allocates going in and frees after copying coming out.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SectionName();
    void SetState_SectionName(
        [In, MarshalAs(UnmanagedType.BStr)] string argName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetProperty_Item(int argIndex);

    int GetProperty_ItemsCount();

    /// <summary>
    /// SetItemAtPosition writes into the item list by index, alongside AddItem, which appends.
    /// </summary>
    void SetItemAtPosition(int argIndex,
        [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameterList GetState_Parameter();

    void AddItem([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    void Apply();

    void SetState_StorageSection(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_StructuredStorage GetState_StorageSection();
    void CloseSection();
    void RegisterWithBoard();
    int GuidsCount();
    /// <summary>
    /// TPrimitiveGUID crosses by value in both GetGUID and AddGUID.
    /// </summary>
    TPrimitiveGUID GetGUID(int argIndex);
    void AddGUID([In] TPrimitiveGUID argData);
    void ApplyGUIDs();

    [return: MarshalAs(UnmanagedType.I1)]
    bool NeedsToProcess();

    void AddExtraPrimitive(
        [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    void CollectExtraPrimitives();

    void IndexExtraPrimitives(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCB_IndexForSaveIndexer argIndexer);
    int ExtendedIndexCount();
    TReferenceToGroup GetExtendedIndex(int argIndex);
    void AddExtendedIndex([In]
        TReferenceToGroup argData);
    void ApplyExtendedIndices();

    /// <summary>
    /// This setter sits far from GetProperty_ItemsCount; the gap is part of the slot layout and
    /// must stay.
    /// </summary>
    void SetProperty_ItemsCount(int argCount);

    void SetIndexes(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive, int argvNet,
        int argvPolygon, int argvComponent,
        int argvPadOwner, int argvCoordinate,
        int argvDimension);

    /// <summary>
    /// GetIndexes mirrors SetIndexes, with the same six values in the same order as out parameters,
    /// each copied back after the call.
    /// </summary>
    void GetIndexes(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive, out int argvNet,
        out int argvPolygon, out int argvComponent,
        out int argvPadOwner, out int argvCoordinate,
        out int argvDimension);

    void RemoveIndexes([In, MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SectionRequired();
}
