/*
 * Declares the COM-visible contract through which native and managed code call a routing neck-down
 * rule object. It covers native and managed wrapper handles, saving and restoring placed-object
 * state, primitive geometry, flags and layers, parameter import and export, and rule scope,
 * description and checking members. There is no code here, so the binary contract is the slot
 * order and the marshalling attributes. Booleans cross as one byte, strings as BSTR, objects as
 * interface pointers and opaque handles as IntPtr. Bounding rectangles come back through four ref
 * Int32 arguments.
 */
using System;
using System.Runtime.InteropServices;
using Rule_Abstract_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using RT_PCB;
using PCBDataModel.Interfaces.Primitive;
using AbstractContainer_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using RT_ParameterList;
using GenericViolation_intf;
using PCBRuleSystem.Interfaces.Rule;
using PCBDataModel.Interfaces.GeometricPrimitive;

namespace Rule_RoutingNeckDown_intf
{
    /// <summary>
    /// Because the interface derives only from IUnknown, callers bind early through the vtable and
    /// cannot call members by name through IDispatch. Each method's slot follows its place in this
    /// declaration, so inserting, removing or reordering a member shifts every later slot, and
    /// native callers built against the old layout then reach the wrong method.
    /// </summary>
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    [Guid("28674d36-ce31-507c-b94e-84d63e7d0904")]
    public interface IRoutingNeckDownRuleImplementation : IRuleImplementation
    {
        // Access to underlying Native wrapper
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The handle crosses as a raw native-sized value, so the runtime does no reference
        /// counting, pinning or lifetime tracking on it. Whatever the pointer refers to must be
        /// kept alive by its owner for as long as the stored value may be used.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// Without MarshalAs, an object return in COM interop is marshalled as a VARIANT;
        /// UnmanagedType.Interface makes it cross as a COM interface pointer instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] limits the argument to the call direction, so nothing about the object is copied
        /// back to the caller after the call.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        // TPlacedObject methods
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        // TLogicalObject
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();

        // TViewedObject
        IntPtr GetProperty_vQuadTreeNode();
        /// <summary>
        /// As with the wrapper handle, this IntPtr is opaque to the marshaller and is stored and
        /// returned unchanged, with no ownership taken by the runtime.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        // TReplicatableObject
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        // TPlacedObject
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState takes the same TCopyMode used by
        /// Replicate and CopyTo. The two are separate slots, and neither returns a value.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        /// <summary>
        /// PopState and ClearLastState take no arguments and return nothing, so any success or
        /// failure cannot be seen through this signature.
        /// </summary>
        void PopState();
        void ClearLastState();
        /// <summary>
        /// C# requires each ref argument to be definitely assigned before the call, so a caller
        /// initialises four locals, for example all to 0, and reads the low and high corners from
        /// them afterwards. The values are marshalled in both directions.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        // To access the state as a coordinate rectangle
        TCoordRectWrapper Get_BoundingRectangle();

        #region Component Wizard Generated Methods for: IRouting Neck Down Rule Implementation
		/// <summary>
		/// .NET COM interop does not place base-interface members in a derived interface's vtable,
		/// so every slot the native side expects, including those also declared on
		/// IRuleImplementation, has to be declared again here. COM has no overloading, so the two
		/// InitAfterCreation overloads occupy two separate slots, with the parameterless one first.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// A Guid is a 16-byte value type, so it is passed and returned by value. Changing the
		/// returned Guid does not affect the object unless SetGuid is called.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three masks have fixed widths of 16, 8 and 16 bits, matching the getters further
		/// down. A non-constant int must be cast to fit, and an unchecked cast truncates:
		/// (byte)0x1FF yields 0xFF, silently dropping the ninth bit.
		/// </summary>
		void SetBitField1(UInt16 argMask);
		void SetBitField2(byte argMask);
		void SetBitField3(UInt16 argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
		void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		/// <summary>
		/// Each getter returns the same width its setter accepts: UInt16 for fields 1 and 3, and
		/// byte for field 2.
		/// </summary>
		UInt16 GetBitField1();
		byte GetState_BitField2();
		UInt16 GetState_BitField3();
		Int32 GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// The local unique id is unsigned 32-bit. Comparing it with a signed int in C# promotes
		/// both to long, so values above Int32.MaxValue still compare correctly.
		/// </summary>
		UInt32 GetState_LocalUniqueID();
		UInt16 GetState_vIndex();
		UInt16 GetState_vTag();
		void SetState_IndexForSave([In] Int32 argValue);
		void SetState_vIndex([In] UInt16 argValue);
		void SetState_vTag([In] UInt16 argValue);
		void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct and non-Direct mask expansion families are separate slots with identical
		/// types, each with its own getter and setter for mode and manual expansion.
		/// </summary>
		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// The setters from SetState_PasteMaskExpansion onward carry no [In]. For by-value Int32
		/// and enum arguments, that already matches the default direction, so marshalling is the
		/// same as for the attributed setters above.
		/// </summary>
		Int32 GetState_PasteMaskExpansion();
		Int32 GetState_PasteMaskManualExpansion();
		TMaskExpansionMode GetState_PasteMaskExpansionMode();
		Int32 GetState_SolderMaskExpansion();
		Int32 GetState_SolderMaskManualExpansion();
		TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion(Int32 argValue);
		void SetState_PasteMaskManualExpansion(Int32 argValue);
		void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(Int32 argValue);
		void SetState_SolderMaskManualExpansion(Int32 argValue);
		void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
		/// <summary>
		/// Enabled has a general getter plus Direct and per-group variants for net, polygon,
		/// component, coordinate and dimension. Each is a separate slot with its own setter below.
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
		void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// A returned BSTR is copied into a managed string and released by the marshaller, and a
		/// null BSTR arrives as null. Callers therefore need to handle null as well as empty.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// PropagationDelay travels as an 8-byte Double in both directions, unlike the Single used
		/// for preview opacity.
		/// </summary>
		Double GetState_PropagationDelay();
		void SetState_PropagationDelay([In] Double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		/// <summary>
		/// The pad owner is returned as an interface pointer and may be replaced through
		/// SetState_PadOwner with any IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The object id comes back as a TObjectId value rather than an interface or string.
		/// GetState_ObjectIDString and HelpObjectIDStrings are separate slots that return BSTRs.
		/// </summary>
		TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The colour is a raw UInt32 with no colour type attached, and the same width is used for
		/// the highlight colour and the preview colour.
		/// </summary>
		UInt32 GetDRCErrorColor();
		TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The paste mask percentages are Doubles with no range enforced by the signature. Whether
		/// a percent or an absolute value applies is chosen by the separate UsePercent flags.
		/// </summary>
		Double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In] Double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		Double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In] Double argValue);
		/// <summary>
		/// The OperState members from here onward are plain getter and setter pairs. Reading one
		/// does not change the others through this interface's signatures.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// Like the wrapper and quad-tree handles, the connective node pointer is an opaque IntPtr
		/// that the runtime neither reference-counts nor frees.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(IntPtr argValue);
		UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(UInt32 argValue);
		/// <summary>
		/// Opacity is a 4-byte Single, so a Double value needs an explicit cast, which rounds to
		/// single precision. SetState_Preview's float opacity uses the same type.
		/// </summary>
		Single GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(Single argValue);
		/// <summary>
		/// The vPolygon, vComponent, vCoordinate, vDimension, vLibComponent and vNet members each
		/// exchange an IGroupImplementation pointer through their own slot pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		/// <summary>
		/// The FFPGAPin handle is another raw IntPtr with no ownership taken by the marshaller.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(IntPtr argValue);
		Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(Int32 argValue);
		/// <summary>
		/// These timestamps are UInt32. If differences are taken in unchecked arithmetic, they stay
		/// correct across one wrap: 5 minus 4294967290 gives 11.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(UInt32 argValue);
		/// <summary>
		/// The violations container is an IContainerImplementation pointer. ViolationCount, further
		/// down, returns a separate Int32.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// VNext, VPrev and VTail each return an interface pointer, and each has its own setter
		/// below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		/// <summary>
		/// UnionIndex is a signed Int32, while the creation timestamp that follows is unsigned like
		/// the deletion and touch timestamps.
		/// </summary>
		Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex(Int32 argValue);
		UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(UInt32 argValue);
		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// ExpressionResults_Set stores one boolean per Int32 index. ExpressionResults_Get returns
		/// one boolean and writes another through an out argument, and each crosses as a separate
		/// one-byte value.
		/// </summary>
		void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// BeginModify takes a push flag, CancelModify a pop flag, EndCancelModify both a finish
		/// flag and a pop flag, and EndModify only an opaque IntPtr of event data. Each Check
		/// variant mirrors one of these signatures in its own slot.
		/// </summary>
		void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void EndModify([In] IntPtr argEventData);
		void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// The event data pointer is passed through untouched, so its layout and lifetime are
		/// entirely the concern of the code on each side.
		/// </summary>
		void CheckEndModify([In] IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
		/// <summary>
		/// Location is exposed both as a TCoordPointWrapper and as separate x and y Int32 members,
		/// whose names keep the lowercase "Getstate_" and "Setstate_" spelling.
		/// </summary>
		TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		TCoordPointWrapper GetState_Location();
		Int32 Getstate_x();
		Int32 Getstate_y();
		void SetState_Location([In] TCoordPointWrapper argLocation);
		void Setstate_x(Int32 argx);
		void Setstate_y(Int32 argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
		Int32 ViolationCount();
		/// <summary>
		/// Each bounding rectangle variant follows the same four ref Int32 pattern as
		/// GetState_BoundingRectangle, so callers must assign the four locals before each call.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		/// <summary>
		/// The per-layer variant also returns a boolean alongside the four ref coordinates. Callers
		/// should check it rather than assume the rectangle values were meaningfully written.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute take the same interface-pointer argument and
		/// both return a TChangeScope. PreProcess and PostProcess take nothing and return nothing.
		/// </summary>
		TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		/// <summary>
		/// RepositionInSpatialTree, SetState_LayersUsed and the warehouse hooks return nothing, so
		/// their effect is seen only through other members' state.
		/// </summary>
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinates collection is passed by ref as an interface pointer, so the callee may
		/// replace the caller's reference, not only fill the existing collection.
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
		/// Each Closest* and AnchorIndexToCoord method returns a boolean and writes its result
		/// through ref Int32 arguments. The caller must pre-assign them and should read them only
		/// according to the returned flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// SetState_FromParameters and PrepareForParametricPlacement return a boolean, whereas the
		/// Import_FromParameters family returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// The move and rotate methods take Int32 coordinates, and the rotation angles are Doubles.
		/// </summary>
		void FreeRotate(Int32 argx, Int32 argy);
		void MoveByXY(Int32 argx, Int32 argy);
		void FastMoveByXY(Int32 argx, Int32 argy);
		void MoveToXY(Int32 argx, Int32 argy);
		void SetState_RotateBy(Double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror share the same Int32 axis and TMirrorOperation signature but
		/// are separate slots.
		/// </summary>
		void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
		void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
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
		/// Parameter import and export are split per format version into separate slots. Of all
		/// these, only Export_ToParameters_Version3 returns a boolean.
		/// </summary>
		void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// The method name is spelled RequiredParamterSpace and must stay that way, because the
		/// slot is matched by position and managed callers use the name as declared.
		/// </summary>
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation returns an IPrimitiveImplementation and takes a one-byte flag,
		/// while RevertPadTransformation takes no argument.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an int for one layer, while HasMaskExpansion answers a boolean for
		/// the same layer type.
		/// </summary>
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
		/// The touching-primitives container is passed in as an interface pointer, and the two
		/// flags select the last-state view and the treatment of vias. The boolean result is
		/// separate from what is placed in the container.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
		void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return values computed by the implementation. Most are Int32,
		/// with a topology enum, a boolean paste mask flag and a plane connect style enum among
		/// them.
		/// </summary>
		Int32 GetState_Calculated_RoutingMinWidth();
		TNetTopology GetState_Calculated_Topology();
		Int32 GetState_Calculated_RoutingViaWidth();
		Int32 GetState_Calculated_ReliefConductorWidth();
		Int32 GetState_Calculated_ReliefEntries();
		Int32 GetState_Calculated_ReliefAirGap();
		Int32 GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		Int32 GetState_Calculated_SolderMaskExpansion();
		Int32 GetState_Calculated_PowerPlaneClearance();
		Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These two methods convert between an Int32 expansion and a Double percentage on a given
		/// layer. A round trip can differ from the start value because the expansion is an integer.
		/// </summary>
		Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
		Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
		/// boolean argument.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		/// <summary>
		/// Flag accessors from here to InPolygonUnshelving follow a getter and Set pair pattern.
		/// IsGroup and IsSmartUnion have no setter in this interface.
		/// </summary>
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
		/// <summary>
		/// IsSaveable is evaluated against the TAdvPCBFileFormatVersion passed in, so the same
		/// object may answer differently for different versions.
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
		Int32 GetBoardOriginX();
		Int32 GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// float and Single are the same 4-byte type, so the opacity and the three scale factors
		/// all cross as single precision. Z and height are Int32.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// IsEqualTo and SameAs both compare against an IPrimitiveImplementation but occupy
		/// separate slots. Callers choose one explicitly.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerSet GetForbiddenLayers();
		TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// The two TryReplaceLayerByKind methods return a boolean result, while
		/// TryReplaceLayerByLayer returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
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
		/// ExpandPrimitive hands the object an IProcPrimitive callback interface.
		/// </summary>
		void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The two scope expressions are exchanged as BSTR strings, so a null value can arrive as
		/// null in managed code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_Scope2Expression([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCBDM_Rule GetProperty_RSRule();
		void SetProperty_RSRule([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Rule argValue);
		/// <summary>
		/// The temporary priority and Priority both use UInt16, so values above 65535 cannot be
		/// represented.
		/// </summary>
		UInt16 GetProperty_TmpPriority();
		void SetProperty_TmpPriority([In] UInt16 argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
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
		Int32 GetProperty_PassedCount();
		void SetProperty_Comment([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_DefinedByLogicalDocument([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_IsAdvanced([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		void SetProperty_LayerKind([In] TRuleLayerKind argValue);
		void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		void SetProperty_PassedCount([In] Int32 argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport([In][MarshalAs(UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// Initialize takes another IRuleImplementation as its source, so any object implementing
		/// the base rule interface can be passed.
		/// </summary>
		void Initialize([In][MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(TScopeKind argScopeKind);
		TUnit GetDisplayUnit();
		UInt16 Priority();
		/// <summary>
		/// BeginChange passes the rule set by ref in both directions. EndChange marks its ref as
		/// [In], declaring it as input only even though it is passed by reference.
		/// </summary>
		void BeginChange(ref TRuleSet argSavedOnlineDRCSet);
		void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		/// <summary>
		/// Scope1Includes and Scope2Includes test one primitive each, SubscopeMatches and
		/// CheckBinaryScope test a pair, and CheckUnaryScope tests one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		Int32 GetState_CollisionExpansion();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([In][MarshalAs(UnmanagedType.Interface)] IViolationImplementation argV);
		/// <summary>
		/// Unlike the numbered grid entry methods, GetGridEntryValue takes an Int32 index and
		/// IPCB_Primitive arguments rather than IPrimitiveImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(Int32 argi, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);
		/// <summary>
		/// This is a separate slot from Import_FromUser_Execute, taking the same interface argument
		/// plus a one-byte force flag and returning a TChangeScope.
		/// </summary>
		TChangeScope Import_FromUser_Execute_IRuleImplementation([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
		/// <summary>
		/// ActualCheck returns a container for a pair of primitives. The returned pointer is a COM
		/// reference that the runtime wraps for managed callers.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IContainerImplementation ActualCheck([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		void ResetCache();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		/// <summary>
		/// NetScope and RuleKind are passed as enum values by value in both their getters and
		/// setters.
		/// </summary>
		TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(TNetScope argValue);
		TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(TRuleKind argValue);
		void FillHighlightParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The evaluator reset methods take no arguments, while the update methods take an Int32
		/// post index for scope 1 and scope 2 separately.
		/// </summary>
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		void UpdateScope1Evaluator(Int32 argPostIndex);
		void UpdateScope2Evaluator(Int32 argPostIndex);

		/// <summary>
		/// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take the pair of
		/// primitives being reported on.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();
		/// <summary>
		/// The maximum length is returned as an IPCB_LayerToCoord interface pointer rather than a
		/// single value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		IPCB_LayerToCoord GetState_MaxLength();
		/// <summary>
		/// IsUniformLength returns a boolean and writes an Int32 through an out argument. The
		/// caller must supply a variable, but no value is sent in.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsUniformLength(out Int32 argValue);
		/// <summary>
		/// SetUniformMaxLength takes one Int32 length by value, matching the type written by
		/// IsUniformLength's out argument.
		/// </summary>
		void SetUniformMaxLength([In] Int32 argLength);
		#endregion // IRoutingNeckDownRuleImplementation.
    }
}
