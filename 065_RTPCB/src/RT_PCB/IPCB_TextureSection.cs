/*
 * Declares the IUnknown-based COM vtable for a texture section: its name and storage section,
 * import and export, a list of primitive items, GUID and extended-index lists with their Apply
 * steps, and six integer indexes kept per primitive. Every member is marked new and restates the
 * IPCB_BinarySection surface, because a .NET-declared COM interface carries only the slots it
 * declares itself. Calls dispatch by slot position in declaration order, so reordering, adding or
 * removing a line misroutes every call after it.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), Guid("9489E3FD-B6D2-44DA-ABD4-77BE5134801A"),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_TextureSection : IPCB_BinarySection
    {
        new void PrepareToSave();

        new int GetState_RecordCount();

        /// <summary>
        /// The result is marshalled as a single byte (I1) rather than the two-byte VARIANT_BOOL
        /// default, so the native method must return a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

        new void Export_ToFile();

        /// <summary>
        /// The name crosses as a BSTR in both directions; a returned BSTR is copied into a managed
        /// string and then freed by the marshaller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_SectionName();

        new void SetState_SectionName([In, MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Primitive GetProperty_Item(int argIndex);

        new int GetProperty_ItemsCount();

        new void SetItemAtPosition(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_ParameterList.IParameterList GetState_Parameter();

        new void AddItem([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        new void Apply();

        new void SetState_StorageSection([In, MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_StructuredStorage GetState_StorageSection();

        new void CloseSection();

        new void RegisterWithBoard();

        new int GuidsCount();

        new TPrimitiveGUID GetGUID(int argIndex);

        new void AddGUID([In] TPrimitiveGUID argData);

        new void ApplyGUIDs();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcess();

        new void AddExtraPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        new void CollectExtraPrimitives();

        new void IndexExtraPrimitives([In, MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);

        new int ExtendedIndexCount();

        new TReferenceToGroup GetExtendedIndex(int argIndex);

        new void AddExtendedIndex([In] TReferenceToGroup argData);

        new void ApplyExtendedIndices();

        new void SetProperty_ItemsCount(int argCount);

        /// <summary>
        /// The six indexes are stored against argPrimitive; GetIndexes hands back the same six, in
        /// the same order, as out parameters, so the caller's prior values are never passed in.
        /// </summary>
        new void SetIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);

        new void GetIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);

        new void RemoveIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
