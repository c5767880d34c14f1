/*
 * Declares the COM contract through which an arc primitive's implementation is reached. It covers
 * wrapper handles and disposal, state push and pop, flag and bit-field access, mask expansion
 * settings, spatial and connectivity links, the modify protocol, parameter import and export, and
 * the arc's own geometry. The interface is IUnknown-based, so native callers reach each member by
 * its vtable position: the order of declarations is the binary contract, and the Guid attribute
 * names it. Values cross the boundary through explicit marshalling as one-byte booleans, BSTR
 * strings, interface pointers and pointer-sized integers.
 */
using System;
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using static Melnotro.Pcb.Common.BaseGeometry;
using static Melnotro.Pcb.Common.DistanceGeometry;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using RT_ParameterList;
using RT_PCB;

namespace Arcobj_intf
{
	/// <summary>
	/// This is the interface identifier that a QueryInterface call must request. Editing the member
	/// list while keeping this identifier leaves native callers bound to a slot layout that no
	/// longer matches.
	/// </summary>
	[Guid("605dc2bf-76d3-5e3d-b715-fa488dc92a6d")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IArcImplementation : IKeepoutPrimitiveImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// The result is a pointer-sized handle: 4 bytes in a 32-bit process and 8 in a 64-bit one.
		/// As the first member it takes slot 3, with SetNativeWrapper at 4 and DoDispose at 7.
		/// Inserting one member above DoDispose would move it to slot 8 under native callers.
		/// </summary>
		nint GetOrCreateNativeWrapper();

		void SetNativeWrapper(nint argValue);

		/// <summary>
		/// Because the return type is object marshalled as Interface, it crosses as an IUnknown
		/// pointer to whatever managed object comes back. A null result crosses as a null pointer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

		/// <summary>
		/// The I1 attribute passes the flag as a single byte where COM interop would otherwise use
		/// a two-byte VARIANT_BOOL. The native side must read exactly one byte, with zero meaning
		/// false; every bool member below follows the same rule.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation GetProperty_LastState();

		nint GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] nint argValue);

		/// <summary>
		/// Replicate_IPrimitiveImplementation further down takes the same copy-mode argument and
		/// differs only in its declared return interface. The enum crosses as its underlying
		/// integer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

		void CopyTo([MarshalAs(UnmanagedType.Interface), In] IContainedObjectImplementation argP, TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// The corners come back through ref parameters, so a C# caller must pass initialised
		/// variables, and the callee may overwrite any of them. Natively these are four int
		/// pointers. The other bounding-rectangle members below use the same pattern.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// This overload and the next share a name but hold consecutive, separate slots.
		/// Type-library export gives the second a decorated name, so native callers pick by
		/// position.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		/// <summary>
		/// System.Guid crosses by value as the standard 16-byte GUID structure, in both this getter
		/// and the setter below.
		/// </summary>
		Guid GetGuid();

		void SetGuid([In] Guid argGuid);

		/// <summary>
		/// Each bit-field setter takes a mask sized to its field: 16 bits for fields 1 and 3 and 8
		/// bits for field 2. These are the same widths returned by GetBitField1, GetState_BitField2
		/// and GetState_BitField3 further down.
		/// </summary>
		void SetBitField1(ushort argMask);

		void SetBitField2(byte argMask);

		void SetBitField3(ushort argMask);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argValue);

		ushort GetBitField1();

		byte GetState_BitField2();

		ushort GetState_BitField3();

		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		uint GetState_LocalUniqueID();

		ushort GetState_vIndex();

		ushort GetState_vTag();

		void SetState_IndexForSave([In] int argValue);

		void SetState_vIndex([In] ushort argValue);

		void SetState_vTag([In] ushort argValue);

		void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// <summary>
		/// Paste and solder mask each have a mode and a manual-expansion accessor pair in this
		/// Direct form and again in a plain form below. All expansions in both forms are 32-bit
		/// ints, and modes use the same enum type.
		/// </summary>
		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

		int GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([In] int argValue);

		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

		int GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([In] int argValue);

		/// <summary>
		/// This getter returns the interface type that Init and the second InitAfterCreation
		/// overload accept. A value read here can therefore be handed back to either of them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Primitive GetProperty_DMPrimitive();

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
		/// Enabled has a plain form, a Direct form, and one form each for net, polygon, component,
		/// coordinate and dimension. That is seven getters, each matched by a setter among the
		/// seven that follow.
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

		void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

		/// <summary>
		/// Strings cross as BSTRs. A returned string is copied into a newly allocated BSTR that the
		/// native caller owns and must free, while the setter's BSTR argument stays owned by its
		/// caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);

		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		TObjectId GetInstance_ObjectID();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The layer crosses as a wrapper value passed by value in both directions. Changes made to
		/// the received copy do not flow back to the caller.
		/// </summary>
		TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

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

		void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		/// <summary>
		/// The OperState accessors from here to SetOperState_CreationTimestamp hold links to
		/// connected primitives and owning groups, pointer-sized node values, indices, 32-bit
		/// unsigned timestamps and a violations container.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

		byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		/// <summary>
		/// The node is a plain pointer-sized value, not an interface. The marshaller neither
		/// reference-counts nor validates it, so what it addresses depends entirely on the native
		/// side.
		/// </summary>
		nint GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(nint argValue);

		uint GetOperState_PreviewColor();

		void SetOperState_PreviewColor(uint argValue);

		/// <summary>
		/// Opacity crosses as a 4-byte single-precision float, which is the type SetState_Preview
		/// takes for its opacity argument.
		/// </summary>
		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		nint GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(nint argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		uint GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(uint argValue);

		uint GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(uint argValue);

		/// <summary>
		/// The violations are exposed as a generic container interface. ViolationCount further down
		/// returns a plain int without any reference to this container.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		/// <summary>
		/// Three linked-primitive getters come first, and their setters follow the 3D data getter.
		/// A null link crosses as a null interface pointer in either direction.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]
		I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue);

		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		uint GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(uint argValue);

		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// Results are addressed by an int expression index and stored as one-byte flags.
		/// ExpressionResults_Get reads them back and ExpressionResults_Clear resets them.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

		/// <summary>
		/// Two separate flags come back: the method's own result and the out value. Natively the
		/// out value is a pointer to one byte. C# requires any managed implementation to assign the
		/// out flag before returning, even when the result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Init([MarshalAs(UnmanagedType.Interface), In] IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// Begin and Cancel take a push or pop flag, End takes a pointer-sized event-data value,
		/// and EndCancelModify takes both a finish flag and a pop flag. Each of these four has a
		/// Check-prefixed counterpart with matching parameter types.
		/// </summary>
		void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

		void EndModify([In] nint argEventData);

		void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

		void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		void CheckEndModify([In] nint argEventData);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

		TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		/// <summary>
		/// Location is available both as one point wrapper and as separate x and y ints. These
		/// accessors, spelled Getstate and Setstate, are distinct members from GetProperty_x and
		/// GetProperty_y near the end.
		/// </summary>
		TCoordPointWrapper GetState_Location();

		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// The one-byte result and the four ref corners travel separately. A native caller supplies
		/// four int pointers and reads the result byte independently of them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// argGraphicalInterface is declared as object and marshalled as Interface, so whatever is
		/// passed crosses as a bare IUnknown pointer. Both Import_FromUser and
		/// Import_FromUser_Execute return a change-scope enum as its underlying integer.
		/// </summary>
		TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

		void Import_FromUser_PreProcess();

		TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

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

		void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);

		/// <summary>
		/// The collection is passed by reference to an interface, so the callee may replace the
		/// collection object itself rather than only filling it. Natively this is a pointer to an
		/// interface pointer, and the four Fill members that follow use the same form.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The query point goes in as two ints, and the found coordinates or index come back
		/// through ref ints. The one-byte result is reported apart from them.
		/// </summary>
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
		bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		/// <summary>
		/// Moves, rotations and mirroring take ints for coordinates and offsets and a double for
		/// rotation angles. Mirroring also takes an int axis and a mirror-operation enum.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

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
		/// Import and export pairs exist unversioned and for versions 3, 4, 6 and 7. Of all these,
		/// only Export_ToParameters_Version3 returns a success flag; the rest return nothing.
		/// </summary>
		void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		/// <summary>
		/// The member name keeps its spelling as declared. It returns a plain int, and nothing in
		/// the signature ties it to a particular version's export.
		/// </summary>
		int RequiredParamterSpace();

		void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		/// <summary>
		/// This call returns a primitive interface. RevertPadTransformation takes no arguments and
		/// returns nothing.
		/// </summary>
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

		/// <summary>
		/// The caller supplies the container to be filled, and two one-byte flags select the
		/// options. The method's own one-byte result is separate from what lands in the container.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);

		void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

		void SetState_Board([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);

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
		/// This pair converts in opposite directions: a double percentage becomes an int expansion,
		/// and an int expansion becomes a double percentage. Any fraction dropped in the int result
		/// cannot be recovered by the reverse call.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// From here to SetInPolygonUnshelving, most flags are a getter plus a setter taking one
		/// byte. Selected has two setters, SetProperty_Selected and SetSelectedBitField. DRCError's
		/// setter is named SetRealTimeDRCError.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();

		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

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

		/// <summary>
		/// The tenting, paste, test-point and assembly test-point flags each have separate top and
		/// bottom accessors. The swap members further down take no arguments.
		/// </summary>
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

		/// <summary>
		/// The file-format version is passed as an enum by value, and the answer comes back as a
		/// single byte.
		/// </summary>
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

		/// <summary>
		/// HandleNeeded returns a one-byte flag, and CreateHandle and DestroyHandle take no
		/// arguments. None of the three passes a handle across the boundary; GetState_Handle above
		/// returns a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// All preview settings are passed in one call. The uint colour and float opacity match the
		/// types of GetOperState_PreviewColor and GetOperState_PreviewOpacity, followed by int z
		/// and height and three float values.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();

		TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// Both TryReplaceLayerByKind and TryReplaceLayerByKindMap report success as a byte.
		/// TryReplaceLayerByLayer, two members down, takes a board and a layers map and returns
		/// nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard);

		void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPad);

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

		/// <summary>
		/// Each primitive-expansion step receives a procedure object through its interface pointer
		/// and returns nothing.
		/// </summary>
		void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		void Import_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		void Export_KeepoutRestrictions([MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertToKeepoutPrim();

		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertKeepoutToPrim();

		void SetKeepoutPrimDefaultValues([In] TKeepoutRestrictionsSet argRestrictions);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrimitiveInKeepoutRestriction([MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// In the arc geometry group, both angles are doubles, and every coordinate, radius and
		/// line-width accessor uses 32-bit ints. Each getter is followed directly by its setter.
		/// </summary>
		double GetProperty_Angle1();

		void SetProperty_Angle1([In] double argValue);

		double GetProperty_Angle2();

		void SetProperty_Angle2([In] double argValue);

		int GetProperty_Ex();

		void SetProperty_Ex([In] int argValue);

		int GetProperty_Ey();

		void SetProperty_Ey([In] int argValue);

		int GetProperty_LineWidth();

		void SetProperty_LineWidth([In] int argValue);

		int GetProperty_Radius();

		void SetProperty_Radius([In] int argValue);

		int GetProperty_Sx();

		void SetProperty_Sx([In] int argValue);

		int GetProperty_Sy();

		void SetProperty_Sy([In] int argValue);

		int GetProperty_x();

		void SetProperty_x([In] int argValue);

		int GetProperty_y();

		void SetProperty_y([In] int argValue);

		/// <summary>
		/// The source is typed as a contained object, as in CopyTo above, and takes the same
		/// copy-mode enum.
		/// </summary>
		void CopyPrimitiveData([MarshalAs(UnmanagedType.Interface), In] IContainedObjectImplementation argP, TCopyMode argCopyMode);

		/// <summary>
		/// The middle point comes back through two ref ints, while GetStartPoint and GetEndPoint
		/// return point wrappers by value.
		/// </summary>
		void GetMiddlePoint(ref int argmx, ref int argmy);

		TCoordPointWrapper GetStartPoint();

		TCoordPointWrapper GetEndPoint();

		/// <summary>
		/// CreatePCBThinArc and FromThinArc both use ThinArcType by value, so a value produced by
		/// one has the type the other accepts.
		/// </summary>
		ThinArcType CreatePCBThinArc();

		void FromThinArc([In] ThinArcType argThinArc);

		TLowArc CreatePCBLowArc();

		void SetState_EndPoints();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFullCircle();

		void AngleSwap();

		void ReverseEndpoints();

		/// <summary>
		/// Both normalize calls return a double. GetSegmentLength returns a 32-bit int, so any
		/// fractional length is not carried across.
		/// </summary>
		double NormalizeAngle1();

		double NormalizeAngle2();

		int GetSegmentLength();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsArcCenterInBoundingRectangle();

		/// <summary>
		/// This uses the same four ref-int corner pattern as the other bounding-rectangle members,
		/// and IsArcCenterInBoundingRectangle above returns a single byte.
		/// </summary>
		void GetState_BoundingRectangleIncludeArcCenters(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	}
}
