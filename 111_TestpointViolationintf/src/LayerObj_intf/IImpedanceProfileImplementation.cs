#define USE_SYSTEM_COM
using Melnotro.CoreRuntimeOM.Client;
using Melnotro.Dxp.Client;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using Melnotro.Edp.Client;
using Melnotro.Pcb.DataModel.Net.Common;
using PCBDataModel.Interfaces.Kernel;
using Shared.Types;

namespace LayerObj_intf
{
	/*********************************************/ 

    [ComVisible(true)]
    [Guid("4bf7e0b2-8cb6-59c4-b2a4-15f0bc54a4b8")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]

	public interface IImpedanceProfileImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation
	{
		 	 // For internal use only (Implementation)
		 IntPtr /* IntPtr */ GetOrCreateNativeWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetNativeWrapper(IntPtr /* IntPtr */ argValue);
   			
		 	 // For internal use only (Implementation)
		 [return:MarshalAs(UnmanagedType.Interface)]
		  Object /* System.Object */ GetOrCreateManagedWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]
		 Object /* System.Object */ argValue);
   			
		 /// <summary>
		 /// This interface, like the two that follow, redeclares every
		 /// IPCBDataModelWrapperImplementation member. An IUnknown-based interface gets no
		 /// inherited slots, so leaving out or reordering any of these lines would misalign the
		 /// vtable for native callers. argDestroyNativeWrapper is marshalled as a single byte.
		 /// </summary>
		 void /* void */ DoDispose([MarshalAs(UnmanagedType.I1)]
		 bool /* bool */ argDestroyNativeWrapper);
   			
		 	 /* For internal use only (Implementation) */
	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	
	/// <summary>
	/// The quad-tree node handle crosses as a raw IntPtr. The runtime does no reference counting or
	/// lifetime management on it.
	/// </summary>
	IntPtr /* IntPtr */ GetProperty_vQuadTreeNode();
   			
		 	 /* For internal use only (Implementation) */
	void /* void */ SetProperty_vQuadTreeNode([In]
	IntPtr /* IntPtr */ argValue);

		/// <summary>
		/// Returns a copy of this object. If argCopyMode set to eCopyModeDeep, the replicate also has a copy (not a reference) of the predecessor (last state) of this object.
		/// The replication isn't inserted into any design database.
		/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 /// <summary>
		 /// CopyTo writes into an existing argP instead of creating a new object the way Replicate
		 /// does. Both take the same TCopyMode.
		 /// </summary>
		 void /* void */ CopyTo([In, MarshalAs(UnmanagedType.Interface)]
		 ContainedObject_intf.IContainedObjectImplementation /* ContainedObject_intf.IContainedObjectImplementation */ argP, RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
		
		 /// <summary>
		 /// PushSelfOnly takes no copy mode, unlike PushState. Its slot sits between CopyTo and
		 /// PushState and must stay there.
		 /// </summary>
		 void /* void */ PushSelfOnly();
   			
		 	 /// <summary>
         /// Pushes the newly created state onto the state stack without requiring a predecessor/replicate state.
         /// </summary>

	 void /* void */ PushState(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 	 /// <summary>
         /// Pops a state previously pushed by PushState
         /// </summary>

	 void /* void */ PopState();
   			
		 	 /// <summary>
         /// Clears the whole state stack
         /// </summary>

	 void /* void */ ClearLastState();
   			
		 	 /// <summary>
         /// Returns the coordinates of the enclosing rectangle state.
         /// </summary>

	 void /* void */ GetState_BoundingRectangle(ref int /* TCoord */ argLowX, ref int /* TCoord */ argLowY, ref int /* TCoord */ argHighX, ref int /* TCoord */ argHighY);
   			
		 	 /// <summary>
         /// Returns the coordinates of the object's current enclosing rectangle.
         /// </summary>

	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// InitAfterCreation takes no arguments and is separate from
	/// InitAfterCreation_IImpedanceProfileImplementation, which binds the profile to a master layer
	/// stack.
	/// </summary>
	void InitAfterCreation();
		
		 /// <summary>
		 /// The weak reference is held as a raw IntPtr, so it is neither counted nor released by
		 /// the runtime.
		 /// </summary>
		 IntPtr /* IntPtr */ GetProperty_PCBDMObjectWeakRef();
   			
		 /// <summary>
		 /// The setter takes the same raw pointer that the weak-reference getter returns.
		 /// </summary>
		 void /* void */ SetProperty_PCBDMObjectWeakRef([In]
		 IntPtr /* IntPtr */ argValue);
   			
		 /// <summary>
		 /// This getter returns the data-model object as a counted COM interface, unlike the IntPtr
		 /// weak reference above.
		 /// </summary>
		 [return:MarshalAs(UnmanagedType.Interface)]
		  PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDM_Server.IPCBDS_Object */ GetProperty_PCBDMObject();
   			
		 	 // For internal use only (Implementation)
		 void RemoveCachedDMPointers();
   			
		 	 // For internal use only (Implementation)
		 void SetDataModel([In, MarshalAs(UnmanagedType.Interface)]
		 PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper */ argPCBDMObject);
   			
		 	 /// <summary>
         /// Query whether specified interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board (server interface) is supported use SupportsIntf( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsIntf([In] System.Guid /* System.Guid */ argIID, IntPtr /* IntPtr */ argIntf);
   			
		 	 /// <summary>
         /// Query whether specified weak interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board can be created weak use SupportsWeakRef( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsWeakRef([In] System.Guid /* System.Guid */ argIID, out IntPtr /* DataController.IPCBServerInterfaceBase */ argIntfPtr);
   			
		 /// <summary>
		 /// DestroyPCBDMObject is the last member shared with the wrapper base. Members specific to
		 /// impedance profiles start after it.
		 /// </summary>
		 void /* void */ DestroyPCBDMObject();
   			
		 /// <summary>
		 /// This initialiser takes the owning master layer stack. GetMasterLayerStack returns an
		 /// object of that same type.
		 /// </summary>
		 void /* void */ InitAfterCreation_IImpedanceProfileImplementation([In, MarshalAs(UnmanagedType.Interface)]
		 IMasterLayerStackImplementation /* LayerObj_intf.IMasterLayerStackImplementation */ argMasterLayerStack);

	/// <summary>
	/// This returns the data-model view of the profile as a COM interface, not the wrapper itself.
	/// </summary>
	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_ImpedanceProfile /* Melnotro.Pcb.DataModel.Client.LayerObj.IPCBDM_ImpedanceProfile */ GetDMImpedanceProfile();

	/// <summary>
	/// Returns the master layer stack type that the profile was initialised with.
	/// </summary>
	[return:MarshalAs(UnmanagedType.Interface)]
	IMasterLayerStackImplementation /* LayerObj_intf.IMasterLayerStackImplementation */ GetMasterLayerStack();

	/// <summary>
	/// The ID travels as a BSTR. AssignID, at the end of the interface, is the write path for it,
	/// and there is no SetID.
	/// </summary>
	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetID();

	/// <summary>
	/// The name and the display name are separate BSTR values with separate setters.
	/// </summary>
	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetName();

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetDisplayName();

	/// <summary>
	/// Impedance and its tolerance are plain doubles, and nothing in this contract states their
	/// units.
	/// </summary>
	double GetImpedance();

	double GetImpedanceTolerance();

	/// <summary>
	/// Differential-pair and coplanar flags use one-byte booleans in both directions.
	/// </summary>
	[return:MarshalAs(UnmanagedType.I1)]
	bool GetIsDiffPair();

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetIsCoplanar();

	/// <summary>
	/// The setters follow the same marshalling as their getters: BSTR for strings and I1 for
	/// booleans.
	/// </summary>
	void SetName([In, MarshalAs(UnmanagedType.BStr)]
	string argValue);

	void SetDisplayName([In, MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ argValue);

	/// <summary>
	/// SetImpedance takes a raw double, and no range is enforced at this boundary.
	/// </summary>
	void SetImpedance(double argValue);

	void SetImpedanceTolerance(double argValue);

	/// <summary>
	/// The boolean setters pass argValue as one byte. Native code must use the same width or it
	/// will read the wrong value.
	/// </summary>
	void SetIsDiffPair([MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);

	void SetIsCoplanar([MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);

	/// <summary>
	/// Returns the number of defined trace impedance
	/// </summary>

	int GetTraceImpedanceCount();

	/// <summary>
	/// Returns the trace impedance with the given index
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ITraceImpedanceImplementation /* LayerObj_intf.ITraceImpedanceImplementation */ GetTraceImpedance(int argIndex);

	/// <summary>
	/// This overload finds a trace impedance by sub-stack and layer rather than by index. It shares
	/// a name with the index form, so the two are told apart only by slot order.
	/// </summary>
	[return:MarshalAs(UnmanagedType.Interface)]
	ITraceImpedanceImplementation GetTraceImpedance([In, MarshalAs(UnmanagedType.Interface)]
	ILayerStackImplementation /* LayerObj_intf.ILayerStackImplementation */ argSubStack, [In]
	RT_PCB.TV7_LayerWrapper argLayer);

	/// <summary>
	/// CreateTraceImpedance takes the same sub-stack and layer pair used for lookup, so one pair
	/// identifies one trace impedance entry.
	/// </summary>
	[return:MarshalAs(UnmanagedType.Interface)]
	ITraceImpedanceImplementation CreateTraceImpedance([In, MarshalAs(UnmanagedType.Interface)]
	ILayerStackImplementation /* LayerObj_intf.ILayerStackImplementation */ argSubStack, [In]
	RT_PCB.TV7_LayerWrapper argLayer);

	/// <summary>
	/// RemoveTraceImpedance returns a one-byte boolean that reports whether the given entry was
	/// removed.
	/// </summary>
	[return:MarshalAs(UnmanagedType.I1)]
	bool RemoveTraceImpedance([In, MarshalAs(UnmanagedType.Interface)]
	ITraceImpedanceImplementation argTraceImpedance);

	/// <summary>
	/// Assigns an ID of a specific format to this impedance profile. Fails if the ID is in an invalid format.
	/// </summary>

	void AssignID([In, MarshalAs(UnmanagedType.BStr)]
	string argID);
	}
	
/*********************************************/ 
[ComVisible(true)]
[Guid("4e900181-7a03-51c7-8e7e-dc06ea49e88b")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	
	
	/// <summary>
    /// 2D interface of single plane (fool) layer in a board. May be a default plane or plane derived by user from this (restricted routing area defined by primitive extents).
    /// </summary>

	public interface IInternalPlaneImplementation : IElectricalLayerImplementation
	{
		 	 // For internal use only (Implementation)
		 IntPtr /* IntPtr */ GetOrCreateNativeWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetNativeWrapper(IntPtr /* IntPtr */ argValue);
   			
		 	 // For internal use only (Implementation)
		 [return:MarshalAs(UnmanagedType.Interface)]
		  Object /* System.Object */ GetOrCreateManagedWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]
		 Object /* System.Object */ argValue);
   			
		 	 // For internal use only (Implementation)
		 void DoDispose([MarshalAs(UnmanagedType.I1)]
		 bool /* bool */ argDestroyNativeWrapper);
   			
		 	 /* For internal use only (Implementation) */
	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	
	/// <summary>
	/// As in the impedance profile interface, these wrapper members are redeclared so the vtable of
	/// this IUnknown interface starts with them in this exact order.
	/// </summary>
	IntPtr /* IntPtr */ GetProperty_vQuadTreeNode();
   			
		 	 /* For internal use only (Implementation) */
	void /* void */ SetProperty_vQuadTreeNode([In]
	IntPtr /* IntPtr */ argValue);

		/// <summary>
		/// Returns a copy of this object. If argCopyMode set to eCopyModeDeep, the replicate also has a copy (not a reference) of the predecessor (last state) of this object.
		/// The replication isn't inserted into any design database.
		/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 /// <summary>
		 /// CopyTo has the same signature as in the other wrappers, and argP receives the copy.
		 /// </summary>
		 void /* void */ CopyTo([In, MarshalAs(UnmanagedType.Interface)]
		 ContainedObject_intf.IContainedObjectImplementation /* ContainedObject_intf.IContainedObjectImplementation */ argP, RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
		
		 /// <summary>
		 /// PushSelfOnly has the same slot position here as in the other redeclared wrappers.
		 /// </summary>
		 void /* void */ PushSelfOnly();
   			
		 	 /// <summary>
         /// Pushes the newly created state onto the state stack without requiring a predecessor/replicate state.
         /// </summary>

	 void /* void */ PushState(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 	 /// <summary>
         /// Pops a state previously pushed by PushState
         /// </summary>

	 void /* void */ PopState();
   			
		 	 /// <summary>
         /// Clears the whole state stack
         /// </summary>

	 void /* void */ ClearLastState();
   			
		 	 /// <summary>
         /// Returns the coordinates of the enclosing rectangle state.
         /// </summary>

	 void /* void */ GetState_BoundingRectangle(ref int /* TCoord */ argLowX, ref int /* TCoord */ argLowY, ref int /* TCoord */ argHighX, ref int /* TCoord */ argHighY);
   			
		 	 /// <summary>
         /// Returns the coordinates of the object's current enclosing rectangle.
         /// </summary>

	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// InitAfterCreation is redeclared here for the same slot-order reason.
	/// </summary>
	void InitAfterCreation();
		
		 /// <summary>
		 /// The weak reference is a raw IntPtr and is not counted.
		 /// </summary>
		 IntPtr /* IntPtr */ GetProperty_PCBDMObjectWeakRef();
   			
		 /// <summary>
		 /// This is the setter for that same weak reference.
		 /// </summary>
		 void /* void */ SetProperty_PCBDMObjectWeakRef([In]
		 IntPtr /* IntPtr */ argValue);
   			
		 /// <summary>
		 /// The data-model getter returns a counted interface, unlike the weak reference above.
		 /// </summary>
		 [return:MarshalAs(UnmanagedType.Interface)]
		  PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDM_Server.IPCBDS_Object */ GetProperty_PCBDMObject();
   			
		 	 // For internal use only (Implementation)
		 void RemoveCachedDMPointers();
   			
		 	 // For internal use only (Implementation)
		 void SetDataModel([In, MarshalAs(UnmanagedType.Interface)]
		 PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper */ argPCBDMObject);
   			
		 	 /// <summary>
         /// Query whether specified interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board (server interface) is supported use SupportsIntf( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsIntf([In] System.Guid /* System.Guid */ argIID, IntPtr /* IntPtr */ argIntf);
   			
		 	 /// <summary>
         /// Query whether specified weak interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board can be created weak use SupportsWeakRef( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsWeakRef([In] System.Guid /* System.Guid */ argIID, out IntPtr /* DataController.IPCBServerInterfaceBase */ argIntfPtr);
   			
		 /// <summary>
		 /// After DestroyPCBDMObject come the ILayerObjectImplementation members, then the
		 /// electrical-layer members, and finally the plane-specific members. That is the order the
		 /// base interfaces would have in a flattened vtable.
		 /// </summary>
		 void /* void */ DestroyPCBDMObject();
   			
		 	 /// <summary>
         /// Return metamodel data model object for a particular ILayerObject (i.e. pad, track, etc.)
         /// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject /* Melnotro.Pcb.DataModel.Client.LayerObj.IPCBDM_LayerObject */ GetDMLayerObject();
   			
		 	 /// <summary>
         /// Returns the layer ID of this object.
         /// Each signal layer has an ID in range eSignalLayer1 to eMaxSignalLayer
         /// </summary>

	RT_PCB.TV7_LayerWrapper GetLayerID();
   			
		 	 /// <summary>
         /// True if this layer is the default layer for the physical layer (dependingon type of physical layer)
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetIsDefault();
   			
		 	 /// <summary>
		 	 /// Get the layer GUID. This is resolved from the TV6 Layer.
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetLayerGUID();

    /// <summary>
    /// Get the copper thickness for this layer, returned in Real Coord units (normally mils)
    /// </summary>
	int GetThickness();
   			
		 	 /// <summary>
		 	 /// Directly set the layer GUID. The GUID is resolved into a Layer ID.
         /// </summary>
         /// <param name="argGUID">[IN] </param>

	void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ argGUID);

    /// <summary>
    /// Get the parent stackup (eg. the LayerStack) for this layer
    /// </summary>
    /// <returns>Pointer to the LayerStack holding this layer</returns>

	[return:MarshalAs(UnmanagedType.Interface)]
	IMasterLayerStackImplementation /* LayerObj_intf.IMasterLayerStackImplementation */ GetOwnerLayerStack();
   			
		 	 /// <summary>
		 	 /// Is this layer used by objects in the design?  Like tracks, fills and pads
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetUsedByPrims();
   			
		 	 /// <summary>
		 	 /// The name of the layer.
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetName();
   			
		 	 /// <summary>
		 	 /// The name of the layer as it was created originally
		 	 /// (eg. No changes made to the name)
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetOriginalName();
   			
		 /// <summary>
		 /// SetIsDefault and the setters that follow marshal their booleans as single bytes.
		 /// </summary>
		 void /* void */ SetIsDefault([In, MarshalAs(UnmanagedType.I1)]
		 bool /* System.Boolean */ argValue);
   			
		 /// <summary>
		 /// SetName changes the current name, while GetOriginalName keeps returning the name the
		 /// layer was created with.
		 /// </summary>
		 void /* void */ SetName([In, MarshalAs(UnmanagedType.BStr)]
		 string /* System.String */ argValue);
   			
		 	 /// <summary>
		 	 /// Mark this layer as being used by one or more primitives.  Useful for import
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);
   			
		 	 /// <summary>
		 	 /// Is this layer active in SingleLayerMode
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetUseInSingleLayerMode();
   			
		 /// <summary>
		 /// SetUseInSingleLayerMode is separate from SetVisibleInSingleLayerMode, which comes
		 /// later. The two flags have their own slots.
		 /// </summary>
		 void /* void */ SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)]
		 bool /* System.Boolean */ argValue);

	/// <summary>
	/// CopyFromDefault takes no arguments, so any source it copies from is found by the
	/// implementation itself.
	/// </summary>
	void CopyFromDefault();

	/// <summary>
	/// Same GUID
	/// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool SameAs([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);

	/// <summary>
	/// Get the name of the Layer as it would be displayed in the UI.
	/// Maintained for backwards compatibility, will not seek out the Layer within the given layer stack.
	/// </summary>
	/// <param name="argDisplayMode">[IN] Generic, user facing, or short format</param>

	[return:MarshalAs(UnmanagedType.BStr)]
	string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

	/// <summary>
	/// Get the Layer name and position within a Layer Stack.  ie "11-Top Layer".  If the layer does not exist in the given layer stack, it will just return the layer name.
	/// </summary>
	/// <param name="argDisplayMode">[IN] Generic, user facing, or short format</param>
	/// <param name="argLayerStack">[IN] Layer stack to find the Layer within, determining it's numerical position and Layer name</param>

	[return:MarshalAs(UnmanagedType.BStr)]
	string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)]
	ILayerStackBaseImplementation argLayerStack);

	/// <summary>
	/// Is this layer assigned to an existing layerstack?
	/// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsInLayerStack();
   			
		 	 /// <summary>
		 	 /// Get the v6 Layer of this Layer.
         /// </summary>

	RT_PCB.TV6_Layer V6_LayerID();

	/// <summary>
	/// Get the layer above this layer.
	/// Returns the physical layer of the layer directly above this one, or the top primitive layer of the first signal layer above.
	/// Panics not a member, returns TV7_NoLayer
	/// </summary>

	RT_PCB.TV7_LayerWrapper PreviousLayer();

	/// <summary>
	/// Get the layer below this layer.
	/// Returns the physical layer of the layer directly beneath this one, or the bottom primitive layer of the first signal layer beneath.
	/// Panics not a member, returns TV7_NoLayer
	/// </summary>

	RT_PCB.TV7_LayerWrapper NextLayer();

	/// <summary>
	/// Is this layer above the specified layer in our layer sequence?
	/// </summary>
	/// <param name="argLayerObject">[IN] Layer to test</param>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsAbove([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);

	/// <summary>
	/// Is this layer below the specified layer in our layer sequence?
	/// </summary>
	/// <param name="argLayerObject">[IN] Layer to test</param>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsBelow([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);
   			
		 	 /// <summary>
		 	 /// Get if layer should be used in Single layer mode
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetVisibleInSingleLayerMode();
   			
		 	 /// <summary>
		 	 /// Set if layer should be used in Single layer mode
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);
   			
		 	 /// <summary>
		 	 /// Return metamodel data model object for a particular Layer (i.e. Copper layer, Solder Mask, etc.)
         /// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_PhysicalLayer /* PCBDM_Server.IPCBDS_PhysicalLayer */ GetDMPhysicalLayer();
   			
		 	 /// <summary>
		 	 /// Get electrical resistivity
         /// </summary>

	double GetProperty_ElectricalResistivity();

	/// <summary>
	/// Is the layer an additive dielectric that new copper would be added in SemiAditive?
	/// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetProperty_IsAdditiveLayer();
   			
		 	 /// <summary>
		 	 /// Set electrical resistivity
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetProperty_ElectricalResistivity([In]
	double /* Double */ argValue);
   			
		 	 /// <summary>
		 	 /// Is the layer an additive dielectric that new copper would be added in a SemiAditive proces?
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetProperty_IsAdditiveLayer([In, MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);
   			
		 	 /// <summary>
		 	 /// Return metamodel data model object for a particular Layer (i.e. Copper layer, Solder Mask, etc.)
         /// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_ElectricalLayer /* PCBDM_Server.IPCBDS_ElectricalLayer */ GetDMElectricalLayer();
   			
		 	 /// <summary>
		 	 /// Get the copper thickness of this layer
		 	 /// </summary>

	int GetCopperThickness();
   			
		 	 /// <summary>
		 	 /// Get the copper orientation of this layer
		 	 /// (copper on or off the dielectric)
		 	 /// </summary>

	RT_PCB.TCopperOrientation GetCopperOrientation();
   			
		 	 /// <summary>
		 	 /// Get the routing direction for each layer
		 	 /// Stored here, particulary for use with the autorouters
		 	 /// </summary>
		 	 /// <returns>Direction X, Y or Diagonal</returns>

	RT_PCB.TRouteLayer GetRoutingLayerDirection();
   			
		 	 /// <summary>
		 	 /// Set the copper thickness of this layer
		 	 /// </summary>
		 	 /// <param name="argValue"></param>

	void SetCopperThickness(int /* int */ argValue);
   			
		 	 /// <summary>
		 	 /// Set the routing direction to use for autorouting
		 	 /// Stored here, particulary for use with the autorouters
		 	 /// </summary>
		 	 /// <param name="argValue">The direction from TRouteLayer.</param>

	void SetRoutingLayerDirection(RT_PCB.TRouteLayer /* RT_PCB.TRouteLayer */ argValue);
   			
		 	 /// <summary>
		 	 /// Set the copper orientation of this layer
		 	 /// </summary>
		 	 /// <param name="argValue"></param>

	void SetCopperOrientation(RT_PCB.TCopperOrientation /* RT_PCB.TCopperOrientation */ argValue);

	/// <summary>
	/// Get the number of layers between this layer and the Layer passed in.
	/// If the given layer is not in the stack, this function will return -1
	/// </summary>

	int StackDistanceToLayer([In, MarshalAs(UnmanagedType.Interface)]
	IElectricalLayerImplementation argLayer);

	/// <summary>
	/// Find the plane layer that is above this layer
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	IInternalPlaneImplementation NearestPlaneAbove();

	/// <summary>
	/// Find the plane layer that is below this layer
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	IInternalPlaneImplementation NearestPlaneBelow();

	/// <summary>
	/// Returns the dielectric above this copper layer. Will be nil when the copper layer is the last layer or is not on CopperOnDielectric.
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	IDielectricLayerImplementation Dielectric();
   			
		 	 /// <summary>
		 	 /// Return metamodel data model object for a particular InternalPlane (i.e. Plane1, Plane2, etc.)
         /// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_InternalPlane /* Melnotro.Pcb.DataModel.Client.LayerObj.IPCBDM_InternalPlane */ GetDMInternalPlane();
   			
		 	 /// <summary>
		 	 /// Bottom net name
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string GetNetName();
   			
		 	 /// <summary>
		 	 /// Bottom net name
         /// </summary>

	void SetNetName([In, MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ argNetName);
   			
		 	 /// <summary>
		 	 /// Get the pullback of the internal plane
         /// </summary>

	int GetPullBackDistance();
   			
		 	 /// <summary>
		 	 /// Set the pullback of the internal plane
         /// </summary>

	void SetPullBackDistance([In]
	int /* TCoord */ argValue);

	/// <summary>
	/// Searches layers above this one for the first datalayer.
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ISignalLayerImplementation GetFirstPreviousSignalLayer();

	/// <summary>
	/// Searches next layers below this one for the first datalayer.
	/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ISignalLayerImplementation GetFirstNextSignalLayer();
	}
	
/*********************************************/ 
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("9034EFB6-89BC-4E94-B279-59840D13CDB6")]
	public interface ILayerObjectFilter
	{
		/// <summary>
		/// Invoke is the only member of this filter contract. It returns a one-byte boolean per
		/// layer, and a true result keeps that layer.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Invoke([In, MarshalAs(UnmanagedType.Interface)]
		ILayerObjectImplementation argLayer);
	}
	
/*********************************************/ 
[ComVisible(true)]
[Guid("fc3081ae-a6ee-5292-8d93-a773a9afa411")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	
	
	/// <summary>
    /// 2D interface of single layer in a physical stackup e.g. top overlay, top solder, plane layer 1, and so forth.
    /// </summary>

	public interface ILayerObjectImplementation : PCBDMSupport.DataModelWrapper_intf.IPCBDataModelWrapperImplementation
	{
		 	 // For internal use only (Implementation)
		 IntPtr /* IntPtr */ GetOrCreateNativeWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetNativeWrapper(IntPtr /* IntPtr */ argValue);
   			
		 	 // For internal use only (Implementation)
		 [return:MarshalAs(UnmanagedType.Interface)]
		  Object /* System.Object */ GetOrCreateManagedWrapper();
   			
		 	 // For internal use only (Implementation)
		 void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)]
		 Object /* System.Object */ argValue);
   			
		 	 // For internal use only (Implementation)
		 void DoDispose([MarshalAs(UnmanagedType.I1)]
		 bool /* bool */ argDestroyNativeWrapper);
   			
		 	 /* For internal use only (Implementation) */
	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
	
	/// <summary>
	/// In the base layer interface the wrapper members are also redeclared, because
	/// InterfaceIsIUnknown does not inherit base slots.
	/// </summary>
	IntPtr /* IntPtr */ GetProperty_vQuadTreeNode();
   			
		 	 /* For internal use only (Implementation) */
	void /* void */ SetProperty_vQuadTreeNode([In]
	IntPtr /* IntPtr */ argValue);

		/// <summary>
		/// Returns a copy of this object. If argCopyMode set to eCopyModeDeep, the replicate also has a copy (not a reference) of the predecessor (last state) of this object.
		/// The replication isn't inserted into any design database.
		/// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 /// <summary>
		 /// CopyTo writes into argP using the same TCopyMode semantics as Replicate.
		 /// </summary>
		 void /* void */ CopyTo([In, MarshalAs(UnmanagedType.Interface)]
		 ContainedObject_intf.IContainedObjectImplementation /* ContainedObject_intf.IContainedObjectImplementation */ argP, RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
		
		 /// <summary>
		 /// PushSelfOnly keeps the same slot position as in the derived interfaces.
		 /// </summary>
		 void /* void */ PushSelfOnly();
   			
		 	 /// <summary>
         /// Pushes the newly created state onto the state stack without requiring a predecessor/replicate state.
         /// </summary>

	 void /* void */ PushState(RT_PCB.TCopyMode /* RT_PCB.TCopyMode */ argCopyMode);
   			
		 	 /// <summary>
         /// Pops a state previously pushed by PushState
         /// </summary>

	 void /* void */ PopState();
   			
		 	 /// <summary>
         /// Clears the whole state stack
         /// </summary>

	 void /* void */ ClearLastState();
   			
		 	 /// <summary>
         /// Returns the coordinates of the enclosing rectangle state.
         /// </summary>

	 void /* void */ GetState_BoundingRectangle(ref int /* TCoord */ argLowX, ref int /* TCoord */ argLowY, ref int /* TCoord */ argHighX, ref int /* TCoord */ argHighY);
   			
		 	 /// <summary>
         /// Returns the coordinates of the object's current enclosing rectangle.
         /// </summary>

	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// InitAfterCreation is redeclared for slot order.
	/// </summary>
	void InitAfterCreation();
		
		 /// <summary>
		 /// The weak reference is a raw IntPtr and is not counted.
		 /// </summary>
		 IntPtr /* IntPtr */ GetProperty_PCBDMObjectWeakRef();
   			
		 /// <summary>
		 /// This is the setter for that same weak reference.
		 /// </summary>
		 void /* void */ SetProperty_PCBDMObjectWeakRef([In]
		 IntPtr /* IntPtr */ argValue);
   			
		 /// <summary>
		 /// The data-model getter returns a counted interface.
		 /// </summary>
		 [return:MarshalAs(UnmanagedType.Interface)]
		  PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDM_Server.IPCBDS_Object */ GetProperty_PCBDMObject();
   			
		 	 // For internal use only (Implementation)
		 void RemoveCachedDMPointers();
   			
		 	 // For internal use only (Implementation)
		 void SetDataModel([In, MarshalAs(UnmanagedType.Interface)]
		 PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper /* PCBDataModel.Interfaces.ClientMapper.IPCBDM_ClientMapper */ argPCBDMObject);
   			
		 	 /// <summary>
         /// Query whether specified interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board (server interface) is supported use SupportsIntf( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsIntf([In] System.Guid /* System.Guid */ argIID, IntPtr /* IntPtr */ argIntf);
   			
		 	 /// <summary>
         /// Query whether specified weak interface is contained in the underlying DataModel class hierarchy.
         /// E.g. to test whether IPCBDM_Board can be created weak use SupportsWeakRef( SID_IPCBDM_Board ).
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool /* bool */ SupportsWeakRef([In] System.Guid /* System.Guid */ argIID, out IntPtr /* DataController.IPCBServerInterfaceBase */ argIntfPtr);
   			
		 /// <summary>
		 /// Layer-object members start after DestroyPCBDMObject. IInternalPlaneImplementation
		 /// repeats this block in the same order.
		 /// </summary>
		 void /* void */ DestroyPCBDMObject();
   			
		 	 /// <summary>
         /// Return metamodel data model object for a particular ILayerObject (i.e. pad, track, etc.)
         /// </summary>

	[return:MarshalAs(UnmanagedType.Interface)]
	PCBDataModel.Interfaces.LayerObj.IPCBDM_LayerObject /* Melnotro.Pcb.DataModel.Client.LayerObj.IPCBDM_LayerObject */ GetDMLayerObject();
   			
		 	 /// <summary>
         /// Returns the layer ID of this object.
         /// Each signal layer has an ID in range eSignalLayer1 to eMaxSignalLayer
         /// </summary>

	RT_PCB.TV7_LayerWrapper GetLayerID();
   			
		 	 /// <summary>
         /// True if this layer is the default layer for the physical layer (dependingon type of physical layer)
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetIsDefault();
   			
		 	 /// <summary>
		 	 /// Get the layer GUID. This is resolved from the TV6 Layer.
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetLayerGUID();

    /// <summary>
    /// Get the copper thickness for this layer, returned in Real Coord units (normally mils)
    /// </summary>
	int GetThickness();
   			
		 	 /// <summary>
		 	 /// Directly set the layer GUID. The GUID is resolved into a Layer ID.
         /// </summary>
         /// <param name="argGUID">[IN] </param>

	void SetLayerGUID([In, MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ argGUID);

    /// <summary>
    /// Get the parent stackup (eg. the LayerStack) for this layer
    /// </summary>
    /// <returns>Pointer to the LayerStack holding this layer</returns>

	[return:MarshalAs(UnmanagedType.Interface)]
	IMasterLayerStackImplementation /* LayerObj_intf.IMasterLayerStackImplementation */ GetOwnerLayerStack();
   			
		 	 /// <summary>
		 	 /// Is this layer used by objects in the design?  Like tracks, fills and pads
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetUsedByPrims();
   			
		 	 /// <summary>
		 	 /// The name of the layer.
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetName();
   			
		 	 /// <summary>
		 	 /// The name of the layer as it was created originally
		 	 /// (eg. No changes made to the name)
         /// </summary>

	[return:MarshalAs(UnmanagedType.BStr)]
	string /* System.String */ GetOriginalName();
   			
		 /// <summary>
		 /// The boolean setters here marshal as single bytes, matching their getters.
		 /// </summary>
		 void /* void */ SetIsDefault([In, MarshalAs(UnmanagedType.I1)]
		 bool /* System.Boolean */ argValue);
   			
		 /// <summary>
		 /// SetName leaves the value returned by GetOriginalName unchanged.
		 /// </summary>
		 void /* void */ SetName([In, MarshalAs(UnmanagedType.BStr)]
		 string /* System.String */ argValue);
   			
		 	 /// <summary>
		 	 /// Mark this layer as being used by one or more primitives.  Useful for import
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetUsedByPrims([In, MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);
   			
		 	 /// <summary>
		 	 /// Is this layer active in SingleLayerMode
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetUseInSingleLayerMode();
   			
		 /// <summary>
		 /// This flag is distinct from the visible-in-single-layer-mode flag declared later.
		 /// </summary>
		 void /* void */ SetUseInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)]
		 bool /* System.Boolean */ argValue);

	/// <summary>
	/// CopyFromDefault takes no arguments.
	/// </summary>
	void CopyFromDefault();

	/// <summary>
	/// Same GUID
	/// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool SameAs([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);

	/// <summary>
	/// Get the name of the Layer as it would be displayed in the UI.
	/// Maintained for backwards compatibility, will not seek out the Layer within the given layer stack.
	/// </summary>
	/// <param name="argDisplayMode">[IN] Generic, user facing, or short format</param>

	[return:MarshalAs(UnmanagedType.BStr)]
	string GetDisplayName(RT_PCB.TLayerNameDisplayMode argDisplayMode);

	/// <summary>
	/// Get the Layer name and position within a Layer Stack.  ie "11-Top Layer".  If the layer does not exist in the given layer stack, it will just return the layer name.
	/// </summary>
	/// <param name="argDisplayMode">[IN] Generic, user facing, or short format</param>
	/// <param name="argLayerStack">[IN] Layer stack to find the Layer within, determining it's numerical position and Layer name</param>

	[return:MarshalAs(UnmanagedType.BStr)]
	string GetDisplayNameWithLayerStackPosition(RT_PCB.TLayerNameDisplayMode argDisplayMode, [In, MarshalAs(UnmanagedType.Interface)]
	ILayerStackBaseImplementation argLayerStack);

	/// <summary>
	/// Is this layer assigned to an existing layerstack?
	/// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsInLayerStack();
   			
		 	 /// <summary>
		 	 /// Get the v6 Layer of this Layer.
         /// </summary>

	RT_PCB.TV6_Layer V6_LayerID();

	/// <summary>
	/// Get the layer above this layer.
	/// Returns the physical layer of the layer directly above this one, or the top primitive layer of the first signal layer above.
	/// Panics not a member, returns TV7_NoLayer
	/// </summary>

	RT_PCB.TV7_LayerWrapper PreviousLayer();

	/// <summary>
	/// Get the layer below this layer.
	/// Returns the physical layer of the layer directly beneath this one, or the bottom primitive layer of the first signal layer beneath.
	/// Panics not a member, returns TV7_NoLayer
	/// </summary>

	RT_PCB.TV7_LayerWrapper NextLayer();

	/// <summary>
	/// Is this layer above the specified layer in our layer sequence?
	/// </summary>
	/// <param name="argLayerObject">[IN] Layer to test</param>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsAbove([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);

	/// <summary>
	/// Is this layer below the specified layer in our layer sequence?
	/// </summary>
	/// <param name="argLayerObject">[IN] Layer to test</param>

	[return:MarshalAs(UnmanagedType.I1)]
	bool IsBelow([In, MarshalAs(UnmanagedType.Interface)]
	ILayerObjectImplementation argLayerObject);
   			
		 	 /// <summary>
		 	 /// Get if layer should be used in Single layer mode
         /// </summary>

	[return:MarshalAs(UnmanagedType.I1)]
	bool GetVisibleInSingleLayerMode();
   			
		 	 /// <summary>
		 	 /// Set if layer should be used in Single layer mode
         /// </summary>
         /// <param name="argValue">[IN] </param>

	void SetVisibleInSingleLayerMode([In, MarshalAs(UnmanagedType.I1)]
	bool /* System.Boolean */ argValue);
	}
	

	/// <summary>
	/// Under InterfaceIsIUnknown the runtime does not carry base-interface members into a derived
	/// vtable, so this iterator redeclares the IPCB_LayerIterator members in the same order. The
	/// declaration order below is the slot order native callers use, so reordering, inserting or
	/// removing a member shifts every later slot.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("4F221340-B5F1-456C-8F1A-31CD0FAEB3BF")]
	public interface ILayerObjectImplementationIterator : RT_PCB.IPCB_LayerIterator
	{
		 /// <summary>
		 /// First returns a one-byte boolean because of the I1 marshalling. Native callers read a
		 /// single byte, so the attribute must not be dropped in favour of the default four-byte
		 /// BOOL.
		 /// </summary>
		 [return: MarshalAs(UnmanagedType.I1)]
		 bool First();
		 /// <summary>
		 /// SetBeforeFirst takes no result. It sits between First and Next in the slot order and
		 /// has to stay there even though it reads like a helper.
		 /// </summary>
		 void SetBeforeFirst();
		 /// <summary>
		 /// Next uses the same one-byte boolean convention as First, so a loop on the native side
		 /// can test it the same way.
		 /// </summary>
		 [return: MarshalAs(UnmanagedType.I1)]
		 bool Next();
		 /// <summary>
		 /// Layer returns the TV7 layer wrapper by value. LayerObject, at the end of the interface,
		 /// gives the object form of the same position.
		 /// </summary>
		 RT_PCB.TV7_LayerWrapper Layer();
		 /// <summary>
		 /// Each AddFilter member returns an IPCB_LayerIterator, so a caller can chain a filter
		 /// call on the result of the previous one.
		 /// </summary>
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_SignalLayers();
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_ElectricalLayers();
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_InternalPlaneLayers();
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_MechanicalLayers();
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_MiscLayers();
		 /// <summary>
		 /// This overload and the one that follows share a name. Under IUnknown they are distinct
		 /// vtable slots picked by position, so their relative order must be kept.
		 /// </summary>
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_LayerSet([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayerSet);
		 /// <summary>
		 /// The TLayerPartitionSet overload is passed without an Interface marshal attribute,
		 /// unlike the IPCB_LayerSet overload just above it.
		 /// </summary>
		 [return: MarshalAs(UnmanagedType.Interface)]
		 RT_PCB.IPCB_LayerIterator AddFilter_LayerSet(RT_PCB.TLayerPartitionSet argLayerSet);
	     /// <summary>
	     /// LayerObject is declared only on this interface, after all the inherited slots, so it
	     /// stays last in the vtable.
	     /// </summary>
	     [return: MarshalAs(UnmanagedType.Interface)]
	  	 ILayerObjectImplementation LayerObject();
	}
}
