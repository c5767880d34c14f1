/*
 * Declares the COM-visible contract for an electrical layer object, which inherits the physical
 * layer, layer object, data-model wrapper, contained object and base contracts. Methods inherited
 * from those bases are restated first to occupy the leading vtable slots. After them come layer
 * identity and naming, position in the stack, and single-layer-mode flags. The list ends with
 * electrical members: resistivity, the additive flag, copper thickness and orientation, routing
 * direction, stack distance, the nearest planes and the dielectric. Binding is by slot under
 * IUnknown, so declaration order is the binary layout. Every bool crosses as one byte and every
 * string as a BSTR.
 */
using System.Runtime.InteropServices;

namespace LayerObj_intf
{
    /// <summary>
    /// The Guid is the IID native callers query for; changing it breaks every existing
    /// QueryInterface for this interface.
    /// </summary>
    [
        global::System.Runtime.InteropServices.ComVisible(true),
        global::System.Runtime.InteropServices.InterfaceType(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown),
        System.Runtime.InteropServices.Guid("d210a41c-10a4-57ac-af75-d65f86fc2948") 
    ]
    public interface IElectricalLayerImplementation : IPhysicalLayerImplementation, ILayerObjectImplementation, global::PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
	/// <summary>
	/// CLR COM interop does not lay inherited members into a derived IUnknown interface's vtable,
	/// so base methods are restated here. The whole list, in this exact order, is the slot layout;
	/// reordering it misroutes every call past the moved member.
	/// </summary>
	System.IntPtr GetOrCreateNativeWrapper();

	void SetNativeWrapper(System.IntPtr argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

	void SetManagedWrapper([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

	void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

	System.IntPtr GetProperty_vQuadTreeNode();

	void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        global::ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

	void CopyTo(
            [In, global::System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, 
            RT_PCB.TCopyMode argCopyMode);

	void PushSelfOnly();

	void PushState(RT_PCB.TCopyMode argCopyMode);

	void PopState();

	void ClearLastState();

	/// <summary>
	/// The four ref ints are copied in and written back; Get_BoundingRectangle returns a struct
	/// value instead.
	/// </summary>
	void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	void InitAfterCreation();

	/// <summary>
	/// The weak reference travels as a raw IntPtr, which the marshaler neither AddRefs nor
	/// Releases.
	/// </summary>
	System.IntPtr GetProperty_PCBDMObjectWeakRef();

	void SetProperty_PCBDMObjectWeakRef([In] System.IntPtr argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

	void RemoveCachedDMPointers();

	void SetDataModel([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsIntf([In] System.Guid argIID, System.IntPtr argIntf);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SupportsWeakRef([In] System.Guid argIID, out System.IntPtr argIntfPtr);

	void DestroyPCBDMObject();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject GetDMLayerObject();

	/// <summary>
	/// The layer identity is an RT_PCB.TV7_LayerWrapper struct passed by value; V6_LayerID further
	/// down returns the separate RT_PCB.TV6_Layer type.
	/// </summary>
	RT_PCB.TV7_LayerWrapper GetLayerID();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsDefault();

	/// <summary>
	/// The layer GUID is exchanged as a BSTR string, not a System.Guid, both here and in
	/// SetLayerGUID.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetLayerGUID();

	int GetThickness();

	void SetLayerGUID([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argGUID);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IMasterLayerStackImplementation GetOwnerLayerStack();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUsedByPrims();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetName();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetOriginalName();

	/// <summary>
	/// Setters take their bool as an [In] one-byte value to match the one-byte getters; a width
	/// mismatch on either side would corrupt the argument.
	/// </summary>
	void SetIsDefault([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void SetName([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

	void SetUsedByPrims([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUseInSingleLayerMode();

	void SetUseInSingleLayerMode([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	void CopyFromDefault();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SameAs([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

	/// <summary>
	/// GetDisplayName formats by display mode alone, while GetDisplayNameWithLayerStackPosition
	/// also receives a layer stack object. Both return a BSTR that the marshaler frees after
	/// copying it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsInLayerStack();

	RT_PCB.TV6_Layer V6_LayerID();

	RT_PCB.TV7_LayerWrapper PreviousLayer();

	RT_PCB.TV7_LayerWrapper NextLayer();

	/// <summary>
	/// IsAbove and IsBelow each take another layer object as an interface and answer with a
	/// one-byte bool.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAbove([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsBelow([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetVisibleInSingleLayerMode();

	void SetVisibleInSingleLayerMode([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer GetDMPhysicalLayer();

	/// <summary>
	/// Resistivity crosses as a plain double, which needs no marshaling conversion, while the
	/// additive flag is a one-byte bool.
	/// </summary>
	double GetProperty_ElectricalResistivity();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsAdditiveLayer();

	void SetProperty_ElectricalResistivity([In] double argValue);

	void SetProperty_IsAdditiveLayer([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.LayerObj.IPCBDM_ElectricalLayer GetDMElectricalLayer();

	/// <summary>
	/// Copper thickness is a plain int in both directions, as is GetThickness above; orientation
	/// and routing direction travel as RT_PCB enum values.
	/// </summary>
	int GetCopperThickness();

	RT_PCB.TCopperOrientation GetCopperOrientation();

	RT_PCB.TRouteLayer GetRoutingLayerDirection();

	void SetCopperThickness(int argValue);

	void SetRoutingLayerDirection(RT_PCB.TRouteLayer argValue);

	void SetCopperOrientation(RT_PCB.TCopperOrientation argValue);

	/// <summary>
	/// The other electrical layer is passed as an interface pointer, and the distance comes back as
	/// an int.
	/// </summary>
	int StackDistanceToLayer([In, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IElectricalLayerImplementation argLayer);

	/// <summary>
	/// NearestPlaneAbove and NearestPlaneBelow return internal-plane interfaces, and Dielectric
	/// returns a dielectric-layer interface. Dielectric is the final slot, so any new member goes
	/// after it to keep earlier offsets.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IInternalPlaneImplementation NearestPlaneAbove();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IInternalPlaneImplementation NearestPlaneBelow();

	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        IDielectricLayerImplementation Dielectric();
    }
}
