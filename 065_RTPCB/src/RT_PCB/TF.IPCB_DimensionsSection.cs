/*
 * Declares the COM contract for a native board-file section holding dimension primitives. It
 * extends IPCB_BinarySection with members for items, GUIDs, extended indices and per-primitive
 * owner indices. As an IUnknown-based interface its members are vtable slots in declaration order,
 * so that order and the Guid must match the native side.
 */
using System;
using System.Runtime.InteropServices;

namespace RT_PCB
{
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("50DB8249-3005-4C4C-B4C2-850501B05310")]
    public interface IPCB_DimensionsSection : IPCB_BinarySection
    {
        void PrepareToSave();

        int GetState_RecordCount();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);

        void Export_ToFile();

        /// <summary>
        /// The section name crosses as a BSTR in both directions, and the setter's [In] keeps any
        /// native change from coming back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SectionName();

        void SetState_SectionName([In][MarshalAs(UnmanagedType.BStr)] string argName);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive GetProperty_Item(int argIndex);

        int GetProperty_ItemsCount();

        void SetItemAtPosition(int argIndex, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList GetState_Parameter();

        void AddItem([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void Apply();

        void SetState_StorageSection([In][MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);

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

        void AddExtraPrimitive([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        void CollectExtraPrimitives();

        void IndexExtraPrimitives([In][MarshalAs(UnmanagedType.Interface)] IPCB_IndexForSaveIndexer argIndexer);

        int ExtendedIndexCount();

        TReferenceToGroup GetExtendedIndex(int argIndex);

        void AddExtendedIndex([In] TReferenceToGroup argData);

        void ApplyExtendedIndices();

        void SetProperty_ItemsCount(int argCount);

        /// <summary>
        /// SetIndexes and GetIndexes list the six owner indices in the same order: net, polygon,
        /// component, pad owner, coordinate, dimension. Swapping two of them compiles but stores
        /// each value under the wrong owner.
        /// </summary>
        void SetIndexes([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, int argvNet, int argvPolygon, int argvComponent, int argvPadOwner, int argvCoordinate, int argvDimension);

        /// <summary>
        /// The out parameters are written by the native side, so callers receive all six ints
        /// without having to initialise them first.
        /// </summary>
        void GetIndexes([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);

        void RemoveIndexes([In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Invalid();

        void UpdateDimensions();
    }

}
