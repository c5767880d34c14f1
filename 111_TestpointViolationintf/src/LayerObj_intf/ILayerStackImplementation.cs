/*
 * Declares a COM-visible contract through which native code reaches a layer stack object using an
 * IUnknown-based vtable. The members inherited from its base interfaces are repeated with new, and
 * the members this interface adds follow them. Those added members are getters and setters,
 * counts, lookups, iterators, stack-order navigation and Z-coordinate queries. Native callers bind
 * to methods by slot position, so the declaration order here is the binary contract. Booleans
 * cross the boundary as single bytes, and layers are passed either as implementation interfaces or
 * as RT_PCB.TV7_LayerWrapper values.
 */
using System;
using System.Runtime.InteropServices;
using ContainedObject_intf;
using PCBDataModel.Interfaces.ClientMapper;

namespace LayerObj_intf
{

	/// <summary>
	/// ComVisible together with InterfaceIsIUnknown exposes a plain IUnknown-derived vtable with no
	/// IDispatch. The fixed Guid is the interface's IID, so changing it would stop native code
	/// already built against it from obtaining the interface through QueryInterface.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("f357cf71-7723-5e08-8d97-618863415aac")]
	public interface ILayerStackImplementation : ILayerStackBaseImplementation, PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// With InterfaceIsIUnknown, COM interop lays out only the members declared in this
		/// interface. The inherited members are therefore redeclared with new so that they occupy
		/// the first slots. Adding, removing or reordering any of them shifts every later slot and
		/// breaks callers compiled against the old layout.
		/// </summary>
		new IntPtr GetOrCreateNativeWrapper();

		new void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// UnmanagedType.Interface makes the object travel as a COM interface pointer instead of
		/// the default VARIANT marshaling for object.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();

		new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// The I1 attribute makes the bool travel as one byte. Without it the marshaler would use a
		/// four-byte Win32 BOOL and read the wrong width from the native side.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		new IContainedObjectImplementation GetProperty_LastState();

		new IntPtr GetProperty_vQuadTreeNode();

		new void SetProperty_vQuadTreeNode(IntPtr argValue);

		new IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		new void CopyTo(IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		new void PushSelfOnly();

		new void PushState(RT_PCB.TCopyMode argCopyMode);

		new void PopState();

		new void ClearLastState();

		/// <summary>
		/// The four coordinates come back through ref parameters, so the caller must pass assigned
		/// variables. Get_BoundingRectangle, declared next, returns a single rectangle wrapper
		/// instead of four ints.
		/// </summary>
		new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		new void InitAfterCreation();

		new IntPtr GetProperty_PCBDMObjectWeakRef();

		new void SetProperty_PCBDMObjectWeakRef(IntPtr argValue);

		new IPCBDM_ClientMapper GetProperty_PCBDMObject();

		new void RemoveCachedDMPointers();

		new void SetDataModel(IPCBDM_ClientMapper argPCBDMObject);

		[return: MarshalAs(UnmanagedType.I1)]
		new bool SupportsIntf(Guid argIID, IntPtr argIntf);

		/// <summary>
		/// Unlike SupportsIntf, which receives the interface pointer as an input, this method hands
		/// a pointer back through an out parameter alongside its one-byte result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool SupportsWeakRef(Guid argIID, out IntPtr argIntfPtr);

		new void DestroyPCBDMObject();

		/// <summary>
		/// From here on the members are the ones this interface adds. They sit after all the
		/// redeclared base slots, so new members must be appended at the end to keep existing slot
		/// numbers stable.
		/// </summary>
		PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStackBase GetDMLayerStackBase();

		string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsFlex();

		string GetName();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetShowBottomDielectric();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetShowTopDielectric();

		string GetStackID();

		int GetStateID();

		int GetTotalThickness();

		UInt32 GetColor();

		void SetIsFlex([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetName(string argValue);

		void SetShowBottomDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetShowTopDielectric([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetStackID(string argValue);

		void SetColor(UInt32 argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetSingleLayerModeIsActive();

		void SetSingleLayerModeIsActive([MarshalAs(UnmanagedType.I1)] bool argValue);

		int GetProperty_ID32Direct();

		ILayerObjectImplementation GetLayer(int argIndex);

		int GetLayerIndex(ILayerObjectImplementation argLayer);

		int MaxLayerIndex();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Enabled(ILayerObjectImplementation argLayer);

		void SetState_UsedByPrims(ILayerObjectImplementation argLayer, [MarshalAs(UnmanagedType.I1)] bool argIsUsed);

		/// <summary>
		/// Each overload gets its own slot in declaration order. Native code can tell this
		/// Find_DirectOrder apart from the Guid-and-start-index overload below only by position.
		/// </summary>
		ILayerObjectImplementation Find_DirectOrder(RT_PCB.TV7_LayerWrapper argLayer);

		ILayerObjectImplementation Find_DirectOrder(Guid argT, int argStartIndex);

		void Clear();

		void ClearStackLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs(ILayerStackBaseImplementation argLayerStack);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsLayerInLayerStack(ILayerObjectImplementation argLayer);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsLayerInLayerStack(RT_PCB.TV7_LayerWrapper argLayer);

		int LayerNumberInStack(RT_PCB.TV7_LayerWrapper argLayer);

		int LayerNumberInStack(ILayerObjectImplementation argLayer);

		/// <summary>
		/// LayersNumberSpan takes layer wrappers, while LayerToLayerDistance on the next line takes
		/// electrical layer implementations.
		/// </summary>
		int LayersNumberSpan(RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);
		int LayerToLayerDistance(IElectricalLayerImplementation argLayer1, IElectricalLayerImplementation argLayer2);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSingleElectricalLayerSpan(RT_PCB.TV7_LayerWrapper argLayer1, RT_PCB.TV7_LayerWrapper argLayer2);

		int Count();

		int Count(Guid argT);

		/// <summary>
		/// The three-argument shape of a Guid plus start and stop layers recurs in the third
		/// Iterator overload. Each overload is a separate vtable entry, in the order written.
		/// </summary>
		int Count(Guid argT, ILayerObjectImplementation argStart, ILayerObjectImplementation argStop);

		ILayerObjectImplementationIterator Iterator();

		ILayerObjectImplementationIterator Iterator(Guid argT);

		ILayerObjectImplementationIterator Iterator(Guid argT, ILayerObjectImplementation argStart, ILayerObjectImplementation argStop);

		/// <summary>
		/// This Iterator overload takes a filter object instead of a Guid, making four Iterator
		/// slots in total.
		/// </summary>
		ILayerObjectImplementationIterator Iterator(ILayerObjectFilter argFilter);

		ILayerObjectImplementation First(Guid argT);

		ILayerObjectImplementation Last(Guid argT);

		ILayerObjectImplementation Next(Guid argT, ILayerObjectImplementation argLayer);

		ILayerObjectImplementation Previous(Guid argT, ILayerObjectImplementation argLayer);

		/// <summary>
		/// These Next and Previous overloads take and return TV7_LayerWrapper values, while the
		/// pair above works with layer implementation objects. The two pairs share names and differ
		/// only by slot.
		/// </summary>
		RT_PCB.TV7_LayerWrapper Next(Guid argT, RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper Previous(Guid argT, RT_PCB.TV7_LayerWrapper argLayer);

		int Get_ZTop(ILayerObjectImplementation argLayer);

		int Get_ZBottom(ILayerObjectImplementation argLayer);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsInStackOrder(ILayerObjectImplementation argLayer1, ILayerObjectImplementation argLayer2);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Intersects(ILayerObjectImplementation argTopSideLayer, ILayerObjectImplementation argBottomSideLayer, ILayerObjectImplementation argLayer);

		void IncrementState();

		[return: MarshalAs(UnmanagedType.I1)]
		bool LayerUsedByPrims(ILayerObjectImplementation argLayerObject);

		[return: MarshalAs(UnmanagedType.I1)]
		bool LayerEnabled(ILayerObjectImplementation argLayerObject);

		int GetElectricalLayerPosInStack(RT_PCB.TV7_LayerWrapper argLayer);

		ILayerObjectImplementation GetElectricalLayer(int argPositionInStack, RT_PCB.TLayerPartition argLayerPartition);

		/// <summary>
		/// The suffix makes this a slot of its own rather than a second entry for the inherited
		/// InitAfterCreation redeclared above.
		/// </summary>
		void InitAfterCreation_ILayerStackImplementation();

		PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerStack GetDMLayerStack();

		RT_PCB.TV7_LayerWrapper GetBottomLayer();

		RT_PCB.TV7_LayerWrapper GetBottomSignalLayer();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsService();

		LayerObj_intf.ILayerPairListImplementation GetLayerPairs();

		RT_PCB.TLayerStackStyle GetLayerStackStyle();

		LayerObj_intf.IMasterLayerStackImplementation GetMasterStack();

		Datalib0_intf.IPrimitiveImplementation GetOwnerBoard();

		RT_PCB.TLayerStackType GetStackType();

		RT_PCB.TV7_LayerWrapper GetTopLayer();

		RT_PCB.TV7_LayerWrapper GetTopSignalLayer();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUsedByPrims();

		void SetIsService([MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetStackType(RT_PCB.TLayerStackType argValue);

		void SetUsedByPrims([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsSingleLayer();

		RT_PCB.TCopperSide GetState_CopperSide();

		int LayerCount();

		int SignalLayerCount();

		int PlaneLayerCount();

		RT_PCB.IPCB_LayerSet LayerSet(Guid argT);

		LayerObj_intf.ILayerObjectImplementationIterator LayerIterator();

		LayerObj_intf.ILayerObjectImplementationIterator SignalLayerIterator();

		LayerObj_intf.ILayerObjectImplementationIterator InternalPlaneLayerIterator();
		/// <summary>
		/// This LayerIterator overload takes a start and a stop layer wrapper, while the one a few
		/// lines above takes no arguments.
		/// </summary>
		LayerObj_intf.ILayerObjectImplementationIterator LayerIterator(RT_PCB.TV7_LayerWrapper argStartLayer, RT_PCB.TV7_LayerWrapper argStopLayer);

		LayerObj_intf.IElectricalLayerImplementation GetState_FirstLayerObject();

		LayerObj_intf.IElectricalLayerImplementation GetState_LastLayerObject();

		LayerObj_intf.IElectricalLayerImplementation GetState_NextLayerObject(LayerObj_intf.ILayerObjectImplementation argReferenceLayer);

		LayerObj_intf.IElectricalLayerImplementation GetState_PreviousLayerObject(LayerObj_intf.ILayerObjectImplementation argReferenceLayer);

		RT_PCB.TV7_LayerWrapper NextLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper NextElectricalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper NextMechanicalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper NextCoverlayOutlineLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper PreviousLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper PreviousElectricalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper PreviousMechanicalLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		RT_PCB.TV7_LayerWrapper PreviousCoverlayOutlineLayer_EditorOrder(RT_PCB.TV7_LayerWrapper argLayer);

		IInternalPlaneImplementation GetState_LastInternalPlane();

		void GetState_AllUsedDrillLayerPairs(ILayerPairListImplementation argLayerPairsList);

		/// <summary>
		/// The layers above and below come back together through two out parameters, so one call
		/// yields both neighbours.
		/// </summary>
		void GetAdjacentLayersForLayer(RT_PCB.TV7_LayerWrapper argLayer, Guid argT, out RT_PCB.TV7_LayerWrapper argAboveLayer, out RT_PCB.TV7_LayerWrapper argBelowLayer);

		/// <summary>
		/// This follows the same out-parameter pattern as GetAdjacentLayersForLayer but takes no
		/// Guid argument.
		/// </summary>
		void GetAdjacentSignalLayersForLayer(RT_PCB.TV7_LayerWrapper argSignalLayer, out RT_PCB.TV7_LayerWrapper argboveSignalLayer, out RT_PCB.TV7_LayerWrapper argBelowSignalLayer);

		/// <summary>
		/// The interface-name suffix keeps these apart from Get_ZTop and Get_ZBottom above, which
		/// take layer implementations instead of TV7_LayerWrapper values.
		/// </summary>
		int Get_ZTop_ILayerStackImplementation(RT_PCB.TV7_LayerWrapper argLayer);

		int Get_ZBottom_ILayerStackImplementation(RT_PCB.TV7_LayerWrapper argLayer);

		ILayerObjectImplementation LayerObject(RT_PCB.TV7_LayerWrapper argLayer);

		string LayerName(RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// The suffix likewise separates this wrapper-based Intersects from the overload above that
		/// takes three layer implementations.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Intersects_ILayerStackImplementation(RT_PCB.TV7_LayerWrapper argTopSideLayer, RT_PCB.TV7_LayerWrapper argBottomSideLayer, RT_PCB.TV7_LayerWrapper argLayer);

		ISolderMaskLayerImplementation Dielectric_Top();

		ISolderMaskLayerImplementation Dielectric_Bottom();

		/// <summary>
		/// These two predicates are the last slots in the vtable, so any member added to the
		/// interface belongs after them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSingleSignalLayerOnTopSide();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSingleSignalLayerOnBottomSide();
	}
}
