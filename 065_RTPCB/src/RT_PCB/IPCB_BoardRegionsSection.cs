/*
 * Declares the COM contract for a binary storage section that holds board-region records. It
 * extends IPCB_BinarySection, and its four own members come first in the vtable, ahead of the
 * redeclared base members. Those base members carry new because COM interop lays out slots only
 * from members declared on this interface, so they are repeated in native order. As in the other
 * interfaces here, a failure HRESULT from any call becomes a thrown exception, and reordering
 * members breaks the slot binding.
 */
namespace RT_PCB
{
    using RT_ParameterList;
    using System;
    using System.Runtime.InteropServices;

    #region Interface IPCB_BoardRegionsSection

    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("BFACB6EE-5B12-4878-AE46-B3DA2C2C865F")]
    public interface IPCB_BoardRegionsSection : IPCB_BinarySection
    {
        void PrepareToSave();

        int GetState_RecordCount();

        /// <summary>
        /// The options struct is passed by value, and the one-byte bool result reports the native
        /// outcome of the import.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

        void Export_ToFile();

        /// <summary>
        /// Section names cross explicitly as BSTR in both directions; the setter's [In] means
        /// native changes to the name are not copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] new string GetState_SectionName();

        new void SetState_SectionName([In] [MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_Primitive GetProperty_Item(int argIndex);

        new int GetProperty_ItemsCount();

        /// <summary>
        /// The primitive goes as an interface pointer together with the caller's index, and that
        /// index is not range-checked on the managed side.
        /// </summary>
        new void SetItemAtPosition(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)] new IParameterList GetState_Parameter();

        new void AddItem([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        new void Apply();

        new void SetState_StorageSection([In] [MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);

        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_StructuredStorage GetState_StorageSection();

        new void CloseSection();

        new void RegisterWithBoard();

        new int GuidsCount();

        new TPrimitiveGUID GetGUID(int argIndex);

        new void AddGUID([In] TPrimitiveGUID argData);

        new void ApplyGUIDs();

        [return: MarshalAs(UnmanagedType.I1)] new bool NeedsToProcess();

        new void AddExtraPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        new void CollectExtraPrimitives();

        new void IndexExtraPrimitives([In] [MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);

        new int ExtendedIndexCount();

        new TReferenceToGroup GetExtendedIndex(int argIndex);

        new void AddExtendedIndex([In] TReferenceToGroup argData);

        new void ApplyExtendedIndices();

        new void SetProperty_ItemsCount(int argCount);

        /// <summary>
        /// Six integers are passed by value in a fixed order after the primitive, and the getter
        /// below returns the same six in the same order.
        /// </summary>
        new void SetIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);

        /// <summary>
        /// The out integers carry no value in; native code writes each one, and the marshaller
        /// copies it into the caller's variable when the call returns.
        /// </summary>
        new void GetIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);

        new void RemoveIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        /// <summary>
        /// The offset is a signed 32-bit value passed unchanged to native code.
        /// </summary>
        new void OffsetIndexForSave(int argOffset);
    }

    #endregion
}
