/*
 * Declares the COM contract through which a plane manager tied to a board primitive is driven
 * across the managed–native boundary. Its members cover wrapper handles and disposal, board and
 * pad/via container properties, update bracketing, plane invalidation and rebuilding, split-net
 * assignment, and switching layers between polygons and internal planes. The interface binds
 * through IUnknown vtable slots, so callers reach each member by its position. Reordering,
 * inserting or removing members therefore breaks existing native callers.
 */
using Melnotro.Pcb.DataModel.Net.Common;
using System.Runtime.InteropServices;

namespace PlaneManager_intf
{
    /// <summary>
    /// The fixed GUID is the identity COM clients bind to, so changing it disconnects them from
    /// this interface.
    /// </summary>
    [ComVisible(true)]
    [Guid("7443f3bb-dce8-58b1-bef5-6599c920bf93")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPlaneManagerImplementation : BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The wrapper handle is an nint, so it stays pointer-sized in both 32- and 64-bit
        /// processes.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The returned object crosses as a COM interface pointer, not as a variant or a marshaled
        /// copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The UnmanagedType.I1 attribute makes this bool a one-byte value instead of the four-byte
        /// Win32 BOOL default, and native callers must use the same width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The board crosses only inward, as an interface pointer.
        /// </summary>
        void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_BoardPrim();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_InvalidPadsVias();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetProperty_PolygonsOnLayers();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_StraddlingPadsVias();
        [return: MarshalAs(UnmanagedType.Interface)]
        LayerHashWrapper_intf.ILayerToBooleanWrapperImplementation GetProperty_ValidPlane();
        void SetProperty_StraddlingPadsVias([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        void BeginUpdate();
        /// <summary>
        /// The rebuild flag, like every bool parameter here, is marshaled as a single byte.
        /// </summary>
        void EndUpdate([MarshalAs(UnmanagedType.I1)] bool argNeedRebuild);
        /// <summary>
        /// The operation code is a plain 32-bit int, so the meaning of each value is settled by the
        /// caller and the implementation.
        /// </summary>
        void Notify([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP, int argOpCode);
        void Validate();
        void InvalidatePlane(RT_PCB.TV7_LayerWrapper argL);
        /// <summary>
        /// The rectangle wrapper is passed by value and marshaled only toward the callee.
        /// </summary>
        void InvalidatePlaneArea(RT_PCB.TV7_LayerWrapper argL, [In] RT_PCB.TCoordRectWrapper argR);
        void InvalidateAll();
        void RebuildPlane(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argNeedsRepour);
        void RebuildSplit([In] [MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argSplitPlane);
        void RebuildAllPlanes([MarshalAs(UnmanagedType.I1)] bool argNeedsRepour);
        void PartiallyRebuildAllPlanes([MarshalAs(UnmanagedType.I1)] bool argNeedsRepour);
        void RebuildPlaneAndUpdateBoard(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argNeedsRepour);
        void RebuildAllPlanesAndUpdateBoard();
        void CalculateNewSplitNetAssignments();
        void CalculateNewSplitNetAssignments_NewVersion();
        void CalculateNewSplitNetAssignmentsAndGetInvalidPadsVias();
        void CalculateNewSplitNetAssignments_OriginalCode();
        void CreateSplitPlanesCachedGPCPolygons();
        void DeleteSplitPlanesCachedGPCPolygons();
        /// <summary>
        /// The result comes back as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerIsPourable(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        Polyobj_intf.ISignalLayerPolygonImplementation GetNegativeVoidsOnPlaneLayer(RT_PCB.TV7_LayerWrapper argLayer);
        void SwitchAllToPolygons([MarshalAs(UnmanagedType.I1)] bool argRegisterCutouts);
        void SwitchAllToInternalPlanes([MarshalAs(UnmanagedType.I1)] bool argValid);
        void SwitchToPolygons(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argRegisterCutouts);
        void SwitchToInternalPlanes(RT_PCB.TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argValid);
        void OffDynamicInternalPlanes();
        void UpdateSimpleProcess([In] [MarshalAs(UnmanagedType.Interface)] SplitPlaneObj_intf.ISplitPlaneImplementation argSplitPlane);
        void InvalidatePlaneIfPouredOnZAxisClearanceRelatedPrimitives([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    }
}
