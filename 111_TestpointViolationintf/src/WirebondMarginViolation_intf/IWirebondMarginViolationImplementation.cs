using System;
using System.Runtime.InteropServices;
using RT_CoreUtilities;
using RT_PCB;
using AbstractContainer_intf;
using AbstractViolation_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using ClearanceViolation_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using PointArray_intf;
using RT_ParameterList;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using HighlightManager_intf;


namespace WirebondMarginViolation_intf
{
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("8D76CFBB-E07D-5BB8-BF3B-3B69CA27349D")]
	public interface IWirebondMarginViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation
	{
		///<summary>
		/// Get the native wrapper corresponding to the .net wrapper..
		///</summary>
		IntPtr GetOrCreateNativeWrapper();
		///<summary>
		/// Set the native wrapper to an internal field of the .net wrapper..
		///</summary>
		void SetNativeWrapper(IntPtr argValue);
		///<summary>
		/// Get the .net wrapper corresponding to the native wrapper..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		Object GetOrCreateManagedWrapper();
		///<summary>
		/// Set the .net wrapper to an internal field of the native wrapper..
		///</summary>
		void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] Object argValue);
		///<summary>
		/// Destroy the native wrapper if the destroy flag is set..
		///</summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
		///<summary>
		/// Get the value of property LastState..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		///<summary>
		/// Get the value of property vQuadTreeNode..
		///</summary>
		IntPtr GetProperty_vQuadTreeNode();
		///<summary>
		/// Set the value of property vQuadTreeNode..
		///</summary>
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
		///<summary>
		/// Create a new object of the underlying class as a copy of itself, and return it..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		///<summary>
		/// Copies all of the state of the specified object to the current object.
		/// Clears links to any other objects..
		///</summary>
		void CopyTo([In] [MarshalAs(UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation argP,RT_PCB.TCopyMode argCopyMode);
		///<summary>
		/// Push only the current state without any further steps..
		///</summary>
		void PushSelfOnly();
		///<summary>
		/// Recursively push the state of the object..
		///</summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);
		///<summary>
		/// Recursively pop the state of the object..
		///</summary>
		void PopState();
		///<summary>
		/// Recursively clear the LastState structure on the object..
		///</summary>
		void ClearLastState();
		///<summary>
		/// Gets the object’s BoundingRectangle..
		///</summary>
		void GetState_BoundingRectangle(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Gets the object’s BoundingRectangle..
		///</summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		///<summary>
		/// Initialize the Primitive after it has been created..
		///</summary>
		void InitAfterCreation();
		///<summary>
		/// Initialize the Primitive after it has been created..
		///</summary>
		void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		///<summary>
		/// Get the board that the primitive is owned by..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		///<summary>
		/// Set the board owner of this primitive..
		///</summary>
		void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// return the object instance guid..
		///</summary>
		Guid GetGuid();
		///<summary>
		/// Set the object instance guid..
		///</summary>
		void SetGuid([In] Guid argGuid);
		///<summary>
		/// Sets state bits within BitField1 without notification..
		///</summary>
		void SetBitField1(UInt16 argMask);
		///<summary>
		/// Set paste mask Mask Expansion Mode..
		///</summary>
		void SetBitField2(byte argMask);
		///<summary>
		/// Set solder mask Mask Expansion Mode..
		///</summary>
		void SetBitField3(UInt16 argMask);
		///<summary>
		/// Get Selection Memory..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		///<summary>
		/// Set Selection Memory..
		///</summary>
		void SetProperty_InSelectionMemory(int argMemoryIndex,[MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// InPreRoute..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		///<summary>
		/// Set to true if used for prerouting..
		///</summary>
		void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// DanglingEnd on End 2..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		///<summary>
		/// DanglingEnd on End 2..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		///<summary>
		/// Set ignoring connectivity of End 2..
		///</summary>
		void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Set ignoring connectivity of End 2..
		///</summary>
		void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// ForceHollowDashedDraw is used to determine whether the line shou6ld be drawn to display a preview.  If this option is set, then the preview line will be drar..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		///<summary>
		/// ForceHollowDashedDraw is used to determine whether the line shou6ld be drawn to display a preview.  If this option is set, then the preview line will be drar..
		///</summary>
		void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// ForceHollowHatchedDraw is used to determine whether the line shou6ld be drawn to display a preview.  If this option is set, then the preview line will be dra..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		///<summary>
		/// ForceHollowHatchedDraw is used to determine whether the line shou6ld be drawn to display a preview.  If this option is set, then the preview line will be dra..
		///</summary>
		void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Get whether the primitive was ever in the board before..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		///<summary>
		/// Get whether primitive is being used in the background (so overlayed tracks get drawn over it)..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		///<summary>
		/// Sets whether primitive is being used in the background (so overlayed tracks get drawn over it)..
		///</summary>
		void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Get the object’s layer info..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();
		///<summary>
		/// Set the object’s layer info..
		///</summary>
		void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		///<summary>
		/// Gets State BitField1..
		///</summary>
		UInt16 GetBitField1();
		///<summary>
		/// Get the paste mask Mask Expansion Mode..
		///</summary>
		byte GetState_BitField2();
		///<summary>
		/// Gets a packed field of bits..
		///</summary>
		UInt16 GetState_BitField3();
		///<summary>
		/// Gets the values used when saving the primitive..
		///</summary>
		int GetState_IndexForSave();
		///<summary>
		/// Gets a flag indicating that the primitive is being checked..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		///<summary>
		/// Use this to identify a primitive..
		///</summary>
		UInt32 GetState_LocalUniqueID();
		///<summary>
		/// Used to read the V6_Index..
		///</summary>
		UInt16 GetState_vIndex();
		///<summary>
		/// Used to read the v6_Tag..
		///</summary>
		UInt16 GetState_vTag();
		///<summary>
		/// Sets the values used when saving the primitive..
		///</summary>
		void SetState_IndexForSave([In] int argValue);
		///<summary>
		/// Used to set the v6_Index..
		///</summary>
		void SetState_vIndex([In] UInt16 argValue);
		///<summary>
		/// Used to set the v6_Tag.
		/// This is generally the same as v6_index, but can be different because both v6_tag and v6_index are used to keep track of primitives..
		///</summary>
		void SetState_vTag([In] UInt16 argValue);
		///<summary>
		/// Set used when the board is in DRC and the primitive is being checked against others..
		///</summary>
		void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Use this to get the paste mask expansion mode directly (so it’s not the rule value): default for board, rule, manual.  This determines whether any expansion we..
		///</summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		///<summary>
		/// Use this to get the paste mask expansion mode directly (so it’s not the rule value): default for board, rule, manual.  This determines whether any expansion we..
		///</summary>
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		///<summary>
		/// Get Manual Paste Mask Expansion, which is valid only when it has been specified, in which case this property is valid..
		///</summary>
		int GetState_PasteMaskManualExpansionDirect();
		///<summary>
		/// Get Manual Paste Mask Expansion, which is valid only when it has been specified, in which case this property is valid..
		///</summary>
		void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		///<summary>
		/// Use this to manage the solder mask expansion mode directly (so it’s not the rule value): default for board, rule, manual.  Determines whether any expansion we..
		///</summary>
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		///<summary>
		/// Use this to manage the solder mask expansion mode directly (so it’s not the rule value): default for board, rule, manual.  Determines whether any expansion we..
		///</summary>
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		///<summary>
		/// Get Manual Solder Mask Expansion..
		///</summary>
		int GetState_SolderMaskManualExpansionDirect();
		///<summary>
		/// Get Manual Solder Mask Expansion..
		///</summary>
		void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		///<summary>
		/// Use this to read the DMPrimitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		///<summary>
		/// Gets the paste mask expansion amount..
		///</summary>
		int GetState_PasteMaskExpansion();
		///<summary>
		/// Gets the paste mask expansion amount for manual only..
		///</summary>
		int GetState_PasteMaskManualExpansion();
		///<summary>
		/// Use the paste mask expansion as set on the object rather than derived from the rules..
		///</summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		///<summary>
		/// Gets the solder mask expansion amount..
		///</summary>
		int GetState_SolderMaskExpansion();
		///<summary>
		/// Gets the solder mask expansion amount for manual only..
		///</summary>
		int GetState_SolderMaskManualExpansion();
		///<summary>
		/// Use the solder mask expansion as set on the object rather than derived from the rules..
		///</summary>
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		///<summary>
		/// Sets the paste mask expansion amount..
		///</summary>
		void SetState_PasteMaskExpansion(int argValue);
		///<summary>
		/// Sets the paste mask expansion amount for manual only..
		///</summary>
		void SetState_PasteMaskManualExpansion(int argValue);
		///<summary>
		/// Use the paste mask expansion as set on the object rather than derived from the rules..
		///</summary>
		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		///<summary>
		/// Sets the solder mask expansion amount..
		///</summary>
		void SetState_SolderMaskExpansion(int argValue);
		///<summary>
		/// Sets the solder mask expansion amount for manual only..
		///</summary>
		void SetState_SolderMaskManualExpansion(int argValue);
		///<summary>
		/// Use the solder mask expansion as set on the object rather than derived from the rules..
		///</summary>
		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		///<summary>
		/// Enabled..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();
		///<summary>
		/// Sets the object enabled state..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		///<summary>
		/// Enabled for read on vNet groups.
		/// This Routine does ignore the vNet_Is_Assigned bit.
		/// If there is, or should be an Enabled bit, then query this..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		///<summary>
		/// Enabled for read on vPolygon groups..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		///<summary>
		/// Enabled for read on vComponent groups..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		///<summary>
		/// Enabled for read on vCoordinates groups..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		///<summary>
		/// Enabled for read on vDimension groups..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		///<summary>
		/// Sets the value of control enabled state..
		///</summary>
		void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Sets the object enabled state..
		///</summary>
		void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Enabled for read on vNet groups..
		///</summary>
		void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Enabled for read on vPolygon groups..
		///</summary>
		void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Enabled for read on vComponent groups..
		///</summary>
		void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Enabled for read on vCoordinates groups..
		///</summary>
		void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Enabled for read on vDimension groups..
		///</summary>
		void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Used to enable dynamic draw, where an object can be dragged across the screen and drawn on the fly.
		/// Enabling this only allows for the possibility of dynamic drawing, and all objects of the type may not actually support it..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		///<summary>
		/// Used to enable dynamic draw, where an object can be dragged across the screen and drawn on the fly.
		/// Enabling this only allows for the possibility of dynamic drawing, and all objects of the type may not actually support it..
		///</summary>
		void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// UniqueID..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		///<summary>
		/// UniqueID..
		///</summary>
		void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		///<summary>
		/// Used to cause an object to be drawn on the screen as a preview..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		///<summary>
		/// Used to cause an object to be drawn on the screen as a preview..
		///</summary>
		void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Gets the stored propagation delayed..
		///</summary>
		double GetState_PropagationDelay();
		///<summary>
		/// Sets the stored propagation delay..
		///</summary>
		void SetState_PropagationDelay([In] double argValue);
		///<summary>
		/// Is this an embedded component cavity..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		///<summary>
		/// Gets the Pad Owner, which s a component..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		///<summary>
		/// Sets the Pad Owner, which s a component..
		///</summary>
		void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Gets the objects ID..
		///</summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		///<summary>
		/// Used to determine whether an object is queued for redraw..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		///<summary>
		/// Used to set the QueuedForRedraw bit..
		///</summary>
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Used to determine the object’s home layer..
		///</summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		///<summary>
		/// Used to set the object’s home layer..
		///</summary>
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		///<summary>
		/// Get that the Pad/Via is modified in finishing process..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		///<summary>
		/// DRCErrorColor..
		///</summary>
		UInt32 GetDRCErrorColor();
		///<summary>
		/// Sets DRCState when the board is in DRC mode, and the primitive is current being checked against other primitives..
		///</summary>
		RT_PCB.TDRCState GetDRCState();
		///<summary>
		/// Get True if paste mask expanded manually..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		///<summary>
		/// Set True if paste mask expanded manually..
		///</summary>
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Get True if Power plane clearance is overwrited manually..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		///<summary>
		/// Set True if Power plane clearance is overwrited manually..
		///</summary>
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// True, paste mask expansion set by percentage .
		/// False, paste mask expansion set by manually..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		///<summary>
		/// Set True if Power plane clearance is overwrited manually..
		///</summary>
		void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// True, paste mask expansion set by percentage ..
		///</summary>
		double GetState_PasteMaskPercent();
		///<summary>
		/// True, paste mask expansion set by percentage .
		/// False, paste mask expansion set by manually..
		///</summary>
		void SetState_PasteMaskPercent([In] double argValue);
		///<summary>
		/// create port shape, Paste is a percent of the record size ..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		///<summary>
		/// True, paste mask expansion set by percentage .
		/// False, paste mask expansion set by manually..
		///</summary>
		void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// True, paste mask expansion set by percentage ..
		///</summary>
		double GetState_PasteMaskManualPercent();
		///<summary>
		/// True, paste mask expansion set by percentage..
		///</summary>
		void SetState_PasteMaskManualPercent([In] double argValue);
		///<summary>
		/// Check whether the update tool or move trace color, whether is active, if active it will no query the query architecture..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		///<summary>
		/// Check whether the update tool or move trace color, whether is active, if active it will no query the query architecture..
		///</summary>
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Get a set of individual flags for each memory (see Melnotro_PCB_Constants.Selection_Memory).
		/// One TRUE flag implies that the Primitive is part of the named memory..
		///</summary>
		byte GetOperState_SelectionMemoryFlags();
		///<summary>
		/// Get a set of individual flags for each memory (see Melnotro_PCB_Constants.Selection_Memory).
		/// One TRUE flag implies that the Primitive is part of the named memory..
		///</summary>
		void SetOperState_SelectionMemoryFlags(byte argValue);
		///<summary>
		/// Returns the backwards connected primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		///<summary>
		/// Set the backwards connected primitive..
		///</summary>
		void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Returns the forward connected primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		///<summary>
		/// Set the Forward connected primitive..
		///</summary>
		void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Get the connection node..
		///</summary>
		IntPtr GetOperState_ConnectiveNode();
		///<summary>
		/// Set the connection node..
		///</summary>
		void SetOperState_ConnectiveNode(IntPtr argValue);
		///<summary>
		/// Preview Color..
		///</summary>
		UInt32 GetOperState_PreviewColor();
		///<summary>
		/// Preview Color..
		///</summary>
		void SetOperState_PreviewColor(UInt32 argValue);
		///<summary>
		/// Preview Opacity..
		///</summary>
		float GetOperState_PreviewOpacity();
		///<summary>
		/// Preview Opacity..
		///</summary>
		void SetOperState_PreviewOpacity(float argValue);
		///<summary>
		/// vPolygon..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();
		///<summary>
		/// vPolygon..
		///</summary>
		void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// vComponent..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();
		///<summary>
		/// vComponent..
		///</summary>
		void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// vCoordinate..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();
		///<summary>
		/// vCoordinate..
		///</summary>
		void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// vDimension..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();
		///<summary>
		/// vDimension..
		///</summary>
		void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// vLibComponent..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();
		///<summary>
		/// vLibComponent..
		///</summary>
		void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// FFPGAPin..
		///</summary>
		IntPtr GetOperState_FFPGAPin();
		///<summary>
		/// FFPGAPin..
		///</summary>
		void SetOperState_FFPGAPin(IntPtr argValue);
		///<summary>
		/// SubPolyIndex..
		///</summary>
		int GetOperState_SubPolyIndex();
		///<summary>
		/// SubPolyIndex..
		///</summary>
		void SetOperState_SubPolyIndex(int argValue);
		///<summary>
		/// DeletionTimestamp..
		///</summary>
		UInt32 GetOperState_DeletionTimestamp();
		///<summary>
		/// DeletionTimestamp..
		///</summary>
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		///<summary>
		/// TouchTimestamp..
		///</summary>
		UInt32 GetOperState_TouchTimestamp();
		///<summary>
		/// TouchTimestamp..
		///</summary>
		void SetOperState_TouchTimestamp(UInt32 argValue);
		///<summary>
		/// Violations..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();
		///<summary>
		/// Violations..
		///</summary>
		void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		///<summary>
		/// Relationship with Smart Union or Classic Union..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		///<summary>
		/// Relationship with Smart Union or Classic Union..
		///</summary>
		void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		///<summary>
		/// Owner of the Shared union Object ..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		///<summary>
		/// Owner of the Shared union Object ..
		///</summary>
		void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Get the vNext Primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();
		///<summary>
		/// Get the vPrev Primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();
		///<summary>
		/// Get the vTail Primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();
		///<summary>
		/// Get the 3D Data object..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		///<summary>
		/// Set the vNext Primitive..
		///</summary>
		void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Set the vPrev Primitive..
		///</summary>
		void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// Set the vTail Primitive..
		///</summary>
		void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		///<summary>
		/// vNet..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		///<summary>
		/// vNet..
		///</summary>
		void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		///<summary>
		/// UnionIndex..
		///</summary>
		int GetOperState_UnionIndex();
		///<summary>
		/// UnionIndex..
		///</summary>
		void SetOperState_UnionIndex(int argValue);
		///<summary>
		/// CreationTimestamp..
		///</summary>
		UInt32 GetOperState_CreationTimestamp();
		///<summary>
		/// CreationTimestamp..
		///</summary>
		void SetOperState_CreationTimestamp(UInt32 argValue);
		///<summary>
		/// Binary Value to determine what type of keepout restrictions are on this keepout..
		///</summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		///<summary>
		/// Binary Value to determine what type of keepout restrictions are on this keepout..
		///</summary>
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		///<summary>
		/// In multi expression context, query whether objects of this class have passed a particular context or not..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		///<summary>
		/// Sets a result at the specified index of the expression results array..
		///</summary>
		void ExpressionResults_Set(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		///<summary>
		/// Gets a result at the specified index of the expression results array..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex,[MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		///<summary>
		/// Clears the expression results array..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		/// <summary>
		/// This member has no arguments and no result, but it still takes a vtable slot at this
		/// exact position, between ExpressionResults_Clear and Export_ToParameters_CustomPadShape.
		/// Keep it here even if it does nothing for a violation, because dropping or moving it
		/// shifts the slot of every following method.
		/// </summary>
		void SwapLayerPairsForCustomMaskLayers();
		///<summary>
		/// Exports custom pad shape to a parameter list..
		///</summary>
		void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Imports a parameter list to configure a custom pad shape..
		///</summary>
		void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Initialize from the DataModel primitive..
		///</summary>
		void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		///<summary>
		/// Marks start of object modification..
		///</summary>
		void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		///<summary>
		/// Marks end of object modification..
		///</summary>
		void EndModify([In] IntPtr argEventData);
		///<summary>
		/// Marks cancellation of object modification..
		///</summary>
		void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		///<summary>
		/// Marks end or cancellation of object modification..
		///</summary>
		void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,[In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		///<summary>
		/// Marks start of object modification when not lastState push required..
		///</summary>
		void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		///<summary>
		/// Marks cancellation of object modification and handles transition to lastState..
		///</summary>
		void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		///<summary>
		/// Marks end or cancellation of object modification when not lastState push required..
		///</summary>
		void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,[In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		///<summary>
		/// Marks end of object modification when not lastState push required..
		///</summary>
		void CheckEndModify([In] IntPtr argEventData);
		///<summary>
		/// Same as functionality in ContainedObject_intf.IContainedObjectImplementation@Replicate..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		///<summary>
		/// Query the ViewableObjectID.
		/// This function must be overridden for all BaseImplementation_intf.IViewableObjectImplementation descendants..
		///</summary>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		///<summary>
		/// reset body and holes to defaults..
		///</summary>
		void SetState_Default();
		///<summary>
		/// Convenience coordinate record functions .
		/// Gets a location for the fill..
		///</summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		///<summary>
		/// Used to get the x value of a fill’s location..
		///</summary>
		int Getstate_x();
		///<summary>
		/// Used to get the y value of a fill’s location..
		///</summary>
		int Getstate_y();
		///<summary>
		/// Use this to change the location of an object .
		///</summary>
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		///<summary>
		/// Used to set the x value of a fill’s location..
		///</summary>
		void Setstate_x(int argx);
		///<summary>
		/// Used to set the y value of a fill’s location..
		///</summary>
		void Setstate_y(int argy);
		/// <summary>
		/// The hit coordinates are plain integers in the same board units as the other int
		/// coordinates on this interface, such as Getstate_x and the bounding-rectangle outputs.
		/// The result crosses as a one-byte boolean because of the I1 marshalling. Its slot
		/// position is part of the binary contract like every other member here.
		/// </summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX,int argHitY);
		///<summary>
		/// Number of contained violations..
		///</summary>
		int ViolationCount();
		///<summary>
		/// Gets the extended bounding rectangle of the object .
		/// These routines are designed for tools that want to insert or delete objects from a board..
		///</summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Gets the object’s BoundingRectangle .
		/// It causes the object to calculate its bounding rectangle for use in hit-testing..
		///</summary>
		void GetState_BoundingRectangleForSelection(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Gets the objects bounding rectangle for spatial indexing..
		///</summary>
		void GetState_BoundingRectangleChildren(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Get the object’s painting bounding rectangle..
		///</summary>
		void GetState_BoundingRectangleForPainting(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Get the solder mask expanded bounding rectangle..
		///</summary>
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// Retrieve the object’s boundrect using a specific layer specific boundrect (Core, Prepreg,Surface materials), defers to PCB layers..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL,ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
		///<summary>
		/// String that is used for reporting.
		/// E.g. “Track (123mm, 345mm)-(567mm, 789mm) on Top Layer”.
		/// It is similar to the BaseImplementation_intf.IBaseImplementation@GetState_DescriptorString but is more precise and does not allow for board units..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		///<summary>
		/// Actually changes the object based on the graphical interface information..
		///</summary>
		RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
		///<summary>
		/// Prepares the object for changing by kicking back linked objects, undoing any result of the DesignRuleCheckTransaction..
		///</summary>
		void Import_FromUser_PreProcess();
		///<summary>
		/// Uses the imported graphical interface information to create a TChangeScope value indicating the change made in Import_FromUser..
		///</summary>
		RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
		///<summary>
		/// Cleanup after object changed by doing a recursive begin/cancel modfy..
		///</summary>
		void Import_FromUser_PostProcess();
		///<summary>
		/// Is the object hidden (not displayed) or not?.
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		///<summary>
		/// Tracks, vias, pads and arcs are free primitives.
		/// Primitives within a mechanical layer set are free.
		/// Free primitives are eligible for cross probing (navigation from PCB to sch)..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		///<summary>
		/// Reposition the primitive using the Spatial Warehouse if any..
		///</summary>
		void RepositionInSpatialTree();
		///<summary>
		/// Set flag to specify whether XSize and YSize are calculated (and so they should be calculated on the fly e.g.when moved).
		/// Always call SetState_LayerUsed after..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		///<summary>
		/// Set the primitive’s layer usage flags..
		///</summary>
		void SetState_LayersUsed();
		///<summary>
		/// The dimension of a polygon selection for track selection (in fact any rubber band type selection).
		/// or the polygonlink index of a polygon (in fact any dependent primitive link index)..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		///<summary>
		/// Called when the primitive is placed onto the Board..
		///</summary>
		void On_RegisterWithPrimaryWarehouse();
		///<summary>
		/// Called when the primitive is removed from the Board..
		///</summary>
		void On_CancelPrimaryWarehouseRegistration();
		///<summary>
		/// Called when the primitive is placed onto the Board..
		///</summary>
		void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		///<summary>
		/// Called when the primitive is removed from the Board..
		///</summary>
		void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		///<summary>
		/// Fills the given coordinate collection with all coordinates belonging to the primitive .
		/// True => success..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		///<summary>
		/// Fills the given coordinate collection with all coordinates belonging to the part of the primitive within the given rectangle .
		/// True => success..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
		///<summary>
		/// Fills the given coordinate collection with all anchors belonging to the primitive .
		/// True => success..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		///<summary>
		/// Fills the given coordinate collection with all anchors belonging to the primitive’s part that’s located within the given rectangle .
		/// True => success..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
		///<summary>
		/// Fills the given coordinate collection with all hotspots belonging to the primitive .
		/// True => success..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		///<summary>
		/// Returns whether a hotspot could be found at all..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX,int argLocY,ref int argHotSpotX,ref int argHotSpotY);
		///<summary>
		/// Returns whether an anchor could be found at all and the coordinate..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX,int argLocY,ref int argAnchorX,ref int argAnchorY);
		///<summary>
		/// Returns whether an anchor could be found at all and the index..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX,int argLocY,ref int argAnchorIndex);
		///<summary>
		/// Returns whether a coordinate could be obtained for the anchor with the given index..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex,ref int argAnchorX,ref int argAnchorY);
		///<summary>
		/// Highlight this primitive..
		///</summary>
		void HighLight();
		///<summary>
		/// Marks any associated net connect as invalid..
		///</summary>
		void ConnectivelyInValidate();
		///<summary>
		/// Removes any overlayed net connect from display..
		///</summary>
		void HideNetConnects();
		///<summary>
		/// Overlays the net connect to display on top of the board..
		///</summary>
		void ShowNetConnects();
		///<summary>
		/// Removes any overlayed net jumper from display..
		///</summary>
		void HideNetJumpers();
		///<summary>
		/// Overlays the net jumper to display on top of the board..
		///</summary>
		void ShowNetJumpers();
		///<summary>
		/// Performs tool preview operation, given a parameters object instead of direct command-line parameters..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Goes into parametric mode for preview..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Free rotates by x and y..
		///</summary>
		void FreeRotate(int argx,int argy);
		///<summary>
		/// Moves a primitive by one x and y coordinate..
		///</summary>
		void MoveByXY(int argx,int argy);
		///<summary>
		/// Moves a primitive by one x and y coordinate using the non-spatially updating move..
		///</summary>
		void FastMoveByXY(int argx,int argy);
		///<summary>
		/// Moves a primitive to one x and y coordinate..
		///</summary>
		void MoveToXY(int argx,int argy);
		///<summary>
		/// Rotates a primitive the specified amount (in degrees)..
		///</summary>
		void SetState_RotateBy(double argRotationAngle);
		///<summary>
		/// Swaps a primitive to the other side of the board across the appropriate axis..
		///</summary>
		void SetState_SwapToOtherSide(int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
		///<summary>
		/// Mirrors a primitive across the appropriate axes..
		///</summary>
		void SetState_Mirror(int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
		///<summary>
		/// Swaps Primitive to X-Y mirrored layer..
		///</summary>
		void SetState_SwapLayerPairs();
		///<summary>
		/// Rotate around X & Y by Angle..
		///</summary>
		void SetState_RotateAroundXY(int argx,int argy,double argRotationAngle);
		///<summary>
		/// Performs a drag test on this primitive going off of the Allegro rules, namely that a ‘hit’ is determined by a hit within some percent of the highlight slop location, with extra normalization allowed at the end points..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX,int argPntY);
		///<summary>
		/// A string that is unique to this instance of the primitive — this identifier is only valid for the current editing session and does not reference the underlying PCBDataModel..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();
		///<summary>
		/// String for the object in a particular layer..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();
		///<summary>
		/// String to describe an object but with more detail.
		/// trivial in this context but overriding and not referring to the base call because this is an extremely commonly used routine and we want to avoid the extra call if possible..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();
		///<summary>
		/// For violations which are not real primitives, GetState_Hanlde naturally falls through to GetState_Identifier which is not appropriate to a design data automation context (since it’s not permanent, stored, or bidirectionally translated).
		/// In this case, we need to implement GetState_Handle..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();
		///<summary>
		/// Check if exist mask expansion on specified layer..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		///<summary>
		/// Resets the index saved for file IO..
		///</summary>
		void ResetIndex();
		///<summary>
		/// A shorter version of common printable information for violations..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		///<summary>
		/// Import a list of parameters..
		///</summary>
		void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Export a list of parameters..
		///</summary>
		void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Imports a version 4 parameters list..
		///</summary>
		void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Export a version 4 list of parameters..
		///</summary>
		void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Imports a version 6 parameters list..
		///</summary>
		void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Export a version 6 list of parameters..
		///</summary>
		void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Imports a version 7 parameters list..
		///</summary>
		void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Export a version 7 list of parameters..
		///</summary>
		void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Returns amount of parameters space required..
		///</summary>
		int RequiredParamterSpace();
		///<summary>
		/// Imports a version 3 parameters list..
		///</summary>
		void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Export a version 3 list of parameters..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Applies a pad transformation, returning a copy..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		///<summary>
		/// Reverts a pad from a transformation..
		///</summary>
		void RevertPadTransformation();
		///<summary>
		/// True to the underlying PCBDataModel is a room..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		///<summary>
		/// Gets a valid unique Id..
		///</summary>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		///<summary>
		/// check owner is locked or not..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		///<summary>
		/// Gets the mask expansion for this pad on specified layer..
		///</summary>
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		///<summary>
		/// Return true if exist mask expansion on specified layer..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		///<summary>
		/// This routine is called when doing format conversion to handle special cases..
		///</summary>
		void NormalizeComponentRotation();
		///<summary>
		/// Remove object from the pcb view’s display..
		///</summary>
		void RemoveFromGraphicalView();
		///<summary>
		/// Determine if pad has paste mask expansion..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		///<summary>
		/// Determine if pad has solder mask expansion..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		///<summary>
		/// Get tracks, arcs, vias touched by pad..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims,[In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState,[In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		///<summary>
		/// GetTouchedPadVia..
		///</summary>
		void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck,RT_PCB.TV7_LayerWrapper argLayer);
		///<summary>
		/// Set the owner Board for the DRC Process..
		///</summary>
		void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		///<summary>
		/// Get the routing min width as dictated by the layer pair, net or routing rule..
		///</summary>
		int GetState_Calculated_RoutingMinWidth();
		///<summary>
		/// Gets the net topology for the net that this primitive belong to..
		///</summary>
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		///<summary>
		/// Get the via routing width as dictated by the layer pair, net or routing rule..
		///</summary>
		int GetState_Calculated_RoutingViaWidth();
		///<summary>
		/// Get the correct ReliefConductorWidth for this net, either from the object if the rule definition is manual, or from the rule if the rule is set to Rule..
		///</summary>
		int GetState_Calculated_ReliefConductorWidth();
		///<summary>
		/// Get the correct ReliefEntries for this net, either from the object if the rule definition is manual, or from the rule if the rule is set to Rule..
		///</summary>
		int GetState_Calculated_ReliefEntries();
		///<summary>
		/// Get the PowerPlaneReliefAirGap as dictated by the net, or routing rule..
		///</summary>
		int GetState_Calculated_ReliefAirGap();
		///<summary>
		/// Gets the mask expansion to be applied by the board in case this pad doesn’t override it (on paste mask)..
		///</summary>
		int GetState_Calculated_PasteMaskExpansion();
		///<summary>
		/// Get True If paste mask expansion enabled..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		///<summary>
		/// Gets the mask expansion to be applied by the board in case this pad doesn’t override it (on solder mask)..
		///</summary>
		int GetState_Calculated_SolderMaskExpansion();
		///<summary>
		/// Get the PowerPlaneClearance as dictated by the net, or routing rule..
		///</summary>
		int GetState_Calculated_PowerPlaneClearance();
		///<summary>
		/// Get the PowerPlaneClearance as dictated by the net, or routing rule..
		///</summary>
		int GetState_Calculated_PowerPlaneReliefExpansion();
		///<summary>
		/// Gets the plane connect style to be applied by the board for this pad..
		///</summary>
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		///<summary>
		/// Convert mask percentage to mask expansion on specified layer..
		///</summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer,double argMaskPercentage);
		///<summary>
		/// Convert mask expansion to mask percentage on specified layer..
		///</summary>
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer,int argMaskExpansion);
		///<summary>
		/// Identifies whether the object has been selected or not..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		///<summary>
		/// Identifies whether the object has been selected or not..
		///</summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// This should only be used when the bit-field is used outside of simply a holder place for selected and unselected conditions..
		///</summary>
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// If hidden layers are shown, true if prim is on a hidden layer..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		///<summary>
		/// Is this primitive used in a component or a library..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		///<summary>
		/// Set to true if this is this primitive is used in a component or a library..
		///</summary>
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Specify a real-time DRC.
		/// This allows separate destinctions between real time errors and batch DRC errors to be drawn, if requested..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		///<summary>
		/// Specify a real-time DRC error..
		///</summary>
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// MiscFlag1 of selection memory.
		/// Up to the tools to decide what this means..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();
		///<summary>
		/// Set MiscFlag1.
		/// Up to the tools to decide what this means..
		///</summary>
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// MiscFlag2 of selection memory.
		/// Up to the tools to decide what this means..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();
		///<summary>
		/// Set MiscFlag2.
		/// Up to the tools to decide what this means..
		///</summary>
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Get MiscFlag3.
		/// Up to the tools to decide what this means..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();
		///<summary>
		/// MiscFlag3..
		///</summary>
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Drawing routines can skip the primitive if this is not set..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();
		///<summary>
		/// Drawing routines can skip the primitive if this is not set..
		///</summary>
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Check to see if the model thinks an object is moveable through tracking the T_MySel and T_MyUnSel lists..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool Moveable();
		///<summary>
		/// Check to see if the model thinks an object is moveable through tracking the T_MySel and T_MyUnSel lists..
		///</summary>
		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// User_Routed..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();
		///<summary>
		/// User Routed..
		///</summary>
		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// TearDrop..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool TearDrop();
		///<summary>
		/// Set this on tracks attached to a pad/via, and this pad/via is covered..
		///</summary>
		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad has tenting enabled..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting();
		///<summary>
		/// Applies a legacy tenting on this pad, equivalent to setting both IsTenting_Top and IsTenting_Bottom..
		///</summary>
		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad has Top Tenting on it, which means except Pad record size, no solder mask expansion around of the Pad..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();
		///<summary>
		/// Set this to tell Melnotro that this pad has Top Tenting on it, which means except Pad record size, no solder mask expansion around of the Pad..
		///</summary>
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad has Bottom Tenting on it, which means except Pad record size, no solder mask expansion around of the Pad..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();
		///<summary>
		/// Set this to tell Melnotro that this pad has Bottom Tenting on it, which means except Pad record size, no solder mask expansion around of the Pad..
		///</summary>
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad Need paste..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		///<summary>
		/// Set this to tell Melnotro that this pad Need paste..
		///</summary>
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad Need paste..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		///<summary>
		/// Set this to tell Melnotro that this pad Need paste..
		///</summary>
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad is Top test point..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();
		///<summary>
		/// Set this to tell Melnotro that this pad is Top test point..
		///</summary>
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad is Bottom test point..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		///<summary>
		/// Set this to tell Melnotro that this pad is Bottom test point..
		///</summary>
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad is assembly Top test point..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		///<summary>
		/// Set this to tell Melnotro that this pad is assembly Top test point..
		///</summary>
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Set this to tell Melnotro that this pad is assembly bottom test point..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		///<summary>
		/// Set this to tell Melnotro that this pad is assembly bottom test point..
		///</summary>
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// A way to identify a group..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsGroup();
		///<summary>
		/// A way to identify a keepout..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();
		///<summary>
		/// A way to identify a keepout..
		///</summary>
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// a way to identify a smart or classic union..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();
		///<summary>
		/// Flag that describes whether a grouped primitive’s peers are affected by anything that’s Global Editing-enabled..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();
		///<summary>
		/// Flag that describes whether a grouped primitive’s peers are affected by anything that’s Global Editing-enabled..
		///</summary>
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// PolygonOutline..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();
		///<summary>
		/// PolygonOutline..
		///</summary>
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Flag TRUE indicates primitive is TempLocked by first copy of campaign, not by second copy..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool TempLocked();
		///<summary>
		/// Flag TRUE indicates primitive is TempLocked by first copy of campaign, not by second copy..
		///</summary>
		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside the board..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InBoard();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside the board..
		///</summary>
		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a polygon..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InPolygon();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a polygon..
		///</summary>
		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a component..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InComponent();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a component..
		///</summary>
		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a net..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InNet();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a net..
		///</summary>
		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a coordinate collection..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a coordinate collection..
		///</summary>
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a dimension..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InDimension();
		///<summary>
		/// Simple Flag to determine whether a primitive is considered to be inside a dimension..
		///</summary>
		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Flag set when poly shelving..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();
		///<summary>
		/// Flag set when poly shelving..
		///</summary>
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
		///<summary>
		/// Electrically active..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();
		///<summary>
		/// Whether a primitive can be saved in a particular file format..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		///<summary>
		/// The highlight color of this primitive taking into consideration Net, Component, Polygon, and basic primitive colors..
		///</summary>
		UInt32 GetHighLightColor();
		///<summary>
		/// Gets the logical net..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalNet();
		///<summary>
		/// Gets the logical Component..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalComponent();
		///<summary>
		/// Gets the logical Poly..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalPolygon();
		///<summary>
		/// Gets the logical Diff Pair..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetLogicalDifferentialPair();
		///<summary>
		/// Temp routine to get abs x loc because TCoord doesn’t record abs..
		///</summary>
		int GetBoardOriginX();
		///<summary>
		/// Temp routine to get abs y loc because TCoord doesn’t record abs..
		///</summary>
		int GetBoardOriginY();
		///<summary>
		/// Draw this object using the util macro: UTL_SEL_DRAW which handles the standard xor logic for selection..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		///<summary>
		/// Whether this primitive needs a handle or not..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();
		///<summary>
		/// Create a handle for this primitive..
		///</summary>
		void CreateHandle();
		///<summary>
		/// Destroy a handle for this primitive..
		///</summary>
		void DestroyHandle();
		///<summary>
		/// Sets all unique ids based on owner board..
		///</summary>
		void ResetUniqueIds();
		///<summary>
		/// resets guids by calling on members..
		///</summary>
		void ResetGuids();
		///<summary>
		/// Enables preview and set params..
		///</summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable,UInt32 argColor,float argOpacity,int argZ,int argHeight,float argSX,float argSY,float argSZ);
		///<summary>
		/// Adds the net called on to argNetList if not already there..
		///</summary>
		void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
		///<summary>
		/// Swaps one bit between 0 and 1 in the OperState_BitField1..
		///</summary>
		void SwapAssemblyTestPoint();
		///<summary>
		/// Swaps one bit between 0 and 1 in the OperState_BitField1..
		///</summary>
		void SwapFabricationTestPoint();
		///<summary>
		/// Swaps one bit between 0 and 1 in the OperState_BitField1..
		///</summary>
		void SwapTenting();
		///<summary>
		/// Compare some properties for equality with another primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// returns TRUE if a primitive has a dedicated dialog box for changing its properties..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		///<summary>
		/// Get forbidden layers..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		///<summary>
		/// Get default layer for placement..
		///</summary>
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		///<summary>
		/// try replace layers by layer kind..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,RT_PCB.TMechanicalLayerKind argKind,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		///<summary>
		/// try replace layers by layer kinds..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		///<summary>
		/// try replace layers by layers..
		///</summary>
		void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard,[In] [MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		///<summary>
		/// switch on manual expansion mode on given layer..
		///</summary>
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		///<summary>
		/// DMGeometricPrimitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		///<summary>
		/// Check whether branch is in restriction..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		///<summary>
		/// Apply properties which can be specific per pad copy from argPad..
		///</summary>
		void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
		///<summary>
		/// Specifies whether this region is introduced by the use to subdivides planes..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		///<summary>
		/// helper method for keepout restrictions..
		///</summary>
		void SetKeepoutIfPrimOnKeepOutLayer();
		///<summary>
		/// Gets unique helpful data.
		/// e.g. A track would return “track, the location”..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		///<summary>
		/// test to see if valid data is assigned to this primitives 3d data structure..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		///<summary>
		/// this method must be called after pins, terms, pads or padvias are added to a net..
		///</summary>
		void NewSharedUnion();
		///<summary>
		/// test to see if post processing is needed on connected shape primitives..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		///<summary>
		/// Expands each object into sub-objects..
		///</summary>
		void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		///<summary>
		/// triggers low level clearing before memory is freed..
		///</summary>
		void HandleBeforeClear();
		///<summary>
		/// Clean up any memory allocations before destruction..
		///</summary>
		void HandleClear();
		///<summary>
		/// Get violated rule..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetRule();
		///<summary>
		/// Set violated rule..
		///</summary>
		void SetRule([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
		///<summary>
		/// Get violation rule kind..
		///</summary>
		RT_PCB.TRuleKind GetRuleKind();
		///<summary>
		/// Gets the witness/anchor name..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		///<summary>
		/// Sets the witness/anchor name..
		///</summary>
		void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		///<summary>
		/// Implementation of AbstractViolation_intf.IAbstractViolationImplementation@DoCrossProbe..
		///</summary>
		void DoCrossProbe();
		///<summary>
		/// Implementation of AbstractViolation_intf.IAbstractViolationImplementation@IsCustomDrawViolation..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		///<summary>
		/// Implementation of AbstractViolation_intf.IAbstractViolationImplementation@Highlight..
		///</summary>
		void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] IGroupHighlightManagerImplementation argHighlightManager,[In] [MarshalAs(UnmanagedType.I1)] bool argMasking);
		///<summary>
		/// Make the layer violation curent..
		///</summary>
		void MakeViolationLayerCurrent();
		///<summary>
		/// Checks if contained rule kind is is specified set..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
		///<summary>
		/// Check if violation belongs to the specified rule kind..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
		///<summary>
		/// Get real primitive in case primitive is wrapper for composite primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
		///<summary>
		/// Clears primitive and removes link from linked primitive..
		///</summary>
		void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Removes link and primitive..
		///</summary>
		void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Create an violation link to the primitive..
		///</summary>
		void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Locate first related primitive..
		///</summary>
		void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		///<summary>
		/// Initialize after creatiion with rule error objects..
		///</summary>
		void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		///<summary>
		/// get semantic rule primitive kinds..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive1();
		///<summary>
		/// get semantic rule primitive kinds..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetPrimitive2();
		///<summary>
		/// set semantic rule primitive kinds..
		///</summary>
		void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
		///<summary>
		/// set semantic rule primitive kinds..
		///</summary>
		void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
		///<summary>
		/// get the rect for custom draw..
		///</summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();
		///<summary>
		/// Get a collection of all primitives involved in the violation..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetInvolvedPrims();
		///<summary>
		/// set the custom draw rectangle..
		///</summary>
		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
		///<summary>
		/// Returns true if the violation can be waived, false otherwise..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsWaiveable();
		///<summary>
		/// Returns true if the violation is waived object, false otherwise..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetIsWaived();
		///<summary>
		/// Get the violation color..
		///</summary>
		UInt32 GetViolationColor();
		///<summary>
		/// Gets waiver information details..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		///<summary>
		/// Sets waiver information details..
		///</summary>
		void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
		///<summary>
		/// Sets the violation description..
		///</summary>
		void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		///<summary>
		/// Gets the violation description..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_Description();
		///<summary>
		/// Get sub poly index..
		///</summary>
		int GetSubPolyIndex1();
		///<summary>
		/// Get sub poly index..
		///</summary>
		int GetSubPolyIndex2();
		///<summary>
		/// Set sub poly index..
		///</summary>
		void SetSubPolyIndex1(int argValue);
		///<summary>
		/// Set sub poly index..
		///</summary>
		void SetSubPolyIndex2(int argValue);
		///<summary>
		/// Initialize after creation with no specific data..
		///</summary>
		void Init_IViolationImplementation();
		///<summary>
		/// Mark violation and associated primitives as dirty to refresh display..
		///</summary>
		void UpdateDisplayForAssociatedPrimitives();
		///<summary>
		/// Mark violation and associated primitives as dirty to refresh display..
		///</summary>
		void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
		///<summary>
		/// Returns true when single primitive is related to the violation..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsViolationUnary();
		///<summary>
		/// Gets string describing from violation specific details..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();
		///<summary>
		/// Implements highlight for violation..
		///</summary>
		void DoHighlight();
		///<summary>
		/// Gets primitive description..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Gets primitive description..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Removes primitive from violation..
		///</summary>
		void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Get violation first primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive1();
		///<summary>
		/// Get violation second primitive or null if not applicable..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_Primitive2();
		///<summary>
		/// Returns true if violation contains at least one primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsValid();
		///<summary>
		/// Tells if another violation is the same as this one..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)] IViolationImplementation argViolation);
		///<summary>
		/// Replaces first primitive of violation..
		///</summary>
		void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Replaces second primitive of violation..
		///</summary>
		void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Adds primitive to violation..
		///</summary>
		void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Returns true if argPrimitive is directly connected in incremental check, or access primitive for smt padstack..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		///<summary>
		/// Get the bounding rect..
		///</summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();
		///<summary>
		/// Set the bounding rect..
		///</summary>
		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
		///<summary>
		/// get the radius of arrow circle..
		///</summary>
		int GetProperty_CircleRadius();
		///<summary>
		/// get the location of arrow circle..
		///</summary>
		RT_PCB.TCoordPointWrapper GetProperty_Location();
		///<summary>
		/// set the radius of arrow circle..
		///</summary>
		void SetProperty_CircleRadius([In] int argValue);
		///<summary>
		/// set the location of arrow circle..
		///</summary>
		void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
		///<summary>
		/// Initialize after creatiion with clearance rule error objects..
		///</summary>
		void InitAfterCreation_IClearanceViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2,RT_PCB.TCoordPointWrapper argViolPt1,RT_PCB.TCoordPointWrapper argViolPt2,RT_PCB.TV7_LayerWrapper argViolLayer,[MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		///<summary>
		/// Initialize after creatiion with clearance rule error objects..
		///</summary>
		void InitAfterCreation_IClearanceViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1,[In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2,int argGap,RT_PCB.TCoordPointWrapper argViolPt1,RT_PCB.TCoordPointWrapper argViolPt2,RT_PCB.TV7_LayerWrapper argViolLayer,[MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
		///<summary>
		/// Get witness arrow line..
		///</summary>
		RT_PCB.TCoordLine GetProperty_1StArrowLine();
		///<summary>
		/// Get the first witness line..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		PointArray_intf.IPointArray GetProperty_1StVLine();
		///<summary>
		/// get witness arrow line..
		///</summary>
		RT_PCB.TCoordLine GetProperty_2NdArrowLine();
		///<summary>
		/// Get the second witness line..
		///</summary>
		[return:MarshalAs(UnmanagedType.Interface)]
		PointArray_intf.IPointArray GetProperty_2NdVLine();
		///<summary>
		/// Return true if the clearance error happens within a same net..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsSameNet();
		///<summary>
		/// Return true if the error is short circuit error..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsShort();
		///<summary>
		/// Get the name of first clearance primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName1();
		///<summary>
		/// Get the name of second clearance primitive..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ItemName2();
		///<summary>
		/// Get the kind of first clearance primitive..
		///</summary>
		RT_PCB.TMatrixItemType GetProperty_ItemType1();
		///<summary>
		/// Get the kind of second clearance primitive..
		///</summary>
		RT_PCB.TMatrixItemType GetProperty_ItemType2();
		///<summary>
		/// Get design’s value..
		///</summary>
		int GetProperty_RuleValue();
		///<summary>
		/// Get text rotation angle..
		///</summary>
		double GetProperty_TextAngle();
		///<summary>
		/// get text location..
		///</summary>
		RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
		///<summary>
		/// Return true if a variable is valid..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ValueIsIntit();
		///<summary>
		/// Get violation’s text..
		///</summary>
		[return:MarshalAs(UnmanagedType.BStr)]
		string GetProperty_ViolationText();
		///<summary>
		/// Ture if a clerarance error occurs between hole and another primitive or via hole edge and via pad..
		///</summary>
		void SetProperty_IsHoleClearanceViolation([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Return true if the clearance error happens within a same net..
		///</summary>
		void SetProperty_IsSameNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Set the name of first clearance primitive..
		///</summary>
		void SetProperty_ItemName1([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		///<summary>
		/// Set the name of second clearance primitive..
		///</summary>
		void SetProperty_ItemName2([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
		///<summary>
		/// Set the kind of first clearance primitive..
		///</summary>
		void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
		///<summary>
		/// Set the kind of second clearance primitive..
		///</summary>
		void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
		///<summary>
		/// Set design rule’s value..
		///</summary>
		void SetProperty_RuleValue([In] int argValue);
		///<summary>
		/// Set viotion location..
		///</summary>
		void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
		///<summary>
		/// Set viotion location..
		///</summary>
		void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
		///<summary>
		/// Ture if a clerarance error occurs between hole and another primitive or via hole edge and via pad..
		///</summary>
		[return:MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsHoleClearanceViolation();
		///<summary>
		/// Get viotion location..
		///</summary>
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
		///<summary>
		/// Get viotion location..
		///</summary>
		RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
		///<summary>
		/// Set a variable is valid or not..
		///</summary>
		void SetProperty_ValueIsIntit([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
		///<summary>
		/// Get actual gap value..
		///</summary>
		int GetProperty_Gap();
		///<summary>
		/// Get text high..
		///</summary>
		int GetProperty_TextHeight();
		///<summary>
		/// Returns actual clearnace (rule value decreasrd by circuit deviation)..
		///</summary>
		double GetState_ActualClearance();
	}
}
