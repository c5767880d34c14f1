/*
 * Declares two IUnknown-based COM interfaces used with library components in structured storage.
 * IPCB_LibComponentSection covers one storage section: naming it, importing and exporting it,
 * holding primitives by position, and keeping side tables of GUIDs, extended group references,
 * per-primitive index sets and component body models listed as missing.
 * IPCB_LibComponent_BatchRelease only returns a component and a library. The runtime calls members
 * by their declaration position, so the order of both interfaces must be kept.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true)]
    [Guid("76F1E9AF-B409-450A-9F10-92D820BCDB0F")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibComponentSection : IPCB_BinarySection
    {
        void PrepareToSave();
        int GetState_RecordCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromFile(
            [In] TStructuredStorageFileSectionImportOptions argOptions);
        void Export_ToFile();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SectionName();
        void SetState_SectionName(
            [In, MarshalAs(UnmanagedType.BStr)] string argName);
        /// <summary>
        /// Items are reached by int position. GetProperty_Item reads an item, SetItemAtPosition
        /// replaces one, AddItem adds one, and SetProperty_ItemsCount sets the count directly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetProperty_Item(
            int argIndex);
        int GetProperty_ItemsCount();
        void SetItemAtPosition(
            int argIndex,
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList GetState_Parameter();
        void AddItem(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void Apply();
        void SetState_StorageSection(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_StructuredStorage GetState_StorageSection();
        void CloseSection();
        void RegisterWithBoard();
        int GuidsCount();
        /// <summary>
        /// GUIDs and extended indices follow the same pattern: a count, a getter by index, an add
        /// call and an apply call.
        /// </summary>
        TPrimitiveGUID GetGUID(
            int argIndex);
        void AddGUID(
            [In] TPrimitiveGUID argData);
        void ApplyGUIDs();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcess();
        void AddExtraPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        void CollectExtraPrimitives();
        void IndexExtraPrimitives(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);
        int ExtendedIndexCount();
        TReferenceToGroup GetExtendedIndex(
            int argIndex);
        void AddExtendedIndex(
            [In] TReferenceToGroup argData);
        void ApplyExtendedIndices();
        void SetProperty_ItemsCount(
            int argCount);
        /// <summary>
        /// GetIndexes takes the same six values that SetIndexes accepts, as out parameters and in
        /// the same order: net, polygon, component, pad owner, coordinate, dimension.
        /// </summary>
        void SetIndexes(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive,
            int argvNet,
            int argvPolygon,
            int argvComponent,
            int argvPadOwner,
            int argvCoordinate,
            int argvDimension);
        void GetIndexes(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive,
            out int argvNet,
            out int argvPolygon,
            out int argvComponent,
            out int argvPadOwner,
            out int argvCoordinate,
            out int argvDimension);
        void RemoveIndexes(
            [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent GetState_Component();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LoadModels();
        void SetState_LoadModels(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Missing component body models are read as a count plus two lookups by the same index,
        /// one returning the name and one returning the component body.
        /// </summary>
        int MissingComponentBodyModelsCount();
        [return: MarshalAs(UnmanagedType.BStr)]
        string MissingComponentBodyModelsName(
            int argIndex);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ComponentBody MissingComponentBodyModelsComponent(
            int argIndex);
    }

    /// <summary>
    /// Has its own Guid and no base interface; its two getters return a component and a library as
    /// interface pointers.
    /// </summary>
    [ComVisible(true)]
    [Guid("18E768D9-7D5F-494D-BF53-AFCB5CF30774")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_LibComponent_BatchRelease
    {
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LibComponent GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Library GetState_ComponentLibrary();
    }
}
