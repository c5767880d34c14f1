using System;
using System.Runtime.InteropServices;
using Datalib0_intf;
using RT_PCB;
using RT_ParameterList;
using AbstractContainer_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using Netobj_intf;
using Padobj_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using ContainedObject_intf;
using BaseImplementation_intf;

#pragma warning disable CS0108

namespace Fromtobj_intf
{
	/// <summary>
	/// The Guid is the interface identifier COM uses in QueryInterface. InterfaceIsIUnknown means
	/// no IDispatch: callers bind by vtable position, never by name. Renaming a method therefore
	/// does not affect a native caller, but inserting, removing or reordering any member shifts
	/// every later slot. It also breaks any caller compiled against the old layout unless both
	/// sides change together.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("753a1a5d-3e5a-5b83-97fc-30cd3db1f2fc")]
	public interface IFromToImplementation : IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// An IntPtr crosses as a plain pointer-sized integer. The marshaler does no reference
		/// counting or lifetime tracking for it, so whoever stores the value through
		/// SetNativeWrapper must keep the pointed-to object alive for as long as the stored value
		/// is in use.
		/// </summary>
		new System.IntPtr GetOrCreateNativeWrapper();
		new void SetNativeWrapper(System.IntPtr argValue);
		/// <summary>
		/// UnmanagedType.Interface passes the object as a COM interface pointer rather than a
		/// VARIANT. A null reference crosses as a null pointer, and the interop layer handles
		/// AddRef and Release for the wrapper it creates.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new object GetOrCreateManagedWrapper();
		new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// By-value parameters are already in-only, so [In] would change nothing here. MarshalAs I1
		/// sends the flag as one byte, zero for false and nonzero for true, instead of the wider
		/// default COM boolean.
		/// </summary>
		new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The node crosses as a raw pointer with no marshaling, so the getter and setter only move
		/// an address. Nothing in this signature ties its lifetime to the primitive.
		/// </summary>
		new System.IntPtr GetProperty_vQuadTreeNode();
		new void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
		new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
		new void PushSelfOnly();
		new void PushState(TCopyMode argCopyMode);
		new void PopState();
		new void ClearLastState();
		/// <summary>
		/// The four coordinates are ref, so the caller supplies variables that the method may
		/// overwrite in place. Each is a 32-bit int, so the rectangle is limited to the Int32 range
		/// on both axes.
		/// </summary>
		new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new TCoordRectWrapper Get_BoundingRectangle();
		new void InitAfterCreation();
		/// <summary>
		/// COM has no overloading. This InitAfterCreation and the parameterless one above are two
		/// distinct slots told apart only by position, so their relative order must be preserved.
		/// </summary>
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetInstance_OwnerBoard();
		new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		new System.Guid GetGuid();
		new void SetGuid([In] System.Guid argGuid);
		/// <summary>
		/// Each bit-field setter takes a mask whose width matches its getter below: ushort for
		/// field 1, byte for field 2 and ushort for field 3. A mask for field 2 therefore cannot
		/// carry more than eight bits.
		/// </summary>
		new void SetBitField1(ushort argMask);
		new void SetBitField2(byte argMask);
		new void SetBitField3(ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_InSelectionMemory(int argMemoryIndex);
		new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_IsPreRoute();
		new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_DanglingEnd2();
		new void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ForceHollowDashedDraw();
		new void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_ForceHollowHatchedDraw();
		new void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_InBackground();
		new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IMechanicalLayerKindMap GetState_LayerKindMap();
		new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
		new ushort GetBitField1();
		new byte GetState_BitField2();
		new ushort GetState_BitField3();
		new int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_InDRCCheck();
		new uint GetState_LocalUniqueID();
		new ushort GetState_vIndex();
		new ushort GetState_vTag();
		new void SetState_IndexForSave([In] int argValue);
		new void SetState_vIndex([In] ushort argValue);
		new void SetState_vTag([In] ushort argValue);
		new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct mask accessors carry a mode and a manual Int32 amount for paste and solder
		/// masks. The non-Direct accessors further down carry the same kinds of values under
		/// separate slots, so the two groups are not interchangeable positions.
		/// </summary>
		new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		new int GetState_PasteMaskManualExpansionDirect();
		new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
		new int GetState_SolderMaskManualExpansionDirect();
		new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCBDM_Primitive GetProperty_DMPrimitive();
		new System.Int32 GetState_PasteMaskExpansion();
		new System.Int32 GetState_PasteMaskManualExpansion();
		new TMaskExpansionMode GetState_PasteMaskExpansionMode();
		new System.Int32 GetState_SolderMaskExpansion();
		new System.Int32 GetState_SolderMaskManualExpansion();
		new TMaskExpansionMode GetState_SolderMaskExpansionMode();
		new void SetState_PasteMaskExpansion(System.Int32 argValue);
		new void SetState_PasteMaskManualExpansion(System.Int32 argValue);
		new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
		new void SetState_SolderMaskExpansion(System.Int32 argValue);
		new void SetState_SolderMaskManualExpansion(System.Int32 argValue);
		new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
		/// <summary>
		/// Enabled has a general form, a Direct form and forms suffixed vNet, vPolygon, vComponent,
		/// vCoordinate and vDimension. Each form has its own getter here and matching setter below,
		/// seven pairs in all, each passing a single-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_Direct();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_vNet();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_vPolygon();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_vComponent();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_vCoordinate();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Enabled_vDimension();
		new void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_DynamicDraw();
		new void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetProperty_UniqueID();
		new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_DrawAsPreview();
		new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new double GetState_PropagationDelay();
		new void SetState_PropagationDelay([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetState_PadOwner();
		new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// TObjectId is returned by value through the method's slot. GetState_ObjectIdUseOwner
		/// further down returns the same type from a separate slot.
		/// </summary>
		new TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetQueuedForRedraw();
		new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		new TV7_LayerWrapper GetInstance_Layer();
		new void SetInstance_Layer(TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetIsModified();
		/// <summary>
		/// The color comes back as a 32-bit unsigned value with no channel layout stated in the
		/// signature. DRC state is returned separately as a TDRCState.
		/// </summary>
		new UInt32 GetDRCErrorColor();
		new TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskEnabled();
		new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskManualEnabled();
		new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskUsePercent();
		new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new double GetState_PasteMaskPercent();
		new void SetState_PasteMaskPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_PasteMaskManualUsePercent();
		new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		new double GetState_PasteMaskManualPercent();
		new void SetState_PasteMaskManualPercent([In] double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetOperState_IsModifying();
		new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The selection memory flags travel as one unsigned byte. This is separate from the
		/// per-index InSelectionMemory accessors above, which take an int index and a single-byte
		/// bool.
		/// </summary>
		new Byte GetOperState_SelectionMemoryFlags();
		new void SetOperState_SelectionMemoryFlags(Byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetOperState_BackConnectedPrim();
		new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// Like the quad-tree node, the connective node and the FFPGAPin value below are raw
		/// pointers. The interop layer neither validates nor retains what they point to.
		/// </summary>
		new IntPtr GetOperState_ConnectiveNode();
		new void SetOperState_ConnectiveNode(IntPtr argValue);
		new uint GetOperState_PreviewColor();
		new void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// Preview opacity is a 32-bit float and preview color a 32-bit unsigned value. The same
		/// two types appear in SetState_Preview further down, in the same color-then-opacity order.
		/// </summary>
		new float GetOperState_PreviewOpacity();
		new void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vPolygon();
		new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vComponent();
		new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vCoordinate();
		new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vDimension();
		new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vLibComponent();
		new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		new IntPtr GetOperState_FFPGAPin();
		new void SetOperState_FFPGAPin(IntPtr argValue);
		new int GetOperState_SubPolyIndex();
		new void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps are 32-bit unsigned values. Arithmetic on them
		/// in unsigned C# code wraps from 4294967295 back to 0 unless done in a checked context.
		/// </summary>
		new uint GetOperState_DeletionTimestamp();
		new void SetOperState_DeletionTimestamp(uint argValue);
		new uint GetOperState_TouchTimestamp();
		new void SetOperState_TouchTimestamp(uint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainerImplementation GetOperState_Violations();
		new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_SharedUnion GetOperState_vSharedUnion();
		new void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetOperState_SharedUnionOwner();
		new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters are declared before their setters, with the 3D data
		/// getter in between. Any change to this block must keep exactly this interleaving, because
		/// slot positions follow declaration order.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		new I3DDataImplementation GetProperty_3DData();
		new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetOperState_vNet();
		new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
		new int GetOperState_UnionIndex();
		new void SetOperState_UnionIndex(int argValue);
		new uint GetOperState_CreationTimestamp();
		new void SetOperState_CreationTimestamp(uint argValue);
		new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Get_KeepoutEnabled();
		/// <summary>
		/// Expression results are addressed by an int index. The setter passes one single-byte bool
		/// in; the getter passes one out.
		/// </summary>
		new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ExpressionResults_Clear();
		new void SwapLayerPairsForCustomMaskLayers();
		new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify calls take flags that choose whether state is pushed or popped. BeginModify
		/// and CheckBeginModify take a push flag; the cancel forms take a pop flag; the
		/// end-or-cancel forms take two flags. EndModify and CheckEndModify take argEventData as an
		/// unmarshaled raw pointer.
		/// </summary>
		new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		new void EndModify([In] System.IntPtr argEventData);
		new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// Both flags are positional single-byte bools. Swapping the two arguments compiles without
		/// complaint but changes the meaning at the native side.
		/// </summary>
		new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		new void CheckEndModify([In] System.IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
		new TViewableObjectID GetState_ViewableObjectID();
		new void SetState_Default();
		new TCoordPointWrapper GetState_Location();
		/// <summary>
		/// The lowercase Getstate_x and Getstate_y names, and Setstate_x and Setstate_y below, are
		/// kept as written. Binding is by slot, so spelling does not affect native callers, but
		/// managed callers must use these exact names.
		/// </summary>
		new int Getstate_x();
		new int Getstate_y();
		new void SetState_Location([In] TCoordPointWrapper argLocation);
		new void Setstate_x(int argx);
		new void Setstate_y(int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_StrictHitTest(int argHitX, int argHitY);
		new int ViolationCount();
		new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute both take the graphical interface as a bare
		/// object interface pointer and return a TChangeScope. The PreProcess and PostProcess steps
		/// take no arguments and return nothing.
		/// </summary>
		new TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		new void Import_FromUser_PreProcess();
		new TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
		new void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsFreePrimitive();
		new void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool SetState_XSizeYSize();
		new void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsRedundent();
		new void On_RegisterWithPrimaryWarehouse();
		new void On_CancelPrimaryWarehouseRegistration();
		new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// ClosestHotSpot and the closest-anchor methods take a location by value and report
		/// through ref ints plus a bool return. ClosestAnchor_Index yields an index, which
		/// AnchorIndexToCoord converts to an X,Y pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
		new void HighLight();
		new void ConnectivelyInValidate();
		new void HideNetConnects();
		new void ShowNetConnects();
		new void HideNetJumpers();
		new void ShowNetJumpers();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void FreeRotate(int argx, int argy);
		new void MoveByXY(int argx, int argy);
		new void FastMoveByXY(int argx, int argy);
		new void MoveToXY(int argx, int argy);
		new void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// The axis is a plain int and the mirror operation a TMirrorOperation. The
		/// swap-to-other-side method and the mirror method share exactly this signature, so calling
		/// the wrong one still compiles.
		/// </summary>
		new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
		new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
		new void SetState_SwapLayerPairs();
		new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_DragTest(int argPntX, int argPntY);
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_Identifier();
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_DescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_DetailString();
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_Handle();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
		new void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetState_ShortDescriptorString();
		/// <summary>
		/// Parameter import and export come in several numbered variants. Each takes the same
		/// IParameterList interface pointer. Only Export_ToParameters_Version3 returns a bool; the
		/// other exports return nothing.
		/// </summary>
		new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		/// <summary>
		/// The method name is kept as spelled. It returns a plain int.
		/// </summary>
		new int RequiredParamterSpace();
		new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
		new void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsRoom();
		new TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetState_LockedUseOwner();
		/// <summary>
		/// The layer wrapper is passed by value, and the expansion comes back as a signed 32-bit
		/// amount. HasMaskExpansion answers the yes-or-no question for the same kind of layer
		/// argument.
		/// </summary>
		new Int32 MaskExpansion(TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
		new void NormalizeComponentRotation();
		new void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HasPasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HasSolderMaskExpansion();
		/// <summary>
		/// [In] governs only the container pointer itself. The callee can still change the contents
		/// of the container object that pointer refers to, so the caller's container may differ
		/// after the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
		new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
		new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		new System.Int32 GetState_Calculated_RoutingMinWidth();
		new TNetTopology GetState_Calculated_Topology();
		new System.Int32 GetState_Calculated_RoutingViaWidth();
		new System.Int32 GetState_Calculated_ReliefConductorWidth();
		new System.Int32 GetState_Calculated_ReliefEntries();
		new System.Int32 GetState_Calculated_ReliefAirGap();
		new System.Int32 GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		new System.Boolean GetState_Calculated_PasteMaskEnabled();
		new System.Int32 GetState_Calculated_SolderMaskExpansion();
		new System.Int32 GetState_Calculated_PowerPlaneClearance();
		new System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These two convert in opposite directions on a given layer: a double percentage to an
		/// Int32 expansion, and an Int32 expansion to a double percentage. Because the expansion is
		/// an integer, converting a percentage to an expansion and back need not return the exact
		/// starting value.
		/// </summary>
		new System.Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
		new Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField both take one single-byte bool and occupy
		/// separate slots.
		/// </summary>
		new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool PrimUsed();
		new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool DRCError();
		new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool MiscFlag1();
		new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool MiscFlag2();
		new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool MiscFlag3();
		new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool EnableDraw();
		new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool Moveable();
		new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool GetUserRouted();
		new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TearDrop();
		new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTenting();
		new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The tenting, paste and test-point flags come in top and bottom pairs, each with its own
		/// getter and setter slot. IsTenting and SetIsTenting are separate slots from the sided
		/// forms.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTenting_Top();
		new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTenting_Bottom();
		new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsPasteEnabled_Top();
		new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsPasteEnabled_Bottom();
		new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTestPoint_Top();
		new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsTestPoint_Bottom();
		new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsAssyTestPoint_Top();
		new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsAssyTestPoint_Bottom();
		new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsGroup();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsKeepout();
		new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsSmartUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool AllowGlobalEdit();
		new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool PolygonOutline();
		new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TempLocked();
		new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InBoard();
		new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InPolygon();
		new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InComponent();
		new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InNet();
		new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InCoordinate();
		new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InDimension();
		new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InPolygonUnshelving();
		new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsElectricalPrim();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
		new UInt32 GetHighLightColor();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetLogicalNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetLogicalComponent();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IGroupImplementation GetLogicalPolygon();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPrimitiveImplementation GetLogicalDifferentialPair();
		new System.Int32 GetBoardOriginX();
		new System.Int32 GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool DrawUsingViolationColor();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HandleNeeded();
		new void CreateHandle();
		new void DestroyHandle();
		new void ResetUniqueIds();
		new void ResetGuids();
		/// <summary>
		/// All eight preview arguments are positional: the enable flag, a uint color, a float
		/// opacity, Z and height as ints, then three float scale values. Reordering them compiles
		/// only when the types happen to line up, and then silently changes meaning.
		/// </summary>
		new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
		/// <summary>
		/// SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting take no arguments and
		/// return nothing.
		/// </summary>
		new void SwapAssemblyTestPoint();
		new void SwapFabricationTestPoint();
		new void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCB_LayerSet GetForbiddenLayers();
		new TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap report through a single-byte bool
		/// return. TryReplaceLayerByLayer returns nothing and takes the board before the map, the
		/// reverse of the argument order used by the other two.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
		new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
		new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsSplitPlaneRegion();
		new void SetKeepoutIfPrimOnKeepOutLayer();
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String HelpObjectIDStrings();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool IsData3DDefined();
		new void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		new bool NeedsToProcessSharedUnion();
		/// <summary>
		/// The IProcPrimitive argument crosses as an interface pointer. The method returns nothing.
		/// </summary>
		new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
		new void HandleBeforeClear();
		new void HandleClear();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IContainerImplementation GetProperty_PrimitivesList();
		new void SetProperty_PrimitivesList([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
		/// <summary>
		/// The net name and the from and to pad names travel as BSTR strings in both directions. A
		/// null string crosses as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetProperty_NetName();
		new void SetProperty_NetName([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetProperty_FromPad();
		new void SetProperty_FromPad([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		new System.String GetProperty_ToPad();
		new void SetProperty_ToPad([In, MarshalAs(UnmanagedType.BStr)] System.String argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		new INetImplementation GetNet();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPadImplementation GetFromPad();
		[return: MarshalAs(UnmanagedType.Interface)]
		new IPadImplementation GetToPad();
		/// <summary>
		/// The routed length comes back as a signed 32-bit value. It is the last slot in this
		/// interface, so members appended after it leave every existing position unchanged.
		/// </summary>
		new System.Int32 GetState_RoutedLength();
	}
}
