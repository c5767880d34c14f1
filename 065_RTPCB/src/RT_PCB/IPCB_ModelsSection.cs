/*
 * Declares the COM contract for a models binary section that extends IPCB_BinarySection. Members
 * marked new restate base members so that they receive slots in this interface's own vtable. Their
 * order here is the layout callers rely on. ImportModel_FromFile, which takes a model GUID and a
 * uint checksum, holds the final slot. IPCB_ModelsNoEmbedSection repeats this exact order and
 * appends to it.
 */
namespace RT_PCB
{
    /// <summary>
    /// IUnknown-based, so both the Guid IID and the member order must match the native definition.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("BB6C6480-3995-4376-B0BC-8EB3783DA619")]
    public interface IPCB_ModelsSection : IPCB_BinarySection
    {
        /// <summary>
        /// PrepareToSave leads the slot list, and moving any member shifts every slot after it.
        /// </summary>
        new void PrepareToSave();
        new int GetState_RecordCount();
        /// <summary>
        /// The import result is one byte via I1, and the options struct is passed by value as [In].
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool Import_FromFile([System.Runtime.InteropServices.In] RT_PCB.TStructuredStorageFileSectionImportOptions argOptions);
        new void Export_ToFile();
        /// <summary>
        /// The section name crosses as a BSTR in both directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetState_SectionName();
        new void SetState_SectionName([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_PCB.IPCB_Primitive GetProperty_Item(int argIndex);
        new int GetProperty_ItemsCount();
        new void SetItemAtPosition(int argIndex, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        /// <summary>
        /// The parameter list is an interface pointer from the separate RT_ParameterList interop
        /// namespace.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_ParameterList.IParameterList GetState_Parameter();
        new void AddItem([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        new void Apply();
        /// <summary>
        /// Here the setter precedes its getter, the reverse of the section name pair, and slot
        /// order follows that.
        /// </summary>
        new void SetState_StorageSection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_StructuredStorage argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new RT_PCB.IPCB_StructuredStorage GetState_StorageSection();
        new void CloseSection();
        new void RegisterWithBoard();
        new int GuidsCount();
        new RT_PCB.TPrimitiveGUID GetGUID(int argIndex);
        new void AddGUID([System.Runtime.InteropServices.In] RT_PCB.TPrimitiveGUID argData);
        new void ApplyGUIDs();
        /// <summary>
        /// NeedsToProcess also returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool NeedsToProcess();
        /// <summary>
        /// The extra primitive members sit together. IndexExtraPrimitives takes an
        /// IPCB_IndexForSaveIndexer.
        /// </summary>
        new void AddExtraPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        new void CollectExtraPrimitives();
        new void IndexExtraPrimitives([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_IndexForSaveIndexer argIndexer);
        new int ExtendedIndexCount();
        new RT_PCB.TReferenceToGroup GetExtendedIndex(int argIndex);
        new void AddExtendedIndex([System.Runtime.InteropServices.In] RT_PCB.TReferenceToGroup argData);
        new void ApplyExtendedIndices();
        /// <summary>
        /// SetProperty_ItemsCount sits apart from GetProperty_ItemsCount, far down the list.
        /// </summary>
        new void SetProperty_ItemsCount(int argCount);
        new void SetIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);
        /// <summary>
        /// The six out ints mirror the arguments of SetIndexes, in the same order.
        /// </summary>
        new void GetIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);
        new void RemoveIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        /// <summary>
        /// Declared without new. Its Guid and uint signature is repeated in
        /// IPCB_ModelsNoEmbedSection at the same position.
        /// </summary>
        void ImportModel_FromFile([System.Runtime.InteropServices.In] System.Guid argModelID, uint argCheckSum);
    }
}
