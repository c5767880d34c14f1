/*
 * Declares the COM contract, fixed by its interface GUID, for a binary storage section that holds
 * PCB primitives. The section can be imported from or exported to a file, filled item by item,
 * linked to a structured storage object and registered with the board. Beside the item list it
 * keeps a GUID list and an extended index list, each with count, get, add and apply members. It
 * also stores six integer indexes per primitive. The interface derives only from IUnknown, so the
 * vtable follows declaration order and members must not be reordered or inserted.
 */
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [Guid("8BA65958-E548-4608-BAC9-7AD3B3E6C5D8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface IPCB_PolygonsBinarySection : IPCB_BinarySection
    {
        void PrepareToSave();
        int GetState_RecordCount();
        /// <summary>
        /// The result is marshaled as a single byte, with zero meaning false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);
        void Export_ToFile();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SectionName();
        void SetState_SectionName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetProperty_Item(int argIndex);
        int GetProperty_ItemsCount();
        void SetItemAtPosition(int argIndex, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList GetState_Parameter();
        void AddItem([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void Apply();
        void SetState_StorageSection([In, MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage GetState_StorageSection();
        void CloseSection();
        void RegisterWithBoard();
        int GuidsCount();
        /// <summary>
        /// TPrimitiveGUID and TReferenceToGroup are passed by value as structures, so their managed
        /// layout must match the native one.
        /// </summary>
        TPrimitiveGUID GetGUID(int argIndex);
        void AddGUID([In] TPrimitiveGUID argData);
        void ApplyGUIDs();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcess();
        void AddExtraPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void CollectExtraPrimitives();
        void IndexExtraPrimitives([In, MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);
        int ExtendedIndexCount();
        TReferenceToGroup GetExtendedIndex(int argIndex);
        void AddExtendedIndex([In] TReferenceToGroup argData);
        void ApplyExtendedIndices();
        void SetProperty_ItemsCount(int argCount);
        /// <summary>
        /// The six integers come in the same order as GetIndexes' out parameters, so callers
        /// pairing the two must keep that order.
        /// </summary>
        void SetIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);
        void GetIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);
        void RemoveIndexes([In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FoundSplitPlanes();
    }
}
