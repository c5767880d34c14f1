using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using RT_PCB;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using Rule_Abstract_intf;

namespace Rule_Wirebond_intf
{
    /// <summary>
    /// Public interface layered on top of the Core Implementation Object interface in the Melnotro Designer.
    /// </summary>
	[Guid("423edce3-04e7-590e-99f0-1f6914815b75")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWirebondRuleImplementation : IRuleImplementation
    {

		/// <summary>
		/// Returns a raw pointer-sized handle. The marshaller does no conversion or lifetime
		/// management on nint values, so ownership stays with whichever side created the wrapper.
		/// </summary>
		nint GetOrCreateNativeWrapper(
        );

		/// <summary>
		/// Takes a raw pointer-sized handle exactly as given. Passing a handle from another object
		/// is not detected here.
		/// </summary>
		void SetNativeWrapper(
			nint argValue
        );

        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();

		void SetManagedWrapper
        (
            [MarshalAs(UnmanagedType.Interface), In] Object argValue
        );

		/// <summary>
		/// The bool is marshalled as a single byte, like every I1 bool in this contract. Without
		/// the attribute the default interop form is a four-byte Win32 BOOL, which would misalign
		/// the native argument.
		/// </summary>
		void DoDispose(
			[MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// The node is exchanged as a raw pointer-sized value. The managed side neither
		/// dereferences nor frees it.
		/// </summary>
		nint GetProperty_vQuadTreeNode(
		);

		void SetProperty_vQuadTreeNode(
			[In] nint argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IContainedObjectImplementation Replicate(
			TCopyMode argCopyMode
		);
		

		void CopyTo(
			[MarshalAs(UnmanagedType.Interface), In] IContainedObjectImplementation argP,
			TCopyMode argCopyMode
		);
		

		void PushSelfOnly(
		);

		void PushState(
			TCopyMode argCopyMode
		);

		void PopState(
		);

		void ClearLastState(
		);

		/// <summary>
		/// All four coordinates are passed by reference, so the callee reads and writes the
		/// caller's variables. Pass initialised locals, because the callee may read them before
		/// writing.
		/// </summary>
		void GetState_BoundingRectangle(
        	ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		/// <summary>
		/// Returns the wrapper struct by value. The struct layout has to match the native
		/// definition for the value to arrive intact.
		/// </summary>
		TCoordRectWrapper Get_BoundingRectangle(
		);

		void InitAfterCreation(
		);

		/// <summary>
		/// COM has no overloading, so this overload and the parameterless one before it occupy two
		/// separate, consecutive slots. Their relative order matters as much as any other pair.
		/// </summary>
		void InitAfterCreation (
            [MarshalAs(UnmanagedType.Interface), In] 
            PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive
            argDMPrimitive
        );

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard(
		);

		void SetInstance_OwnerBoard(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

		/// <summary>
		/// The Guid travels by value as a 16-byte structure, distinct from the interface Guid in
		/// the attribute above.
		/// </summary>
		Guid GetGuid(
		);

		void SetGuid(
			[In] Guid argGuid
		);

		/// <summary>
		/// The mask is a 16-bit value. Here and in the two following setters, the parameter widths
		/// (16, 8 and 16 bits) must stay as declared to line up with the native arguments.
		/// </summary>
		void SetBitField1(
			UInt16 argMask
		);

		void SetBitField2(
			byte argMask
		);

		void SetBitField3(
			UInt16 argMask
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(
			int argMemoryIndex
		);

		void SetProperty_InSelectionMemory(
			int argMemoryIndex,
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute(
			);

		void SetProperty_IsPreRoute(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1(
			);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2(
			);

		void SetProperty_DanglingEnd1(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_DanglingEnd2(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw(
			);

		void SetProperty_ForceHollowDashedDraw(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw(
			);

		void SetProperty_ForceHollowHatchedDraw(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard(
			);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground(
			);

		void SetProperty_InBackground(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap(
			[MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argValue
		);

		/// <summary>
		/// The returned widths match the setters above: 16 bits for field 1, 8 bits for field 2 and
		/// 16 bits for field 3.
		/// </summary>
		UInt16 GetBitField1(
		);

		byte GetState_BitField2(
		);

		UInt16 GetState_BitField3(
		);

		int GetState_IndexForSave(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck(
		);

		uint GetState_LocalUniqueID(
		);

		UInt16 GetState_vIndex(
		);

		UInt16 GetState_vTag(
		);

		void SetState_IndexForSave(
			[In] int argValue
		);

		void SetState_vIndex(
			[In] UInt16 argValue
		);

		void SetState_vTag(
			[In] UInt16 argValue
		);

		void SetState_InDRCCheck(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect(
		);

		void SetState_PasteMaskExpansionModeDirect(
			[In] TMaskExpansionMode argValue
		);

		int GetState_PasteMaskManualExpansionDirect(
		);

		void SetState_PasteMaskManualExpansionDirect(
			[In] int argValue
		);

		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect(
		);

		void SetState_SolderMaskExpansionModeDirect(
			[In] TMaskExpansionMode argValue
		);

		int GetState_SolderMaskManualExpansionDirect(
		);

		void SetState_SolderMaskManualExpansionDirect(
			[In] int argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive(
		);
		
		int GetState_PasteMaskExpansion(
		);

		int GetState_PasteMaskManualExpansion(
		);

		TMaskExpansionMode GetState_PasteMaskExpansionMode(
		);

		int GetState_SolderMaskExpansion(
		);

		int GetState_SolderMaskManualExpansion(
		);

		TMaskExpansionMode GetState_SolderMaskExpansionMode(
		);

		void SetState_PasteMaskExpansion(
			int argValue
		);

		void SetState_PasteMaskManualExpansion(
			int argValue
		);

		void SetState_PasteMaskExpansionMode(
			TMaskExpansionMode argValue
		);

		void SetState_SolderMaskExpansion(
			int argValue
		);

		void SetState_SolderMaskManualExpansion(
			int argValue
		);

		void SetState_SolderMaskExpansionMode(
			TMaskExpansionMode argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension(
		);

		void SetProperty_Enabled(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_Direct(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_vNet(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_vPolygon(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_vComponent(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_vCoordinate(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		void SetProperty_Enabled_vDimension(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw(
		);

		void Set_DynamicDraw(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

        /// <summary>
        /// Strings cross as BSTR. For a BStr return value the marshaller copies the text into a
        /// managed string and frees the native BSTR, so the native side must allocate a fresh one
        /// for each call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID(
		);

		/// <summary>
		/// The BStr argument is allocated by the marshaller for the duration of the call only. The
		/// callee has to copy it if the value must outlive the call.
		/// </summary>
		void SetProperty_UniqueID(
			[MarshalAs(UnmanagedType.BStr), In] string argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview(
		);

		void Set_DrawAsPreview(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		double GetState_PropagationDelay(
		);

		void SetState_PropagationDelay(
			[In] double argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity(
		);

		//
		// if this is a pad, it is a child - it returns the Component that the pad belongs to.
		// The exception is local pad on the PCBLIB - it returns the pad itself.
		// 
		// The difference is due to the fact that the pad Editor cannot deal with this property
		// properly.
		//
        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner(
		);

		void SetState_PadOwner(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

		/// <summary>
		/// The object id is returned as the enum's underlying integer, so enum values must agree
		/// with the native numbering.
		/// </summary>
		TObjectId GetInstance_ObjectID(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw(
		);

		void SetQueuedForRedraw(
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);

		TV7_LayerWrapper GetInstance_Layer(
		);

		void SetInstance_Layer(
			TV7_LayerWrapper argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
        bool
		GetIsModified(
		);

		uint GetDRCErrorColor(
		);

		TDRCState GetDRCState(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled(
		);

		void SetState_PasteMaskEnabled(
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled(
		);

		void SetState_PasteMaskManualEnabled(
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent(
		);

		void SetState_PasteMaskUsePercent(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		double GetState_PasteMaskPercent(
		);

		void SetState_PasteMaskPercent(
			[In] double argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent(
		);

		void SetState_PasteMaskManualUsePercent(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		double GetState_PasteMaskManualPercent(
		);

		void SetState_PasteMaskManualPercent(
			[In] double argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying(
		);

		void SetOperState_IsModifying(
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);

		byte GetOperState_SelectionMemoryFlags(
		);

		void SetOperState_SelectionMemoryFlags(
			byte argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim(
		);

		void SetOperState_BackConnectedPrim(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim(
		);

		void SetOperState_ForwardConnectedPrim(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

		/// <summary>
		/// A raw pointer-sized node value, stored and returned without interpretation by the
		/// marshaller.
		/// </summary>
		nint GetOperState_ConnectiveNode(
		);

		void SetOperState_ConnectiveNode(
			nint argValue
		);

		/// <summary>
		/// Colour values are unsigned 32-bit integers, matching the uint used for GetDRCErrorColor
		/// and the highlight colour.
		/// </summary>
		uint GetOperState_PreviewColor(
		);

		void SetOperState_PreviewColor(
			uint argValue
		);

		/// <summary>
		/// The opacity is a 32-bit float, not a double. It must match the float opacity argument in
		/// SetState_Preview.
		/// </summary>
		float GetOperState_PreviewOpacity(
		);

		void SetOperState_PreviewOpacity(
			float argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon(
		);

		void SetOperState_vPolygon(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent(
		);

		void SetOperState_vComponent(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate(
		);

		void SetOperState_vCoordinate(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension(
		);

		void SetOperState_vDimension(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent(
		);

		void SetOperState_vLibComponent(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

		/// <summary>
		/// A raw pointer-sized value, passed through unchanged.
		/// </summary>
		nint GetOperState_FFPGAPin(
		);

		void SetOperState_FFPGAPin(
			nint argValue
		);

		int GetOperState_SubPolyIndex(
		);

		void SetOperState_SubPolyIndex(
			int argValue
		);

		/// <summary>
		/// Timestamps are unsigned 32-bit counts. Here and for the touch and creation timestamps,
		/// arithmetic on them wraps at the uint range.
		/// </summary>
		uint GetOperState_DeletionTimestamp(
		);

		void SetOperState_DeletionTimestamp(
			uint argValue
		);

		uint GetOperState_TouchTimestamp(
		);

		void SetOperState_TouchTimestamp(
			uint argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations(
			[MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion(
			[MarshalAs(UnmanagedType.Interface), In] IPCB_SharedUnion argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext(
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev(
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail(
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

		void SetProperty_VPrev(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

		void SetProperty_VTail(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argValue
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet(
			[MarshalAs(UnmanagedType.Interface), In] IGroupImplementation argValue
		);

		int GetOperState_UnionIndex(
		);

		void SetOperState_UnionIndex(
			int argValue
		);

		uint GetOperState_CreationTimestamp(
		);

		void SetOperState_CreationTimestamp(
			uint argValue
		);

		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions(
			[In] TKeepoutRestrictionsSet argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// The expression index and its result are stored per index. The result bool is marshalled
		/// as one byte.
		/// </summary>
		void ExpressionResults_Set(
			int argExpressionIndex,
			[MarshalAs(UnmanagedType.I1)] bool argExpressionResult
		);

		/// <summary>
		/// The bool return and the out bool are separate values. The out parameter is written by
		/// the callee and its incoming value is ignored by the marshaller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(
			int argExpressionIndex,
			[MarshalAs(UnmanagedType.I1), Out] out bool argExpressionResult
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear(
		);

		void SwapLayerPairsForCustomMaskLayers(
		);

		void Export_ToParameters_CustomPadShape(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void Import_FromParameters_CustomPadShape(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void Init(
			[MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive
		);

		/// <summary>
		/// BeginModify, EndModify, CancelModify and EndCancelModify form a bracket around edits.
		/// The bool chooses whether state is pushed, and the matching cancel call takes a bool for
		/// popping it.
		/// </summary>
		void BeginModify(
			[MarshalAs(UnmanagedType.I1), In] bool argDoPushState
		);

		/// <summary>
		/// The event data is a raw pointer-sized value forwarded unchanged.
		/// </summary>
		void EndModify(
			[In] nint argEventData
		);

		void CancelModify(
			[MarshalAs(UnmanagedType.I1), In] bool argDoPopState
		);

		void EndCancelModify(
			[MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify,
			[MarshalAs(UnmanagedType.I1), In] bool argDoPopState
		);

		/// <summary>
		/// Takes the same push flag as BeginModify. The Check variants keep the same bracket
		/// pairing as the unchecked ones.
		/// </summary>
		void CheckBeginModify(
			[MarshalAs(UnmanagedType.I1), In] bool argDoPushState
		);

		void CheckCancelModify(
			[MarshalAs(UnmanagedType.I1), In] bool argDoPopState
		);

		void CheckEndOrCancelModify(
			[MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify,
			[MarshalAs(UnmanagedType.I1), In] bool argDoPopState
		);

		/// <summary>
		/// Takes the same raw event-data pointer as EndModify.
		/// </summary>
		void CheckEndModify(
			[In] nint argEventData
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(
			TCopyMode argCopyMode
		);

		TViewableObjectID GetState_ViewableObjectID(
		);

		void SetState_Default(
		);

		TCoordPointWrapper GetState_Location(
		);

		int Getstate_x(
		);

		int Getstate_y(
		);

		void SetState_Location(
			[In] TCoordPointWrapper argLocation
		);

		void Setstate_x(
			int argx
		);

		void Setstate_y(
			int argy
		);
		
		/// <summary>
		/// Hit coordinates are plain ints in the same coordinate units as the bounding-rectangle
		/// calls.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(
			int argHitX,
			int argHitY
		);

		int ViolationCount(
		);

		void GetState_BoundingRectangle_ForJumping(
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);
		

		void GetState_BoundingRectangleForSelection(
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		void GetState_BoundingRectangleChildren(
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		void GetState_BoundingRectangleForPainting(
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		void GetState_BoundingRectangleWithSolderMask(
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		/// <summary>
		/// The bool return and the four by-reference coordinates are separate outputs. The
		/// coordinates are both read and written through the caller's variables.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(
			TV7_LayerWrapper argL,
	        ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString(
		);

		TChangeScope Import_FromUser(
			[MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface
		);

		void Import_FromUser_PreProcess(
		);

		TChangeScope Import_FromUser_Execute(
			[MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface
		);

		void Import_FromUser_PostProcess(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive(
		);

		void RepositionInSpatialTree(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize(
		);

		void SetState_LayersUsed(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent(
		);

		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration(
		);

		void On_RegisterWithSpatialWarehouse(
			[MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation
			argBoard
		);

		void On_CancelSpatialWarehouseRegistration(
			[MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation
			argBoard
		);

		/// <summary>
		/// The coordinate collection is passed by reference, so the callee may replace the
		/// interface pointer the caller holds, not only add to it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates
		);

		/// <summary>
		/// The collection is passed by reference as in the overload without a rectangle. The
		/// rectangle is passed by value as a struct.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		    [In] TCoordRectWrapper argRect
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
		    [In] TCoordRectWrapper argRect
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot(
			[MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates
		);

		/// <summary>
		/// Location is input. The hot-spot coordinates are by-reference outputs, and the bool
		/// return is separate from them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(
			int argLocX,
			int argLocY,
	        ref int argHotSpotX, ref int argHotSpotY
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(
			int argLocX,
			int argLocY,
	        ref int argAnchorX, ref int argAnchorY
		);

		/// <summary>
		/// The anchor index is written through the caller's variable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(
			int argLocX,
			int argLocY,
	        ref int argAnchorIndex
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(
			int argAnchorIndex,
	        ref int argAnchorX, ref int argAnchorY
		);

		void HighLight(
		);

		void ConnectivelyInValidate(
		);

		void HideNetConnects(
		);

		void ShowNetConnects(
		);

		void HideNetJumpers(
		);

		void ShowNetJumpers(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void FreeRotate(
			int argx,
			int argy
		);

		void MoveByXY(
			int argx,
			int argy
		); 

		// This method is different from MoveByXY, in this case the object can be rendered as preview (for dragging)...
		void FastMoveByXY(
			int argx,
			int argy
		);

		void MoveToXY(
			int argx,
			int argy
		);

		void SetState_RotateBy(
			double argRotationAngle
		);

		void SetState_SwapToOtherSide(
			int argAxis,
			TMirrorOperation argMirrorOperation
		);

		void SetState_Mirror(
			int argAxis,
			TMirrorOperation argMirrorOperation
		);

		void SetState_SwapLayerPairs(
		);

		void SetState_RotateAroundXY(
			int argx,
			int argy,
			double argRotationAngle
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(
			int argPntX,
			int argPntY
		);

		/// <summary>
		/// This method returns descriptor string
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Identifier();

		/// <summary>
		/// This property returns descriptor string
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorString();

		/// <summary>
		/// This property returns detail descriptor string
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DetailString();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Handle();

		[return: MarshalAs(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer(
			[In] TV7_LayerWrapper argLayer
		);

		void ResetIndex();

		/// <summary>
		/// Returns shorter descriptor string
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();

		/// <summary>
		/// Both versions, _Version4-5 and _Version6 are necessary, this is unfortunate but unavoidable.
		/// The reason is that _Version4-5 loading procedure is called by AD4Paser to load 4-5 version IFF
		/// and must reconstruct all inherited parameters from this version.
		/// The _Version6 import procedure has the take into as much as possible params form V4-V5 but does not have
		/// to load them unless it's necesssary.
		/// </summary>
		void Import_FromParameters(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void Export_ToParameters(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void Import_FromParameters_Version4(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		void Export_ToParameters_Version4(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		/// <summary>
		/// Both versions, _Version4-5 and _Version6 are necessary, this is unfortunate but unavoidable.
		/// The reason is that _Version4-5 loading procedure is called by AD4Paser to load 4-5 version IFF
		/// and must reconstruct all inherited parameters from this version.
		/// The _Version6 import procedure has the take into as much as possible params form V4-V5 but does not have
		/// to load them unless it's necesssary.
		/// </summary>
		void Import_FromParameters_Version6(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		/// <summary>
		/// This function must be the double counterpart of the Import_FromParameters_Version6 method.
		/// In other words ONLY missing params from the import method should be exported here.
		/// </summary>
		void Export_ToParameters_Version6(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
        );

		/// <summary>
		/// Both versions, _Version4-5_Version6 and _Version7 are necessary, this is unfortunate but unavoidable.
		/// The reason is that the other (older version) loading procedure is called by AD4Paser to load all
		/// the params for older version, and must reconstruct all inherited parameters from this version.
		/// The _Version7 import procedure has the take into as much as possible params form V4-V6 but does not have
		/// to load them unless it's essential.
		/// </summary>
		void Import_FromParameters_Version7(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		/// <summary>
		/// This function must be the double counterpart of the Import_FromParameters_Version7 method.
		/// In other words ONLY missing params from the import method should be exported here.
		/// </summary>
		void Export_ToParameters_Version7(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
        );

		/// <summary>
		/// The integer count is returned by value.
		/// </summary>
		int RequiredParamterSpace(
		);

		void Import_FromParameters_Version3(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3(
			[MarshalAs(UnmanagedType.Interface), In] IParameterList argParameters
		);

        [return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation(
			[MarshalAs(UnmanagedType.I1)] bool argAplyExtendData
		);

		void RevertPadTransformation(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom(
		);

		TObjectId GetState_ObjectIdUseOwner(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner(
		);

		int MaskExpansion(
			TV7_LayerWrapper argMaskLayer
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(
			TV7_LayerWrapper argMaskLayer
		);


		/// <summary>
		/// This method multiplies the Component rotation angle by a factor of the rotation step.
		/// For example will set a rotation angle of 270.2121255 to the closest rotation step, and will set to 270 (for step=90)
		/// </summary>
		void NormalizeComponentRotation();

		/// <summary>
		/// Removes this primitive and all its children from the graphical view
		/// </summary>
		void RemoveFromGraphicalView();

		/// <summary>
		/// This function checks whether there is user(client deliberately) defined paste mask expanssion.
		/// By user defined expansion is meant the expansion must not be a board pass.
		/// Note that pad layer kind is not taken into account.
		/// Note that if returned true, it means that there is SPECIFIED paste! NOT passed!
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();

		/// <summary>
		/// This function checks whether there is user(client deliberately) defined solder mask expanssion.
		/// By user defined expansion is meant the expansion must not be a board pass.
		/// Note that pad layer kind is not taken into account.
		/// Note that if returned true, it means that there is SPECIFIED paste! NOT passed!
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();

		/// <summary>This is a helper method for the AutoRoute method.
		/// It checks to see if 'this' is touching any primitives - making one big
		/// bounding rectangle test to filter out possible candidates.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs(
			[MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation
			argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
			[In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks
		);

		void GetTouchedPadVia(
			[MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
			TV7_LayerWrapper argLayer		
		);

		void SetState_Board(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation
			argBoard
		);

		int GetState_Calculated_RoutingMinWidth();

		TNetTopology GetState_Calculated_Topology();

		int GetState_Calculated_RoutingViaWidth();

		int GetState_Calculated_ReliefConductorWidth();

		/// <summary>
		/// Returns number of plane relief entries.
		/// </summary>
		int GetState_Calculated_ReliefEntries();

		/// <summary>
		/// Returns plane relief air gap.
		/// </summary>
		int GetState_Calculated_ReliefAirGap();

		/// <summary>
		/// Returns paste mask expansion in max possible manner(for client defined paste expansion)
		/// </summary>
		int GetState_Calculated_PasteMaskExpansion();

		/// <summary>
		/// Returns paste mask enabled in max possible manner(for client defined paste expansion)
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();

		/// <summary>
		/// Returns solder mask expansion in max possible manner(for client defined paste expansion)
		/// </summary>
		int GetState_Calculated_SolderMaskExpansion();

		/// <summary>
		/// Returns power plane clearance in max possible manner(for client defined paste expansion)
		/// </summary>
		int GetState_Calculated_PowerPlaneClearance();

		/// <summary>
		/// Returns power plane relief expansion.
		/// </summary>
		int GetState_Calculated_PowerPlaneReliefExpansion();

		/// <summary>
		/// Returns power plane style calculated from all rules.
		/// </summary>
		TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// <summary>
		/// This function evaluates mask expansion from the specified percentage of mask clearance. For via - the optimal value
		/// will be evaluated, the routing via width and via padstack will be considered
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(
			TV7_LayerWrapper argLayer,
			double argMaskPercentage
		);

		/// <summary>
		/// This function evaluates mask percentage from the specified absolute value of mask clearance. For via - the same
		/// via size on every layer is assumed.
		/// </summary>
		double GetState_MaskPercentageFromExpansionOnLayer(
			TV7_LayerWrapper argLayer,
			int argMaskExpansion
		);

		/// <summary>
		/// This bit is used in every operation during advances features. AD's code does not use it during editing or dragging
		/// operations any more, so SW is quite free try to utilize it to own needs when our code is running.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		/// <summary>
		/// This bit is used in every operation during advances features. AD's code does not use it during editing or dragging
		/// operations any more, so SW is quite free try to utilize it to own needs when our code is running.
		/// </summary>
		void SetProperty_Selected(
			[MarshalAs(UnmanagedType.I1)] bool argB
		);

		void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)] bool argB
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed(
		);

		void SetPrimUsed(
            	[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError(
		);

		void SetRealTimeDRCError(
			[MarshalAs(UnmanagedType.I1)] bool argB
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();

		void SetMiscFlag1(
            	[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2(
		);

		void SetMiscFlag2(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3(
		);

		void SetMiscFlag3(
            	[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw(
		);

		void SetEnableDraw(
			[MarshalAs(UnmanagedType.I1)] bool argB
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable(
		);

		void SetMoveable(
            [MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted(
		);

		void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argB
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop(
		);

		void SetTearDrop(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting(
		);

		void SetIsTenting(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top(
		);

		void SetIsTenting_Top(
			[MarshalAs(UnmanagedType.I1)] bool argB
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom(
		);

		void SetIsTenting_Bottom(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top(
		);

		void SetIsPasteEnabled_Top(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom(
		);

		void SetIsPasteEnabled_Bottom(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top(
		);

		void SetIsTestPoint_Top(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom(
		);

		void SetIsTestPoint_Bottom(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top(
		);

		void SetIsAssyTestPoint_Top(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom(
		);

		void SetIsAssyTestPoint_Bottom(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout(
		);

		void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit(
		);

		void SetAllowGlobalEdit(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline(
		);

		void SetPolygonOutline(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked(
		);

		void SetTempLocked(
            	[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard(
		);

		void SetInBoard(
            [MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon(
		);

		void SetInPolygon(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent(
		);

		void SetInComponent(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet(
		);

		void SetInNet(
            [MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate(
		);

		void SetInCoordinate(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension(
		);

		void SetInDimension(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();

		void SetInPolygonUnshelving(
			[MarshalAs(UnmanagedType.I1)] bool argB
	    );

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();

		/// <summary>
		/// The version enum is passed as its underlying integer value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

		UInt32 GetHighLightColor();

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
		/// There are eight arguments in a fixed order: a one-byte bool, a uint colour, a float
		/// opacity, two ints, and three floats. Swapping two floats would still compile and
		/// marshal, but the values would land in the wrong parameters.
		/// </summary>
		void SetState_Preview(
			[MarshalAs(UnmanagedType.I1)] bool argEnable,
			uint argColor,
			float argOpacity,
			int argZ,
			int argHeight,
			float argSX,
			float argSY,
			float argSZ
		);

		void GatherConnectedNets(
			[MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList 
		);

		void SwapAssemblyTestPoint(
		);

		void SwapFabricationTestPoint(
		);

		void SwapTenting(
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPrimitive
		);

		/// <summary>
		/// Iterface to provide ancestors IsEqualTo determination method to decidewhether to show the "Properties"
		/// item on the object's right-click context menu
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();


		/// <summary>
		/// Returns forbidden layers for every primitive.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();


		/// <summary>
		/// Returns default layer of the primitive when it's placed on the board.
		/// </summary>
		TV7_LayerWrapper DefaultLayerForPlacement();


		/// <summary>
		/// This method replaces the mechanical layer if it is found on this primitive in appropriate layer kind
		/// by the corresponding layer from the passed layer kind map.
		/// Returns false if no replacement was made.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind(
			[MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argBoard
		);


		/// <summary>
		/// This method replaces the mechanical layer if it is found on this primitive in corresponding layer kind
		/// by the corresponding layer from the passed other layer kind map.
		/// Returns false if no replacement was made.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap(
			[MarshalAs(UnmanagedType.Interface), In] IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argBoard
		);


		/// <summary>
		/// Replaces the old layer to the new layer assigned from the specified layers map for mechanical layers.
		/// Layers for primitives on copper and silk layers must be already adjusted with the layer stack.     
		/// </summary>
		void TryReplaceLayerByLayer(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] ILayersMap argLayerMap
		);


		void SwitchOnManualExpansionMode(
			TV7_LayerWrapper argLayer
		);


		/// <summary>
		/// Returns geometric primitive (can return NULL), just a kind-cast like thing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();


		/// <summary>
		/// This method checks whether the primitive is placed in the keepout region,
		/// which forbids everything
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(
			TKeepoutRestrictionsSet argKeepoutRestrictionsSet
		);

		/// <summary>
		/// This method is used to apply specific properties between the source and destination pad for a pcblib
		/// that will be applied when the user overrides the pcblib within the pcb.  This allows pad data to be maintained
		/// during a repour or similar circumstance (for pads on the board primarily).
		/// </summary>
		void ApplyPadSpecificProperties(
			[MarshalAs(UnmanagedType.Interface), In] IPrimitiveImplementation argPad
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();


		/// <summary>
		/// This method checks whether this primitive is on the special wayback layer designated for "Non-Gatherables".
		/// If not then it sets the KeepOut flag for the primitive.
		/// </summary>
		void SetKeepoutIfPrimOnKeepOutLayer();


		[return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();

		/// <summary>
		/// returns true if the Primitive has defined a 3D Visualization, false otherwise
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsData3DDefined();

		/// <summary>
		/// This method set m_vSharedUnion to NULL essentialy forcing the reconstruction of the shared union object if needed.
		/// </summary>
		void NewSharedUnion();

		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion(
		);

		/// <summary>
		/// It is for objects that can merge with others into the union - this method processes them
		/// like padstacks.
		/// </summary>
		void ExpandPrimitive(
			[MarshalAs(UnmanagedType.Interface), In] IProcPrimitive argProc
		);

		void HandleBeforeClear(
		);

		void HandleClear(
		);

		/// <summary>
		/// Return expression based on query grammar, suitable to be evaluated and processed by TQuerySelectionExpression
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();

		/// <summary>
		/// Return expression based on query grammar, suitable to be evaluated and processed by TQuerySelectionExpression
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();

		void SetProperty_Scope1Expression(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		void SetProperty_Scope2Expression(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

		void SetProperty_RSRule(
			[MarshalAs(UnmanagedType.Interface), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue
		);

		/// <summary>
		/// The priority is an unsigned 16-bit value, the same width as the value Priority returns.
		/// </summary>
		UInt16 GetProperty_TmpPriority();

		void SetProperty_TmpPriority(
			[In] UInt16 argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();

		void SetProperty_DRCEnabled(
			[MarshalAs(UnmanagedType.I1), In] bool argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_RestoringPushedState(
		);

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

		void SetProperty_Comment(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		void SetProperty_DefinedByLogicalDocument(
			[MarshalAs(UnmanagedType.I1), In]  bool argValue
		);

		void SetProperty_IsAdvanced(
			[MarshalAs(UnmanagedType.I1), In]  bool argValue
		);

		void SetProperty_LayerKind(
			[In]  TRuleLayerKind argValue
		);

		void SetProperty_Name(
			[MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		void SetProperty_PassedCount(
			[In]  int argValue
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();

		void SetState_Data(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();

		void SetProperty_RuleEnabled(
			[MarshalAs(UnmanagedType.I1), In]  bool argValue
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();

		void SetProperty_CustomRuleSetId(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();

		void SetProperty_CustomRuleSetName_ImportExport(
			 [MarshalAs(UnmanagedType.BStr)]  [In] string argValue
		);

		/// <summary>
		/// The source rule is taken through the base IRuleImplementation interface, not this one.
		/// </summary>
		void Initialize(
			[MarshalAs(UnmanagedType.Interface), In]  Rule_Abstract_intf.IRuleImplementation argSourceRule
		);

		/// <summary>
		/// The scope-kind enum is passed as its underlying integer value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(
			TScopeKind argScopeKind
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(
			TScopeKind argScopeKind
		);

		TUnit GetDisplayUnit();

		UInt16 Priority();

		/// <summary>
		/// The rule set is passed by reference, so the callee can write into the caller's variable.
		/// </summary>
		void BeginChange(
			ref TRuleSet argSavedOnlineDRCSet
		);

		/// <summary>
		/// The [In] ref form passes the caller's struct by address but does not copy callee changes
		/// back. The value saved by BeginChange is only read here.
		/// </summary>
		void EndChange(
			[In] ref TRuleSet argSavedOnlineDRCSet
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();

		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP
		);

		int GetState_CollisionExpansion();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		/// <summary>
		/// Returns verbal description of query primitive scopes 1 and 2
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();

		/// <summary>
		/// Returns verbal description of query primitive scopes 1 and 2
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString(
			[MarshalAs(UnmanagedType.Interface), In]  GenericViolation_intf.IViolationImplementation argV
		);

		/// <summary>
		/// This one takes RT_PCB.IPCB_Primitive arguments, unlike the numbered grid-entry methods,
		/// which take IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(
			int argi,
			[MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IPCB_Primitive argP1,
			[MarshalAs(UnmanagedType.Interface), In]  RT_PCB.IPCB_Primitive argP2
		);

		/// <summary>
		/// This is a separate slot from Import_FromUser_Execute. It adds a one-byte force-dialog
		/// flag.
		/// </summary>
		TChangeScope Import_FromUser_Execute_IRuleImplementation(
			[MarshalAs(UnmanagedType.Interface), In]  object argGraphicalInterface,
			[MarshalAs(UnmanagedType.I1)]  bool argForceDialog
		);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP
		);

		/// <summary>
		/// Returns a container interface, which the caller receives as a COM reference and releases
		/// when done.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		void ResetCache();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();

		TNetScope GetProperty_NetScope();

		void SetProperty_NetScope(
			TNetScope argValue
		);

		TRuleKind GetProperty_RuleKind();

		void SetProperty_RuleKind(
			TRuleKind argValue
		);

		/// <summary>
		/// This method fills RT_Parameter list with the paramters, which define highlighed primitives, which caused special markers in the graphical view.
		/// </summary>
		void FillHighlightParameters(
			[MarshalAs(UnmanagedType.Interface), In]  IParameterList argParameters,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		/// <summary>
		/// This method checks whether the primitive of the specific type is not overridden by various
		/// scopes for the specific rule type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argPrimitive
		);

		void ResetScope1Evaluator(
		);

		void ResetScope2Evaluator(
		);

		void UpdateScope1Evaluator(
			int argPostIndex
		);

		void UpdateScope2Evaluator(
			int argPostIndex
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value(
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP1,
			[MarshalAs(UnmanagedType.Interface), In]  IPrimitiveImplementation argP2
		);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();

		/// <summary>
		/// The wire-bond settings are plain 32-bit ints in the same integer coordinate units as the
		/// location and bounding-rectangle calls. Values are passed by value and are not
		/// range-checked by the marshaller.
		/// </summary>
		int GetState_WireToWireGap();

		void SetState_WireToWireGap(
			int argValue
		);

		/// <summary>
		/// The minimum length has its own slot. Nothing in this contract ties it to MaxWireLength,
		/// so any ordering between the two is up to the implementation.
		/// </summary>
		int GetState_MinWireLength();

		void SetState_MinWireLength(
			int argValue
		);

		int GetState_MaxWireLength();

		void SetState_MaxWireLength(
			int argValue
		);

		int GetState_BondFingerSpace();

		void SetState_BondFingerSpace(
			int argValue
		);

		int GetState_BondFingerMargin();

		void SetState_BondFingerMargin(
			int argValue
		);

		/// <summary>
		/// The angle is the only floating-point wire-bond setting. It is a 64-bit double, like the
		/// rotation angles above.
		/// </summary>
		double GetState_Angle();

		void SetState_Angle(
			double argValue
		);

		/// <summary>
		/// The alignment flag is a one-byte bool, like every bool in this contract.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BondFingerToWireAlignment();

		void SetState_BondFingerToWireAlignment(
			[MarshalAs(UnmanagedType.I1)] bool argValue
		);
    }
}
