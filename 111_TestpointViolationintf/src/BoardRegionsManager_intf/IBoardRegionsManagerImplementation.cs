/*
 * Declares a COM contract derived from IUnknown rather than IDispatch, so native callers reach its
 * members through vtable slots in the order they are declared. Objects cross as interface
 * pointers, strings as BSTR and bools as single bytes. Several handles cross as raw IntPtr values
 * that the marshaler passes through untouched. Beyond its three base interfaces, it exposes
 * IBoardRegionImplementation items by index, by name, through an enumerator, and through Add,
 * Remove and IndexOf.
 */
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using BoardRegionImplementationEnumerator_intf;
using BoardRegionObj_intf;
using ContainedObject_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.BoardRegionsManager;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDMSupport.DataModelWrapper_intf;
using RT_PCB;


namespace BoardRegionsManager_intf {

    /// <summary>
    /// Because slots follow declaration order, inserting, removing or reordering members below
    /// shifts every later slot and breaks native code built against this GUID.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("d126234c-ce82-522f-bf23-3a5eb978066c")]
    public interface IBoardRegionsManagerImplementation : IPCBDataModelWrapperImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// These pointers are passed as IntPtr, so no marshaling or reference counting is applied
        /// to them.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag one byte; without it a bool marshals as a four-byte
        /// Win32 BOOL and the native side would read the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are written in place, so a caller passes its own variables and reads
        /// the rectangle bounds from them afterwards.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, IntPtr argIntf);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);
        void DestroyPCBDMObject();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_BoardRegionsManager GetProperty_DMBoardRegionsManager();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_Board();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetProperty_Items(int argIndex);
        /// <summary>
        /// The name is marshaled as a BSTR that the marshaler allocates for the duration of the
        /// call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetProperty_BoardRegionByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementationEnumerator GetEnumerator();
        int Count();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation First();
        int Add([In, MarshalAs(UnmanagedType.Interface)] IBoardRegionImplementation argBoardRegion);
        void Remove([In, MarshalAs(UnmanagedType.Interface)] IBoardRegionImplementation argBoardRegion);
        int IndexOf([In, MarshalAs(UnmanagedType.Interface)] IBoardRegionImplementation argBoardRegion);
        void CleanAll();
        void MoveRegionsByXY(int argX, int argY);
        /// <summary>
        /// Each of the three flags is marshaled as one byte, matching the I1 convention used
        /// throughout this interface.
        /// </summary>
        void Rebuild(TBoardRegionsRebuildOption argOption, [MarshalAs(UnmanagedType.I1)] bool argIsSilent, [MarshalAs(UnmanagedType.I1)] bool argOldBehavior, [MarshalAs(UnmanagedType.I1)] bool argKeepBendingLinePositions);
        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GenerateBoardRegionName();
        void FixDuplicateRegionNames();
        void UpdateBoardRegion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IBoardRegionImplementation GetFirstValidBoardRegionInSingleLayerMode();
    }
}
