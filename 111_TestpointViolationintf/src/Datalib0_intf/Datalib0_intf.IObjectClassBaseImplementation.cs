/*
 * Declares a COM-visible contract, reached through IUnknown, for an object that combines primitive
 * state, a state stack and modify protocol, parameter-list import and export, geometry and hit
 * queries, and a named set of member primitives with layer membership. Native callers reach every
 * member through vtable slots laid out in declaration order, so inserting, removing or reordering
 * a member, including one overload of a pair, shifts every later slot and breaks callers built
 * against the current layout. Booleans cross as single bytes, strings as BSTRs and object
 * references as COM interface pointers, as each member's MarshalAs attributes state.
 */
namespace Datalib0_intf;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Datalib0_intf;
/// <summary>
/// This GUID is the interface identifier that QueryInterface matches, so changing it makes existing
/// native queries fail; the mixed hex case in the string does not matter because Guid parsing
/// ignores case. InterfaceIsIUnknown means no IDispatch slots come before the members, so the
/// members cannot be called late-bound by name through IDispatch.
/// </summary>
[Guid("3f532e58-892C-55d4-bd63-c163692a7926")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[ComVisible(true)]
public interface IObjectClassBaseImplementation: IPrimitiveImplementation
{
    /// <summary>
    /// A nint is pointer-sized (8 bytes in a 64-bit process, 4 in a 32-bit one) and carries no
    /// lifetime management from the marshaller, so whoever holds this value must keep the native
    /// object alive by other means; SetNativeWrapper takes the same raw form back.
    /// </summary>
    nint GetOrCreateNativeWrapper();
    void SetNativeWrapper(nint Value);
    /// <summary>
    /// The return value crosses as a COM interface pointer and not as a VARIANT, so the runtime
    /// hands managed callers a wrapper object and releases the underlying reference when that
    /// wrapper is collected or released.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();
    /// <summary>
    /// The [In] interface pointer travels one way only: the callee gets the reference and the
    /// caller's variable is not updated.
    /// </summary>
    void SetManagedWrapper([MarshalAsAttribute(UnmanagedType.Interface)] [In] object Value);
    /// <summary>
    /// The flag crosses as one byte, where 0 reads as false and any other value as true; native
    /// callers must pass exactly one byte in this position.
    /// </summary>
    void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] bool DestroyNativeWrapper);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    /// <summary>
    /// The node is exchanged as a raw pointer-sized value, so no reference counting or type check
    /// happens at the boundary in either direction.
    /// </summary>
    nint GetProperty_vQuadTreeNode();
    void SetProperty_vQuadTreeNode([In] nint Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode CopyMode);
    /// <summary>
    /// The target comes first and the copy mode second; CopyMode uses the same enum that Replicate
    /// and PushState take.
    /// </summary>
    void CopyTo([MarshalAsAttribute(UnmanagedType.Interface)] [In] ContainedObject_intf.IContainedObjectImplementation P, RT_PCB.TCopyMode CopyMode);
    void PushSelfOnly();
    /// <summary>
    /// The copy mode here matches Replicate's, while PushSelfOnly takes none; BeginModify and
    /// CancelModify can also push or pop the stack through their DoPushState and DoPopState flags.
    /// </summary>
    void PushState(RT_PCB.TCopyMode CopyMode);
    void PopState();
    void ClearLastState();
    /// <summary>
    /// Each ref int crosses as a pointer to a 32-bit int in both directions, so C# callers must
    /// pass assigned variables (for example four locals set to 0) and the callee may read them
    /// before writing; Get_BoundingRectangle returns the same extent as one wrapper value instead.
    /// </summary>
    void GetState_BoundingRectangle(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// The two InitAfterCreation overloads occupy two consecutive slots, and C# picks one by
    /// argument count; Init further down takes the same data-model primitive type in its own slot.
    /// </summary>
    void InitAfterCreation();
    void InitAfterCreation([MarshalAsAttribute(UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive DMPrimitive);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetInstance_OwnerBoard();
    void SetInstance_OwnerBoard([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    /// <summary>
    /// System.Guid is a 16-byte value type, so GetGuid returns a copy and SetGuid receives one;
    /// changing the returned value does not affect the object until it is passed back through
    /// SetGuid.
    /// </summary>
    Guid GetGuid();
    void SetGuid([In] System.Guid Guid);
    /// <summary>
    /// The mask widths match the getters further down: fields 1 and 3 are 16-bit and field 2 is
    /// 8-bit. A value such as 0x1FF must be cast to reach SetBitField2, and (byte)0x1FF yields
    /// 0xFF, which drops the ninth bit.
    /// </summary>
    void SetBitField1(ushort Mask);
    void SetBitField2(byte Mask);
    void SetBitField3(ushort Mask);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int MemoryIndex);
    void SetProperty_InSelectionMemory(int MemoryIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    void SetProperty_IsPreRoute([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();
    void SetProperty_DanglingEnd1([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_DanglingEnd2([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    void SetProperty_ForceHollowDashedDraw([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    void SetProperty_ForceHollowHatchedDraw([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    /// <summary>
    /// Only a getter for WasInBoard is declared here, so this interface gives callers no way to
    /// write it.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    void SetProperty_InBackground([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap Value);
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    /// <summary>
    /// IndexForSave is a 32-bit int, while vIndex and vTag are 16-bit unsigned, which limits them
    /// to 0..65535; an unchecked cast of 65536 to ushort yields 0.
    /// </summary>
    int GetState_IndexForSave();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    /// <summary>
    /// This 32-bit id is read-only here and is separate from the string UniqueID, which has both a
    /// getter and a setter.
    /// </summary>
    uint GetState_LocalUniqueID();
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int Value);
    void SetState_vIndex([In] ushort Value);
    void SetState_vTag([In] ushort Value);
    void SetState_InDRCCheck([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    /// <summary>
    /// The Direct mode and manual-expansion members form a second set next to the unsuffixed ones
    /// further down; every member of both sets has its own slot, so neither set can stand in for
    /// the other at the binary level.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
    void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode Value);
    int GetState_PasteMaskManualExpansionDirect();
    void SetState_PasteMaskManualExpansionDirect([In] int Value);
    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
    void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode Value);
    int GetState_SolderMaskManualExpansionDirect();
    void SetState_SolderMaskManualExpansionDirect([In] int Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    int GetState_PasteMaskExpansion();
    int GetState_PasteMaskManualExpansion();
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
    int GetState_SolderMaskExpansion();
    int GetState_SolderMaskManualExpansion();
    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
    /// <summary>
    /// These setters lack the [In] that the Direct setters carry, but that makes no difference in
    /// marshalling, because by-value int and enum parameters are already in-only.
    /// </summary>
    void SetState_PasteMaskExpansion(int Value);
    void SetState_PasteMaskManualExpansion(int Value);
    void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode Value);
    void SetState_SolderMaskExpansion(int Value);
    void SetState_SolderMaskManualExpansion(int Value);
    void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_Direct();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vNet();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vPolygon();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vComponent();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vCoordinate();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vDimension();
    void SetProperty_Enabled([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_Direct([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_vNet([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_vPolygon([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_vComponent([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_vCoordinate([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    void SetProperty_Enabled_vDimension([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    void SetProperty_UniqueID([MarshalAsAttribute(UnmanagedType.BStr)] [In] string Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    /// <summary>
    /// The delay is a 64-bit double passed by value in both directions, and the signature states no
    /// unit.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    /// <summary>
    /// The id is returned by value; GetState_ObjectIdUseOwner further down returns the same enum
    /// type from a separate slot.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    /// <summary>
    /// This setter has no [In], unlike most setters here, but a by-value one-byte boolean is
    /// in-only either way.
    /// </summary>
    void SetQueuedForRedraw([MarshalAsAttribute(UnmanagedType.I1)] bool Value);
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// The colour is a raw 32-bit unsigned value, and the signature fixes no channel layout;
    /// GetHighLightColor and the preview colour use the same width.
    /// </summary>
    uint GetDRCErrorColor();
    RT_PCB.TDRCState GetDRCState();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    /// <summary>
    /// The percentages are doubles, while the expansions elsewhere are ints, so a value computed
    /// from a percentage loses its fraction. If GetState_MaskExpansionFromPercentageOnLayer works
    /// out 12.4 units, the int result can hold only a whole number, and converting back need not
    /// give the starting percentage.
    /// </summary>
    double GetState_PasteMaskPercent();
    void SetState_PasteMaskPercent([In] double Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();
    void SetState_PasteMaskManualUsePercent([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    double GetState_PasteMaskManualPercent();
    void SetState_PasteMaskManualPercent([In] double Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetOperState_IsModifying();
    void SetOperState_IsModifying([MarshalAsAttribute(UnmanagedType.I1)] bool Value);
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    /// <summary>
    /// ConnectiveNode and FFPGAPin are raw pointer-sized values, like the wrapper and quad-tree
    /// node handles, so nothing at the boundary checks or counts them.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint Value);
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint Value);
    /// <summary>
    /// Opacity is a 32-bit float; SetState_Preview further down sets the enable flag, colour,
    /// opacity, Z, height and three float scales in one call instead.
    /// </summary>
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint Value);
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int Value);
    /// <summary>
    /// The deletion, touch and creation timestamps are 32-bit unsigned, so they top out at
    /// 4294967295, and an unchecked increment past that wraps to 0, which reverses the order of any
    /// later comparison.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint Value);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IPCB_SharedUnion Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    void SetProperty_VPrev([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    void SetProperty_VTail([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Value);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Value);
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int Value);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint Value);
    /// <summary>
    /// The restrictions set is passed by value; InKeepoutRestriction further down takes a set of
    /// the same type and returns a one-byte boolean.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// The index is a plain int, and the result crosses as one byte; Get returns its own one-byte
    /// boolean and writes the stored result through an out parameter, so the caller's starting
    /// value is never sent to the callee.
    /// </summary>
    void ExpressionResults_Set(int ExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool ExpressionResult);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ExpressionResults_Get(int ExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] out bool ExpressionResult);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    /// <summary>
    /// The custom pad shape export and import use the same parameter-list interface as the
    /// versioned Import_FromParameters and Export_ToParameters members further down, but occupy
    /// separate slots.
    /// </summary>
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Import_FromParameters_CustomPadShape([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Init([MarshalAsAttribute(UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive DMPrimitive);
    /// <summary>
    /// BeginModify, EndModify, CancelModify and EndCancelModify are mirrored by Check variants with
    /// the same parameter shapes; the push and pop flags are one-byte booleans, and EventData is a
    /// raw pointer-sized value that is passed through unchecked.
    /// </summary>
    void BeginModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPushState);
    void EndModify([In] nint EventData);
    void CancelModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPopState);
    void EndCancelModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoFinishModify, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPopState);
    /// <summary>
    /// CheckEndOrCancelModify names its first flag IsFinishModify, while EndCancelModify says
    /// DoFinishModify; parameter names affect neither slots nor marshalling, only the position of
    /// each argument does.
    /// </summary>
    void CheckBeginModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPushState);
    void CheckCancelModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPopState);
    void CheckEndOrCancelModify([MarshalAsAttribute(UnmanagedType.I1)] [In] bool IsFinishModify, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool DoPopState);
    void CheckEndModify([In] nint EventData);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode CopyMode);
    /// <summary>
    /// The viewable id is returned by value, so each call yields a separate copy.
    /// </summary>
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    /// <summary>
    /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lowercase s, and C# callers must
    /// match that case exactly; native callers bind by slot, so the names do not matter to them.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper Location);
    void Setstate_x(int x);
    void Setstate_y(int y);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int HitX, int HitY);
    int ViolationCount();
    /// <summary>
    /// Each bounding-rectangle variant fills four ref ints with the same in/out rules as
    /// GetState_BoundingRectangle; only GetState_BoundingRectangle_OnLayer also returns a boolean,
    /// so it is the only variant whose outcome a caller can test.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    void GetState_BoundingRectangleForSelection(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    void GetState_BoundingRectangleChildren(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    void GetState_BoundingRectangleForPainting(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    void GetState_BoundingRectangleWithSolderMask(ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper L, ref int LowX, ref int LowY, ref int HighX, ref int HighY);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute share both the parameter and the return type,
    /// while PreProcess and PostProcess take nothing; the graphical interface crosses as a COM
    /// interface pointer and not as a VARIANT.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([MarshalAsAttribute(UnmanagedType.Interface)] [In] object GraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAsAttribute(UnmanagedType.Interface)] [In] object GraphicalInterface);
    void Import_FromUser_PostProcess();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsHidden();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsFreePrimitive();
    void RepositionInSpatialTree();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    void SetState_LayersUsed();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsRedundent();
    /// <summary>
    /// The primary registration pair takes no arguments, while the spatial pair takes the board
    /// reference, so a caller must pass the same board it registered with in order to cancel.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();
    void On_CancelPrimaryWarehouseRegistration();
    void On_RegisterWithSpatialWarehouse([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board);
    void On_CancelSpatialWarehouseRegistration([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board);
    /// <summary>
    /// The ref on an interface parameter sends a pointer to the caller's reference, so the callee
    /// can replace the caller's collection object with another one; callers must reread their
    /// variable after the call instead of keeping the old reference.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation Coordinates);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation Coordinates, [In] RT_PCB.TCoordRectWrapper Rect);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation Coordinates);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation Coordinates, [In] RT_PCB.TCoordRectWrapper Rect);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation Coordinates);
    /// <summary>
    /// The location goes in by value, and the result comes back through ref ints that C# requires
    /// to be assigned first; the boolean return is the only signal of whether those outputs were
    /// produced.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestHotSpot(int LocX, int LocY, ref int HotSpotX, ref int HotSpotY);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int LocX, int LocY, ref int AnchorX, ref int AnchorY);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int LocX, int LocY, ref int AnchorIndex);
    /// <summary>
    /// AnchorIndexToCoord runs the other way from ClosestAnchor_Index: the index goes in by value,
    /// and the coordinate comes back through two ref ints.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int AnchorIndex, ref int AnchorX, ref int AnchorY);
    void HighLight();
    void ConnectivelyInValidate();
    void HideNetConnects();
    void ShowNetConnects();
    void HideNetJumpers();
    void ShowNetJumpers();
    /// <summary>
    /// SetState_FromParameters returns a one-byte boolean, while Import_FromParameters takes the
    /// same list and returns nothing, so only the former can report an outcome.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    /// <summary>
    /// The move members take a plain pair of 32-bit ints, the rotate members take a double angle,
    /// and none of them states a unit.
    /// </summary>
    void FreeRotate(int x, int y);
    void MoveByXY(int x, int y);
    void FastMoveByXY(int x, int y);
    void MoveToXY(int x, int y);
    void SetState_RotateBy(double RotationAngle);
    /// <summary>
    /// The axis is a plain int paired with a mirror-operation enum; SetState_Mirror has the same
    /// shape in its own slot.
    /// </summary>
    void SetState_SwapToOtherSide(int Axis, RT_PCB.TMirrorOperation MirrorOperation);
    void SetState_Mirror(int Axis, RT_PCB.TMirrorOperation MirrorOperation);
    void SetState_SwapLayerPairs();
    void SetState_RotateAroundXY(int x, int y, double RotationAngle);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_DragTest(int PntX, int PntY);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_Identifier();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_DescriptorString();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_DetailString();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_Handle();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper Layer);
    void ResetIndex();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The unversioned, Version4, Version6 and Version7 import and export pairs all return nothing,
    /// and the Version3 pair follows RequiredParamterSpace; Export_ToParameters_Version3 alone
    /// returns a boolean.
    /// </summary>
    void Import_FromParameters([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Export_ToParameters([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Import_FromParameters_Version4([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Export_ToParameters_Version4([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Import_FromParameters_Version6([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Export_ToParameters_Version6([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Import_FromParameters_Version7([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    void Export_ToParameters_Version7([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    /// <summary>
    /// The spelling RequiredParamterSpace is part of the managed name and must be used exactly as
    /// it stands; the result is a 32-bit int.
    /// </summary>
    int RequiredParamterSpace();
    void Import_FromParameters_Version3([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList Parameters);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation ApplyPadTransformation([MarshalAsAttribute(UnmanagedType.I1)] bool AplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsRoom();
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// MaskExpansion returns an int for the given mask layer, while HasMaskExpansion and the paste
    /// and solder Has members further down only report a one-byte boolean.
    /// </summary>
    int MaskExpansion(RT_PCB.TV7_LayerWrapper MaskLayer);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper MaskLayer);
    void NormalizeComponentRotation();
    void RemoveFromGraphicalView();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasPasteMaskExpansion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasSolderMaskExpansion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation TouchingPrims, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool IsLastState, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool TreatViasAsTracks);
    void GetTouchedPadVia([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation NonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper Layer);
    void SetState_Board([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board);
    /// <summary>
    /// The Calculated getters take no arguments and return values by value, mostly 32-bit ints, so
    /// callers get no reference to any underlying rule object.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();
    RT_PCB.TNetTopology GetState_Calculated_Topology();
    int GetState_Calculated_RoutingViaWidth();
    int GetState_Calculated_ReliefConductorWidth();
    int GetState_Calculated_ReliefEntries();
    int GetState_Calculated_ReliefAirGap();
    int GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_Calculated_PasteMaskEnabled();
    int GetState_Calculated_SolderMaskExpansion();
    int GetState_Calculated_PowerPlaneClearance();
    int GetState_Calculated_PowerPlaneReliefExpansion();
    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// These two convert in opposite directions on a layer: percentage to int expansion and int
    /// expansion to percentage.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper Layer, double MaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper Layer, int MaskExpansion);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    void SetSelectedBitField([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();
    /// <summary>
    /// Each flag here pairs a one-byte boolean getter with a Set method that takes a parameter
    /// named b, declared getter first.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PrimUsed();
    void SetPrimUsed([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DRCError();
    void SetRealTimeDRCError([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag1();
    void SetMiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag2();
    void SetMiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag3();
    void SetMiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool EnableDraw();
    void SetEnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Moveable();
    void SetMoveable([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetUserRouted();
    void SetUserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TearDrop();
    void SetTearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting();
    void SetIsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    /// <summary>
    /// The tenting, paste and test-point flags come in separate Top and Bottom pairs; SwapTenting,
    /// SwapAssemblyTestPoint and SwapFabricationTestPoint further down take no arguments.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting_Top();
    void SetIsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting_Bottom();
    void SetIsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsPasteEnabled_Top();
    void SetIsPasteEnabled_Top([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsPasteEnabled_Bottom();
    void SetIsPasteEnabled_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTestPoint_Top();
    void SetIsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTestPoint_Bottom();
    void SetIsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsAssyTestPoint_Top();
    void SetIsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsAssyTestPoint_Bottom();
    void SetIsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    /// <summary>
    /// IsGroup and IsSmartUnion are read-only here, while IsKeepout has a setter.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsGroup();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsKeepout();
    void SetIsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSmartUnion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool AllowGlobalEdit();
    void SetAllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PolygonOutline();
    void SetPolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TempLocked();
    void SetTempLocked([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    /// <summary>
    /// Each In flag pairs a one-byte getter and setter; the owner references themselves are
    /// exchanged separately through the OperState group members.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InBoard();
    void SetInBoard([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InPolygon();
    void SetInPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InComponent();
    void SetInComponent([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InNet();
    void SetInNet([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InCoordinate();
    void SetInCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InDimension();
    void SetInDimension([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InPolygonUnshelving();
    void SetInPolygonUnshelving([MarshalAsAttribute(UnmanagedType.I1)] bool b);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsElectricalPrim();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion RequiredVersion);
    uint GetHighLightColor();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalNet();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalComponent();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IGroupImplementation GetLogicalPolygon();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    IPrimitiveImplementation GetLogicalDifferentialPair();
    /// <summary>
    /// The origin comes back as two separate ints in two calls, so the pair is not read atomically
    /// through this interface.
    /// </summary>
    int GetBoardOriginX();
    int GetBoardOriginY();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// Eight arguments in a fixed order: a one-byte enable flag, a 32-bit colour, float opacity,
    /// int Z and height, then three float scales.
    /// </summary>
    void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool Enable, uint Color, float Opacity, int Z, int Height, float SX, float SY, float SZ);
    void GatherConnectedNets([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation NetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsEqualTo([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Primitive);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// The board argument comes last in both TryReplaceLayerByKind members but first in
    /// TryReplaceLayerByLayer; since the map types differ, swapped arguments fail to compile.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap LayerMap, RT_PCB.TMechanicalLayerKind Kind, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap LayerMap, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board);
    void TryReplaceLayerByLayer([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Board, [MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.ILayersMap LayerMap);
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper Layer);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet KeepoutRestrictionsSet);
    void ApplyPadSpecificProperties([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation Pad);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSplitPlaneRegion();
    void SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string HelpObjectIDStrings();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsData3DDefined();
    void NewSharedUnion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();
    /// <summary>
    /// The procedure is passed as an interface reference for the callee to invoke, so calls may
    /// re-enter the caller's code.
    /// </summary>
    void ExpandPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] IProcPrimitive Proc);
    void HandleBeforeClear();
    void HandleClear();
    /// <summary>
    /// Two overloads share this name and sit in consecutive slots; C# picks the one that takes the
    /// member-kind enum when an argument is supplied.
    /// </summary>
    void InitAfterCreation_IObjectClassBaseImplementation();
    void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind Kind);
    /// <summary>
    /// The member kind is an enum passed by value; the two-argument InitAfterCreation overload also
    /// accepts it.
    /// </summary>
    RT_PCB.TClassMemberKind GetProperty_MemberKind();
    void SetProperty_MemberKind([In] RT_PCB.TClassMemberKind Value);
    /// <summary>
    /// Name has a getter and a setter as BSTRs, while DisplayName is read-only here.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([MarshalAsAttribute(UnmanagedType.BStr)] [In] string Value);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetProperty_DisplayName();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_SuperClass();
    void SetProperty_SuperClass([MarshalAsAttribute(UnmanagedType.I1)] [In] bool Value);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_SchAutoGeneratedClass();
    void SetProperty_SchAutoGeneratedClass([MarshalAsAttribute(UnmanagedType.I1)] bool AutoGenerated);
    /// <summary>
    /// The count is a 32-bit int, and the add and remove members below come in name-based and
    /// reference-based forms.
    /// </summary>
    int GetProperty_MembersCount();
    void AddMemberByName([MarshalAsAttribute(UnmanagedType.BStr)] [In] string Name);
    void RemoveMemberByName([MarshalAsAttribute(UnmanagedType.BStr)] [In] string Name);
    void AddMember([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P);
    void RemoveMember([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P);
    void RemoveAllMembers();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsMember([MarshalAsAttribute(UnmanagedType.BStr)] [In] string S);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsMember([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsMember([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IPredicateFunction PredicateToCheck);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsClusterMember([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsLayerMember(RT_PCB.TV7_LayerWrapper L);
    void AddLayerMember(RT_PCB.TV7_LayerWrapper L);
    void RemoveLayerMember(RT_PCB.TV7_LayerWrapper L);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsValidObjectKind([MarshalAsAttribute(UnmanagedType.Interface)] [In] IPrimitiveImplementation P);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool AreAllMembers([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation Primitives, [MarshalAsAttribute(UnmanagedType.I1)] bool nExactMatch);
    /// <summary>
    /// The first two overloads differ only by their first and third parameter types; a call with
    /// null for both is ambiguous and needs a cast, while the third overload is chosen by its
    /// two-argument count.
    /// </summary>
    void AddMemberPrimitivesToContainer([MarshalAsAttribute(UnmanagedType.Interface)] [In] IGroupImplementation Group, [MarshalAsAttribute(UnmanagedType.I1)] bool MembersOnly, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IAddMemberPredicateProcedure PredicateToCheck);
    void AddMemberPrimitivesToContainer([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation PrimsList, [MarshalAsAttribute(UnmanagedType.I1)] bool MembersOnly, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IAddMemberPredicateProcedure2 PredicateToCheck);
    void AddMemberPrimitivesToContainer([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation PrimsList, [MarshalAsAttribute(UnmanagedType.Interface)] [In] IPredicateFunction FilterFunc);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IPCB_LayerSet Layers);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList();
}
