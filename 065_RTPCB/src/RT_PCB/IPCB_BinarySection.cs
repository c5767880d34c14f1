/*
 * Declares a COM-visible contract, reached through IUnknown, for a section object. The object
 * holds an indexed list of primitives alongside GUID and extended-index lists, and offers file
 * import, export and save steps. Only signatures and marshalling are fixed here.
 */
#nullable disable
using System.Runtime.InteropServices;
using RT_ParameterList;

namespace RT_PCB
{
  /// <summary>
  /// With InterfaceIsIUnknown, member order sets the vtable slot order that native callers bind to,
  /// so inserting, removing or reordering members changes the binary layout.
  /// </summary>
  [ComVisible(true)]
  [Guid("300FA028-CC3D-4B4E-9F2B-7BEFA383FFE1")]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IPCB_BinarySection
  {
    void PrepareToSave();

    int GetState_RecordCount();

    /// <summary>
    /// I1 marshals the result as a one-byte boolean instead of the default four-byte Win32 BOOL.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

    void Export_ToFile();

    /// <summary>
    /// Strings cross the boundary as BSTRs, which the COM allocator owns.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_SectionName();

    void SetState_SectionName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

    [return: MarshalAs(UnmanagedType.Interface)]
    IPCB_Primitive GetProperty_Item(int argIndex);

    int GetProperty_ItemsCount();

    void SetItemAtPosition(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    IParameterList GetState_Parameter();

    void AddItem([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

    void Apply();

    void SetState_StorageSection([In] [MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);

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

    void AddExtraPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

    void CollectExtraPrimitives();

    void IndexExtraPrimitives([In] [MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);

    int ExtendedIndexCount();

    TReferenceToGroup GetExtendedIndex(int argIndex);

    void AddExtendedIndex([In] TReferenceToGroup argData);

    void ApplyExtendedIndices();

    void SetProperty_ItemsCount(int argCount);

    void SetIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);

    /// <summary>
    /// The six values come back through out parameters in the same order that SetIndexes takes
    /// them.
    /// </summary>
    void GetIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);

    void RemoveIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
  }
}
