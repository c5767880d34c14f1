/*
 * Declares the COM-visible, IUnknown-based contract through which managed code drives a board
 * region object, combining poly-region geometry, keepout and general primitive operations with
 * board-region specifics such as bending lines, coverlays and layer stacks. Each declared method
 * takes the next vtable slot after the three IUnknown slots, in source order. In .NET COM interop,
 * members inherited from base interfaces do not take slots here, so this member order must match
 * the native object exactly. Values cross the boundary through explicit marshaling: bools as one
 * byte, strings as BSTRs, objects as COM interface pointers, and handles as pointer-sized
 * integers.
 */
using System;
using System.Runtime.InteropServices;

namespace BoardRegionObj_intf
{
/// <summary>
/// Represents the implementation interface for a board region in the PCB design.
/// This interface extends the functionality of poly regions and keepout primitives
/// to provide additional board-specific operations and properties.
/// </summary>
[Guid("7bbb05b3-7a72-5a4f-a17a-998f01f82515"),ComVisible(true),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IBoardRegionImplementation: PolyRegionObj_intf.IPolyRegionImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation
{
/// <summary>
/// Returns the handle as a raw pointer-sized integer, so the marshaler does no reference counting
/// or conversion on it. Keeping the nint does not keep whatever it addresses alive. Its declared
/// slot comes before SetNativeWrapper, and every later slot depends on that order.
/// </summary>
nint GetOrCreateNativeWrapper ();
/// <summary>
/// Stores a raw handle; nothing at the boundary checks it, so zero or a stale value reaches the
/// native side unchanged.
/// </summary>
void SetNativeWrapper (nint argValue);
/// <summary>
/// The result is marshaled as a COM interface pointer and surfaces as object. A managed caller must
/// cast it to the interface it expects; the declaration does not fix the type.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]object GetOrCreateManagedWrapper ();
/// <summary>
/// Passes an object reference inward only: the callee receives the interface pointer, and no
/// reassignment of the caller's variable can flow back.
/// </summary>
void SetManagedWrapper ([In,MarshalAs (UnmanagedType.Interface)] object argValue);
/// <summary>
/// The flag travels as a single byte, so true crosses as 1 and false as 0.
/// </summary>
void DoDispose ([MarshalAs (UnmanagedType.I1)] bool argDestroyNativeWrapper);
/// <summary>
/// Returns the same interface type that Replicate returns and CopyTo accepts, so any of these
/// objects can be handled through one reference type.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState ();
/// <summary>
/// The node is exposed as a raw nint, and its setter takes one, so neither side gets marshaling
/// help for it.
/// </summary>
nint GetProperty_vQuadTreeNode ();
void SetProperty_vQuadTreeNode ([In] nint argValue);
/// <summary>
/// Returns a new reference typed as IContainedObjectImplementation;
/// Replicate_IPrimitiveImplementation further down takes the same TCopyMode but declares a
/// different return type and its own slot.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]ContainedObject_intf.IContainedObjectImplementation Replicate (RT_PCB.TCopyMode argCopyMode);
/// <summary>
/// [In] controls only the direction of the interface pointer; the object it points to can still be
/// changed by the callee, since only the reference is passed, not a copy.
/// </summary>
void CopyTo ([In,MarshalAs (UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,RT_PCB.TCopyMode argCopyMode);
/// <summary>
/// PushSelfOnly, PushState, PopState and ClearLastState take four consecutive slots in this order;
/// reordering them would send each call to a neighbour's native entry.
/// </summary>
void PushSelfOnly ();
void PushState (RT_PCB.TCopyMode argCopyMode);
void PopState ();
void ClearLastState ();
/// <summary>
/// The four ref ints are passed by address in low-X, low-Y, high-X, high-Y order, and C# requires
/// each to be assigned before the call. For example, with lx, ly, hx and hy all set to 0
/// beforehand, the caller reads back whatever the callee wrote into each one.
/// </summary>
void GetState_BoundingRectangle (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
/// <summary>
/// Returns the rectangle as one TCoordRectWrapper value instead of four ref ints; the struct comes
/// back by value, so changing it changes nothing on the object.
/// </summary>
RT_PCB.TCoordRectWrapper Get_BoundingRectangle ();
/// <summary>
/// Overloads each take their own slot in declaration order. This parameterless form sits before the
/// IPCBDM_Primitive form, and swapping the two would route a call with no argument to the native
/// entry that expects one.
/// </summary>
void InitAfterCreation ();
void InitAfterCreation ([In,MarshalAs (UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard ();
void SetInstance_OwnerBoard ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// A Guid crosses by value as its 16 bytes; SetGuid takes one the same way.
/// </summary>
Guid GetGuid ();
void SetGuid ([In] Guid argGuid);
/// <summary>
/// The three bit-field setters take masks of different widths: 16, 8 and 16 bits. Their getters
/// (GetBitField1, GetState_BitField2, GetState_BitField3) have matching return widths but names
/// that do not follow one pattern.
/// </summary>
void SetBitField1 (ushort argMask);
void SetBitField2 (byte argMask);
void SetBitField3 (ushort argMask);
/// <summary>
/// A selection memory is chosen by an int index, and the bool result is one byte. The shared byte
/// behind it is also readable through GetOperState_SelectionMemoryFlags.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_InSelectionMemory (int argMemoryIndex);
void SetProperty_InSelectionMemory (int argMemoryIndex,[MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_IsPreRoute ();
void SetProperty_IsPreRoute ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_DanglingEnd1 ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_DanglingEnd2 ();
void SetProperty_DanglingEnd1 ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_DanglingEnd2 ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_ForceHollowDashedDraw ();
void SetProperty_ForceHollowDashedDraw ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_ForceHollowHatchedDraw ();
void SetProperty_ForceHollowHatchedDraw ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_WasInBoard ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_InBackground ();
void SetProperty_InBackground ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// The layer kind map is passed as an interface pointer both ways, so the getter returns a
/// reference to the map, not a snapshot of it.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap ();
void SetState_LayerKindMap ([In,MarshalAs (UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
ushort GetBitField1 ();
byte GetState_BitField2 ();
ushort GetState_BitField3 ();
/// <summary>
/// IndexForSave, vIndex, vTag, InDRCCheck and LocalUniqueID are plain state reads; the index is a
/// signed int while vIndex and vTag are 16-bit unsigned, so values above 65,535 cannot be stored in
/// the latter.
/// </summary>
int GetState_IndexForSave ();
[return: MarshalAs (UnmanagedType.I1)]bool GetState_InDRCCheck ();
uint GetState_LocalUniqueID ();
ushort GetState_vIndex ();
ushort GetState_vTag ();
void SetState_IndexForSave ([In] int argValue);
void SetState_vIndex ([In] ushort argValue);
void SetState_vTag ([In] ushort argValue);
void SetState_InDRCCheck ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// The Direct mask accessors form a separate group of slots from the unsuffixed ones further down,
/// each with its own get and set. Which stored value each group reads is up to the implementation.
/// </summary>
RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect ();
void SetState_PasteMaskExpansionModeDirect ([In] RT_PCB.TMaskExpansionMode argValue);
int GetState_PasteMaskManualExpansionDirect ();
void SetState_PasteMaskManualExpansionDirect ([In] int argValue);
RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect ();
void SetState_SolderMaskExpansionModeDirect ([In] RT_PCB.TMaskExpansionMode argValue);
int GetState_SolderMaskManualExpansionDirect ();
void SetState_SolderMaskManualExpansionDirect ([In] int argValue);
[return: MarshalAs (UnmanagedType.Interface)]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive ();
/// <summary>
/// These setters carry no [In] attribute, unlike their Direct counterparts. For by-value int and
/// enum parameters that makes no difference, because by-value arguments are only ever passed
/// inward.
/// </summary>
int GetState_PasteMaskExpansion ();
int GetState_PasteMaskManualExpansion ();
RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode ();
int GetState_SolderMaskExpansion ();
int GetState_SolderMaskManualExpansion ();
RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode ();
void SetState_PasteMaskExpansion (int argValue);
void SetState_PasteMaskManualExpansion (int argValue);
void SetState_PasteMaskExpansionMode (RT_PCB.TMaskExpansionMode argValue);
void SetState_SolderMaskExpansion (int argValue);
void SetState_SolderMaskManualExpansion (int argValue);
void SetState_SolderMaskExpansionMode (RT_PCB.TMaskExpansionMode argValue);
/// <summary>
/// The generic Enabled getter is followed by a Direct variant and one per grouping (net, polygon,
/// component, coordinate, dimension). The setters repeat that order in their own block of slots.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_Direct ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_vNet ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_vPolygon ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_vComponent ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_vCoordinate ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Enabled_vDimension ();
void SetProperty_Enabled ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_Direct ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_vNet ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_vPolygon ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_vComponent ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_vCoordinate ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetProperty_Enabled_vDimension ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// DynamicDraw and DrawAsPreview use the shorter Get_/Set_ prefix, yet each is still an ordinary
/// slot pair in the sequence.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool Get_DynamicDraw ();
void Set_DynamicDraw ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// The unique ID crosses as a BSTR: the marshaler turns the returned BSTR into a managed string and
/// frees the BSTR, and it builds a BSTR from the argument for the setter.
/// </summary>
[return: MarshalAs (UnmanagedType.BStr)]string GetProperty_UniqueID ();
void SetProperty_UniqueID ([In,MarshalAs (UnmanagedType.BStr)] string argValue);
[return: MarshalAs (UnmanagedType.I1)]bool Get_DrawAsPreview ();
void Set_DrawAsPreview ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// Propagation delay is a double both ways; no unit is fixed by the signature.
/// </summary>
double GetState_PropagationDelay ();
void SetState_PropagationDelay ([In] double argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetState_IsEmbeddedComponentCavity ();
/// <summary>
/// PadOwner appears twice: as a GetState_/SetState_ pair here and as the read-only
/// GetProperty_PadOwner later, each in its own slot.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetState_PadOwner ();
void SetState_PadOwner ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
RT_PCB.TObjectId GetInstance_ObjectID ();
/// <summary>
/// The queued-for-redraw flag has a getter and setter without the usual [In] on the argument, which
/// for a by-value bool changes nothing.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetQueuedForRedraw ();
void SetQueuedForRedraw ([MarshalAs (UnmanagedType.I1)] bool argValue);
RT_PCB.TV7_LayerWrapper GetInstance_Layer ();
void SetInstance_Layer (RT_PCB.TV7_LayerWrapper argValue);
/// <summary>
/// GetIsModified, GetDRCErrorColor and GetDRCState are read-only here; the error colour is a 32-bit
/// unsigned value.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetIsModified ();
uint GetDRCErrorColor ();
RT_PCB.TDRCState GetDRCState ();
/// <summary>
/// The paste mask has both an enabled flag and a manual-enabled flag, each with its own use-percent
/// flag and double percentage. Together they give four independent values that the implementation
/// combines.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetState_PasteMaskEnabled ();
void SetState_PasteMaskEnabled ([MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetState_PasteMaskManualEnabled ();
void SetState_PasteMaskManualEnabled ([MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetState_PasteMaskUsePercent ();
void SetState_PasteMaskUsePercent ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
double GetState_PasteMaskPercent ();
void SetState_PasteMaskPercent ([In] double argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetState_PasteMaskManualUsePercent ();
void SetState_PasteMaskManualUsePercent ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
double GetState_PasteMaskManualPercent ();
void SetState_PasteMaskManualPercent ([In] double argValue);
/// <summary>
/// IsModifying is exposed directly, apart from the BeginModify and EndModify calls further down.
/// Writing it here changes only the flag, as the signature shows.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetOperState_IsModifying ();
void SetOperState_IsModifying ([MarshalAs (UnmanagedType.I1)] bool argValue);
byte GetOperState_SelectionMemoryFlags ();
void SetOperState_SelectionMemoryFlags (byte argValue);
/// <summary>
/// The back and forward connected primitives are interface references, so setting one stores a
/// reference to another primitive, not a copy of it.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim ();
void SetOperState_BackConnectedPrim ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim ();
void SetOperState_ForwardConnectedPrim ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// The connective node is a raw pointer-sized value with no marshaling and no lifetime tracking at
/// the boundary.
/// </summary>
nint GetOperState_ConnectiveNode ();
void SetOperState_ConnectiveNode (nint argValue);
/// <summary>
/// Preview colour is a 32-bit unsigned value and preview opacity a 32-bit float. SetState_Preview
/// near the end takes both along with other preview values in a single call.
/// </summary>
uint GetOperState_PreviewColor ();
void SetOperState_PreviewColor (uint argValue);
float GetOperState_PreviewOpacity ();
void SetOperState_PreviewOpacity (float argValue);
/// <summary>
/// Each grouping (polygon, component, coordinate, dimension, library component, and net further
/// down) has its own IGroupImplementation get/set pair.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vPolygon ();
void SetOperState_vPolygon ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vComponent ();
void SetOperState_vComponent ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vCoordinate ();
void SetOperState_vCoordinate ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vDimension ();
void SetOperState_vDimension ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vLibComponent ();
void SetOperState_vLibComponent ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
/// <summary>
/// The FFPGAPin value is a raw nint, like the other native handles here.
/// </summary>
nint GetOperState_FFPGAPin ();
void SetOperState_FFPGAPin (nint argValue);
int GetOperState_SubPolyIndex ();
void SetOperState_SubPolyIndex (int argValue);
/// <summary>
/// Deletion, touch and creation timestamps are unsigned 32-bit values, ranging from 0 to
/// 4,294,967,295.
/// </summary>
uint GetOperState_DeletionTimestamp ();
void SetOperState_DeletionTimestamp (uint argValue);
uint GetOperState_TouchTimestamp ();
void SetOperState_TouchTimestamp (uint argValue);
/// <summary>
/// Violations are held as a container interface; ViolationCount further down returns an int through
/// a separate slot.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]AbstractContainer_intf.IContainerImplementation GetOperState_Violations ();
void SetOperState_Violations ([In,MarshalAs (UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
/// <summary>
/// The shared union and its owner are separate references, each with its own get/set pair.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion ();
void SetOperState_vSharedUnion ([In,MarshalAs (UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner ();
void SetOperState_SharedUnionOwner ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
/// <summary>
/// VNext, VPrev and VTail getters come in one block and their setters in a later one, after
/// GetProperty_3DData. The slot order therefore does not follow get/set pairs.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetProperty_VNext ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetProperty_VTail ();
[return: MarshalAs (UnmanagedType.Interface)]AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData ();
void SetProperty_VNext ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
void SetProperty_VPrev ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
void SetProperty_VTail ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetOperState_vNet ();
void SetOperState_vNet ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
int GetOperState_UnionIndex ();
void SetOperState_UnionIndex (int argValue);
uint GetOperState_CreationTimestamp ();
void SetOperState_CreationTimestamp (uint argValue);
/// <summary>
/// Keepout restrictions cross by value as a TKeepoutRestrictionsSet; Get_KeepoutEnabled is a
/// separate read with no setter in this interface.
/// </summary>
RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions ();
void SetProperty_KeepoutRestrictions ([In] RT_PCB.TKeepoutRestrictionsSet argValue);
[return: MarshalAs (UnmanagedType.I1)]bool Get_KeepoutEnabled ();
/// <summary>
/// Expression results are addressed by an int index. The getter hands back two one-byte bools: its
/// own return value and the out argument, which a caller has to read separately.
/// </summary>
void ExpressionResults_Set (int argExpressionIndex,[MarshalAs (UnmanagedType.I1)] bool argExpressionResult);
[return: MarshalAs (UnmanagedType.I1)]bool ExpressionResults_Get (int argExpressionIndex,[MarshalAs (UnmanagedType.I1)] out bool argExpressionResult);
/// <summary>
/// Clearing returns a bool whose meaning is left to the implementation.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool ExpressionResults_Clear ();
void SwapLayerPairsForCustomMaskLayers ();
void Export_ToParameters_CustomPadShape ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_CustomPadShape ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// Init takes the data-model primitive, as the second InitAfterCreation overload does, but sits in
/// its own slot.
/// </summary>
void Init ([In,MarshalAs (UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
/// <summary>
/// BeginModify, EndModify, CancelModify and EndCancelModify form one edit bracket. The bool
/// arguments choose whether state is pushed on begin or popped on cancel, which ties them to
/// PushState and PopState above.
/// </summary>
void BeginModify ([In,MarshalAs (UnmanagedType.I1)] bool argDoPushState);
/// <summary>
/// The event data is a raw IntPtr passed inward without marshaling, so the callee reads whatever
/// memory the caller points it at, and zero is passed through as is.
/// </summary>
void EndModify ([In] IntPtr argEventData);
void CancelModify ([In,MarshalAs (UnmanagedType.I1)] bool argDoPopState);
void EndCancelModify ([In,MarshalAs (UnmanagedType.I1)] bool argDoFinishModify,[In,MarshalAs (UnmanagedType.I1)] bool argDoPopState);
/// <summary>
/// The Check variants mirror the modify calls with the same flags; they are distinct slots, and
/// calling one does not call the other here.
/// </summary>
void CheckBeginModify ([In,MarshalAs (UnmanagedType.I1)] bool argDoPushState);
void CheckCancelModify ([In,MarshalAs (UnmanagedType.I1)] bool argDoPopState);
void CheckEndOrCancelModify ([In,MarshalAs (UnmanagedType.I1)] bool argIsFinishModify,[In,MarshalAs (UnmanagedType.I1)] bool argDoPopState);
void CheckEndModify ([In] IntPtr argEventData);
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation (RT_PCB.TCopyMode argCopyMode);
RT_PCB.TViewableObjectID GetState_ViewableObjectID ();
void SetState_Default ();
/// <summary>
/// Location can be read or written as a TCoordPointWrapper value or as separate x and y ints. These
/// are six separate slots, and GetX and GetY further down add two more.
/// </summary>
RT_PCB.TCoordPointWrapper GetState_Location ();
int Getstate_x ();
int Getstate_y ();
void SetState_Location ([In] RT_PCB.TCoordPointWrapper argLocation);
void Setstate_x (int argx);
void Setstate_y (int argy);
/// <summary>
/// The strict hit test takes a point as two ints and returns one byte.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetState_StrictHitTest (int argHitX,int argHitY);
int ViolationCount ();
/// <summary>
/// These bounding-rectangle variants share the same four ref-int layout as
/// GetState_BoundingRectangle, so the caller must assign all four variables before each call.
/// </summary>
void GetState_BoundingRectangle_ForJumping (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
void GetState_BoundingRectangleForSelection (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
void GetState_BoundingRectangleChildren (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
void GetState_BoundingRectangleForPainting (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
void GetState_BoundingRectangleWithSolderMask (ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
/// <summary>
/// Unlike the other rectangle queries, the per-layer one also returns a bool. A caller needs to
/// check it before trusting the four ref values it passed in.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetState_BoundingRectangle_OnLayer (RT_PCB.TV7_LayerWrapper argL,ref int argLowX,ref int argLowY,ref int argHighX,ref int argHighY);
[return: MarshalAs (UnmanagedType.BStr)]string GetState_ObjectIDString ();
/// <summary>
/// Import_FromUser takes the graphical interface as a plain object pointer. The PreProcess, Execute
/// and PostProcess slots after it split the same step into three calls, and Execute returns a
/// TChangeScope just as the single call does.
/// </summary>
RT_PCB.TChangeScope Import_FromUser ([In,MarshalAs (UnmanagedType.Interface)] object argGraphicalInterface);
void Import_FromUser_PreProcess ();
RT_PCB.TChangeScope Import_FromUser_Execute ([In,MarshalAs (UnmanagedType.Interface)] object argGraphicalInterface);
void Import_FromUser_PostProcess ();
[return: MarshalAs (UnmanagedType.I1)]bool IsHidden ();
[return: MarshalAs (UnmanagedType.I1)]bool IsFreePrimitive ();
void RepositionInSpatialTree ();
/// <summary>
/// SetState_XSizeYSize takes no arguments and returns a bool.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool SetState_XSizeYSize ();
void SetState_LayersUsed ();
[return: MarshalAs (UnmanagedType.I1)]bool IsRedundent ();
/// <summary>
/// Primary warehouse registration and its cancellation are paired, and so are the spatial ones,
/// which also take the board as a primitive reference.
/// </summary>
void On_RegisterWithPrimaryWarehouse ();
void On_CancelPrimaryWarehouseRegistration ();
void On_RegisterWithSpatialWarehouse ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
void On_CancelSpatialWarehouseRegistration ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
/// <summary>
/// The coordinates collection is passed by ref as an interface pointer, so the callee may replace
/// the caller's reference with a different collection, not only fill the one given.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool FillCoordinateCollection ([MarshalAs (UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
/// <summary>
/// The InRect forms add a TCoordRectWrapper passed by value to limit the area; the anchor and
/// hotspot forms use the same ref pattern.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool FillCoordinateCollectionInRect ([MarshalAs (UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
[return: MarshalAs (UnmanagedType.I1)]bool FillAnchorCoordinateCollection ([MarshalAs (UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
[return: MarshalAs (UnmanagedType.I1)]bool FillAnchorCoordinateCollectionInRect ([MarshalAs (UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,[In] RT_PCB.TCoordRectWrapper argRect);
[return: MarshalAs (UnmanagedType.I1)]bool FillCoordinateCollectionForHotspot ([MarshalAs (UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
/// <summary>
/// Closest hotspot and anchor queries take a location by value and write results into ref ints,
/// returning a bool alongside. ClosestAnchor_Index writes an index, and AnchorIndexToCoord turns an
/// index back into a coordinate.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool ClosestHotSpot (int argLocX,int argLocY,ref int argHotSpotX,ref int argHotSpotY);
[return: MarshalAs (UnmanagedType.I1)]bool ClosestAnchor_Coord (int argLocX,int argLocY,ref int argAnchorX,ref int argAnchorY);
[return: MarshalAs (UnmanagedType.I1)]bool ClosestAnchor_Index (int argLocX,int argLocY,ref int argAnchorIndex);
[return: MarshalAs (UnmanagedType.I1)]bool AnchorIndexToCoord (int argAnchorIndex,ref int argAnchorX,ref int argAnchorY);
void HighLight ();
void ConnectivelyInValidate ();
void HideNetConnects ();
void ShowNetConnects ();
void HideNetJumpers ();
void ShowNetJumpers ();
/// <summary>
/// Both parameter-driven calls return a bool and take the list as an input interface; the list
/// object itself can still be changed by the callee.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool SetState_FromParameters ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
[return: MarshalAs (UnmanagedType.I1)]bool PrepareForParametricPlacement ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// Moves take int offsets or targets, while rotations take a double angle; SetState_RotateAroundXY
/// combines a centre point with the angle.
/// </summary>
void FreeRotate (int argx,int argy);
void MoveByXY (int argx,int argy);
void FastMoveByXY (int argx,int argy);
void MoveToXY (int argx,int argy);
void SetState_RotateBy (double argRotationAngle);
/// <summary>
/// Swap-to-other-side and mirror both take an int axis and a TMirrorOperation, in the same
/// parameter order.
/// </summary>
void SetState_SwapToOtherSide (int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
void SetState_Mirror (int argAxis,RT_PCB.TMirrorOperation argMirrorOperation);
void SetState_SwapLayerPairs ();
void SetState_RotateAroundXY (int argx,int argy,double argRotationAngle);
[return: MarshalAs (UnmanagedType.I1)]bool GetState_DragTest (int argPntX,int argPntY);
/// <summary>
/// Identifier, descriptor, detail, handle and short-descriptor strings each come back as BSTRs that
/// the marshaler frees after converting them.
/// </summary>
[return: MarshalAs (UnmanagedType.BStr)]string GetState_Identifier ();
[return: MarshalAs (UnmanagedType.BStr)]string GetState_DescriptorString ();
[return: MarshalAs (UnmanagedType.BStr)]string GetState_DetailString ();
[return: MarshalAs (UnmanagedType.BStr)]string GetState_Handle ();
[return: MarshalAs (UnmanagedType.I1)]bool MaskIsDefinedOnLayer ([In] RT_PCB.TV7_LayerWrapper argLayer);
void ResetIndex ();
[return: MarshalAs (UnmanagedType.BStr)]string GetState_ShortDescriptorString ();
/// <summary>
/// The parameter-list import and export pairs come unnumbered and then for numbered variants 4, 6
/// and 7. Each pair holds its own two slots, and they stay in that sequence.
/// </summary>
void Import_FromParameters ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Export_ToParameters ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version4 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version4 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version6 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version6 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_Version7 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Export_ToParameters_Version7 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// RequiredParamterSpace returns an int and sits between the numbered import/export pairs, so it
/// must keep its place in the sequence.
/// </summary>
int RequiredParamterSpace ();
void Import_FromParameters_Version3 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// This export, unlike the other numbered exports, returns a bool.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool Export_ToParameters_Version3 ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// ApplyPadTransformation returns a primitive reference and takes a one-byte flag;
/// RevertPadTransformation is the slot right after it and takes nothing.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation ([MarshalAs (UnmanagedType.I1)] bool argAplyExtendData);
void RevertPadTransformation ();
[return: MarshalAs (UnmanagedType.I1)]bool IsRoom ();
RT_PCB.TObjectId GetState_ObjectIdUseOwner ();
[return: MarshalAs (UnmanagedType.I1)]bool GetState_LockedUseOwner ();
/// <summary>
/// Mask expansion is queried per layer, as an int amount and as a bool presence test;
/// HasPasteMaskExpansion and HasSolderMaskExpansion ask without a layer.
/// </summary>
int MaskExpansion (RT_PCB.TV7_LayerWrapper argMaskLayer);
[return: MarshalAs (UnmanagedType.I1)]bool HasMaskExpansion (RT_PCB.TV7_LayerWrapper argMaskLayer);
void NormalizeComponentRotation ();
void RemoveFromGraphicalView ();
[return: MarshalAs (UnmanagedType.I1)]bool HasPasteMaskExpansion ();
[return: MarshalAs (UnmanagedType.I1)]bool HasSolderMaskExpansion ();
/// <summary>
/// The caller supplies the container to receive touching primitives; the two flags choose whether
/// last state is used and whether vias count as tracks.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetTouchingTracksArcs ([In,MarshalAs (UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,[In,MarshalAs (UnmanagedType.I1)] bool argIsLastState,[In,MarshalAs (UnmanagedType.I1)] bool argTreatViasAsTracks);
void GetTouchedPadVia ([In,MarshalAs (UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,RT_PCB.TV7_LayerWrapper argLayer);
void SetState_Board ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
/// <summary>
/// The Calculated getters are read-only ints, enums or a bool, with no setters in this interface.
/// </summary>
int GetState_Calculated_RoutingMinWidth ();
RT_PCB.TNetTopology GetState_Calculated_Topology ();
int GetState_Calculated_RoutingViaWidth ();
int GetState_Calculated_ReliefConductorWidth ();
int GetState_Calculated_ReliefEntries ();
int GetState_Calculated_ReliefAirGap ();
int GetState_Calculated_PasteMaskExpansion ();
[return: MarshalAs (UnmanagedType.I1)]bool GetState_Calculated_PasteMaskEnabled ();
int GetState_Calculated_SolderMaskExpansion ();
int GetState_Calculated_PowerPlaneClearance ();
int GetState_Calculated_PowerPlaneReliefExpansion ();
RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle ();
/// <summary>
/// These two convert in opposite directions on a given layer: from a percentage (double) to an int
/// expansion, and from an int expansion back to a percentage.
/// </summary>
int GetState_MaskExpansionFromPercentageOnLayer (RT_PCB.TV7_LayerWrapper argLayer,double argMaskPercentage);
double GetState_MaskPercentageFromExpansionOnLayer (RT_PCB.TV7_LayerWrapper argLayer,int argMaskExpansion);
/// <summary>
/// From here to the end of this block, flags mostly come as a getter returning one byte and a
/// setter taking argB. The getter is often the bare flag name, such as TearDrop or Moveable.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Selected ();
void SetProperty_Selected ([MarshalAs (UnmanagedType.I1)] bool argB);
/// <summary>
/// SetSelectedBitField is a separate slot from SetProperty_Selected, though both take a one-byte
/// bool.
/// </summary>
void SetSelectedBitField ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool DisplayOnHiddenLayers ();
[return: MarshalAs (UnmanagedType.I1)]bool PrimUsed ();
void SetPrimUsed ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool DRCError ();
void SetRealTimeDRCError ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool MiscFlag1 ();
void SetMiscFlag1 ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool MiscFlag2 ();
void SetMiscFlag2 ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool MiscFlag3 ();
void SetMiscFlag3 ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool EnableDraw ();
void SetEnableDraw ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool Moveable ();
void SetMoveable ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool GetUserRouted ();
void SetUserRouted ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool TearDrop ();
void SetTearDrop ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsTenting ();
void SetIsTenting ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsTenting_Top ();
void SetIsTenting_Top ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsTenting_Bottom ();
void SetIsTenting_Bottom ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsPasteEnabled_Top ();
void SetIsPasteEnabled_Top ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsPasteEnabled_Bottom ();
void SetIsPasteEnabled_Bottom ([MarshalAs (UnmanagedType.I1)] bool argB);
/// <summary>
/// Top and bottom test-point flags, and their assembly counterparts, each have their own get/set
/// pairs. SwapAssemblyTestPoint and SwapFabricationTestPoint further down take no arguments.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsTestPoint_Top ();
void SetIsTestPoint_Top ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsTestPoint_Bottom ();
void SetIsTestPoint_Bottom ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsAssyTestPoint_Top ();
void SetIsAssyTestPoint_Top ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsAssyTestPoint_Bottom ();
void SetIsAssyTestPoint_Bottom ([MarshalAs (UnmanagedType.I1)] bool argB);
/// <summary>
/// IsGroup and IsSmartUnion have no setters here, while IsKeepout has SetIsKeepout.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsGroup ();
[return: MarshalAs (UnmanagedType.I1)]bool IsKeepout ();
void SetIsKeepout ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsSmartUnion ();
[return: MarshalAs (UnmanagedType.I1)]bool AllowGlobalEdit ();
void SetAllowGlobalEdit ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool PolygonOutline ();
void SetPolygonOutline ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool TempLocked ();
void SetTempLocked ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InBoard ();
void SetInBoard ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InPolygon ();
void SetInPolygon ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InComponent ();
void SetInComponent ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InNet ();
void SetInNet ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InCoordinate ();
void SetInCoordinate ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InDimension ();
void SetInDimension ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool InPolygonUnshelving ();
void SetInPolygonUnshelving ([MarshalAs (UnmanagedType.I1)] bool argB);
[return: MarshalAs (UnmanagedType.I1)]bool IsElectricalPrim ();
/// <summary>
/// IsSaveable checks against a file-format version passed by value as TAdvPCBFileFormatVersion.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsSaveable (RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
uint GetHighLightColor ();
/// <summary>
/// Logical net, component and polygon return group interfaces, but the differential pair returns a
/// primitive interface.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetLogicalNet ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetLogicalComponent ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IGroupImplementation GetLogicalPolygon ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair ();
int GetBoardOriginX ();
int GetBoardOriginY ();
[return: MarshalAs (UnmanagedType.I1)]bool DrawUsingViolationColor ();
/// <summary>
/// HandleNeeded, CreateHandle and DestroyHandle are three adjacent slots in that order.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool HandleNeeded ();
void CreateHandle ();
void DestroyHandle ();
void ResetUniqueIds ();
void ResetGuids ();
/// <summary>
/// One call sets the preview flag, colour, opacity, an int Z and height, and three float scale
/// values, passed in exactly this order.
/// </summary>
void SetState_Preview ([MarshalAs (UnmanagedType.I1)] bool argEnable,uint argColor,float argOpacity,int argZ,int argHeight,float argSX,float argSY,float argSZ);
void GatherConnectedNets ([In,MarshalAs (UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
void SwapAssemblyTestPoint ();
void SwapFabricationTestPoint ();
void SwapTenting ();
/// <summary>
/// IsEqualTo compares against any primitive reference passed inward and returns one byte.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsEqualTo ([In,MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs (UnmanagedType.I1)]bool HasOwnPropertiesDialog ();
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_LayerSet GetForbiddenLayers ();
RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement ();
/// <summary>
/// Both TryReplaceLayer methods with a kind map return a bool and take the board as a primitive.
/// TryReplaceLayerByLayer takes the board first and an ILayersMap second, and returns nothing.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool TryReplaceLayerByKind ([In,MarshalAs (UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap,RT_PCB.TMechanicalLayerKind argKind,[In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
[return: MarshalAs (UnmanagedType.I1)]bool TryReplaceLayerByKindMap ([In,MarshalAs (UnmanagedType.Interface)]RT_PCB.IMechanicalLayerKindMap argLayerMap,[In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
void TryReplaceLayerByLayer ([In,MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argBoard,[In,MarshalAs (UnmanagedType.Interface)]RT_PCB.ILayersMap argLayerMap);
void SwitchOnManualExpansionMode (RT_PCB.TV7_LayerWrapper argLayer);
[return: MarshalAs (UnmanagedType.Interface)]PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive ();
/// <summary>
/// InKeepoutRestriction checks a restriction set passed by value, while
/// IsPrimitiveInKeepoutRestriction further down checks another primitive.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool InKeepoutRestriction (RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
void ApplyPadSpecificProperties ([In,MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPad);
/// <summary>
/// IsSplitPlaneRegion and IsSplitplaneRegion_IPolyRegionImplementation differ in case and suffix
/// and take separate slots.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsSplitPlaneRegion ();
void SetKeepoutIfPrimOnKeepOutLayer ();
[return: MarshalAs (UnmanagedType.BStr)]string HelpObjectIDStrings ();
[return: MarshalAs (UnmanagedType.I1)]bool IsData3DDefined ();
void NewSharedUnion ();
[return: MarshalAs (UnmanagedType.I1)]bool NeedsToProcessSharedUnion ();
void ExpandPrimitive ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
void HandleBeforeClear ();
void HandleClear ();
/// <summary>
/// Keepout restrictions have their own parameter-list import and export, separate from the general
/// ones.
/// </summary>
void Import_KeepoutRestrictions ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Export_KeepoutRestrictions ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
/// <summary>
/// ConvertToKeepoutPrim and ConvertKeepoutToPrim return a bool each and take no arguments.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool ConvertToKeepoutPrim ();
[return: MarshalAs (UnmanagedType.I1)]bool ConvertKeepoutToPrim ();
void SetKeepoutPrimDefaultValues ([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);
[return: MarshalAs (UnmanagedType.I1)]bool IsPrimitiveInKeepoutRestriction ([In,MarshalAs (UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
[return: MarshalAs (UnmanagedType.Interface)]PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion ();
/// <summary>
/// FLowX, FLowY, FHighX and FHighY are four int corner values exposed one slot each, beside the
/// rectangle queries above.
/// </summary>
int GetProperty_FLowX ();
void SetProperty_FLowX (int argValue);
int GetProperty_FLowY ();
void SetProperty_FLowY (int argValue);
int GetProperty_FHighX ();
void SetProperty_FHighX (int argValue);
int GetProperty_FHighY ();
void SetProperty_FHighY (int argValue);
/// <summary>
/// The two tristrip flags are one-byte bools with setters that lack [In], which changes nothing for
/// by-value arguments.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_FTristripTreeValid ();
void SetProperty_FTristripTreeValid ([MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_FTristripDataMoved ();
void SetProperty_FTristripDataMoved ([MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// Holes are fetched one at a time by int index, next to a separate main-contour getter; the count
/// comes from GetProperty_HoleCount.
/// </summary>
int GetProperty_HoleCount ();
[return: MarshalAs (UnmanagedType.Interface)]PolygonClipper_intf.IContour GetProperty_Holes (int argIndex);
[return: MarshalAs (UnmanagedType.Interface)]PolygonClipper_intf.IContour GetProperty_MainContour ();
int GetProperty_ArcApproximation ();
/// <summary>
/// Area is a 64-bit long. The product of two int extents can exceed the int range: 50,000 × 50,000
/// = 2,500,000,000, already above 2,147,483,647.
/// </summary>
long GetProperty_Area ();
[return: MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape ();
[return: MarshalAs (UnmanagedType.Interface)]PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon ();
void SetProperty_GeometricPolygon ([In,MarshalAs (UnmanagedType.Interface)] PolygonClipper_intf.IPolygon argValue);
void SetProperty_ArcApproximation (int argArcAprox);
/// <summary>
/// The tristrip itself comes back as a raw nint, while its ID is a BSTR string with its own setter.
/// </summary>
nint GetProperty_Tristrip ();
/// <summary>
/// GetProperty_IPoly returns a plain object, as GetSelfIntersections does further down; callers
/// cast it to the type they expect.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]object GetProperty_IPoly ();
int GetProperty_CavityHeight ();
void SetProperty_CavityHeight ([In] int argValue);
/// <summary>
/// Region kind crosses by value as TRegionKind; SetDefaultKind sets it without an argument.
/// </summary>
RT_PCB.TRegionKind GetProperty_Kind ();
void SetProperty_Kind ([In] RT_PCB.TRegionKind argValue);
[return: MarshalAs (UnmanagedType.BStr)]string GetProperty_Name ();
void SetProperty_Name ([In,MarshalAs (UnmanagedType.BStr)] string argValue);
[return: MarshalAs (UnmanagedType.Interface)]AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation GetProperty_RegionData3D ();
[return: MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation GetProperty_PadOwner ();
[return: MarshalAs (UnmanagedType.Interface)]PolyRegionObj_intf.ICoordPointListImplementation GetProperty_SnapPoints ();
[return: MarshalAs (UnmanagedType.BStr)]string GetProperty_TristripID ();
void SetProperty_TristripID ([In,MarshalAs (UnmanagedType.BStr)] string argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_VirtualCutout ();
void SetProperty_VirtualCutout ([In,MarshalAs (UnmanagedType.I1)] bool argValue);
void SetDefaultKind ();
void ValidateSpatialData ();
/// <summary>
/// True-arc holes have their own count and index accessors, separate from HoleCount and
/// GetProperty_Holes.
/// </summary>
int GetProperty_TrueArcHoleCount ();
[return: MarshalAs(UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles (int argIndex);
[return: MarshalAs (UnmanagedType.I1)]bool IsSimpleRegion ();
/// <summary>
/// The outline contour is set once, and void contours are added one per call. BeginContoursBatch
/// takes an expected count and EndContoursBatch closes the batch.
/// </summary>
void SetOutlineContour ([In,MarshalAs (UnmanagedType.Interface)]PolygonClipper_intf.IContour argContour);
void AddVoidContour ([In,MarshalAs (UnmanagedType.Interface)]PolygonClipper_intf.IContour argContour);
void BeginContoursBatch (int argContoursCount);
void EndContoursBatch ();
void Export_ToParameters_General ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
void Import_FromParameters_General ([In,MarshalAs (UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
int GetState_TotalVertexCount ();
void CheckNonCopper ();
/// <summary>
/// The area is given as two corners, each as a pair of ints passed inward, and the triangles come
/// back as an interface.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea ([In]int argx1,[In]int argy1,[In]int argx2,[In]int argy2);
void Invalidate ();
void UpdateArea ();
/// <summary>
/// The region shape setter and the sync and update methods share a one-byte flag that decides
/// whether existing holes are kept.
/// </summary>
void SetState_RegionShape ([In,MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape,[MarshalAs (UnmanagedType.I1)] bool argConserveExistingHoles);
void SynchronizeGPCPolyFromShape ([MarshalAs (UnmanagedType.I1)] bool argConserveExistingHoles);
void UpdateContourFromShape ([MarshalAs (UnmanagedType.I1)] bool argConserveExistingHoles);
void UpdateShapeFromContour ();
void UpdateShape ([In,MarshalAs (UnmanagedType.Interface)]Datalib0_intf.IPrimitiveImplementation argPrimitive,[In,MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
/// <summary>
/// This is the poly-region form of the split-plane query, in a slot of its own apart from
/// IsSplitPlaneRegion.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool IsSplitplaneRegion_IPolyRegionImplementation ();
[return: MarshalAs (UnmanagedType.I1)]bool IsShapeBased ();
[return: MarshalAs (UnmanagedType.I1)]bool IsSplitPlanePourable ();
/// <summary>
/// The self-intersection count is an int, while the intersections themselves come back as a plain
/// object.
/// </summary>
int GetSelfIntersectionsCount ();
[return: MarshalAs(UnmanagedType.Interface)]object GetSelfIntersections ();
/// <summary>
/// The triangulated area is a long, like GetProperty_Area, and is fetched through a separate slot.
/// </summary>
long GetTrisArea ();
/// <summary>
/// Snap points are read, written and deleted by int index; the point crosses as a
/// TCoordPointWrapper value.
/// </summary>
RT_PCB.TCoordPointWrapper GetState_SnapPoint (int argIndex);
void SetState_SnapPoint (int argIndex,RT_PCB.TCoordPointWrapper argPoint);
void DeleteSnapPoint (int argIndex);
[return: MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation ();
[return: MarshalAs (UnmanagedType.Interface)]PolyRegionObj_intf.ICoordPointListImplementation SnapPointsAfterTransformation ();
/// <summary>
/// Each tristrip cache call takes a directory path as a BSTR. Writing has both a foreground form
/// and an InBackground form.
/// </summary>
void WriteTriStripToCache ([In,MarshalAs (UnmanagedType.BStr)] string argDirectoryPath);
void ReadTriStripFromCache ([In,MarshalAs (UnmanagedType.BStr)] string argDirectoryPath);
void WriteTriStripToCacheInBackground ([In,MarshalAs (UnmanagedType.BStr)] string argDirectoryPath);
/// <summary>
/// AddTrueArcHole takes no arguments and returns the shape interface; DeleteTrueArcHole removes one
/// by index, and ClearTrueArcHoles removes them all in one call.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole ();
void DeleteTrueArcHole (int argIndex);
void ClearTrueArcHoles ();
[return: MarshalAs (UnmanagedType.I1)]bool TrueArcsHoleIsPresent ();
/// <summary>
/// The fixed-geometry shape and holes mirror the true-arc-hole accessors: a count plus an indexed
/// getter.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape ();
int GetFixedGeometryHoleCount ();
[return: MarshalAs (UnmanagedType.Interface)]PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles (int argIndex);
[return: MarshalAs (UnmanagedType.Interface)]PCBDataModel.Interfaces.BoardRegion.IPCBDM_BoardRegion GetProperty_DMBoardRegion ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_IsDefault ();
void SetProperty_IsDefault ([MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// Bending lines are read by int index next to a count getter; they are created, added, deleted and
/// cleared through the slots further down.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation GetProperty_BendingLines (int argIndex);
int GetProperty_BendingLinesCount ();
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_Locked3D ();
void SetProperty_Locked3D ([MarshalAs (UnmanagedType.I1)] bool argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_CustomCoverlays ();
void SetProperty_CustomCoverlays ([MarshalAs (UnmanagedType.I1)] bool argValue);
/// <summary>
/// The layer stack is exposed both as an interface reference and as a BSTR ID; UpdateLayerStackByID
/// is the last slot in the interface.
/// </summary>
[return: MarshalAs(UnmanagedType.Interface)]LayerObj_intf.ILayerStackImplementation GetProperty_LayerStack ();
void SetProperty_LayerStack ([In,MarshalAs (UnmanagedType.Interface)]LayerObj_intf.ILayerStackImplementation argValue);
[return: MarshalAs (UnmanagedType.BStr)]string GetProperty_LayerStackID ();
void SetProperty_LayerStackID ([In,MarshalAs (UnmanagedType.BStr)] string argValue);
/// <summary>
/// Top and bottom coverlay openings are returned as geometric polygon interfaces; the coverlay
/// layer is looked up from a solder mask layer passed by value.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_GeometricPolygon GetProperty_CoverlayOpeningsBottom ();
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_GeometricPolygon GetProperty_CoverlayOpeningsTop ();
RT_PCB.TV7_LayerWrapper GetProperty_CoverlayLayer ([In] RT_PCB.TV7_LayerWrapper argSolderMaskLayer);
/// <summary>
/// HasLayer and HasPoint each return one byte, taking a layer value or an int point.
/// </summary>
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_HasLayer ([In] RT_PCB.TV7_LayerWrapper argValue);
[return: MarshalAs (UnmanagedType.I1)]bool GetProperty_HasPoint (int argX,int argY);
/// <summary>
/// The weak reference type is named without a namespace, so it resolves from this namespace's scope
/// and not from the imported ones.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]IPrimitiveWeakRef GetWeakRef ();
[return: MarshalAs (UnmanagedType.I1)]bool IsFlex ();
/// <summary>
/// GetX and GetY are separate slots from Getstate_x and Getstate_y above.
/// </summary>
int GetX ();
int GetY ();
void DeleteBendingLine ([In,MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation argBendingLine);
/// <summary>
/// CreateBendingLine and the first AddBendingLine overload both take a TCoordLine template and
/// return a bending line. The second AddBendingLine overload takes an existing bending line and
/// returns nothing, and holds its own later slot.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation CreateBendingLine ([In]RT_PCB.TCoordLine argTemplateLine);
/// <summary>
/// Bending line endpoints cross as a TCoordLine value, so changing the returned struct does not
/// move the line unless it is passed back through SetBendingLinePoints.
/// </summary>
RT_PCB.TCoordLine GetBendingLinePoints ([In,MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation argBendingLine);
void SetBendingLinePoints ([In,MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation argBendingLine,[In]RT_PCB.TCoordLine argLine);
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_PolygonalShapesWithHoles GetBendingZoneShape ();
[return: MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation AddBendingLine ([In]RT_PCB.TCoordLine argTemplateLine);
/// <summary>
/// HitTest, GetBendingLineAt and GetAnchorPointAt all take a hit point as two ints plus the
/// graphical view interface, in that order.
/// </summary>
xPCBTypes.THitTestResult HitTest ([In]int argHitX,[In]int argHitY,[In,MarshalAs (UnmanagedType.Interface)]GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
[return: MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation GetBendingLineAt ([In]int argHitX,[In]int argHitY,[In,MarshalAs (UnmanagedType.Interface)]GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
[return: MarshalAs (UnmanagedType.Interface)]SplitPolyLineAbstractObj_intf.IAnchorPointImplementation GetAnchorPointAt ([In]int argHitX,[In]int argHitY,[In,MarshalAs (UnmanagedType.Interface)]GraphicalInterface.IPCBGraphicalViewInterface argPCBView_Graphical);
/// <summary>
/// The All forms of parameter import and export sit apart from the general and numbered pairs and
/// have their own slots.
/// </summary>
void Export_ToParametersAll ([In,MarshalAs (UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
void Import_FromParametersAll ([In,MarshalAs (UnmanagedType.Interface)]RT_ParameterList.IParameterList argParameters);
/// <summary>
/// The parameterless reset and the per-solder-mask-layer reset are overloads, so each has its own
/// slot in declaration order.
/// </summary>
void ResetCoverlayOpeningsCache ();
void ResetCoverlayOpeningsCache (RT_PCB.TV7_LayerWrapper argSolderMaskLayer);
/// <summary>
/// CopyFields takes the destination as this same interface type, plus a one-byte flag passed with
/// the name argMoveLinesReletiveToBoard.
/// </summary>
void CopyFields ([In,MarshalAs (UnmanagedType.Interface)]IBoardRegionImplementation argDestRegion,[MarshalAs (UnmanagedType.I1)]bool argMoveLinesReletiveToBoard);
void ClearBendingLines ();
void AddBendingLine ([In,MarshalAs (UnmanagedType.Interface)]BendingLineObj_intf.IBendingLineImplementation argBendingLine);
/// <summary>
/// Priority is a plain int with get and set.
/// </summary>
int GetState_Priority ();
void SetState_Priority ([In] int argValue);
/// <summary>
/// Adding and removing coverlay regions each come with an availability query that returns one byte,
/// so a caller can check before acting.
/// </summary>
void AddCoverlayRegions ();
[return: MarshalAs (UnmanagedType.I1)]bool IsAddCoverlayRegionsAvailable ();
void RemoveCoverlayRegions ();
[return: MarshalAs (UnmanagedType.I1)]bool IsRemoveCoverlayRegionsAvailable ();
/// <summary>
/// GetShapeWithHoles returns the same interface type as GetBendingZoneShape, though through a
/// different slot.
/// </summary>
[return: MarshalAs (UnmanagedType.Interface)]RT_PCB.IPCB_PolygonalShapesWithHoles GetShapeWithHoles ();
void UpdateLayerStackByID ();
}
}
