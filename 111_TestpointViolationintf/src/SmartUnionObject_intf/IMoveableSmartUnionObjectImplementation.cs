using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.ComponentModel;

namespace SmartUnionObject_intf
{
	/// <summary>
	/// Binary contract for a movable smart-union object, shared with native code through COM. The
	/// fixed GUID is this interface's identity on both sides of the boundary. Changing any
	/// signature, or adding or removing a member, under the same GUID leaves callers built against
	/// the old layout calling the wrong slots.
	/// </summary>
	[ComVisible(true)][GuidAttribute("fd64ab1a-8021-56f7-97de-11613c3d1a3a")][InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] 

	/// ImplementationInterface
	public interface IMoveableSmartUnionObjectImplementation : ISmartUnionObjectImplementation, RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation  
	{
		/// Gets wrapped native object
		[return: MarshalAs(UnmanagedType.SysInt)]
		IntPtr GetOrCreateNativeWrapper();

		/// Sets wrapped native object
		void SetNativeWrapper([MarshalAs(UnmanagedType.SysInt), In] IntPtr argValue);

		/// Gets backing managed object
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		/// Sets backing managed object
		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

		/// 	<summary>
		//// Dispose - Releases the resources used by the managed object
		///</summary>
		///	<param name="argDestroyNativeWrapper">(Boolean) Optional parameter indicating whether the native wrapper gets destroyed </param>
		///	<remarks>Can be used to request immediate release of all previously allocated memory resources. Normally the managed instance is garbage-collected automatically and the Dispose mechanism is not required.Â <p />The argument <span class='kw'>DestroyNativeWrapper</span> is optional and defaults to true, indicating that the native object is also destroyed together with the managed instance.<P></remarks>
		void DoDispose([MarshalAs(UnmanagedType.I1), In] bool argDestroyNativeWrapper);
		/// GetProperty_LastState
		///	<remarks>currently only available at design time, not design environment </remarks>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// GetProperty_vQuadTreeNode
		///	<remarks>Help: vQuadTreeNode </remarks>
		[return: MarshalAs(UnmanagedType.SysInt)]
		IntPtr GetProperty_vQuadTreeNode();

		/// SetProperty_vQuadTreeNode
		void SetProperty_vQuadTreeNode([MarshalAs(UnmanagedType.SysInt), In] IntPtr argValue);

		/// 	<summary>
		//// Replicate - Creates a new copy of the object 
		///</summary>
		/// 
		///	<returns name="argNewObject">(Interface) New replicated object (type depends on input argument CopyMode) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// 	<summary>
		//// CopyTo - Copies the content of the specified object into the current one 
		///</summary>
		/// 
		///	<param name="argP(Interface)">Object the data should be copied from </param>
		void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		/// PushSelfOnly
		void PushSelfOnly();

		/// 	<summary>
		//// PushState - save the full internal state of the container in the G_PrimitiveSubscriptor
		///</summary>
		///	<remarks> the whole subscriptor and all its children of type ContainerState must have been allocated before </remarks>
		void PushState(RT_PCB.TCopyMode argCopyMode);

		/// 	<summary>
		//// PopState - restores the internal state of the container from the G_PrimitiveSubscriptor
		///</summary>
		void PopState();

		/// ClearLastState
		void ClearLastState();

		/// 	<summary>
		//// GetState_BoundingRectangle - return the rectangle bounding the object with high coordinate < low coordinate
		///</summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// 	<summary>
		//// Get_BoundingRectangle - 
		///</summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// InitAfterCreation
		void InitAfterCreation();
		/// InitAfterCreation
		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// GetInstance_OwnerBoard
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		/// SetInstance_OwnerBoard
		void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// GetGuid
		Guid GetGuid();

		/// SetGuid
		void SetGuid([In] Guid argGuid);

		/// SetBitField1
		void SetBitField1([In] UInt16 argMask);

		/// SetBitField2
		void SetBitField2([In] Byte argMask);

		/// SetBitField3
		void SetBitField3([In] UInt16 argMask);

		/// GetProperty_InSelectionMemory
		/// <param name="argMemoryIndex">(Int32) </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory([In] Int32 argMemoryIndex);

		/// SetProperty_InSelectionMemory
		void SetProperty_InSelectionMemory([In] Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_IsPreRoute
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		/// SetProperty_IsPreRoute
		void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_DanglingEnd1
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		/// GetProperty_DanglingEnd2
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		/// SetProperty_DanglingEnd1
		void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// SetProperty_DanglingEnd2
		void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_ForceHollowDashedDraw
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		/// SetProperty_ForceHollowDashedDraw
		void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_ForceHollowHatchedDraw
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		/// SetProperty_ForceHollowHatchedDraw
		void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_WasInBoard
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		/// GetProperty_InBackground
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		/// SetProperty_InBackground
		void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetState_LayerKindMap
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		/// SetState_LayerKindMap
		void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);

		/// 	<summary>
		//// GetBitField1 - 
		///</summary>
		/// 
		///	<returns name="argVal">(UInt16) </returns>
		UInt16 GetBitField1();

		/// 	<summary>
		//// GetState_BitField2 - 
		///</summary>
		/// 
		///	<returns name="argVal">(Byte) </returns>
		Byte GetState_BitField2();

		/// GetState_BitField3
		UInt16 GetState_BitField3();

		/// GetState_IndexForSave
		Int32 GetState_IndexForSave();

		/// GetState_InDRCCheck
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		/// GetState_LocalUniqueID
		UInt32 GetState_LocalUniqueID();

		/// GetState_vIndex
		UInt16 GetState_vIndex();

		/// GetState_vTag
		UInt16 GetState_vTag();

		/// SetState_IndexForSave
		void SetState_IndexForSave([In] Int32 argValue);

		/// SetState_vIndex
		void SetState_vIndex([In] UInt16 argValue);

		/// SetState_vTag
		void SetState_vTag([In] UInt16 argValue);

		/// SetState_InDRCCheck
		void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// GetState_PasteMaskExpansionModeDirect
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		/// SetState_PasteMaskExpansionModeDirect
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		/// GetState_PasteMaskManualExpansionDirect
		Int32 GetState_PasteMaskManualExpansionDirect();

		/// SetState_PasteMaskManualExpansionDirect
		void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);

		/// GetState_SolderMaskExpansionModeDirect
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		/// SetState_SolderMaskExpansionModeDirect
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		/// GetState_SolderMaskManualExpansionDirect
		Int32 GetState_SolderMaskManualExpansionDirect();

		/// SetState_SolderMaskManualExpansionDirect
		void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);

		/// 	<summary>
		//// GetProperty_DMPrimitive - the associated DataModel primitive
		///</summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		/// 	<summary>
		//// GetState_PasteMaskExpansion - 
		///</summary>
		/// 
		///	<returns name="argValue">(Int32) </returns>
		Int32 GetState_PasteMaskExpansion();

		/// 	<summary>
		//// GetState_PasteMaskManualExpansion - 
		///</summary>
		/// 
		///	<returns name="argValue">(Int32) </returns>
		Int32 GetState_PasteMaskManualExpansion();

		/// 	<summary>
		//// GetState_PasteMaskExpansionMode - 
		///</summary>
		/// 
		///	<returns name="argMode">(TMaskExpansionMode) </returns>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

		/// 	<summary>
		//// GetState_SolderMaskExpansion - 
		///</summary>
		/// 
		///	<returns name="argValue">(Int32) </returns>
		Int32 GetState_SolderMaskExpansion();

		/// 	<summary>
		//// GetState_SolderMaskManualExpansion - 
		///</summary>
		/// 
		///	<returns name="argValue">(Int32) </returns>
		Int32 GetState_SolderMaskManualExpansion();

		/// 	<summary>
		//// GetState_SolderMaskExpansionMode - 
		///</summary>
		/// 
		///	<returns name="argMode">(TMaskExpansionMode) </returns>
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		/// 	<summary>
		//// SetState_PasteMaskExpansion - 
		///</summary>
		void SetState_PasteMaskExpansion([In] Int32 argValue);

		/// 	<summary>
		//// SetState_PasteMaskManualExpansion - 
		///</summary>
		void SetState_PasteMaskManualExpansion([In] Int32 argValue);

		/// 	<summary>
		//// SetState_PasteMaskExpansionMode - 
		///</summary>
		void SetState_PasteMaskExpansionMode([In] RT_PCB.TMaskExpansionMode argValue);

		/// 	<summary>
		//// SetState_SolderMaskExpansion - 
		///</summary>
		void SetState_SolderMaskExpansion([In] Int32 argValue);

		/// 	<summary>
		//// SetState_SolderMaskManualExpansion - 
		///</summary>
		void SetState_SolderMaskManualExpansion([In] Int32 argValue);

		/// 	<summary>
		//// SetState_SolderMaskExpansionMode - 
		///</summary>
		void SetState_SolderMaskExpansionMode([In] RT_PCB.TMaskExpansionMode argValue);

		/// GetProperty_Enabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();

		/// GetProperty_Enabled_Direct
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		/// GetProperty_Enabled_vNet
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();

		/// GetProperty_Enabled_vPolygon
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();

		/// GetProperty_Enabled_vComponent
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();

		/// GetProperty_Enabled_vCoordinate
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();

		/// GetProperty_Enabled_vDimension
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();

		/// SetProperty_Enabled
		void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_Direct
		void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_vNet
		void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_vPolygon
		void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_vComponent
		void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_vCoordinate
		void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// SetProperty_Enabled_vDimension
		void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// Get_DynamicDraw
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		/// Set_DynamicDraw
		void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetProperty_UniqueID
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// SetProperty_UniqueID
		void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);

		/// 	<summary>
		//// Get_DrawAsPreview - 
		///</summary>
		/// 
		///	<returns name="argValue">(Boolean) </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		/// 	<summary>
		//// Set_DrawAsPreview - 
		///</summary>
		void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// GetState_PropagationDelay
		double GetState_PropagationDelay();

		/// SetState_PropagationDelay
		void SetState_PropagationDelay([In] double argValue);
		/// GetState_IsEmbeddedComponentCavity
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		/// GetState_PadOwner
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		/// SetState_PadOwner
		void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// GetInstance_ObjectID
		RT_PCB.TObjectId GetInstance_ObjectID();
		/// GetQueuedForRedraw
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		/// SetQueuedForRedraw
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// GetInstance_Layer
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		/// SetInstance_Layer
		void SetInstance_Layer([In] RT_PCB.TV7_LayerWrapper argValue);
		/// 	<summary>
		//// GetIsModified - set if the primitive is different in its current state from its last saved state (i.e. just pushed or created)
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// GetDRCErrorColor
		UInt32 GetDRCErrorColor();
		/// GetDRCState
		RT_PCB.TDRCState GetDRCState();
		/// 	<summary>
		//// GetState_PasteMaskEnabled - 
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		/// 	<summary>
		//// SetState_PasteMaskEnabled - 
		///</summary>
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// 	<summary>
		//// GetState_PasteMaskManualEnabled - 
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		/// 	<summary>
		//// SetState_PasteMaskManualEnabled - 
		///</summary>
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
		/// 	<summary>
		//// GetState_PasteMaskUsePercent - 
		///</summary>
		/// 
		///	<returns name="argValue">(Boolean) </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();

		/// 	<summary>
		//// SetState_PasteMaskUsePercent - 
		///</summary>
		void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// 	<summary>
		//// GetState_PasteMaskPercent - 
		///</summary>
		/// 
		///	<returns name="argValue">(Double) </returns>
		double GetState_PasteMaskPercent();

		/// 	<summary>
		//// SetState_PasteMaskPercent - 
		///</summary>
		void SetState_PasteMaskPercent([In] double argValue);

		/// 	<summary>
		//// GetState_PasteMaskManualUsePercent - 
		///</summary>
		/// 
		///	<returns name="argValue">(Boolean) </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		/// 	<summary>
		//// SetState_PasteMaskManualUsePercent - 
		///</summary>
		void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// 	<summary>
		//// GetState_PasteMaskManualPercent - 
		///</summary>
		/// 
		///	<returns name="argValue">(Double) </returns>
		double GetState_PasteMaskManualPercent();

		/// 	<summary>
		//// SetState_PasteMaskManualPercent - 
		///</summary>
		void SetState_PasteMaskManualPercent([In] double argValue);

		/// GetOperState_IsModifying
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		/// SetOperState_IsModifying
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// GetOperState_SelectionMemoryFlags
		Byte GetOperState_SelectionMemoryFlags();

		/// SetOperState_SelectionMemoryFlags
		void SetOperState_SelectionMemoryFlags([In] Byte argValue);

		/// GetOperState_BackConnectedPrim
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		/// SetOperState_BackConnectedPrim
		void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// GetOperState_ForwardConnectedPrim
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		/// SetOperState_ForwardConnectedPrim
		void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// GetOperState_ConnectiveNode
		IntPtr GetOperState_ConnectiveNode();

		/// SetOperState_ConnectiveNode
		void SetOperState_ConnectiveNode([In] IntPtr argValue);

		/// GetOperState_PreviewColor
		UInt32 GetOperState_PreviewColor();

		/// SetOperState_PreviewColor
		void SetOperState_PreviewColor([In] UInt32 argValue);

		/// GetOperState_PreviewOpacity
		float GetOperState_PreviewOpacity();

		/// SetOperState_PreviewOpacity
		void SetOperState_PreviewOpacity([In] float argValue);

		/// GetOperState_vPolygon
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		/// SetOperState_vPolygon
		void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_vComponent
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		/// SetOperState_vComponent
		void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_vCoordinate
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		/// SetOperState_vCoordinate
		void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_vDimension
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		/// SetOperState_vDimension
		void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_vLibComponent
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		/// SetOperState_vLibComponent
		void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_FFPGAPin
		IntPtr GetOperState_FFPGAPin();

		/// SetOperState_FFPGAPin
		void SetOperState_FFPGAPin([In] IntPtr argValue);

		/// GetOperState_SubPolyIndex
		Int32 GetOperState_SubPolyIndex();

		/// SetOperState_SubPolyIndex
		void SetOperState_SubPolyIndex([In] Int32 argValue);

		/// GetOperState_DeletionTimestamp
		UInt32 GetOperState_DeletionTimestamp();

		/// SetOperState_DeletionTimestamp
		void SetOperState_DeletionTimestamp([In] UInt32 argValue);

		/// GetOperState_TouchTimestamp
		UInt32 GetOperState_TouchTimestamp();

		/// SetOperState_TouchTimestamp
		void SetOperState_TouchTimestamp([In] UInt32 argValue);

		/// GetOperState_Violations
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		/// SetOperState_Violations
		void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);

		/// GetOperState_vSharedUnion
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		/// SetOperState_vSharedUnion
		void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);

		/// GetOperState_SharedUnionOwner
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		/// SetOperState_SharedUnionOwner
		void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// GetProperty_VNext
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		/// GetProperty_VPrev
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		/// GetProperty_VTail
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		/// GetProperty_3DData
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		/// SetProperty_VNext
		void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// SetProperty_VPrev
		void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// SetProperty_VTail
		void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		/// GetOperState_vNet
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		/// SetOperState_vNet
		void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

		/// GetOperState_UnionIndex
		Int32 GetOperState_UnionIndex();

		/// SetOperState_UnionIndex
		void SetOperState_UnionIndex([In] Int32 argValue);

		/// GetOperState_CreationTimestamp
		UInt32 GetOperState_CreationTimestamp();

		/// SetOperState_CreationTimestamp
		void SetOperState_CreationTimestamp([In] UInt32 argValue);
		/// GetProperty_KeepoutRestrictions
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		/// SetProperty_KeepoutRestrictions
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		/// Get_KeepoutEnabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// 	<summary>
		//// ExpressionResults_Set - 
		///</summary>
		void ExpressionResults_Set([In] Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1), In] bool argExpressionResult);
		/// 	<summary>
		//// ExpressionResults_Get - 
		///</summary>
		/// 
		///	<returns name="Result">(Boolean) </returns>
		/// 	<param name="argExpressionResult(Boolean)">Output {Boolean} , taken as reference </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get([In] Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1), Out] out bool argExpressionResult);
		/// 	<summary>
		//// ExpressionResults_Clear - 
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		/// 	<summary>
		//// SwapLayerPairsForCustomMaskLayers - 
		///</summary>
		void SwapLayerPairsForCustomMaskLayers();
		/// 	<summary>
		//// Export_ToParameters_CustomPadShape - 
		///</summary>
		void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// 	<summary>
		//// Import_FromParameters_CustomPadShape - 
		///</summary>
		void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Init
		void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// BeginModify
		void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

		/// EndModify
		void EndModify([MarshalAs(UnmanagedType.SysInt), In] IntPtr argEventData);

		/// CancelModify
		void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		/// EndCancelModify
		void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		/// CheckBeginModify
		void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

		/// CheckCancelModify
		void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		/// CheckEndOrCancelModify
		void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		/// CheckEndModify
		void CheckEndModify([MarshalAs(UnmanagedType.SysInt), In] IntPtr argEventData);

		/// 	<summary>
		//// Replicate - Create a replicate of a primitive
		///</summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		/// 	<summary>
		//// GetState_ViewableObjectID - 
		///</summary>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		/// SetState_Default
		void SetState_Default();

		/// GetState_Location
		RT_PCB.TCoordPointWrapper GetState_Location();

		/// Getstate_x
		Int32 Getstate_x();

		/// Getstate_y
		Int32 Getstate_y();

		/// SetState_Location
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		/// Setstate_x
		void Setstate_x([In] Int32 argx);

		/// Setstate_y
		void Setstate_y([In] Int32 argy);

		/// GetState_StrictHitTest
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest([In] Int32 argHitX, [In] Int32 argHitY);

		/// ViolationCount
		Int32 ViolationCount();

		/// GetState_BoundingRectangle_ForJumping
		void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_BoundingRectangleForSelection
		void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_BoundingRectangleChildren
		void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_BoundingRectangleForPainting
		void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_BoundingRectangleWithSolderMask
		void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_BoundingRectangle_OnLayer
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer([In] RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetState_ObjectIDString
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// 	<summary>
		//// Import_FromUser - imports (part of the) changes from the board, which was previously modified using the graphical interface.
		///</summary>
		/// 
		///	<returns name="argChangeScope">(TChangeScope) Returns the scope of the performed change, e.g. csPosition </returns>
		/// 	<param name="argGraphicalInterface(Variant)">Reference to the graphical interface containing the changed data. </param>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		/// Import_FromUser_PreProcess
		void Import_FromUser_PreProcess();

		/// 	<summary>
		//// Import_FromUser_Execute - Called by Import_FromUser before executing the actual import, return TRUE for NoChange
		///</summary>
		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		/// Import_FromUser_PostProcess
		void Import_FromUser_PostProcess();

		/// IsHidden
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();

		/// IsFreePrimitive
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();

		/// RepositionInSpatialTree
		void RepositionInSpatialTree();

		/// SetState_XSizeYSize
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();

		/// SetState_LayersUsed
		void SetState_LayersUsed();

		/// IsRedundent
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();

		/// On_RegisterWithPrimaryWarehouse
		void On_RegisterWithPrimaryWarehouse();

		/// On_CancelPrimaryWarehouseRegistration
		void On_CancelPrimaryWarehouseRegistration();

		/// On_RegisterWithSpatialWarehouse
		void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// On_CancelSpatialWarehouseRegistration
		void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// 	<summary>
		//// FillCoordinateCollection - Fills a given coordinate collection with its outlines 
		///</summary>
		/// 
		///	<returns name="argHasOutlines">(Boolean) true, if at least one outline was filled in </returns>
		/// 	<param name="argCoordinates(ICoordinates)">Coordinate collection to be filled; outlines as TCoordPoints are added to the collection </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// FillCoordinateCollectionInRect
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		/// FillAnchorCoordinateCollection
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// FillAnchorCoordinateCollectionInRect
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		/// FillCoordinateCollectionForHotspot
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([In] [Out] [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// 	<summary>
		//// ClosestHotSpot - returns closest hotspot
		///</summary>
		/// 
		///	<returns name="argResult">(Boolean) true if X,Y contain a valid point; if false, result is undefined, eg, object is not pad or via </returns>
		/// 	<param name="argHotSpotX">(Int32) X coordinate of hotspot </param>
		/// 	<param name="argHotSpotY">(Int32) Y coordinate of hotspot </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot([In] Int32 argLocX, [In] Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);

		/// 	<summary>
		//// ClosestAnchor_Coord - 
		///</summary>
		/// 
		///	<returns name="argAnchorFlag">(Boolean) if there are no anchors, then false, argAnchorX and argAnchorY are not valid in the case </returns>
		/// 	<param name="argAnchorX(Long)">X coordinate of the closest anchor </param>
		/// 	<param name="argAnchorY(Long)">Y coordinate of the closest anchor </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord([In] Int32 argLocX, [In] Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);

		/// ClosestAnchor_Index
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index([In] Int32 argLocX, [In] Int32 argLocY, ref Int32 argAnchorIndex);

		/// AnchorIndexToCoord
		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord([In] Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);

		/// 	<summary>
		//// HighLight - forces the primitive to appear highlighted during the next redraw of the screen (as if it was selected).
		///</summary>
		/// 
		void HighLight();

		/// 	<summary>
		//// ConnectivelyInValidate - removes shorting and connectivity information from the primitive : To be called when primitive is saved/exported to file
		///</summary>
		void ConnectivelyInValidate();

		/// HideNetConnects
		void HideNetConnects();

		/// ShowNetConnects
		void ShowNetConnects();

		/// HideNetJumpers
		void HideNetJumpers();

		/// ShowNetJumpers
		void ShowNetJumpers();

		/// 	<summary>
		//// SetState_FromParameters - Populates primitive from the given set of parameters (i.e., set an objects formatted property set)
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// 	<summary>
		//// PrepareForParametricPlacement - parametric capable PCB objects will override this (e.g. pads, vias, layer stacks, etc)
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// FreeRotate
		void FreeRotate([In] Int32 argx, [In] Int32 argy);

		/// MoveByXY
		void MoveByXY([In] Int32 argx, [In] Int32 argy);

		/// FastMoveByXY
		void FastMoveByXY([In] Int32 argx, [In] Int32 argy);

		/// MoveToXY
		void MoveToXY([In] Int32 argx, [In] Int32 argy);

		/// SetState_RotateBy
		void SetState_RotateBy([In] double argRotationAngle);

		/// SetState_SwapToOtherSide
		void SetState_SwapToOtherSide([In] Int32 argAxis, [In] RT_PCB.TMirrorOperation argMirrorOperation);

		/// SetState_Mirror
		void SetState_Mirror([In] Int32 argAxis, [In] RT_PCB.TMirrorOperation argMirrorOperation);

		/// 	<summary>
		//// SetState_SwapLayerPairs - performs highest 1/2 layer pair swap.
		///</summary>
		void SetState_SwapLayerPairs();

		/// SetState_RotateAroundXY
		void SetState_RotateAroundXY([In] Int32 argx, [In] Int32 argy, [In] double argRotationAngle);

		/// 	<summary>
		//// GetState_DragTest - Returns true if target point is inside the object
		///</summary>
		/// 
		///	<returns name="argIsHit">(Boolean) true if hit </returns>
		/// 	<param name="argPntX">(Int32) X coordinate </param>
		/// 	<param name="argPntY">(Int32) Y coordinate </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest([In] Int32 argPntX, [In] Int32 argPntY);

		/// GetState_Identifier
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();

		/// 	<summary>
		//// GetState_DescriptorString - 
		///</summary>
		/// 
		///	<returns name="argString">(string) Description including object type and location </returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();

		/// GetState_DetailString
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();

		/// GetState_Handle
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();

		/// 	<summary>
		//// MaskIsDefinedOnLayer - 
		///</summary>
		/// 
		///	<returns name="argExists">(Boolean) True if mask is defined on layer. </returns>
		/// 	<param name="argLayer">(TLayer) Layer to check for mask definition </param>
		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

		/// 	<summary>
		//// ResetIndex - sets Index to 0
		///</summary>
		void ResetIndex();

		/// 	<summary>
		//// GetState_ShortDescriptorString
		///</summary>
		/// 
		///	<returns name="argDescrStr">(String) </returns>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();

		/// Import_FromParameters
		void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_ToParameters
		void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Import_FromParameters_Version4
		void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_ToParameters_Version4
		void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Import_FromParameters_Version6
		void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_ToParameters_Version6
		void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Import_FromParameters_Version7
		void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_ToParameters_Version7
		void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// 	<summary>
		//// RequiredParamterSpace - returns the number of parameters required by the primitive if it were exported in TransferFormat format
		///</summary>
		int RequiredParamterSpace();

		/// Import_FromParameters_Version3
		void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_ToParameters_Version3
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// ApplyPadTransformation
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1), In] bool argAplyExtendData);

		/// RevertPadTransformation
		void RevertPadTransformation();

		/// IsRoom
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();

		/// GetState_ObjectIdUseOwner
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		/// GetState_LockedUseOwner
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();

		/// MaskExpansion
		int MaskExpansion([In] RT_PCB.TV7_LayerWrapper argMaskLayer);

		/// HasMaskExpansion
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion([In] RT_PCB.TV7_LayerWrapper argMaskLayer);

		/// NormalizeComponentRotation
		void NormalizeComponentRotation();

		/// RemoveFromGraphicalView
		void RemoveFromGraphicalView();

		/// HasPasteMaskExpansion
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();

		/// HasSolderMaskExpansion
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();

		/// GetTouchingTracksArcs
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

		/// GetTouchedPadVia
		void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		/// 	<summary>
		//// SetState_Board - sets the owning board for this primitive
		///</summary>
		void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// GetState_Calculated_RoutingMinWidth
		int GetState_Calculated_RoutingMinWidth();

		/// GetState_Calculated_Topology
		RT_PCB.TNetTopology GetState_Calculated_Topology();

		/// GetState_Calculated_RoutingViaWidth
		int GetState_Calculated_RoutingViaWidth();

		/// GetState_Calculated_ReliefConductorWidth
		int GetState_Calculated_ReliefConductorWidth();

		/// GetState_Calculated_ReliefEntries
		int GetState_Calculated_ReliefEntries();

		/// GetState_Calculated_ReliefAirGap
		int GetState_Calculated_ReliefAirGap();

		/// GetState_Calculated_PasteMaskExpansion
		int GetState_Calculated_PasteMaskExpansion();

		/// GetState_Calculated_PasteMaskEnabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();

		/// GetState_Calculated_SolderMaskExpansion
		int GetState_Calculated_SolderMaskExpansion();

		/// GetState_Calculated_PowerPlaneClearance
		int GetState_Calculated_PowerPlaneClearance();

		/// GetState_Calculated_PowerPlaneReliefExpansion
		int GetState_Calculated_PowerPlaneReliefExpansion();

		/// GetState_Calculated_PowerPlaneConnectStyle
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// 	<summary>
		//// GetState_MaskExpansionFromPercentageOnLayer - Given a percentage value returns the mask expansion corresponding to the give percentage for the parameter layer
		///</summary>
		int GetState_MaskExpansionFromPercentageOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [In] double argMaskPercentage);

		/// 	<summary>
		//// GetState_MaskPercentageFromExpansionOnLayer - Given a mask expansion on a layer returns the corresponding mask percentage
		///</summary>
		double GetState_MaskPercentageFromExpansionOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argMaskExpansion);

		/// 	<summary>
		//// GetProperty_Selected - 
		///</summary>
		/// 
		///	<returns name="argVal">(Boolean) true if selected for editing </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		/// 	<summary>
		//// SetProperty_Selected - 
		///</summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// 	<summary>
		//// SetSelectedBitField - only to be used by VAULT file reader
		///</summary>
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// 	<summary>
		//// DisplayOnHiddenLayers - 
		///</summary>
		/// 
		///	<returns name="argDisplayOnHidden">(Boolean) returns true if any associated layer are hidden and are set to display on hidden</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		/// 	<summary>
		//// PrimUsed - determines if the primitive has been "copied and used", or just simply copied, net ordering uses this.
		///</summary>
		/// 
		///	<returns name="argValReturn">(Boolean) </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();

		/// SetPrimUsed
		void SetPrimUsed([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// DRCError
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();

		/// SetRealTimeDRCError
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// MiscFlag1
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();

		/// SetMiscFlag1
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// MiscFlag2
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();

		/// SetMiscFlag2
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// MiscFlag3
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();

		/// SetMiscFlag3
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// EnableDraw
		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();

		/// SetEnableDraw
		void SetEnableDraw([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// Moveable
		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable();

		/// SetMoveable
		void SetMoveable([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// GetUserRouted
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();

		/// SetUserRouted
		void SetUserRouted([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// TearDrop
		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop();

		/// SetTearDrop
		void SetTearDrop([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsTenting
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting();

		/// SetIsTenting
		void SetIsTenting([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsTenting_Top
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();

		/// SetIsTenting_Top
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsTenting_Bottom
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();

		/// SetIsTenting_Bottom
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsPasteEnabled_Top
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();

		/// SetIsPasteEnabled_Top
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsPasteEnabled_Bottom
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();

		/// SetIsPasteEnabled_Bottom
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsTestPoint_Top
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();

		/// SetIsTestPoint_Top
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsTestPoint_Bottom
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();

		/// SetIsTestPoint_Bottom
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsAssyTestPoint_Top
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();

		/// SetIsAssyTestPoint_Top
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsAssyTestPoint_Bottom
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();

		/// SetIsAssyTestPoint_Bottom
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsGroup
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup();

		/// IsKeepout
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();

		/// SetIsKeepout
		void SetIsKeepout([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsSmartUnion
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();

		/// AllowGlobalEdit
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();

		/// SetAllowGlobalEdit
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// PolygonOutline
		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();

		/// SetPolygonOutline
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// TempLocked
		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked();

		/// SetTempLocked
		void SetTempLocked([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InBoard
		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard();

		/// SetInBoard
		void SetInBoard([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InPolygon
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon();

		/// SetInPolygon
		void SetInPolygon([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InComponent
		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent();

		/// SetInComponent
		void SetInComponent([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InNet
		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet();

		/// SetInNet
		void SetInNet([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InCoordinate
		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();

		/// SetInCoordinate
		void SetInCoordinate([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InDimension
		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension();

		/// SetInDimension
		void SetInDimension([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// InPolygonUnshelving
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();

		/// SetInPolygonUnshelving
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1), In] bool argB);

		/// IsElectricalPrim
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();

		/// IsSaveable
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable([In] RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		/// GetHighLightColor
		UInt32 GetHighLightColor();

		/// 	<summary>
		//// GetLogicalNet - 
		///</summary>
		/// 
		///	<returns name="argNet">(Group) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();

		/// 	<summary>
		//// GetLogicalComponent - 
		///</summary>
		/// 
		///	<returns name="argComponent">(Group) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();

		/// 	<summary>
		//// GetLogicalPolygon - 
		///</summary>
		/// 
		///	<returns name="argPolygon">(Group) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		/// 	<summary>
		//// GetLogicalDifferentialPair - 
		///</summary>
		/// 
		///	<returns name="argDifferentialPair">(Primitive) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		/// GetBoardOriginX
		Int32 GetBoardOriginX();

		/// GetBoardOriginY
		Int32 GetBoardOriginY();

		/// DrawUsingViolationColor
		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();

		/// HandleNeeded
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();

		/// CreateHandle
		void CreateHandle();

		/// DestroyHandle
		void DestroyHandle();

		/// ResetUniqueIds
		void ResetUniqueIds();

		/// ResetGuids
		void ResetGuids();

		/// 	<summary>
		//// SetState_Preview - 
		///</summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1), In] bool argEnable, [In] UInt32 argColor, [In] float argOpacity, [In] Int32 argZ, [In] Int32 argHeight, [In] float argSX, [In] float argSY, [In] float argSZ);

		/// 	<summary>
		//// GatherConnectedNets - 
		///</summary>
		void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

		/// 	<summary>
		//// SwapAssemblyTestPoint - 
		///</summary>
		void SwapAssemblyTestPoint();

		/// 	<summary>
		//// SwapFabricationTestPoint - 
		///</summary>
		void SwapFabricationTestPoint();

		/// 	<summary>
		//// SwapTenting - 
		///</summary>
		void SwapTenting();

		/// 	<summary>
		//// IsEqualTo - 
		///</summary>
		/// 
		///	<returns name="argIsEqual">(Boolean) </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// 	<summary>
		//// HasOwnPropertiesDialog - Some PCB objects may be associated with its own properties dialog;  most objects will answer UI with a BoardInspector plug-in dialog
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		/// 	<summary>
		//// GetForbiddenLayers - Returns the set of PCB layers on which this primitive is forbidden to be placed
		///</summary>
		/// 
		///	<returns name="argForbiddenLayers">(IPCB_LayerSet) </returns>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		/// 	<summary>
		//// DefaultLayerForPlacement - Returns the layer on which this primitive will be placed after parametric placement has completed, if not explicitly set by user
		///</summary>
		/// 
		///	<returns name="argLayer">(TLayer) </returns>
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// 	<summary>
		//// TryReplaceLayerByKind - 
		///</summary>
		/// 
		///	<returns name="argFound">(Boolean) returns true if Kind was found in argLayerMap </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// 	<summary>
		//// TryReplaceLayerByKindMap - Use when trying to replace every primitive layer by Kind using the specified LayerKindMap.
		///</summary>
		/// 
		///	<returns name="argFound">(Boolean) returns true if Kind was found in argLayerMap, false if its a custom layer kind </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// 	<summary>
		//// TryReplaceLayerByLayer - 
		///</summary>
		void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

		/// SwitchOnManualExpansionMode
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		/// 	<summary>
		//// DMGeometricPrimitive - 
		///</summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		/// 	<summary>
		//// InKeepoutRestriction - 
		///</summary>
		/// 
		///	<returns name="argInKeepoutRestriction">(Boolean) returns TRUE if this primitive is in the keepout restriction specified or if it's a keepout but the KeepoutRestrictionsSet is set to AllRestrictions </returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction([In] RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		/// 	<summary>
		//// ApplyPadSpecificProperties - 
		///</summary>
		void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

		/// 	<summary>
		//// IsSplitPlaneRegion - 
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();

		/// SetKeepoutIfPrimOnKeepOutLayer
		void SetKeepoutIfPrimOnKeepOutLayer();

		/// HelpObjectIDStrings
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();

		/// IsData3DDefined
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();

		/// NewSharedUnion
		void NewSharedUnion();

		/// NeedsToProcessSharedUnion
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();

		/// ExpandPrimitive
		void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

		/// HandleBeforeClear
		void HandleBeforeClear();

		/// HandleClear
		void HandleClear();

		/// Import_KeepoutRestrictions
		void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// Export_KeepoutRestrictions
		void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// 	<summary>
		//// ConvertToKeepoutPrim - 
		///</summary>
		/// 
		///	<returns name="argConnvertedToPrim">(Boolean) returns TRUE if conversion succeeded and the Primitive is now a PrimitiveKeepoutImplementation, otherwise returns FALSE</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertToKeepoutPrim();

		/// 	<summary>
		//// ConvertKeepoutToPrim - 
		///</summary>
		/// 
		///	<returns name="argConvertedToPrim">(Boolean) returns TRUE if conversion succeeded and the Prim is now a FREE prim, otherwise returns FALSE</returns>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertKeepoutToPrim();

		/// SetKeepoutPrimDefaultValues
		void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

		/// 	<summary>
		//// IsPrimitiveInKeepoutRestriction - Returns TRUE if Primitive is in keepout region AND is subject to restrictions
		///</summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// GetProperty_X1
		Int32 GetProperty_X1();

		/// SetProperty_X1
		void SetProperty_X1([In] Int32 argValue);

		/// GetProperty_X2
		Int32 GetProperty_X2();

		/// SetProperty_X2
		void SetProperty_X2([In] Int32 argValue);

		/// GetProperty_Y1
		Int32 GetProperty_Y1();

		/// SetProperty_Y1
		void SetProperty_Y1([In] Int32 argValue);

		/// GetProperty_Y2
		Int32 GetProperty_Y2();

		/// SetProperty_Y2
		void SetProperty_Y2([In] Int32 argValue);

		/// GetProperty_Area
		double GetProperty_Area();

		/// SetProperty_Area
		void SetProperty_Area([In] double argValue);

		/// GetProperty_Rotation
		double GetProperty_Rotation();

		/// SetProperty_Rotation
		void SetProperty_Rotation([In] double argValue);

		/// GetProperty_RectHeight
		Int32 GetProperty_RectHeight();

		/// GetProperty_RectWidth
		Int32 GetProperty_RectWidth();

		/// 	<summary>
		//// SetState_NativeRectangle - set a new rectangle
		///</summary>
		/// 	<param name="argLowX(Long)">Low x-Coordinate </param>
		void SetState_NativeRectangle(Int32 argLowX, Int32 argLowY, Int32 argHighX, Int32 argHighY);

		/// 	<summary>
		//// GetState_NativeRectangle - return the native (rotated) rectangle of the object with high coordinate <low coordinate
		///</summary>
		void GetState_NativeRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

		/// GetProperty_UnionType
		RT_PCB.TSmartUnionObjectType GetProperty_UnionType();

		/// SetProperty_UnionType
		void SetProperty_UnionType([In] RT_PCB.TSmartUnionObjectType argValue);

		/// GetProperty_Size
		RT_PCB.TCoordPointWrapper GetProperty_Size();

		/// SetProperty_Size
		void SetProperty_Size([In] RT_PCB.TCoordPointWrapper argValue);

		/// GetProperty_Primitives
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetProperty_Primitives();

		/// GetProperty_ShowUnionShape
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ShowUnionShape();

		/// SetProperty_ShowUnionShape
		void SetProperty_ShowUnionShape([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetProperty_Alignment
		RT_PCB.TSmartUnionAlignmentType GetProperty_Alignment();

		/// GetProperty_ExpansionEnabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ExpansionEnabled();

		/// SetProperty_ExpansionEnabled
		void SetProperty_ExpansionEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetProperty_RotationHandleEnabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RotationHandleEnabled();

		/// SetProperty_RotationHandleEnabled
		void SetProperty_RotationHandleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetProperty_UseMiddleHandles
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_UseMiddleHandles();

		/// SetProperty_UseMiddleHandles
		void SetProperty_UseMiddleHandles([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetProperty_RotationHandleOffset
		Int32 GetProperty_RotationHandleOffset();

		/// SetProperty_RotationHandleOffset
		void SetProperty_RotationHandleOffset([In] Int32 argValue);

		/// GetProperty_AutoDeregisterable
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_AutoDeregisterable();

		/// SetProperty_AutoDeregisterable
		void SetProperty_AutoDeregisterable([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetProperty_PlaceHolderLocation
		RT_PCB.TCoordPointWrapper GetProperty_PlaceHolderLocation();

		/// SetProperty_PlaceHolderLocation
		void SetProperty_PlaceHolderLocation([In] RT_PCB.TCoordPointWrapper argValue);

		/// GetProperty_Mirror
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Mirror();

		/// SetProperty_Mirror
		void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// GetState_RotationCenter
		RT_PCB.TCoordPointWrapper GetState_RotationCenter();

		/// GetState_SharedPrimitives
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_SharedPrimitives();

		/// DoDraw
		void DoDraw([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// Invalidate
		void Invalidate();

		/// Refresh
		void Refresh();

		/// AddLine
		[return: MarshalAs(UnmanagedType.Interface)]
		Trackobj_intf.ITrackImplementation AddLine([In] Int32 argx1, [In] Int32 argy1, [In] Int32 argx2, [In] Int32 argy2, [In] Int32 argLineWidth, [In][MarshalAs(UnmanagedType.I1)] bool argRelative);

		/// AddArc
		[return: MarshalAs(UnmanagedType.Interface)]
		Arcobj_intf.IArcImplementation AddArc([In] Int32 argCx, [In] Int32 argCy, [In] Int32 argRadius, [In] Int32 argLineWidth, [In] double argngle1, [In] double argngle2);

		/// AddText
		[return: MarshalAs(UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation AddText([In] RT_PCB.TCoordRectWrapper argRect, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate, [In] RT_PCB.TTextAlignment argAlignment);

		/// AddText
		[return: MarshalAs(UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation AddText([In] Int32 argx1, [In] Int32 argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, [In] Int32 argTextWidth, [In] Int32 argTextHeight, [In][Out] ref RT_PCB.TCoordPointWrapper argTextSize, [In][MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);

		/// AddText
		[return: MarshalAs(UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation AddText([In] Int32 argx1, [In] Int32 argy1, [In][MarshalAs(UnmanagedType.BStr)] string argString, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTextSettings, [In][Out] ref RT_PCB.TCoordPointWrapper argTextSize, [In][MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [In][MarshalAs(UnmanagedType.I1)] bool argIsBold);

		/// CalculateTextRect
		RT_PCB.TCoordRectWrapper CalculateTextRect([In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argText);

		/// CalculateTextRect
		RT_PCB.TCoordRectWrapper CalculateTextRect([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argText, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

		/// CreateText
		[return: MarshalAs(UnmanagedType.Interface)]
		Textobj_intf.ITextImplementation CreateText([In] RT_PCB.TCoordPointWrapper argLocation, [In][MarshalAs(UnmanagedType.BStr)] string argValue, [In][MarshalAs(UnmanagedType.Interface)] Textobj_intf.ITextImplementation argTemplate);

		/// FreePrimitives
		void FreePrimitives();

		/// RegisterWithGroupWarehouse
		void RegisterWithGroupWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// CancelGroupWarehouseRegistration
		void CancelGroupWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

		/// RegisterOnBoard
		void RegisterOnBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// UnRegisterFromBoard
		void UnRegisterFromBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// GetState_BasePoint
		RT_PCB.TCoordPointWrapper GetState_BasePoint();

		/// GetState_Placeholder
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Placeholder();

		/// NotifyPrimitiveMove
		void NotifyPrimitiveMove([In] Int32 argx, [In] Int32 argy, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// SetState_PrimitivesLocked
		void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1), In] bool argLocked);

		/// GetState_PrimitivesLocked
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PrimitivesLocked();

		/// GetState_RotationHandle
		RT_PCB.TCoordPointWrapper GetState_RotationHandle();

		/// GetState_RotationHandle
		void GetState_RotationHandle(ref Int32 argPntX, ref Int32 argPntY);

		/// GetState_RotationHandle
		void GetState_RotationHandle(ref Int32 argPntX, ref Int32 argPntY, ref Int32 argPnt1X, ref Int32 argPnt1Y);

		/// GetState_RotationCenter
		void GetState_RotationCenter(ref Int32 argPntX, ref Int32 argPntY);

		/// FromString
		void FromString([In][MarshalAs(UnmanagedType.BStr)] string argStr);

		/// UpdateDynamicDrawPrimitives
		void UpdateDynamicDrawPrimitives();

		/// MoveByPlaceHolder
		void MoveByPlaceHolder();

		/// UpdateBoundingRect
		void UpdateBoundingRect();

		/// GetState_Valid
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Valid();

		/// SetState_Alignment
		void SetState_Alignment([In] RT_PCB.TSmartUnionAlignmentType argValue);

		/// GetState_MaxHeight
		Int32 GetState_MaxHeight();

		/// IsAccessible
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAccessible(RT_PCB.TEditingAction argAction);

		/// IsClearAllowedFor
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsClearAllowedFor([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// IsRigid
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRigid();

		/// Owns
		[return: MarshalAs(UnmanagedType.I1)]
		bool Owns([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// RebuildAfterLoad
		void RebuildAfterLoad();

		/// EnumObjects
		void EnumObjects([MarshalAs(UnmanagedType.I1), In] bool argAddSmartUnions, [In][MarshalAs(UnmanagedType.Interface)] PrimitiveEnumCallBack_intf.IPrimitiveEnumCallBack argCallback);

		/// DeleteObjectsFromUnion
		void DeleteObjectsFromUnion();

		/// CollectObjectsToUnionFromBoard
		void CollectObjectsToUnionFromBoard();

		/// AllowSelectPrimsInUnion
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowSelectPrimsInUnion();

		/// ExplodeToPrimtives
		void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1), In] bool argResetUnion);

		/// PlaceInSelection
		void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] TSelectedObjectsClass_intf.ISelectedObjectsImplementation argSelectionGroup);

		/// PlaceInSelection
		void PlaceInSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

		/// RemoveFromSelection
		void RemoveFromSelection([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argSelectionGroup);

		/// IsPrimitiveValidForUnion
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrimitiveValidForUnion([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// EditingHandlesEnabled
		[return: MarshalAs(UnmanagedType.I1)]
		bool EditingHandlesEnabled();
	}
}
