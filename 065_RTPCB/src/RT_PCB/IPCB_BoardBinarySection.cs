/*
 * Declares the COM contract for a binary section of a board file, extending IPCB_BinarySection.
 * Most of its members fall into parallel groups, each with a count, an indexed getter and an
 * adder: primitives, primitive GUID records and extended group references. A per-primitive set of
 * six index values is handled separately, and the section is tied to structured storage through
 * the StorageSection getter and setter. Strings cross as BSTRs.
 */
using System;
using System.Runtime.InteropServices;
    using CommonCs2;
    namespace RT_PCB
    {
        [ComVisible(true)]
        [Guid("5E521AE9-12A4-46F8-9B84-C96EA290458D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_BoardBinarySection : IPCB_BinarySection
        {
            //-------Methods-----
            void PrepareToSave();
            int GetState_RecordCount();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool Import_FromFile([In] TStructuredStorageFileSectionImportOptions argOptions);
            void Export_ToFile();
            [return: MarshalAsAttribute(UnmanagedType.BStr)]
            string GetState_SectionName();
            void SetState_SectionName([In] [MarshalAs(UnmanagedType.BStr)] string argName);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_Primitive GetProperty_Item(int argIndex);
            int GetProperty_ItemsCount();
            void SetItemAtPosition(int argIndex, [In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList GetState_Parameter();
            void AddItem([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            void Apply();
            void SetState_StorageSection([In] [MarshalAs(UnmanagedType.Interface)] IPCB_StructuredStorage argValue);
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_StructuredStorage GetState_StorageSection();
            void CloseSection();
            void RegisterWithBoard();
            int GuidsCount();
            /// <summary>
            /// GUID records and the extended indices below are returned by index as value
            /// structures, with the counts given by GuidsCount and ExtendedIndexCount.
            /// </summary>
            TPrimitiveGUID GetGUID(int argIndex);
            void AddGUID([In] TPrimitiveGUID argData);
            void ApplyGUIDs();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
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
            /// Returns the same six values that SetIndexes accepts, in the same order, through out
            /// parameters.
            /// </summary>
            void GetIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive, out int argvNet, out int argvPolygon, out int argvComponent, out int argvPadOwner, out int argvCoordinate, out int argvDimension);
            void RemoveIndexes([In] [MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool Found_ManualSplitPlanes();
        }
    }
