/*
 * Declares a COM-visible interface, reached through IUnknown under a fixed interface ID, whose
 * members native and managed code call on one object. Through it they read and write the object's
 * flags and values, move and bound it, exchange it with parameter lists, and test primitives
 * against two scopes. The interface holds no state or code of its own: each call goes straight to
 * the implementing object, and the interop marshaler converts each argument as its attribute
 * directs. Booleans cross as single bytes, strings as BSTRs, object references as interface
 * pointers, and nint values as raw pointer-sized numbers. Because the vtable follows declaration
 * order, each member's position is part of the contract.
 */
using System.Runtime.InteropServices;
using System;
using Rule_Abstract_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using RT_PCB;
namespace Rule_ParallelSegment_intf
{
	/// <summary>
	/// The Guid is the interface ID that callers ask QueryInterface for, so changing it makes every
	/// existing request for this interface fail. InterfaceIsIUnknown gives a plain vtable with no
	/// IDispatch slots, laid out in declaration order. Inserting, removing or reordering any member
	/// shifts every later slot and sends calls from code built against the old layout to the wrong
	/// method.
	/// </summary>
	[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("b71702b0-72f5-5886-b7b7-c26ef8c66d98")]
	public interface IParallelSegmentConstraintImplementation : IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// Under .NET COM interop the listed base interfaces add no slots to this interface's own
		/// vtable, so any member that native code must reach through this interface ID has to be
		/// declared in this body. GetOrCreateNativeWrapper returns an nint, which crosses
		/// unmarshaled. Whatever it addresses is therefore neither tracked nor kept alive by the
		/// garbage collector.
		/// </summary>
		nint GetOrCreateNativeWrapper();
		/// <summary>
		/// SetNativeWrapper takes the same raw pointer-sized value back. Its signature carries no
		/// ownership and no type, so any pointer-sized number is accepted as it stands.
		/// </summary>
		void SetNativeWrapper(nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// UnmanagedType.I1 makes the flag cross as one byte. Without it, bool marshals by default
		/// as a four-byte Win32 BOOL, and a caller that passes a one-byte value would be read with
		/// stray high bytes. Every bool in this interface carries the same attribute for that
		/// reason.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The getter and setter for vQuadTreeNode exchange an nint, so the value crosses
		/// untouched. It has the same width as a native pointer: 8 bytes in a 64-bit process and 4
		/// bytes in a 32-bit one.
		/// </summary>
		nint GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In] nint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
		/// <summary>
		/// With [In] on an interface argument, the reference itself is never written back to the
		/// caller. The object it points to can still be changed through calls made on it.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState(TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four coordinates come back through ref ints rather than as one struct, and each
		/// crosses as a pointer to a 32-bit int. C# requires the caller to initialise them, and a
		/// caller reads back its own values for any the callee does not write.
		/// Get_BoundingRectangle offers the same kind of result as a single TCoordRectWrapper.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// COM has no overloading, so the two InitAfterCreation overloads are distinct vtable slots
		/// in declaration order. A native caller tells them apart only by slot position.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// GetGuid returns System.Guid, which marshals as the 16-byte GUID structure.
		/// GetProperty_UniqueID, further down, is a separate BSTR string of unrelated type.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// Each setter's width matches its getter: SetBitField1 and SetBitField3 take ushort, like
		/// GetBitField1 and GetState_BitField3, and SetBitField2 takes a byte, like
		/// GetState_BitField2. A wider value needs an explicit cast that drops its high bits; for
		/// example, (byte)0x1FF gives 0xFF.
		/// </summary>
		void SetBitField1(ushort argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		/// <summary>
		/// SetState_vIndex and SetState_vTag take ushort, so a larger int must be cast and wraps;
		/// for example, (ushort)65536 is 0. IndexForSave, by contrast, is a full 32-bit int.
		/// </summary>
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		uint GetState_LocalUniqueID();
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] ushort argValue);
		void SetState_vTag([In] ushort argValue);
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Paste and solder mask expansion each appear as a Direct getter/setter set here and again
		/// as a plain set below. These are separate slots with identical types, and nothing in the
		/// declaration ties one set to the other.
		/// </summary>
		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// Unlike the Direct setters, the plain setters lack [In]. On a by-value int or enum, [In]
		/// is already the default direction, so both marshal the same way.
		/// </summary>
		int GetState_PasteMaskExpansion();
		int GetState_PasteMaskManualExpansion();
		TMaskExpansionMode GetState_PasteMaskExpansionMode();
		int GetState_SolderMaskExpansion();
		int GetState_SolderMaskManualExpansion();
		TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion(int argValue);
		void SetState_PasteMaskManualExpansion(int argValue);
		void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(int argValue);
		void SetState_SolderMaskManualExpansion(int argValue);
		void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
		/// <summary>
		/// There are seven Enabled getters, each matched by a setter of the same suffix, and all of
		/// them cross as one-byte bools. The interface makes no link between the plain Enabled
		/// value and the suffixed ones.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// PropagationDelay crosses as an 8-byte double with no conversion. Native code must use
		/// the same type, or the bits will be misread.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TV7_LayerWrapper is passed and returned by value here, without MarshalAs. How it crosses
		/// therefore depends on that type's own layout.
		/// </summary>
		TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// GetDRCErrorColor returns a bare uint and GetDRCState returns a TDRCState. Neither return
		/// carries a marshaling attribute.
		/// </summary>
		uint GetDRCErrorColor();
		TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// SelectionMemoryFlags is read and written as a single byte. Any value from 0 to 255 is
		/// accepted without checks at this boundary.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		nint GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(nint argValue);
		/// <summary>
		/// PreviewColor is a uint and PreviewOpacity a float. These are the same types
		/// SetState_Preview takes in its second and third positions.
		/// </summary>
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		/// <summary>
		/// FFPGAPin and ConnectiveNode cross as raw nint values. Like the wrapper pointers above,
		/// they are not marshaled and are not kept alive by being passed.
		/// </summary>
		nint GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(nint argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// The deletion, touch and creation timestamps are 32-bit unsigned values. Under unchecked
		/// C# arithmetic they wrap from 4294967295 to 0.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// VNext, VPrev and VTail each return an IPrimitiveImplementation and have matching
		/// setters. Each reference is marshaled as its own interface pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// The method returns a bool and also writes argExpressionResult through an out parameter
		/// marshaled as one byte. A managed implementation must assign that out value on every
		/// path, so the caller receives a value even when the method returns false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		/// <summary>
		/// ExpressionResults_Clear returns a one-byte bool. ExpressionResults_Set returns nothing,
		/// so a caller of Set cannot see from the call whether it took effect.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init and the one-argument InitAfterCreation take the same IPCBDM_Primitive parameter,
		/// but they are different slots. Calling one does not call the other through this
		/// interface.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify methods take one-byte flags. EndModify and CheckEndModify instead take
		/// argEventData as a raw nint. The interface itself enforces no call order between Begin,
		/// End and Cancel.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] nint argEventData);
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] nint argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
		TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		TCoordPointWrapper GetState_Location();
		/// <summary>
		/// Getstate_x, Getstate_y, Setstate_x and Setstate_y differ in letter case from the
		/// GetState_ members. COM binds by slot, not by name, so the casing matters only to managed
		/// callers.
		/// </summary>
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] TCoordPointWrapper argLocation);
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// Each of these bounding-rectangle variants uses the same four ref ints as
		/// GetState_BoundingRectangle. Each one fills the caller's variables in place.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface arrives as a plain object marshaled as an interface pointer, so
		/// no specific interface type is required. Import_FromUser and Import_FromUser_Execute both
		/// return a TChangeScope.
		/// </summary>
		TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror have identical parameter lists: an int axis
		/// and a TMirrorOperation. Only the slot distinguishes them.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();
		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// The versioned import and export methods sit in the order 4, 6, 7, then
		/// RequiredParamterSpace, then 3, and that order is part of the vtable layout. Only
		/// Export_ToParameters_Version3 returns a bool; the other exports return nothing.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		int MaskExpansion(TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		int GetState_Calculated_RoutingMinWidth();
		TNetTopology GetState_Calculated_Topology();
		int GetState_Calculated_RoutingViaWidth();
		int GetState_Calculated_ReliefConductorWidth();
		int GetState_Calculated_ReliefEntries();
		int GetState_Calculated_ReliefAirGap();
		int GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		int GetState_Calculated_SolderMaskExpansion();
		int GetState_Calculated_PowerPlaneClearance();
		int GetState_Calculated_PowerPlaneReliefExpansion();
		TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// The percentage-to-expansion method takes a double and returns an int, and the reverse
		/// method takes an int and returns a double. Both take the layer first.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// Each flag below is a getter with a matching setter that takes argB as a one-byte bool.
		/// IsGroup, IsSmartUnion and IsElectricalPrim have no setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet();
		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetLogicalDifferentialPair();
		int GetBoardOriginX();
		int GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// SetState_Preview takes eight arguments in a fixed order: a bool, a uint, a float, two
		/// ints, then three floats. Native callers must keep that order exactly, because arguments
		/// bind by position.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();
		TV7_LayerWrapper DefaultLayerForPlacement();
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
		void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
		/// <summary>
		/// The temporary priority and Priority both cross as ushort. Their values therefore range
		/// from 0 to 65535.
		/// </summary>
		ushort GetProperty_TmpPriority();
		void SetProperty_TmpPriority([In] ushort argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RestoringPushedState();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Comment();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DefinedByLogicalDocument();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsAdvanced();
		TRuleLayerKind GetProperty_LayerKind();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		int GetProperty_PassedCount();
		void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_LayerKind([In] TRuleLayerKind argValue);
		void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_PassedCount([In] int argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// Initialize takes an IRuleImplementation, which is a base interface of this one. Any
		/// object implementing this interface can therefore be passed as the source.
		/// </summary>
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
		TUnit GetDisplayUnit();
		ushort Priority();
		/// <summary>
		/// BeginChange passes TRuleSet by ref, so the callee can update the caller's copy.
		/// EndChange marks the same type [In] ref, so the marshaler is not asked to copy any
		/// changes back.
		/// </summary>
		void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
		void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		/// <summary>
		/// CheckBinaryScope and SubscopeMatches take two primitives, while CheckUnaryScope,
		/// Scope1Includes and Scope2Includes take one. All five return a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		int GetState_CollisionExpansion();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
		TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		void ResetCache();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(TNetScope argValue);
		TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(TRuleKind argValue);
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The two scope evaluators each have a reset method and an update method. The update
		/// methods take an int argPostIndex whose range the signature does not limit.
		/// </summary>
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		void UpdateScope1Evaluator(int argPostIndex);
		void UpdateScope2Evaluator(int argPostIndex);
		/// <summary>
		/// GetGridEntry0Value and GetGridEntry5Value to GetGridEntry7Value take no arguments.
		/// GetGridEntry1Value to GetGridEntry4Value take two primitives.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();
		/// <summary>
		/// Gap and Limit are plain 32-bit ints with [In] setters, and they are the last slots in
		/// the vtable. Appending any new member after them keeps every existing slot position
		/// stable.
		/// </summary>
		int GetState_Gap();
		int GetState_Limit();
		void SetState_Gap([In] int argValue);
		void SetState_Limit([In] int argValue);
	}
}
