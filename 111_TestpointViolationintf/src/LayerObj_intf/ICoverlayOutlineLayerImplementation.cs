/*
 * Declares a COM interface through which native code and managed code call a coverlay outline
 * layer object through a fixed vtable. The members are grouped in this order: wrapper and state
 * handling, data-model binding, general layer-object members, mechanical-layer members, and a
 * final accessor for the coverlay outline data-model object. TCoord is an alias for Int32, so
 * every coordinate, thickness and bounding value crosses the boundary as a 32-bit integer. Slot
 * positions follow declaration order, so a native caller and this declaration must list the same
 * members in the same sequence.
 */
using RT_PCB;
using System;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using PCBDMSupport.DataModelWrapper_intf;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.LayerStack;
using LayerStack_intf;
using LayerObj_intf;
using Datalib0_intf;
using LayerStack_2_intf;
using TrackObj_intf;
using TCoord = System.Int32;

namespace LayerObj_intf
{
    /// <summary>
    /// The Guid fixes the interface ID that COM uses to look up this contract. InterfaceIsIUnknown
    /// gives an early-bound vtable with no IDispatch, so callers bind by slot position and not by
    /// name. Members inherited from the two base interfaces are declared again below because COM
    /// interop lays out a vtable only from the members declared on the interface itself.
    /// </summary>
    [ComVisibleAttribute(true), Guid("0070fa32-8386-5276-a075-80bef84dd67f"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICoverlayOutlineLayerImplementation : ICoverlayLayerBaseImplementation, IMechanicalLayerImplementation
    {
        /// <summary>
        /// IntPtr values cross as raw pointers with no marshaling and no reference counting, so the
        /// caller has to manage the lifetime of the native wrapper.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(
            IntPtr argValue);
        /// <summary>
        /// UnmanagedType.Interface marshals the object as a COM interface pointer, and its
        /// reference count is handled by the runtime.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper(
            [In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs I1 sends the bool as a single byte rather than the default 4-byte Win32 BOOL.
        /// The native side must read it the same way.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quadtree node is exchanged as an opaque pointer, so the managed side neither reads
        /// nor owns what it points to.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode(
            [In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(
            TCopyMode argCopyMode);
        void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP,
            TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(
            TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// All four coordinates are passed by ref, so each one is both sent in and written back as
        /// an Int32. Get_BoundingRectangle returns the same rectangle as a single wrapper struct
        /// instead.
        /// </summary>
        void GetState_BoundingRectangle(
            ref TCoord argLowX,
            ref TCoord argLowY,
            ref TCoord argHighX,
            ref TCoord argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak reference crosses as a raw pointer, while GetProperty_PCBDMObject below returns
        /// a reference-counted interface pointer.
        /// </summary>
        IntPtr GetProperty_PCBDMObjectWeakRef();
        void SetProperty_PCBDMObjectWeakRef(
            [In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_ClientMapper GetProperty_PCBDMObject();
        void RemoveCachedDMPointers();
        void SetDataModel(
            [In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);
        /// <summary>
        /// The interface ID is passed by value as a 16-byte Guid. The result is a one-byte bool,
        /// while argIntf goes in as an unmarshaled pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf(
            [In] Guid argIID,
            IntPtr argIntf);
        /// <summary>
        /// argIntfPtr is an out parameter, so its value comes only from the callee and nothing the
        /// caller puts in it is sent.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef(
            [In] Guid argIID,
            out IntPtr argIntfPtr);
        void DestroyPCBDMObject();

        /// <summary>
        /// The layer-object members start here, repeated from the base interfaces so that they keep
        /// slots in this vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDefault();
        /// <summary>
        /// BStr strings are marshaled as COM BSTRs, which are length-prefixed and allocated by the
        /// COM allocator, and they are converted to and from managed strings on each call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayerGUID();
        TCoord GetThickness();
        void SetLayerGUID(
            [In, MarshalAs(UnmanagedType.BStr)] string argGUID);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsedByPrims();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOriginalName();
        void SetIsDefault(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetName(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetUsedByPrims(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();
        void SetUseInSingleLayerMode(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void CopyFromDefault();
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs(
            [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName(
            TLayerNameDisplayMode argDisplayMode);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(
            TLayerNameDisplayMode argDisplayMode,
            [In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();
        RT_PCB.TV6_Layer V6_LayerID();
        RT_PCB.TV7_LayerWrapper PreviousLayer();
        RT_PCB.TV7_LayerWrapper NextLayer();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAbove(
            [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBelow(
            [In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();
        void SetVisibleInSingleLayerMode(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MechanicalLayer GetDMMechanicalLayer();

        /// <summary>
        /// The mechanical-layer members start here. The kind is passed as the TMechanicalLayerKind
        /// enum value.
        /// </summary>
        TMechanicalLayerKind GetKind();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLinkedToSheet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMechanicalLayerEnabled();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMechanicalVisibleInSingleLayerMode();
        void SetKind(
            TMechanicalLayerKind argValue);
        void SetLinkedToSheet(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetMechanicalLayerEnabled(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetMechanicalVisibleInSingleLayerMode(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void InternalChangeKind(
            TMechanicalLayerKind argNewKind);
        /// <summary>
        /// The one-byte bool result and the out layer wrapper are both returned to the caller.
        /// argBoard goes in as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MirroredLayer(
            out TV7_LayerWrapper argMirrorLayer,
            [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void UpdateLayerName();
        /// <summary>
        /// This is the last slot, so any new member has to be added after it to keep the existing
        /// slot positions unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_CoverlayOutlineLayer GetDMCoverlayOutlineLayer();
    }
}
