/*
 * Declares a COM interface through which native code and managed code call a dielectric layer
 * object through a fixed vtable. The members are grouped in this order: wrapper and state
 * handling, data-model binding, general layer-object members, physical-layer properties, and
 * dielectric-specific getters and setters. After these come a stiffener flag pair and accessors
 * for the physical and dielectric data-model objects. TCoord is an alias for Int32, so heights,
 * thicknesses and bounding coordinates cross as 32-bit integers. Slot positions follow declaration
 * order, so native callers and this declaration must stay in the same sequence.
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
using LayerStack_5_intf;
using TCoord = System.Int32;

namespace LayerObj_intf
{
    /// <summary>
    /// The Guid fixes the interface ID, and InterfaceIsIUnknown gives an early-bound vtable with no
    /// IDispatch, so members bind by position. Members inherited through
    /// IPhysicalLayerImplementation are declared again because COM interop builds the vtable only
    /// from the members declared on the interface itself.
    /// </summary>
    [ComVisibleAttribute(true), Guid("ff422e4f-3d2e-5f27-9821-e76ba3588b9d"), InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDielectricLayerImplementation : IPhysicalLayerImplementation
    {
        /// <summary>
        /// The native wrapper crosses as an unmarshaled pointer with no reference counting, so the
        /// caller is responsible for its lifetime.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(
            IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper(
            [In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs I1 sends the flag as one byte rather than a 4-byte BOOL.
        /// </summary>
        void DoDispose(
            [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quadtree node is an opaque pointer that is passed through unchanged.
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
        /// All four coordinates are passed by ref as Int32 values, so each is sent in and written
        /// back, while Get_BoundingRectangle returns the same data as one struct.
        /// </summary>
        void GetState_BoundingRectangle(
            ref TCoord argLowX,
            ref TCoord argLowY,
            ref TCoord argHighX,
            ref TCoord argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        void InitAfterCreation();
        /// <summary>
        /// The weak reference is a raw pointer, in contrast to the reference-counted interface
        /// returned by GetProperty_PCBDMObject.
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
        /// The interface ID is passed by value as a Guid, and the bool result is marshaled as one
        /// byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf(
            [In] Guid argIID,
            IntPtr argIntf);
        /// <summary>
        /// argIntfPtr is out-only, so its value comes solely from the callee.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef(
            [In] Guid argIID,
            out IntPtr argIntfPtr);
        void DestroyPCBDMObject();

        /// <summary>
        /// The layer-object members start here. Their BStr strings are converted to and from
        /// managed strings on every call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetDMLayerObject();
        RT_PCB.TV7_LayerWrapper GetLayerID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDefault();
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
        /// <summary>
        /// The physical-layer members start here, beginning with the accessor for the physical
        /// data-model object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_PhysicalLayer GetDMPhysicalLayer();

        /// <summary>
        /// The resistivity crosses as an 8-byte double with no conversion, while IsAdditiveLayer
        /// uses a one-byte bool.
        /// </summary>
        double GetProperty_ElectricalResistivity();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdditiveLayer();
        void SetProperty_ElectricalResistivity(
            [In] double argValue);
        void SetProperty_IsAdditiveLayer(
            [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The dielectric members start here. Their slots come after every inherited member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_DielectricLayer GetDMDielectricLayer();
        /// <summary>
        /// The height is an Int32 TCoord, and SetHeight takes the same type.
        /// </summary>
        TCoord GetHeight();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetMaterial();
        /// <summary>
        /// The dielectric type is passed as the RT_PCB.TDielectricType enum value. The constant and
        /// the loss tangent that follow cross as doubles.
        /// </summary>
        RT_PCB.TDielectricType GetDielectricType();
        double GetDielectricConstant();
        double GetDielectricLossTangent();
        void SetHeight(
            [In] TCoord argValue);
        void SetMaterial(
            [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetDielectricType(
            [In] RT_PCB.TDielectricType argValue);
        void SetDielectricConstant(
            [In] double argValue);
        void SetDielectricLossTangent(
            [In] double argValue);

        /// <summary>
        /// A by-value bool is an in parameter even without [In], and I1 keeps it to one byte. This
        /// pair fills the final slots, so new members belong after it.
        /// </summary>
        void SetState_IsStiffener(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsStiffener();
    }

}
