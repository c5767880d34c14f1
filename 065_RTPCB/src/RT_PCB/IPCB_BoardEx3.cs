/*
 * Declares a third COM contract on a board, covering mesh objects, revision-control boards,
 * connectivity graphs and per-processor validity flags. Mesh objects can be added board-wide or to
 * a given layer, and both calls return an int. Revision data comes back as TVcsBoardRevisionInfo
 * structures, either for the last remote board or for a revision named by a BSTR.
 */
using System;
using System.Runtime.InteropServices;
    using Basic;
    namespace RT_PCB
    {
        [ComVisible(true)]
        [Guid("64F6215B-C4AE-4511-AB16-7ADB3DF8693C"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IPCB_BoardEx3
        {
            //-------Methods-----
            int AddMeshObject([In] [MarshalAs(UnmanagedType.Interface)] IPCB_MeshObject argMeshObject);
            int AddMeshObjectToLayer([In] [MarshalAs(UnmanagedType.Interface)] IPCB_MeshObject argMeshObject, /*T_Layer*/ TV7_Layer argLayer);
            /// <summary>
            /// Called by ActiveBoardProcessManager only. Public so that Board processor can initialize it too.
            /// </summary>
            void InitializeBoard();
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GuidsLoadedFromFile();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_Board GetBaseVCSBoard();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_Board GetLastRemoteBoard();
            void SetSkipRebuldingSplitPlanesAfterLoad([MarshalAs(UnmanagedType.I1)] bool argValue);
            TVcsBoardRevisionInfo GetLastRemoteBoardRevisionInfo();
            /// <summary>
            /// One method returns the current connectivity graph and the next creates a new one;
            /// both return interface pointers.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_ConnectivityGraph GetCurrentConnectivityGraph();
            [return: MarshalAsAttribute(UnmanagedType.Interface)]
            IPCB_ConnectivityGraph CreateNewConnectivityGraph();
            TVcsBoardRevisionInfo GetRemoteBoardRevisionInfo([In] [MarshalAs(UnmanagedType.BStr)] string argRevision);
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetBoardIsBeingMerged();
            void SetBoardIsBeingMerged([MarshalAs(UnmanagedType.I1)] bool argValue);
            /// <summary>
            /// The getter and the setter both take the processor name as a BSTR, and the setter
            /// also takes the one-byte flag.
            /// </summary>
            [return: MarshalAsAttribute(UnmanagedType.I1)]
            bool GetState_SystemValid2([In] [MarshalAs(UnmanagedType.BStr)] string argProcessorName);
            void SetState_SystemValid2([In] [MarshalAs(UnmanagedType.BStr)] string argProcessorName, [MarshalAs(UnmanagedType.I1)] bool argValid);
        }
    }
