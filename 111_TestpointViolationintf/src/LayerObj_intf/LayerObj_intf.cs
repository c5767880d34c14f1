/*
 * Declares, for COM interop, the binary contract of three IUnknown-based interfaces: a mechanical
 * layer object, a collection of mechanical layer pairs, and a layer class object. Each interface
 * restates every wrapper, contained-object and data-model member it inherits before adding its
 * own. COM interop builds an interface's vtable only from the members declared in that interface,
 * in declaration order. Strings cross as BSTRs, booleans as one-byte values, and native handles as
 * untyped nint values, so both sides must agree on every signature and on the exact order of
 * slots.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BaseImplementation_intf;
using ContainedObject_intf;
using PCBDataModel;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.ClientMapper;
using PCBDataModel.Interfaces.LayerObj;
using PCBDMSupport.DataModelWrapper_intf;
using RT_ParameterList;
using RT_PCB;



#nullable enable
#pragma warning disable CS0172

#region Global Enum and forward definitions 

namespace LayerObj_intf
{
    /// <summary>
    /// The Guid is the interface ID that callers on the other side ask for, so changing it breaks
    /// lookup of this interface. InterfaceIsIUnknown exposes only early-bound vtable calls with no
    /// IDispatch. Adding, removing or reordering any member below shifts every later slot and
    /// breaks binary compatibility.
    /// </summary>
    [ComVisible(true),
     Guid("a378cb1f-1830-5b64-b0ea-6ed8b048d7bd"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
	public interface IMechanicalLayerImplementation : ILayerObjectImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    { 
        /// <summary>
        /// The native wrapper comes back as a raw pointer-sized value. The marshaler does no
        /// reference counting or conversion on an nint, so the caller must handle its lifetime by
        /// the convention both sides share.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        /// <summary>
        /// The managed wrapper crosses as a COM interface pointer. When it is received in managed
        /// code it arrives wrapped as a runtime-callable object, not as the raw pointer returned by
        /// the native-wrapper accessor above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is marshaled as a single byte (I1), not as the default four-byte Win32 BOOL. A
        /// mismatch here would make the callee read the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        //The last state of the object
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad-tree node is carried as an opaque pointer-sized value. Neither side's marshaler
        /// inspects or converts it.
        /// </summary>
        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target object is passed in only ([In]), so nothing is marshaled back for the argP
        /// reference itself. Any copy results must appear through that object's own members.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four coordinates are passed by reference, so the callee can both read and overwrite
        /// each one. For example, a caller's argLowX value of 0 may come back holding the callee's
        /// value.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns the same kind of rectangle as the four-int accessor above, but as one wrapper
        /// struct by value.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        void InitAfterCreation();

        /// <summary>
        /// The weak reference is exchanged as a raw pointer-sized value, the same as the quad-tree
        /// node. The data-model object itself comes back as a typed interface through
        /// GetProperty_PCBDMObject.
        /// </summary>
        nint GetProperty_PCBDMObjectWeakRef();

        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

        void RemoveCachedDMPointers();

        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

        /// <summary>
        /// The interface ID is passed by value as a 16-byte Guid. The result is a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);

        /// <summary>
        /// The out pointer is written by the callee. Managed code receives it as an untyped nint
        /// that it must interpret or release itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

        void DestroyPCBDMObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetDMLayerObject();

        RT_PCB.TV7_LayerWrapper GetLayerID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDefault();

        /// <summary>
        /// The layer GUID travels as BSTR text, not as a System.Guid like the argIID parameters
        /// above. Callers set and compare it as a string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayerGUID();

        int GetThickness();

        void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);

        [return: MarshalAs(UnmanagedType.Interface)]
        LayerObj_intf.IMasterLayerStackImplementation GetOwnerLayerStack();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsedByPrims();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOriginalName();

        void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();

        void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void CopyFromDefault();

        /// <summary>
        /// The comparison parameter is typed as the base layer-object interface. Any interface that
        /// derives from it, including the two layer interfaces in this namespace, can be passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

        /// <summary>
        /// Takes both the display mode and a layer-stack interface pointer. The stack is marshaled
        /// in only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackBaseImplementation argLayerStack);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();

        RT_PCB.TV6_Layer V6_LayerID();

        RT_PCB.TV7_LayerWrapper PreviousLayer();

        RT_PCB.TV7_LayerWrapper NextLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAbove([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBelow([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();

        void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// From here on the members are specific to mechanical layers. They occupy the vtable slots
        /// after the shared layer-object members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MechanicalLayer GetDMMechanicalLayer();

        RT_PCB.TMechanicalLayerKind GetKind();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLinkedToSheet();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMechanicalLayerEnabled();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMechanicalVisibleInSingleLayerMode();

        void SetKind(RT_PCB.TMechanicalLayerKind argValue);

        void SetLinkedToSheet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetMechanicalLayerEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetMechanicalVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void InternalChangeKind(RT_PCB.TMechanicalLayerKind argNewKind);

        /// <summary>
        /// Returns a one-byte success flag and writes the mirror layer through the out parameter.
        /// The board is passed in as a primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MirroredLayer(out RT_PCB.TV7_LayerWrapper argMirrorLayer, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void UpdateLayerName();
    }
    
    /// <summary>
    /// This interface restates the wrapper and contained-object members but does not derive from
    /// the layer-object interface. Its own members therefore begin right after DestroyPCBDMObject.
    /// </summary>
    [ComVisible(true),
     Guid("c6d0b5b7-e4d2-5127-8443-bbded9fd9d69"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
	public interface IMechanicalLayerPairsImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    { 
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        //The last state of the object
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        void InitAfterCreation();

        nint GetProperty_PCBDMObjectWeakRef();

        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

        void RemoveCachedDMPointers();

        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

        void DestroyPCBDMObject();

        /// <summary>
        /// Takes an integer index and returns the pair struct by value. The interface declares no
        /// check on the index range.
        /// </summary>
        RT_PCB.TMechanicalLayerPair GetProperty_Item(int argIndex);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_MechanicalLayerPairs GetProperty_DMMechanicalLayerPairs();

        /// <summary>
        /// Takes the typed pairs data-model interface. It is a separately named slot from the
        /// inherited SetDataModel, which takes a client-mapper interface.
        /// </summary>
        void SetDataModel_IMechanicalLayerPairsImplementation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_MechanicalLayerPairs argDMMechanicalLayerPairs);

        void Clear();

        int Count();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOwnerBoard();

        /// <summary>
        /// The layer-stack ID crosses as a BSTR and the two layers cross as wrapper structs by
        /// value. The result is an int.
        /// </summary>
        int AddPair([In, MarshalAs(UnmanagedType.BStr)] string argLayerStackID, RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool RemovePair(RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);

        /// <summary>
        /// This overload and the next both become separate vtable slots in declaration order,
        /// because COM itself has no overloading. Managed callers pick one by argument types: two
        /// layers, or a stack ID with a pair kind.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PairDefined(RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PairDefined([In, MarshalAs(UnmanagedType.BStr)] string argStackID, RT_PCB.TMechanicalLayerPairKind argKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool LayerUsed(RT_PCB.TV7_LayerWrapper argLayer);

        int FindLayerPairByLayer(RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// The layer is passed by reference, so the callee can overwrite the caller's value in
        /// place. The one-byte result is returned separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FlipLayer(ref RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Import and export both receive the same parameter-list interface marshaled in only. The
        /// export side writes through that object rather than returning a new one.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerPairsImplementation argOther);

        /// <summary>
        /// The pair kind and the stack ID each have an indexed getter and setter taking an int
        /// position. Index handling is left to the implementation.
        /// </summary>
        void SetState_LayerPairKind(int argI, RT_PCB.TMechanicalLayerPairKind argKind);

        RT_PCB.TMechanicalLayerPairKind GetState_LayerPairKind(int argI);

        int CreatePairByKind(RT_PCB.TMechanicalLayerPairKind argKind);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_LayerPairLayerStackID(int argI);

        void SetState_LayerPairLayerStackID(int argI, [In, MarshalAs(UnmanagedType.BStr)] string argStackID);

        /// <summary>
        /// Looks up by stack ID and pair kind. It returns a one-byte flag and writes the pair
        /// through the out parameter, which the callee must assign.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetMechanicalLayerPair([In, MarshalAs(UnmanagedType.BStr)] string argLayerStackID, RT_PCB.TMechanicalLayerPairKind argKind, out RT_PCB.TMechanicalLayerPair argLayerPair);

        int GetUsedPair(RT_PCB.TV7_LayerWrapper argLayer);
    }

    /// <summary>
    /// This interface shares the full layer-object member list with the mechanical layer interface,
    /// in the same order, but declares none of the mechanical-specific members. Its vtable
    /// therefore ends after SetVisibleInSingleLayerMode.
    /// </summary>
    [ComVisible(true),
     Guid("cde30d59-1891-563f-8d86-fe24ddbedd3f"),
     InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
	public interface INILLayerClassImplementation : ILayerObjectImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    { 
        /// <summary>
        /// The wrapper accessors here match the mechanical layer interface slot for slot, so the
        /// same native-pointer lifetime convention applies.
        /// </summary>
        nint GetOrCreateNativeWrapper();

        void SetNativeWrapper(nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        //The last state of the object
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        nint GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        void InitAfterCreation();

        nint GetProperty_PCBDMObjectWeakRef();

        void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

        void RemoveCachedDMPointers();

        void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsIntf([In] Guid argIID, nint argIntf);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

        void DestroyPCBDMObject();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_LayerObject GetDMLayerObject();

        /// <summary>
        /// Returns the layer ID as a wrapper struct by value, the same type the mechanical layer
        /// pairs use for their layer arguments.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetLayerID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsDefault();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetLayerGUID();

        int GetThickness();

        void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);

        [return: MarshalAs(UnmanagedType.Interface)]
        LayerObj_intf.IMasterLayerStackImplementation GetOwnerLayerStack();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUsedByPrims();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetName();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetOriginalName();

        void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();

        void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void CopyFromDefault();

        /// <summary>
        /// As with the mechanical layer, SameAs accepts any interface that derives from the base
        /// layer-object interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerStackBaseImplementation argLayerStack);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsInLayerStack();

        RT_PCB.TV6_Layer V6_LayerID();

        RT_PCB.TV7_LayerWrapper PreviousLayer();

        RT_PCB.TV7_LayerWrapper NextLayer();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAbove([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsBelow([In, MarshalAs(UnmanagedType.Interface)] LayerObj_intf.ILayerObjectImplementation argLayerObject);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();

        /// <summary>
        /// This is the last slot of this interface. Any new member must be added after it so that
        /// existing slot positions stay unchanged.
        /// </summary>
        void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
#endregion
