/*
 * Declares the COM contract for a broken split-plane violation object. Through one interface
 * pointer it is at once a custom-drawn violation, a primitive and a contained object, so geometry,
 * state, persistence, selection and violation members are all reached through it. Nothing here
 * runs: each member is an abstract slot filled by an implementer, and callers on either side of
 * COM see only these signatures. Because the interface derives from IUnknown, the CLR numbers its
 * slots from the members declared here, in textual order, after QueryInterface, AddRef and
 * Release. Marshaling attributes fix each native shape: one-byte booleans, BSTR strings, interface
 * pointers for objects, and rectangles returned through four ref integers.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using ContainedObject_intf;
using RT_ParameterList;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using Datalib0_intf;
using GenericViolation_intf;
using BaseImplementation_intf;
using Coordinates_intf;
using HighlightManager_intf;
using AbstractContainer_intf;
using AbstractViolation_intf;
using BaseCustomDrawViolation_intf;

namespace BrokenSplitPlaneViolation_intf
{
	/// <summary>
	/// ComVisible(true) exposes the interface to COM even where the assembly default hides types.
	/// The Guid attribute fixes its IID, the value QueryInterface must be asked for. Native code
	/// built against this IID assumes the exact slot order below. Inserting, removing or reordering
	/// any member, or changing a signature, therefore needs a new IID or a matching rebuild of
	/// every caller. InterfaceIsIUnknown also means there is no IDispatch support, so late-bound
	/// clients that call members by name cannot use this interface.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.Guid("75C8C8A2-68AF-57E3-8D35-7A2C6647BB6E")]
	public interface IBrokenSplitPlaneViolationImplementation:
			BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation,
			GenericViolation_intf.IViolationImplementation,
			AbstractViolation_intf.IAbstractViolationImplementation,
			Datalib0_intf.IPrimitiveImplementation,
			ContainedObject_intf.IContainedObjectImplementation,
			BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// Returns a raw address rather than a managed reference. The CLR neither tracks nor frees
		/// what it points to, so its lifetime is whatever the implementer and the matching setter
		/// arrange. The type does not rule out a zero IntPtr.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();
		
		void SetNativeWrapper(System.IntPtr argValue);
		
		/// <summary>
		/// UnmanagedType.Interface sends the object as a COM interface pointer. By COM convention,
		/// a native caller receiving it holds a reference it must Release.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
		
		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
		
		/// <summary>
		/// Without MarshalAs(I1), a C# bool would cross as a four-byte Win32 BOOL. I1 makes it a
		/// single byte, so the native side of this slot, and of each other I1-marked bool in the
		/// interface, must use a one-byte boolean or the value is read at the wrong width.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		
		[return: MarshalAs(UnmanagedType.Interface)]	ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		
		/// <summary>
		/// Like the wrapper pointer, the quad-tree node is carried as an untyped IntPtr. It is
		/// blittable and passes unchanged, with no type check, so the getter and setter only move
		/// the address across.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
		
		/// <summary>
		/// Replicate returns the copy typed as the contained-object interface.
		/// Replicate_IPrimitiveImplementation further down takes the same copy mode but returns the
		/// primitive interface. C# rejects two methods that differ only in return type, so the
		/// second needs its own name, and each is a separate COM slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]	ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
		
		/// <summary>
		/// [In] applies to the interface pointer, not to the object. The callee cannot hand back a
		/// different target, but it can change the state of the object argP refers to.
		/// </summary>
		void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);
		
		void PushSelfOnly();
		
		void PushState(TCopyMode argCopyMode);
		
		void PopState();
		
		void ClearLastState();
		
		/// <summary>
		/// The four corners come back through ref Int32 arguments rather than a returned struct. C#
		/// requires each variable to be definitely assigned before the call, and any corner the
		/// implementer does not write keeps the caller's value. Initializing them to a known value
		/// therefore makes an unwritten corner detectable.
		/// </summary>
		void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		
		TCoordRectWrapper Get_BoundingRectangle();
		
		/// <summary>
		/// These two overloads share a name but occupy separate consecutive slots. COM has no
		/// overloading, so native callers tell them apart only by position. Tools that export a
		/// type library give the second one a distinct generated name.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		/// <summary>
		/// System.Guid crosses by value as the 16-byte GUID structure, so both sides see the same
		/// bit layout without conversion.
		/// </summary>
		System.Guid GetGuid();
		
		void SetGuid([In] System.Guid argGuid);
		
		/// <summary>
		/// The three mask setters take different widths: the first and third take 16 bits, the
		/// second 8. A C# caller holding an int must cast explicitly, and in an unchecked context
		/// the cast keeps only the low bits. For example, a mask of 0x1FF passed to the byte setter
		/// arrives as 0xFF.
		/// </summary>
		void SetBitField1(System.UInt16 argMask);
		
		void SetBitField2(System.Byte argMask);
		
		void SetBitField3(System.UInt16 argMask);
		
		/// <summary>
		/// The memory index is a plain signed Int32 with no range in the declaration. Which indexes
		/// are meaningful, and what a negative one does, is left to the implementer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);

		void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd1();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);

		void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_WasInBoard();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InBackground();

		void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
		
		/// <summary>
		/// The getters mirror the setter widths, UInt16, Byte and UInt16, so a value read here and
		/// written back through the matching setter keeps its size without a cast.
		/// </summary>
		System.UInt16 GetBitField1();
		
		System.Byte GetState_BitField2();
		
		System.UInt16 GetState_BitField3();
		
		System.Int32 GetState_IndexForSave();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_InDRCCheck();
		
		System.UInt32 GetState_LocalUniqueID();
		
		System.UInt16 GetState_vIndex();
		
		System.UInt16 GetState_vTag();

		void SetState_IndexForSave([In] System.Int32 argValue);

		void SetState_vIndex([In] System.UInt16 argValue);

		void SetState_vTag([In] System.UInt16 argValue);

		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		/// <summary>
		/// Each Direct accessor has exactly the same signature as its plain counterpart below.
		/// Calling one in place of the other compiles silently, and how they differ is decided
		/// entirely by the implementer.
		/// </summary>
		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		
		System.Int32 GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
		
		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		
		System.Int32 GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		
		System.Int32 GetState_PasteMaskExpansion();
		
		System.Int32 GetState_PasteMaskManualExpansion();
		
		TMaskExpansionMode GetState_PasteMaskExpansionMode();
		
		System.Int32 GetState_SolderMaskExpansion();
		
		System.Int32 GetState_SolderMaskManualExpansion();
		
		TMaskExpansionMode GetState_SolderMaskExpansionMode();

		void SetState_PasteMaskExpansion(System.Int32 argValue);

		void SetState_PasteMaskManualExpansion(System.Int32 argValue);

		void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

		void SetState_SolderMaskExpansion(System.Int32 argValue);

		void SetState_SolderMaskManualExpansion(System.Int32 argValue);

		void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
		
		/// <summary>
		/// The seven Enabled getters, like the seven setters after them, share one shape: a
		/// one-byte bool and nothing else that differs. The compiler cannot catch a call to the
		/// wrong variant.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_Direct();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vNet();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();

		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DynamicDraw();

		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		/// <summary>
		/// Strings cross as BSTRs, which the marshaler allocates and frees with the COM string
		/// allocator. A null C# string becomes a null BSTR, which COM convention treats as equal to
		/// an empty string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] System.String GetProperty_UniqueID();

		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		System.Double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] System.Double argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		RT_PCB.TObjectId GetInstance_ObjectID();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetIsModified();
		
		System.UInt32 GetDRCErrorColor();
		
		RT_PCB.TDRCState GetDRCState();
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskEnabled();

		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();

		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();

		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		System.Double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] System.Double argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		System.Double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] System.Double argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		System.Byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(System.Byte argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		System.IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(System.IntPtr argValue);
		
		System.UInt32 GetOperState_PreviewColor();

		void SetOperState_PreviewColor(System.UInt32 argValue);
		
		System.Single GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(System.Single argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		System.IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(System.IntPtr argValue);
		
		System.Int32 GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(System.Int32 argValue);
		
		/// <summary>
		/// Deletion, touch and creation timestamps are unsigned 32-bit values. A native implementer
		/// must declare them unsigned too: read as signed, a value at or above 2,147,483,648 would
		/// turn negative.
		/// </summary>
		System.UInt32 GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(System.UInt32 argValue);
		
		System.UInt32 GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(System.UInt32 argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		/// <summary>
		/// Slot order matters here. The 3D-data getter sits between the three link getters and
		/// their setters. Moving it, or regrouping the getters with their setters, would shift
		/// every later slot and break callers built against the current layout.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]	AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
		
		System.Int32 GetOperState_UnionIndex();

		void SetOperState_UnionIndex(System.Int32 argValue);
		
		System.UInt32 GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(System.UInt32 argValue);
		
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		
		[return: MarshalAs(UnmanagedType.I1)] bool Get_KeepoutEnabled();
		
		void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		
		/// <summary>
		/// ExpressionResults_Get yields two booleans: a one-byte return value and a one-byte out
		/// argument. A managed implementer must assign the out value on every path before
		/// returning. A native implementer is held only to the slot shape.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Clear();
		
		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		/// <summary>
		/// EndModify and CheckEndModify take their event data as a bare IntPtr, passed through
		/// without marshaling. What it points to, whether it may be zero, and who owns it are
		/// settled between caller and implementer, not by this declaration.
		/// </summary>
		void EndModify([In] System.IntPtr argEventData);

		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		RT_PCB.TCoordPointWrapper GetState_Location();

		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		[return: MarshalAs(UnmanagedType.I1)] bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Unlike the other bounding-rectangle slots, this per-layer variant returns a bool
		/// alongside the four ref corners, so callers have a result to test. The signature does not
		/// say whether the corners are written when the result is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ObjectIDString();

		/// <summary>
		/// argGraphicalInterface is typed only as object, so the compiler checks nothing about it.
		/// The implementer has to cast or query for the interface it needs, and an argument lacking
		/// that interface shows up only at run time.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);

		void Import_FromUser_PostProcess();

		[return: MarshalAs(UnmanagedType.I1)] bool IsHidden();

		[return: MarshalAs(UnmanagedType.I1)] bool IsFreePrimitive();

		void RepositionInSpatialTree();

		[return: MarshalAs(UnmanagedType.I1)] bool SetState_XSizeYSize();

		void SetState_LayersUsed();

		[return: MarshalAs(UnmanagedType.I1)] bool IsRedundent();

		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration();

		void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The coordinates collection is passed by ref as an interface pointer. The implementer may
		/// fill the collection the caller supplied or hand back a different one, so callers must
		/// read the variable after the call rather than a copy taken before it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)] bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

		[return: MarshalAs(UnmanagedType.I1)] bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

		void HighLight();

		void ConnectivelyInValidate();

		void HideNetConnects();

		void ShowNetConnects();

		void HideNetJumpers();

		void ShowNetJumpers();

		[return: MarshalAs(UnmanagedType.I1)] bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)] bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Moves and rotations take int coordinates, while rotation angles are doubles. Because
		/// each coordinate pair is two ints, swapping x and y at a call site compiles without
		/// warning.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_SwapLayerPairs();

		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

		[return: MarshalAs(UnmanagedType.I1)] bool GetState_DragTest(int argPntX, int argPntY);

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Identifier();

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DescriptorString();

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DetailString();

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Handle();

		[return: MarshalAs(UnmanagedType.I1)] bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

		void ResetIndex();

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ShortDescriptorString();

		/// <summary>
		/// Import and export come in unversioned, 3, 4, 6 and 7 forms, plus a custom pad shape
		/// pair. The version 3 export is the only export here that returns a bool, so it alone
		/// gives the caller a result to check.
		/// </summary>
		void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)] bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// ApplyPadTransformation returns a primitive interface pointer, while
		/// RevertPadTransformation takes no argument. Any link between the returned object and a
		/// later revert must therefore live in implementer state, not be passed by the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

		void RevertPadTransformation();

		[return: MarshalAs(UnmanagedType.I1)] bool IsRoom();

		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		[return: MarshalAs(UnmanagedType.I1)] bool GetState_LockedUseOwner();

		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		[return: MarshalAs(UnmanagedType.I1)] bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		void NormalizeComponentRotation();

		void RemoveFromGraphicalView();

		[return: MarshalAs(UnmanagedType.I1)] bool HasPasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)] bool HasSolderMaskExpansion();

		/// <summary>
		/// The container is marked [In], but that covers only the pointer. The implementer can
		/// still add primitives to the container object, so the caller's container may hold new
		/// entries after the call. GetTouchedPadVia and GatherConnectedNets pass their containers
		/// the same way.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);

		void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		int GetState_Calculated_RoutingMinWidth();

		RT_PCB.TNetTopology GetState_Calculated_Topology();

		int GetState_Calculated_RoutingViaWidth();

		int GetState_Calculated_ReliefConductorWidth();

		int GetState_Calculated_ReliefEntries();

		int GetState_Calculated_ReliefAirGap();

		int GetState_Calculated_PasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();

		int GetState_Calculated_SolderMaskExpansion();

		int GetState_Calculated_PowerPlaneClearance();

		int GetState_Calculated_PowerPlaneReliefExpansion();

		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool DisplayOnHiddenLayers();

		[return: MarshalAs(UnmanagedType.I1)] bool PrimUsed();

		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool DRCError();

		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag1();

		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag2();

		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag3();

		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool EnableDraw();

		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool Moveable();

		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool GetUserRouted();

		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool TearDrop();

		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting();

		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Top();

		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Bottom();

		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Top();

		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Bottom();

		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Top();

		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Bottom();

		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Top();

		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();

		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsGroup();

		[return: MarshalAs(UnmanagedType.I1)] bool IsKeepout();

		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsSmartUnion();

		[return: MarshalAs(UnmanagedType.I1)] bool AllowGlobalEdit();

		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool PolygonOutline();

		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool TempLocked();

		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InBoard();

		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InPolygon();

		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InComponent();

		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InNet();

		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InCoordinate();

		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InDimension();

		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool InPolygonUnshelving();

		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)] bool IsElectricalPrim();

		[return: MarshalAs(UnmanagedType.I1)] bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		System.UInt32 GetHighLightColor();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		int GetBoardOriginX();

		int GetBoardOriginY();

		[return: MarshalAs(UnmanagedType.I1)] bool DrawUsingViolationColor();

		[return: MarshalAs(UnmanagedType.I1)] bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// Preview settings go in one call of eight positional arguments: the color as uint, the
		/// opacity and three scale factors as float, and Z and height as int. Passing a float where
		/// an int is expected fails to compile, but an int converts silently to float. An int
		/// written in a scale position therefore compiles, and so does swapping argZ with
		/// argHeight.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		[return: MarshalAs(UnmanagedType.I1)] bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)] bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// The two kind-based replacements take the layer map first and the board last, and return
		/// a bool. TryReplaceLayerByLayer takes the board first and a different map type second,
		/// and returns nothing. Argument order cannot be copied between them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

		void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAs(UnmanagedType.I1)] bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);

		[return: MarshalAs(UnmanagedType.I1)] bool IsSplitPlaneRegion();

		void SetKeepoutIfPrimOnKeepOutLayer();

		[return: MarshalAs(UnmanagedType.BStr)] string HelpObjectIDStrings();

		[return: MarshalAs(UnmanagedType.I1)] bool IsData3DDefined();

		void NewSharedUnion();

		[return: MarshalAs(UnmanagedType.I1)] bool NeedsToProcessSharedUnion();

		void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetRule();

		void SetRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule);

		RT_PCB.TRuleKind GetRuleKind();

		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();

		void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		void DoCrossProbe();

		[return: MarshalAs(UnmanagedType.I1)] bool IsCustomDrawViolation();

		void Highlight_IAbstractViolationImplementation([MarshalAs(UnmanagedType.Interface), In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1), In] bool argMasking);

		void MakeViolationLayerCurrent();

		/// <summary>
		/// The rule set is passed by ref with [In], so the caller supplies a variable rather than a
		/// value. If TRuleSet is not blittable, the marshaler copies it inward only, and changes
		/// made by a native callee would not reach the caller.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

		[return: MarshalAs(UnmanagedType.I1)] bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

		void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void UnlinkPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void LinkToPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The generic violation initializer takes a rule and two primitives. The split-plane
		/// initializer near the end takes a rule, one primitive and a group. They are separate
		/// named slots, so calling one reaches the other only if the implementer forwards it.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

		void SetPrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);

		void SetPrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);

		/// <summary>
		/// Custom rect and bounding rect are separate get/set pairs of TCoordRectWrapper values,
		/// apart from the ref-int bounding rectangle slots above. Nothing in the declarations ties
		/// them together.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();

		[return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

		void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)] bool GetIsWaiveable();

		[return: MarshalAs(UnmanagedType.I1)] bool GetIsWaived();

		uint GetViolationColor();

		[return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

		void SetWaivedInfo([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_WaivedViolationInfo argInfo);

		void SetState_Description([MarshalAs(UnmanagedType.BStr), In] string argValue);

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Description();

		/// <summary>
		/// These two sub-polygon indexes are separate from the single operational SubPolyIndex
		/// declared earlier. All three are signed Int32 values with no range given by the
		/// declaration.
		/// </summary>
		int GetSubPolyIndex1();

		int GetSubPolyIndex2();

		void SetSubPolyIndex1(int argValue);

		void SetSubPolyIndex2(int argValue);

		void Init_IViolationImplementation();

		void UpdateDisplayForAssociatedPrimitives();

		void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

		[return: MarshalAs(UnmanagedType.I1)] bool IsViolationUnary();

		[return: MarshalAs(UnmanagedType.BStr)] string GetState_SpecificDetailsString();

		void DoHighlight();

		[return: MarshalAs(UnmanagedType.BStr)] string GetPrimitiveDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.BStr)] string GetPrimitiveKindDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void RemovePrimitiveFromViolation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

		[return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

		[return: MarshalAs(UnmanagedType.I1)] bool IsValid();

		/// <summary>
		/// The argument is typed as the base violation interface, so any violation can be passed,
		/// not only a split-plane one. How kinds are compared is up to the implementer.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsTheSameViolation([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argViolation);

		void ReplacePrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void ReplacePrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)] bool IsDirectlyConnectedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		RT_PCB.TCoordRectWrapper GetBoundingRect();

		void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// Unlike the generic initializer, this one takes a group as its third argument, of the
		/// same type as the ConnectedCopper property that follows. The signature alone does not
		/// show whether the group is stored there.
		/// </summary>
		void InitAfterCreation_IBrokenSplitPlaneViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argConnectedStripObject);

		/// <summary>
		/// ConnectedCopper is the group-typed property that closes the interface. Because slots are
		/// numbered in declaration order, members appended after this pair leave every existing
		/// slot number unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]	Datalib0_intf.IGroupImplementation GetProperty_ConnectedCopper();

		void SetProperty_ConnectedCopper([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
	}
}
