/*
 * Declares two COM-visible interfaces through which a split poly line object and its anchor points
 * are reached across the managed and native boundary. Both derive from IUnknown only, and each
 * repeats the members of its base interfaces before adding its own, so the order of declarations
 * fixes the vtable slots that native callers index. The poly line interface returns its end points
 * as the anchor point interface and takes anchor points as arguments, which ties the two together.
 * Marshaling attributes pin each boolean to one byte, each string to a BSTR and each object
 * argument to an interface pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace SplitPolyLineAbstractObj_intf
{
	/// <summary>
	/// The Guid is the interface ID that callers query for, and InterfaceIsIUnknown gives a plain
	/// vtable with no IDispatch, so changing either, or reordering members, breaks binary callers.
	/// </summary>
	[ComVisible(true)]
	[Guid("83c033bf-1b60-56fa-8b79-e8cd4fe555fa")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface ISplitPolyLineAbstractImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// COM interop does not lay out inherited members in a derived vtable, so base members are
		/// declared again here in their base order.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		void SetNativeWrapper(IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

		/// <summary>
		/// UnmanagedType.I1 sends the flag as a single byte rather than the wider default COM
		/// boolean, and the native side must read it the same way.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// IntPtr values cross as raw pointer-sized numbers, with no reference counting or
		/// conversion by the marshaler.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// All four coordinates are passed by reference, so the callee writes the rectangle into
		/// the caller's variables.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		void InitAfterCreation();

		IntPtr GetProperty_PCBDMObjectWeakRef();

		void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

		void RemoveCachedDMPointers();

		void SetDataModel([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsIntf([In] Guid argIID, IntPtr argIntf);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);

		void DestroyPCBDMObject();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsInvalid();

		void SetProperty_IsInvalid([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Both end points come back as the anchor point interface declared below, so callers
		/// handle them with the same members as any other anchor point.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetProperty_FromPoint();

		[return: MarshalAs(UnmanagedType.Interface)]
		SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetProperty_ToPoint();

		/// <summary>
		/// Each of the four conversions takes an anchor point as its second argument, pairing
		/// absolute lines with a coordinate point.
		/// </summary>
		RT_PCB.TCoordLine ToAbsoluteCoordLine([In] RT_PCB.TCoordPointWrapper argAnchorPoint);

		Melnotro.Pcb.Common.BaseGeometry.LineType ToAbsoluteLine([In] RT_PCB.TCoordPointWrapper argAnchorPoint);

		void FromAbsoluteCoordLine([In] RT_PCB.TCoordLine argLine, [In] RT_PCB.TCoordPointWrapper argAnchorPoint);

		void FromAbsoluteLine([In] Melnotro.Pcb.Common.BaseGeometry.LineType argLine, [In] RT_PCB.TCoordPointWrapper argAnchorPoint);

		[return: MarshalAs(UnmanagedType.BStr)]
		string ExportToString();

		void ImportFromString([MarshalAs(UnmanagedType.BStr), In] string argSource);

		[return: MarshalAs(UnmanagedType.Interface)]
		SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetOppositePoint([MarshalAs(UnmanagedType.Interface), In] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argPoint);

		void Expand([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argParentPrimitive, [MarshalAs(UnmanagedType.Interface), In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

		/// <summary>
		/// argPoly is typed as object and marshaled as an interface, so any COM object may be
		/// passed; the result crosses as a one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MovePoint([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argParentPrimitive, [MarshalAs(UnmanagedType.Interface), In] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argPoint, [MarshalAs(UnmanagedType.Interface), In] object argPoly, [MarshalAs(UnmanagedType.Interface), In] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
	}

	/// <summary>
	/// This second interface has its own IID and the same IUnknown layout, and it repeats the
	/// shared base members ahead of the point members.
	/// </summary>
	[ComVisible(true)]
	[Guid("51916b53-96dc-589d-a9ac-557daae5820c")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAnchorPointImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		IntPtr GetOrCreateNativeWrapper();

		void SetNativeWrapper(IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		void InitAfterCreation();

		IntPtr GetProperty_PCBDMObjectWeakRef();

		void SetProperty_PCBDMObjectWeakRef([In] IntPtr argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper GetProperty_PCBDMObject();

		void RemoveCachedDMPointers();

		void SetDataModel([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper argPCBDMObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsIntf([In] Guid argIID, IntPtr argIntf);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsWeakRef([In] Guid argIID, out IntPtr argIntfPtr);

		void DestroyPCBDMObject();

		/// <summary>
		/// Members from here on are specific to anchor points and take the vtable slots after the
		/// repeated base members.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.SplitLines.IPCBDM_AnchorPoint GetProperty_DMAnchorPoint();

		int GetProperty_X();

		void SetProperty_X(int argValue);

		int GetProperty_Y();

		void SetProperty_Y(int argValue);

		/// <summary>
		/// The point is also exposed whole as a coordinate wrapper, alongside the separate X and Y
		/// accessors.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetAsCoordPoint();

		void SetAsCoordPoint([In] RT_PCB.TCoordPointWrapper argValue);

		/// <summary>
		/// Takes another anchor point through the same interface.
		/// </summary>
		void Assign([MarshalAs(UnmanagedType.Interface), In] SplitPolyLineAbstractObj_intf.IAnchorPointImplementation argSource);
	}
}
