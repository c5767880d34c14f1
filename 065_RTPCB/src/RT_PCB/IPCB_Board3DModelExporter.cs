/*
 * Declares the COM contract used to export a board's 3D model into an OCC document, and to read or
 * change the settings for that export. The interface derives from IUnknown only, so callers reach
 * each member by its vtable position. That makes the order of declarations part of the binary
 * contract, deprecated placeholders included. Settings are GetState_/SetState_ pairs; booleans
 * cross as one-byte values and object arguments as interface pointers. Two further methods return
 * a board's copper bodies directly and take the copper options as a raw int.
 */
using System;
using System.Runtime.InteropServices;
    using CommonCs2;
    namespace RT_PCB
    {
        /// <summary>
        /// The Guid is the identity callers ask for through QueryInterface, so changing it breaks
        /// every existing binary client.
        /// </summary>
        [ComVisible(true)]
        [Guid("5EA4B2BC-D613-42EE-9FFD-988C47B7746E"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_Board3DModelExporter
        {
            //-------Methods-----
            void DoNotUse_ExportBoard3DModel_0(); // Deprecated
            /// <summary>
            /// Takes the destination OCC document, the board and its project as interface pointers.
            /// The deprecated entry declared just above keeps this method in the second slot of the
            /// interface.
            /// </summary>
            void ExportBoard3DModelToOCCDoc([MarshalAs(UnmanagedType.Interface)] ViewWrapperLib_TLB.IOCCDocument argOccDoc, [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, [MarshalAs(UnmanagedType.Interface)] RT_Workspace.IProject argProject);
    
            //-------Properties/Methods-----
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_ExportFoldedBoard();
            void SetState_ExportFoldedBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
            int GetState_ExportFoldedBoardRate();
            void SetState_ExportFoldedBoardRate(int argValue);
            /// <summary>
            /// Enum-typed options cross the boundary as their underlying integer, so their numeric
            /// values must match on both sides.
            /// </summary>
            TBoard3DModelExportComponentOptions GetState_ExportComponentOptions();
            void SetState_ExportComponentOptions(TBoard3DModelExportComponentOptions argValue);
            TBoard3DModelExportModelsOptions GetState_ExportModelsOption();
            void SetState_ExportModelsOption(TBoard3DModelExportModelsOptions argValue);
            TBoard3DModelExportHolesOptions GetState_ExportHolesOption();
            void SetState_ExportHolesOption(TBoard3DModelExportHolesOptions argValue);
            TBoard3DModelExportCopperOptions GetState_ExportCopperOption();
            void SetState_ExportCopperOption(TBoard3DModelExportCopperOptions argValue);
            Basic.TV7_Layer GetState_ExportCopperLayer();
            void SetState_ExportCopperLayer(Basic.TV7_Layer argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_CanSelectPrimitives();
            void SetState_CanSelectPrimitives([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_IncludeMechanicalPadHoles();
            void SetState_IncludeMechanicalPadHoles([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_IncludeElectricalPadHoles();
            void SetState_IncludeElectricalPadHoles([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_IncludeFreePadHoles();
            void SetState_IncludeFreePadHoles([MarshalAs(UnmanagedType.I1)] bool argValue);
            TBoard3DModelExportComponentSuffix GetState_ComponentSuffixType();
            void SetState_ComponentSuffixType(TBoard3DModelExportComponentSuffix argValue);
            /// <summary>
            /// These two placeholders hold their slots so that every later member keeps its
            /// position. Deleting them would shift the rest of the vtable.
            /// </summary>
            void DoNotUse_GetState_ComponentSuffix_26(); // deprecated
            void DoNotUse_SetState_ComponentSuffix_27(); // deprecated
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_ExportPadAndViaBarrelsOnly();
            void SetState_ExportPadAndViaBarrelsOnly([MarshalAs(UnmanagedType.I1)] bool argValue);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_IncludeCoverLayer();
            void SetState_IncludeCoverLayer([MarshalAs(UnmanagedType.I1)] bool argValue);
            /// <summary>
            /// Unlike SetState_ExportCopperOption, this method takes the copper options as a plain
            /// int, so callers cast the enum value themselves.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_CopperBodyList GetCopperBodyList([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, /*TBoard3DModelExportCopperOptions*/ int argOptions, /*TMaxVertexOption*/ int argMaxVertexPerBody);
            /// <summary>
            /// Takes the same inputs as GetCopperBodyList but without the per-body vertex limit.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_CopperBodyList GetCopperBodyList2([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard, /*TBoard3DModelExportCopperOptions*/ int argOptions);
        }
    }
