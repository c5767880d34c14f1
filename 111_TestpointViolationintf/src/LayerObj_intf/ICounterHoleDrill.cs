/*
 * Declares two COM-visible, IUnknown-based interfaces through which managed code reaches native
 * implementation objects: one for a counter-hole drill layer pair and one for a coverlay layer
 * base. Each interface first lists again every member of its base interfaces: native and managed
 * wrapper handles, pushing and popping state, bounding rectangle, and the data-model link. Then
 * come the drill-pair or layer-object and mechanical-layer members, and last the members specific
 * to the interface. For IUnknown interfaces the runtime lays out the vtable from declaration order
 * alone, so the sequence of members here is the binary contract with the native side.
 */
using System;
using System.Runtime.InteropServices;
using PCBDataModel.Interfaces.LayerObj;
using PCBDataModel.Interfaces.ClientMapper;
using RT_PCB;
using RT_ParameterList;

namespace LayerObj_intf
{
	/// <summary>
	/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a plain IUnknown
	/// vtable with no IDispatch, so callers bind by slot position and not by name. The Guid is the
	/// IID that QueryInterface matches, so changing it makes existing callers fail to obtain this
	/// interface.
	/// </summary>
	[ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("868734a3-a016-583a-849e-76eec3333cf5")]
	public interface ICounterHoleDrillImplementation : IDrillLayerPairImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// For a COM interface the runtime builds slots only from members declared in that
		/// interface, so the base-interface members are listed again here. nint holds a
		/// pointer-sized handle, which keeps the full width on both 32-bit and 64-bit processes.
		/// </summary>
		nint GetOrCreateNativeWrapper();

		void SetNativeWrapper(nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// UnmanagedType.I1 marshals the flag as one byte instead of the four-byte Win32 BOOL that
		/// is the default for bool. The native signature must use a one-byte type too, or the value
		/// read is wrong.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		nint GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// All four coordinates are ref, so they are marshalled in both directions. C# requires the
		/// caller to assign each variable before the call.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		TCoordRectWrapper Get_BoundingRectangle();

		void InitAfterCreation();

		nint GetProperty_PCBDMObjectWeakRef();

		void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_ClientMapper GetProperty_PCBDMObject();

		void RemoveCachedDMPointers();

		void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsIntf([In] Guid argIID, nint argIntf);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

		void DestroyPCBDMObject();

		/// <summary>
		/// These two overloads get separate, consecutive vtable slots in declaration order. C#
		/// picks between them by signature, but the native side sees only slot positions, so
		/// swapping them would route calls to the wrong method.
		/// </summary>
		void InitAfterCreation_IDrillLayerPairImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void InitAfterCreation_IDrillLayerPairImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] TV7_LayerWrapper argLayer1, [In] TV7_LayerWrapper argLayer2);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_DrillLayerPair GetDMDrillLayerPair();

		TV7_LayerWrapper GetProperty_HighLayer();

		void SetProperty_HighLayer(TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsBackDrill();

		void SetProperty_IsBackDrill([MarshalAs(UnmanagedType.I1)] bool argValue);

		TDrillLayerPairType GetProperty_DrillLayerPairType();

		void SetProperty_DrillLayerPairType(TDrillLayerPairType argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Inverted();

		void SetProperty_Inverted([MarshalAs(UnmanagedType.I1)] bool argValue);

		TV7_LayerWrapper GetProperty_LowLayer();

		void SetProperty_LowLayer(TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_OwnerBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_PlotDrillDrawing();

		void SetProperty_PlotDrillDrawing([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_PlotDrillGuide();

		void SetProperty_PlotDrillGuide([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		ILayerObjectImplementation GetProperty_StartLayer();

		[return: MarshalAs(UnmanagedType.Interface)]
		ILayerObjectImplementation GetProperty_StopLayer();

		[return: MarshalAs(UnmanagedType.Interface)]
		IDrillLayerPairSubstacksImplementation GetProperty_Substacks();

		/// <summary>
		/// For a BStr return the marshaller copies the native BSTR into a managed string and then
		/// frees the BSTR. The native side must therefore allocate it with the BSTR allocator.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();

		TViaType GetProperty_ViaType();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_CounterHoleParams GetProperty_CounterHoleParams();

		/// <summary>
		/// The drill-layer-pair block ends after Import_FromParameters. Everything after it is
		/// specific to this interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSimilarTo([In, MarshalAs(UnmanagedType.Interface)] IDrillLayerPairImplementation argDrillLayerPair);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSimilarTo(TV7_LayerWrapper argLayer1, TV7_LayerWrapper argLayer2, TDrillLayerPairType argPairType);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet IntersectingStackLayers();

		void OrderLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDefinedIn([In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

		void AddToSubstack([In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

		void DelFromSubstack([In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argStack);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsDefinedIn([In, MarshalAs(UnmanagedType.BStr)] string argStackID);

		void AddToSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);

		void DelFromSubstack([In, MarshalAs(UnmanagedType.BStr)] string argStackID);

		void DelFromAllSubstacks();

		void Substacks_FromString([In, MarshalAs(UnmanagedType.BStr)] string argSrc);

		[return: MarshalAs(UnmanagedType.BStr)]
		string Substacks_ToString();

		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);

		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix);

		/// <summary>
		/// New members belong after UpdateLayerPair. Inserting one anywhere above shifts every
		/// later slot and breaks compiled native callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsCounterHole();

		void InitAfterCreation_ICounterHoleDrillImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_CounterHoleDrill GetDMCounterHoleDrill();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_CounterHoleParams GetProperty_Params();

		int GetProperty_UseCount();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqual([In, MarshalAs(UnmanagedType.Interface)] ICounterHoleDrillImplementation argOther);

		/// <summary>
		/// This overload takes direction, depth, diameter and angle as separate values, where the
		/// overload above takes another implementation object. Each overload has its own slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqual(TCounterHoleDirection argDirection, int argDepth, int argDiameter, double argAngle);

		/// <summary>
		/// Both counter methods return an int through the ordinary HRESULT-translated return path.
		/// A failing HRESULT surfaces as an exception, not as a return value.
		/// </summary>
		int IncUseCount();

		int DecUseCount();

		void UpdateLayerPair();
	}
}

namespace LayerObj_intf
{
	/// <summary>
	/// The attributes have the same meaning as on the first interface, with its own IID. Its slots
	/// start with the mechanical-layer base chain rather than the drill-layer-pair chain.
	/// </summary>
	[ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("fc5259ab-9f00-5966-aa21-311d5cc9b95b")]
	public interface ICoverlayLayerBaseImplementation : IMechanicalLayerImplementation, ILayerObjectImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// This is the same base block as in the first interface and in the same order. The base
		/// interfaces' layout has to match here slot for slot.
		/// </summary>
		nint GetOrCreateNativeWrapper();

		void SetNativeWrapper(nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		nint GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// As above, all four bounds travel as ref ints that the caller must initialise.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		TCoordRectWrapper Get_BoundingRectangle();

		void InitAfterCreation();

		nint GetProperty_PCBDMObjectWeakRef();

		void SetProperty_PCBDMObjectWeakRef([In] nint argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_ClientMapper GetProperty_PCBDMObject();

		void RemoveCachedDMPointers();

		void SetDataModel([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_ClientMapper argPCBDMObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsIntf([In] Guid argIID, nint argIntf);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SupportsWeakRef([In] Guid argIID, out nint argIntfPtr);

		void DestroyPCBDMObject();

		/// <summary>
		/// The layer-object members start here and run up to SetVisibleInSingleLayerMode, matching
		/// the declaration order of ILayerObjectImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_LayerObject GetDMLayerObject();

		TV7_LayerWrapper GetLayerID();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsDefault();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetLayerGUID();

		int GetThickness();

		void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)] string argGUID);

		[return: MarshalAs(UnmanagedType.Interface)]
		IMasterLayerStackImplementation GetOwnerLayerStack();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUsedByPrims();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetName();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetOriginalName();

		/// <summary>
		/// The [In] on these by-value bool parameters changes nothing in marshalling, since
		/// by-value parameters are already in-only. Only the I1 width matters.
		/// </summary>
		void SetIsDefault([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetName([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUseInSingleLayerMode();

		void SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void CopyFromDefault();

		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayName(TLayerNameDisplayMode argDisplayMode);

		/// <summary>
		/// The layer stack is marshalled as an interface pointer, so a null argument reaches the
		/// native side as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetDisplayNameWithLayerStackPosition(TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)] ILayerStackBaseImplementation argLayerStack);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsInLayerStack();

		TV6_Layer V6_LayerID();

		TV7_LayerWrapper PreviousLayer();

		TV7_LayerWrapper NextLayer();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAbove([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsBelow([In, MarshalAs(UnmanagedType.Interface)] ILayerObjectImplementation argLayerObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetVisibleInSingleLayerMode();

		void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The mechanical-layer members follow the layer-object block. Getter and setter pairs are
		/// split into a getter run and a setter run, and that split order is part of the slot
		/// layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_MechanicalLayer GetDMMechanicalLayer();

		TMechanicalLayerKind GetKind();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetLinkedToSheet();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetMechanicalLayerEnabled();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetMechanicalVisibleInSingleLayerMode();

		void SetKind(TMechanicalLayerKind argValue);

		void SetLinkedToSheet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetMechanicalLayerEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetMechanicalVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void InternalChangeKind(TMechanicalLayerKind argNewKind);

		/// <summary>
		/// The bool result and the out layer come back together. Because the layer is out, the
		/// caller reads it only after the call, and the marshaller copies it back even when the
		/// result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MirroredLayer(out TV7_LayerWrapper argMirrorLayer, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// This is the last slot of the interface. New members have to be added after it so the
		/// existing slot positions stay valid for native callers.
		/// </summary>
		void UpdateLayerName();
	}
}
