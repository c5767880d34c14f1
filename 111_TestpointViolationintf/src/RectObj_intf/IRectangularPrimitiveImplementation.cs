/*
 * Declares a COM-visible, IUnknown-based interface. Every member of four base interfaces is
 * redeclared in it with new, followed by a short block of members found only here: four int corner
 * values, area and rotation as doubles, read-only height and width, and a four-int native
 * rectangle that is set by value and read back by reference. Callers outside .NET reach these
 * methods by slot position, so the declaration order below is the binary contract. Booleans cross
 * as single bytes, objects as interface pointers and strings as BSTRs. No behaviour lives here,
 * and an implementing class supplies all of it.
 */
using System;
using PCBDataModel.Interfaces.Primitive;
using System.Runtime.InteropServices;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using RT_PCB;

namespace RectObj_intf;

#region Object References
/// <summary>
/// ComVisible exposes the interface to COM clients, and InterfaceIsIUnknown gives it a plain vtable
/// with no IDispatch, so late-bound, script-style callers cannot reach these methods. The Guid is
/// the IID that QueryInterface matches, so changing it stops existing callers from obtaining this
/// interface.
/// </summary>
[ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("48519fc6-7049-575a-a1a7-e250dfdb9089")]
public interface IRectangularPrimitiveImplementation : IKeepoutPrimitiveImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
{
	/// <summary>
	/// Slots 0 to 2 belong to IUnknown's QueryInterface, AddRef and Release, so this first member
	/// sits in slot 3 and the next one in slot 4. Inserting, removing or reordering any member
	/// shifts every later slot. The vtable only holds members written in this body, which is why
	/// inherited members are repeated with new. A single public method in an implementing class
	/// satisfies both the base declaration and the one here.
	/// </summary>
	new IntPtr GetOrCreateNativeWrapper();
	/// <summary>
	/// The IntPtr crosses as a bare pointer-sized value. The marshaler neither dereferences it nor
	/// counts references on it, so the lifetime of whatever it points to is handled outside this
	/// call.
	/// </summary>
	new void SetNativeWrapper(IntPtr argValue);
	/// <summary>
	/// Marshaling as Interface returns the object as an IUnknown pointer, instead of the VARIANT
	/// that a bare object would otherwise become in COM interop.
	/// </summary>
	[return: MarshalAs(UnmanagedType.Interface)]
	new object GetOrCreateManagedWrapper();
	/// <summary>
	/// The setter uses the same interface-pointer form as the getter above. [In] limits marshaling
	/// to the caller-to-callee direction, so the callee cannot hand back a different reference
	/// through this argument.
	/// </summary>
	new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// I1 sends the flag as one byte: true crosses as 1, and any nonzero byte read back counts as
	/// true. This is narrower than the default COM Boolean, and every bool marked I1 below behaves
	/// the same way.
	/// </summary>
	new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
	
	/// <summary>
	/// Interface-typed returns such as this one need no MarshalAs, because interface types already
	/// marshal as interface pointers by default.
	/// </summary>
	new IContainedObjectImplementation GetProperty_LastState();
	new IntPtr GetProperty_vQuadTreeNode();
	new void SetProperty_vQuadTreeNode([In] IntPtr argValue);
	
	/// <summary>
	/// TCopyMode is passed by value as its underlying enum integer, and the result comes back as a
	/// contained-object interface pointer.
	/// </summary>
	new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
	/// <summary>
	/// The target argP is passed [In], so the pointer itself is not sent back. Any effect on the
	/// target happens through calls the implementation makes on that object.
	/// </summary>
	new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
	new void PushSelfOnly();
	new void PushState(TCopyMode argCopyMode);
	new void PopState();
	new void ClearLastState();
	/// <summary>
	/// The four ref ints are marshaled as pointers that the callee writes through. C# callers must
	/// assign each variable before the call even though only the written values matter, for example
	/// by passing four zeros and reading back what the implementation stores.
	/// </summary>
	new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new TCoordRectWrapper Get_BoundingRectangle();
	
	/// <summary>
	/// Two overloads share this name. COM vtables have no overloading, so each overload takes its
	/// own slot in declaration order, the parameterless one first.
	/// </summary>
	new void InitAfterCreation();
	new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// The owner board is read and written as a primitive interface pointer, the same type used for
	/// the argBoard parameters further down.
	/// </summary>
	new IPrimitiveImplementation GetInstance_OwnerBoard();
	new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	/// <summary>
	/// Guid travels by value as a 16-byte structure in both this getter and the setter after it.
	/// </summary>
	new Guid GetGuid();
	new void SetGuid([In] Guid argGuid);
	/// <summary>
	/// The three bit-field setters take masks of 16, 8 and 16 bits. Their getters further down
	/// return the same widths: ushort, byte and ushort.
	/// </summary>
	new void SetBitField1(ushort argMask);
	new void SetBitField2(byte argMask);
	new void SetBitField3(ushort argMask);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InSelectionMemory(int argMemoryIndex);
	new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_IsPreRoute();
	new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd1();
	/// <summary>
	/// Both dangling-end getters come before both setters, unlike the getter-then-setter pairs
	/// around them. Slot order follows this listing, not any pairing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_DanglingEnd2();
	new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowDashedDraw();
	new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_ForceHollowHatchedDraw();
	new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_WasInBoard();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_InBackground();
	new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer kind map crosses as an interface pointer in both directions of this pair. The
	/// setter states MarshalAs Interface explicitly, while the getter relies on the default.
	/// </summary>
	new IMechanicalLayerKindMap GetState_LayerKindMap();
	new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
	new ushort GetBitField1();
	new byte GetState_BitField2();
	new ushort GetState_BitField3();
	/// <summary>
	/// IndexForSave is an int while vIndex and vTag are ushort, so values above 65535 cannot be
	/// passed through the vIndex and vTag setters.
	/// </summary>
	new int GetState_IndexForSave();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_InDRCCheck();
	/// <summary>
	/// LocalUniqueID has no setter in this interface, so it is read-only through this contract.
	/// </summary>
	new uint GetState_LocalUniqueID();
	new ushort GetState_vIndex();
	new ushort GetState_vTag();
	new void SetState_IndexForSave([In] int argValue);
	new void SetState_vIndex([In] ushort argValue);
	new void SetState_vTag([In] ushort argValue);
	new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// These Direct accessors for mask expansion mode and manual expansion take separate slots from
	/// the similarly named accessors that follow the DMPrimitive getter. Nothing in the
	/// declarations ties the two sets together.
	/// </summary>
	new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
	new int GetState_PasteMaskManualExpansionDirect();
	new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
	new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
	new int GetState_SolderMaskManualExpansionDirect();
	new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
	new IPCBDM_Primitive GetProperty_DMPrimitive();
	
	new int GetState_PasteMaskExpansion();
	new int GetState_PasteMaskManualExpansion();
	new TMaskExpansionMode GetState_PasteMaskExpansionMode();
	new int GetState_SolderMaskExpansion();
	new int GetState_SolderMaskManualExpansion();
	new TMaskExpansionMode GetState_SolderMaskExpansionMode();
	/// <summary>
	/// These setters carry no [In]. For by-value int and enum arguments that changes nothing, since
	/// such values are only ever sent to the callee.
	/// </summary>
	new void SetState_PasteMaskExpansion(int argValue);
	new void SetState_PasteMaskManualExpansion(int argValue);
	new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
	new void SetState_SolderMaskExpansion(int argValue);
	new void SetState_SolderMaskManualExpansion(int argValue);
	new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
	/// <summary>
	/// Seven Enabled getters are declared, one general and six with suffixes, followed by seven
	/// setters in the same order.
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
	new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DynamicDraw();
	new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The string return has no MarshalAs, and strings in COM interop default to BSTR, so it
	/// matches the setter's explicit BStr. The callee allocates the returned BSTR, and the
	/// marshaler frees it after copying it into a managed string.
	/// </summary>
	new string GetProperty_UniqueID();
	new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_DrawAsPreview();
	new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Doubles and floats are blittable and pass unchanged as 8-byte and 4-byte IEEE values, here
	/// and in every later float or double parameter.
	/// </summary>
	new double GetState_PropagationDelay();
	new void SetState_PropagationDelay([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_IsEmbeddedComponentCavity();
	new IPrimitiveImplementation GetState_PadOwner();
	new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new TObjectId GetInstance_ObjectID();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetQueuedForRedraw();
	new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
	new TV7_LayerWrapper GetInstance_Layer();
	new void SetInstance_Layer(TV7_LayerWrapper argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetIsModified();
	/// <summary>
	/// The uint colour crosses as a raw 32-bit number. This declaration does not define how its
	/// channels are laid out.
	/// </summary>
	new uint GetDRCErrorColor();
	new TDRCState GetDRCState();

	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskEnabled();
	new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualEnabled();
	new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskUsePercent();
	new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new double GetState_PasteMaskPercent();
	new void SetState_PasteMaskPercent([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_PasteMaskManualUsePercent();
	new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);
	new double GetState_PasteMaskManualPercent();
	new void SetState_PasteMaskManualPercent([In] double argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetOperState_IsModifying();
	new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Selection memory flags cross as a single byte, so at most eight flags fit in this value.
	/// </summary>
	new byte GetOperState_SelectionMemoryFlags();
	new void SetOperState_SelectionMemoryFlags(byte argValue);
	new IPrimitiveImplementation GetOperState_BackConnectedPrim();
	new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	/// <summary>
	/// This pointer, like the FFPGAPin pointer below, is a raw IntPtr that the marshaler passes
	/// through without interpreting it.
	/// </summary>
	new IntPtr GetOperState_ConnectiveNode();
	new void SetOperState_ConnectiveNode(IntPtr argValue);
	new uint GetOperState_PreviewColor();
	new void SetOperState_PreviewColor(uint argValue);
	new float GetOperState_PreviewOpacity();
	new void SetOperState_PreviewOpacity(float argValue);
	new IGroupImplementation GetOperState_vPolygon();
	new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new IGroupImplementation GetOperState_vComponent();
	new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new IGroupImplementation GetOperState_vCoordinate();
	new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new IGroupImplementation GetOperState_vDimension();
	new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new IGroupImplementation GetOperState_vLibComponent();
	new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new IntPtr GetOperState_FFPGAPin();
	new void SetOperState_FFPGAPin(IntPtr argValue);
	new int GetOperState_SubPolyIndex();
	new void SetOperState_SubPolyIndex(int argValue);
	/// <summary>
	/// The timestamp pairs use uint. Unchecked C# arithmetic on these values by callers wraps at
	/// 2^32 instead of throwing.
	/// </summary>
	new uint GetOperState_DeletionTimestamp();
	new void SetOperState_DeletionTimestamp(uint argValue);
	new uint GetOperState_TouchTimestamp();
	new void SetOperState_TouchTimestamp(uint argValue);
	/// <summary>
	/// Container types from another namespace are written fully qualified here and in several later
	/// members. Like the other interface-typed values, they marshal as interface pointers.
	/// </summary>
	new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
	new IPCB_SharedUnion GetOperState_vSharedUnion();
	new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
	new IPrimitiveImplementation GetOperState_SharedUnionOwner();
	new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new IPrimitiveImplementation GetProperty_VNext();
	new IPrimitiveImplementation GetProperty_VPrev();
	new IPrimitiveImplementation GetProperty_VTail();
	/// <summary>
	/// The 3D data getter has no matching setter among the declarations in this interface.
	/// </summary>
	new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	new IGroupImplementation GetOperState_vNet();
	new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
	new int GetOperState_UnionIndex();
	new void SetOperState_UnionIndex(int argValue);
	new uint GetOperState_CreationTimestamp();
	new void SetOperState_CreationTimestamp(uint argValue);

	/// <summary>
	/// The keepout restrictions value is passed by value in both directions of this pair.
	/// </summary>
	new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Get_KeepoutEnabled();
	new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ExpressionResults_Clear();
	new void SwapLayerPairsForCustomMaskLayers();
	new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	
	/// <summary>
	/// Init takes the same data-model primitive type as the second InitAfterCreation overload, but
	/// it has a slot of its own.
	/// </summary>
	new void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// Each plain modify method is paired with a Check-prefixed method that has the same parameter
	/// list. The exception is EndCancelModify and CheckEndOrCancelModify, whose first flag is named
	/// differently. All of these flags cross as one byte.
	/// </summary>
	new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
	/// <summary>
	/// argEventData is an untyped pointer. Its layout and ownership are settled between caller and
	/// implementation, not by this signature.
	/// </summary>
	new void EndModify([In] IntPtr argEventData);
	new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);
	new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);
	new void CheckEndModify([In] IntPtr argEventData);
	new IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
	new TViewableObjectID GetState_ViewableObjectID();
	new void SetState_Default();
	/// <summary>
	/// Location is exposed both as one wrapper value and as separate int x and y accessors, each
	/// with its own slot.
	/// </summary>
	new TCoordPointWrapper GetState_Location();
	new int Getstate_x();
	new int Getstate_y();
	new void SetState_Location([In] TCoordPointWrapper argLocation);
	new void Setstate_x([In] int argx);
	new void Setstate_y([In] int argy);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_StrictHitTest(int argHitX, int argHitY);
	new int ViolationCount();
	/// <summary>
	/// These bounding-rectangle variants share the four-ref-int shape of
	/// GetState_BoundingRectangle, each in its own slot. The OnLayer variant adds a leading layer
	/// argument and a one-byte result.
	/// </summary>
	new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
	new string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser is followed by three stage methods: PreProcess, Execute and PostProcess.
	/// Import_FromUser and Execute take the same object parameter, marshaled as an IUnknown
	/// pointer, and both return a TChangeScope.
	/// </summary>
	new TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
	new void Import_FromUser_PreProcess();
	new TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
	new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
	/// <summary>
	/// This method takes the index by value and returns x and y through ref ints. That is the
	/// reverse shape of ClosestAnchor_Index, which takes x and y by value and returns an index by
	/// ref.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
	
	new void HighLight();
	new void ConnectivelyInValidate();
	new void HideNetConnects();
	new void ShowNetConnects();
	new void HideNetJumpers();
	new void ShowNetJumpers();
	
	[return: MarshalAs(UnmanagedType.I1)]
	new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// These transform methods take plain ints and doubles by value and return nothing.
	/// SetState_SwapToOtherSide and SetState_Mirror share the same int axis and TMirrorOperation
	/// parameters.
	/// </summary>
	new void FreeRotate(int argx, int argy);
	new void MoveByXY(int argx, int argy);
	new void FastMoveByXY(int argx, int argy);
	new void MoveToXY(int argx, int argy);
	new void SetState_RotateBy(double argRotationAngle);
	new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
	new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
	new void SetState_SwapLayerPairs();
	new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_DragTest(int argPntX, int argPntY);
	
	/// <summary>
	/// Each string getter in this group returns a BSTR through default string marshaling, which is
	/// copied into a managed string and then freed.
	/// </summary>
	new string GetState_Identifier();
	new string GetState_DescriptorString();
	new string GetState_DetailString();
	new string GetState_Handle();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
	new void ResetIndex();
	new string GetState_ShortDescriptorString();
	
	new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	
	/// <summary>
	/// Import and export for versions 4, 6 and 7 are declared as matching pairs. Version 3 appears
	/// after RequiredParamterSpace, and only its export returns a one-byte bool.
	/// </summary>
	new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	
	new int RequiredParamterSpace();
	
	new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	
	/// <summary>
	/// argAplyExtendData goes as one byte and the result is a primitive interface pointer.
	/// RevertPadTransformation, which follows, takes nothing and returns nothing.
	/// </summary>
	new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
	new void RevertPadTransformation();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsRoom();
	new TObjectId GetState_ObjectIdUseOwner();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_LockedUseOwner();
	new int MaskExpansion(TV7_LayerWrapper argMaskLayer);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
	new void NormalizeComponentRotation();
	new void RemoveFromGraphicalView();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasPasteMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasSolderMaskExpansion();
	/// <summary>
	/// The inputs are a container interface pointer passed [In] and two one-byte flags. The
	/// container reference itself is not sent back, although the implementation may act on that
	/// container.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
	new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
	new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	new int GetState_Calculated_RoutingMinWidth();
	new TNetTopology GetState_Calculated_Topology();
	new int GetState_Calculated_RoutingViaWidth();
	new int GetState_Calculated_ReliefConductorWidth();
	new int GetState_Calculated_ReliefEntries();
	new int GetState_Calculated_ReliefAirGap();
	new int GetState_Calculated_PasteMaskExpansion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetState_Calculated_PasteMaskEnabled();
	new int GetState_Calculated_SolderMaskExpansion();
	new int GetState_Calculated_PowerPlaneClearance();
	new int GetState_Calculated_PowerPlaneReliefExpansion();
	new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// These two members have inverse shapes: this one takes a layer and a double and returns an
	/// int, and the next takes a layer and an int and returns a double.
	/// </summary>
	new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
	new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
	
	[return: MarshalAs(UnmanagedType.I1)]
	new bool GetProperty_Selected();
	new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
	/// <summary>
	/// SetSelectedBitField has the same one-byte parameter as SetProperty_Selected but a separate
	/// slot. Nothing in the declaration says how the two differ.
	/// </summary>
	new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool DisplayOnHiddenLayers();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool PrimUsed();
	new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
	/// <summary>
	/// DRCError is paired with SetRealTimeDRCError, whose name differs from the getter's.
	/// </summary>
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
	/// <summary>
	/// From EnableDraw through InPolygonUnshelving, each flag getter is followed by a setter taking
	/// argB. The exceptions are IsGroup and IsSmartUnion, which have no setter.
	/// </summary>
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
	
	new uint GetHighLightColor();
	new IGroupImplementation GetLogicalNet();
	new IGroupImplementation GetLogicalComponent();
	new IGroupImplementation GetLogicalPolygon();
	new IPrimitiveImplementation GetLogicalDifferentialPair();
	/// <summary>
	/// The board origin is read through two separate int getters, and no setter for either exists
	/// in this interface.
	/// </summary>
	new int GetBoardOriginX();
	new int GetBoardOriginY();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool DrawUsingViolationColor();
	
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HandleNeeded();
	new void CreateHandle();
	new void DestroyHandle();
	new void ResetUniqueIds();
	new void ResetGuids();
	/// <summary>
	/// SetState_Preview takes eight by-value arguments in a fixed order: a flag, a uint colour, a
	/// float opacity, int z and height, then three floats. Swapping two of the float arguments
	/// still compiles but passes the wrong values.
	/// </summary>
	new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
	new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
	
	new void SwapAssemblyTestPoint();
	new void SwapFabricationTestPoint();
	new void SwapTenting();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool HasOwnPropertiesDialog();
	new IPCB_LayerSet GetForbiddenLayers();
	new TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// The three TryReplaceLayer methods place the board differently. It comes last in the two Kind
	/// variants and first in TryReplaceLayerByLayer, which also returns nothing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
	new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
	/// <summary>
	/// The return type is written fully qualified and, being an interface, crosses as an interface
	/// pointer.
	/// </summary>
	new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsSplitPlaneRegion();
	new void SetKeepoutIfPrimOnKeepOutLayer();
	new string HelpObjectIDStrings();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsData3DDefined();
	new void NewSharedUnion();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool NeedsToProcessSharedUnion();
	new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
	new void HandleBeforeClear();
	new void HandleClear();
	new void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	new void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ConvertToKeepoutPrim();
	[return: MarshalAs(UnmanagedType.I1)]
	new bool ConvertKeepoutToPrim();
	new void SetKeepoutPrimDefaultValues([In] TKeepoutRestrictionsSet argRestrictions);
	[return: MarshalAs(UnmanagedType.I1)]
	new bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	
	/// <summary>
	/// Members from here on have no new modifier, because no base interface declares them. They
	/// take the final slots, so appending after them keeps every earlier slot where existing
	/// callers expect it.
	/// </summary>
	int GetProperty_X1();
	void SetProperty_X1([In]int argValue);
	int GetProperty_X2();
	void SetProperty_X2([In]int argValue);
	int GetProperty_Y1();
	void SetProperty_Y1([In]int argValue);
	int GetProperty_Y2();
	void SetProperty_Y2([In]int argValue);
	/// <summary>
	/// Area and rotation are doubles, unlike the int corner values above.
	/// </summary>
	double GetProperty_Area();
	void SetProperty_Area([In]double argValue);
	double GetProperty_Rotation();
	void SetProperty_Rotation([In]double argValue);
	/// <summary>
	/// Height and width are read-only here, since no setter for either exists in this interface.
	/// </summary>
	int GetProperty_RectHeight();
	int GetProperty_RectWidth();
	/// <summary>
	/// The native rectangle is set with four by-value ints in low X, low Y, high X, high Y order
	/// and read back in the same order. The declaration itself imposes no ordering between the low
	/// and high values.
	/// </summary>
	void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);
	/// <summary>
	/// As with the other rectangle getters, the caller must initialize all four variables before
	/// passing them by ref, and the callee writes the results through them.
	/// </summary>
	void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
}
#endregion
