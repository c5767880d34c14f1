/*
 * Declares a models binary section reached over IUnknown COM, deriving from both
 * IPCB_ModelsSection and IPCB_BinarySection. .NET COM interop does not lay base interface members
 * into a derived vtable. For that reason every IPCB_ModelsSection member is restated here in the
 * same order, and two checksum queries are then appended as new slots. The members cover save
 * preparation, import and export, indexed item storage, GUID and extended index lists,
 * per-primitive index sets, and model import by ID and checksum.
 */
namespace RT_PCB
{
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("F331EEBA-A90D-4985-A156-E0ADAA2E27B9")]
    public interface IPCB_ModelsNoEmbedSection : RT_PCB.IPCB_ModelsSection, RT_PCB.IPCB_BinarySection
    {
        /// <summary>
        /// The slot order from here through ImportModel_FromFile must match IPCB_ModelsSection
        /// exactly, so one object answers calls made through either declaration.
        /// </summary>
        new void PrepareToSave();
        new int GetState_RecordCount();
        /// <summary>
        /// The bool comes back as one byte via I1, as in the IPCB_ModelsSection declaration.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Import_FromFile([System.Runtime.InteropServices.In] RT_PCB.TStructuredStorageFileSectionImportOptions argOptions);
        new void Export_ToFile();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new string GetState_SectionName();
        new void SetState_SectionName([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argName);
        /// <summary>
        /// Items are reached by int index, paired with GetProperty_ItemsCount here and
        /// SetProperty_ItemsCount further down.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_Primitive GetProperty_Item(int argIndex);
        int GetProperty_ItemsCount();
        void SetItemAtPosition(int argIndex, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_ParameterList.IParameterList GetState_Parameter();
        /// <summary>
        /// AddItem and Apply take the slots between the parameter list getter and the storage
        /// section pair. Their position matters as much as their signature.
        /// </summary>
        void AddItem([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        void Apply();
        void SetState_StorageSection([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_StructuredStorage argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_StructuredStorage GetState_StorageSection();
        new void CloseSection();
        new void RegisterWithBoard();
        /// <summary>
        /// The GUID list and the extended index list each follow the same pattern: count, get by
        /// index, add, apply. TPrimitiveGUID and TReferenceToGroup are passed by value.
        /// </summary>
        new int GuidsCount();
        new RT_PCB.TPrimitiveGUID GetGUID(int argIndex);
        new void AddGUID([System.Runtime.InteropServices.In] RT_PCB.TPrimitiveGUID argData);
        new void ApplyGUIDs();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new bool NeedsToProcess();
        new void AddExtraPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        new void CollectExtraPrimitives();
        new void IndexExtraPrimitives([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_IndexForSaveIndexer argIndexer);
        new int ExtendedIndexCount();
        new RT_PCB.TReferenceToGroup GetExtendedIndex(int argIndex);
        new void AddExtendedIndex([System.Runtime.InteropServices.In] RT_PCB.TReferenceToGroup argData);
        new void ApplyExtendedIndices();
        new void SetProperty_ItemsCount(int argCount);
        /// <summary>
        /// SetIndexes takes six ints after the primitive. GetIndexes returns the same six in the
        /// same order through out parameters, so the two must stay in step.
        /// </summary>
        new void SetIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);
        new void GetIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);
        new void RemoveIndexes([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argPrimitive);
        /// <summary>
        /// Takes the model ID and checksum as a Guid and a uint, the same pair that
        /// Add_IDsToChecksum on the model cache takes.
        /// </summary>
        void ImportModel_FromFile([System.Runtime.InteropServices.In] System.Guid argModelID, uint argCheckSum);
        /// <summary>
        /// These two extend the vtable past the IPCB_ModelsSection slots, so they must stay last.
        /// The text comes back as a BSTR.
        /// </summary>
        int InvalidChecksumModelsCount();
        [return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string InvalidChecksumModelsText();
    }
}
