/*
 * Declares the COM contract for a connection primitive: an IUnknown-based interface through which
 * native and managed code call the same object. Most members re-declare, with new, members that
 * come in from IPrimitiveImplementation, IContainedObjectImplementation and IBaseImplementation.
 * The last group adds the connection's own data: two layers, a mode, two end points and a Swap.
 * .NET builds the vtable of an IUnknown interface only from the members written in that interface,
 * so these re-declarations and their order are the binary layout. Adding, removing or moving any
 * member shifts every slot after it and breaks callers built against the old layout.
 */
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using RT_ParameterList;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using RT_PCB;
using System;
using System.Runtime.InteropServices;

namespace Connobj_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it a plain vtable
    /// interface with no IDispatch late binding. The Guid is the interface ID that QueryInterface
    /// matches, so changing it stops existing native callers from obtaining this interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("56b044b2-d966-56aa-bf6b-84f4727a579a")]
    public interface IConnectionImplementation : IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {


        /// <summary>
        /// The handle comes back as a raw pointer-sized value. The marshaler passes it through
        /// unchanged and does no reference counting, so any lifetime rules for it rest with the
        /// callers.
        /// </summary>
        public new IntPtr GetOrCreateNativeWrapper();


        /// <summary>
        /// nint and IntPtr are the same runtime type, so a value read with GetOrCreateNativeWrapper
        /// can be handed straight back here without conversion.
        /// </summary>
        public new void SetNativeWrapper(nint argValue);


        /// <summary>
        /// MarshalAs(UnmanagedType.Interface) sends this object as a COM interface pointer rather
        /// than the default VARIANT used for object. Native code therefore receives a pointer it
        /// can AddRef and Release.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new object GetOrCreateManagedWrapper();


        public new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);


        /// <summary>
        /// UnmanagedType.I1 marshals the bool as one byte; without it, a bool in a COM interface
        /// defaults to a two-byte VARIANT_BOOL. Every I1 bool in this interface needs a one-byte
        /// bool at the same position on the native side, or the arguments that follow are read at
        /// the wrong offsets.
        /// </summary>
        public new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IContainedObjectImplementation GetProperty_LastState();


        /// <summary>
        /// The node is exchanged as an unmarshaled pointer in both directions, and this
        /// getter/setter pair must keep its order, since each member is its own slot.
        /// </summary>
        public new IntPtr GetProperty_vQuadTreeNode();


        public new void SetProperty_vQuadTreeNode([In] IntPtr argValue);


        /// <summary>
        /// Both this Replicate and Replicate_IPrimitiveImplementation take only a TCopyMode and
        /// differ only in return type. C# cannot overload on return type alone, so the second one
        /// carries a distinct name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);


        /// <summary>
        /// The target comes in as an interface pointer marked [In], so the marshaler does not copy
        /// the reference back. Any copied state must land in the object that argP refers to.
        /// </summary>
        public new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);


        public new void PushSelfOnly();


        /// <summary>
        /// BeginModify and CancelModify take flags named argDoPushState and argDoPopState. Those
        /// names match this PushState and PopState pair, which are declared next to each other.
        /// </summary>
        public new void PushState(RT_PCB.TCopyMode argCopyMode);


        public new void PopState();


        public new void ClearLastState();


        /// <summary>
        /// The four corners come back through ref ints. C# requires the caller to assign each
        /// variable before the call, and the native side also sees those starting values. The same
        /// four-ref shape recurs in every GetState_BoundingRectangle variant below.
        /// </summary>
        public new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        /// <summary>
        /// This returns the rectangle as a TCoordRectWrapper struct by value, instead of filling
        /// four caller-owned ints.
        /// </summary>
        public new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();


        /// <summary>
        /// These two InitAfterCreation overloads each take their own vtable slot in declaration
        /// order, the parameterless one first. Swapping them would make native callers reach the
        /// wrong overload.
        /// </summary>
        public new void InitAfterCreation();


        public new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation GetInstance_OwnerBoard();


        public new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        public new Guid GetGuid();


        public new void SetGuid([In] Guid argGuid);


        /// <summary>
        /// SetBitField1 and SetBitField3 take ushort, and SetBitField2 takes byte. Their readers,
        /// GetBitField1, GetState_BitField2 and GetState_BitField3, return the same widths. A wider
        /// value needs an explicit cast for SetBitField2, and the cast drops the upper bits: for
        /// example, (byte)0x1FF passes 0xFF.
        /// </summary>
        public new void SetBitField1(ushort argMask);


        public new void SetBitField2(byte argMask);


        public new void SetBitField3(ushort argMask);


        /// <summary>
        /// The selection flag is read and written per int index. This signature does not restrict
        /// the range of argMemoryIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_InSelectionMemory(int argMemoryIndex);


        public new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_IsPreRoute();


        public new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The getters for both dangling ends are declared before both setters rather than as
        /// interleaved pairs. Native code must list them in that same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_DanglingEnd1();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_DanglingEnd2();


        public new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_ForceHollowDashedDraw();


        public new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_ForceHollowHatchedDraw();


        public new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// WasInBoard is read-only here. No setter is declared for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_WasInBoard();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_InBackground();


        public new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IMechanicalLayerKindMap GetState_LayerKindMap();


        public new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);


        public new ushort GetBitField1();


        public new byte GetState_BitField2();


        public new ushort GetState_BitField3();


        public new int GetState_IndexForSave();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_InDRCCheck();


        public new uint GetState_LocalUniqueID();


        public new ushort GetState_vIndex();


        public new ushort GetState_vTag();


        public new void SetState_IndexForSave([In] int argValue);


        public new void SetState_vIndex([In] ushort argValue);


        public new void SetState_vTag([In] ushort argValue);


        public new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The Direct mask members form their own getter/setter set, separate from the
        /// GetState_/SetState_ mask members further down. Each set occupies its own vtable slots.
        /// </summary>
        public new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();


        public new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);


        public new int GetState_PasteMaskManualExpansionDirect();


        public new void SetState_PasteMaskManualExpansionDirect([In] int argValue);


        public new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();


        public new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);


        public new int GetState_SolderMaskManualExpansionDirect();


        public new void SetState_SolderMaskManualExpansionDirect([In] int argValue);


        /// <summary>
        /// The nullable annotation means this getter may return null, and callers should check
        /// before use. The same applies to every getter below that ends its return type with a
        /// question mark.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPCBDM_Primitive? GetProperty_DMPrimitive();


        /// <summary>
        /// These paste and solder mask getters are declared as a block of six, followed by their
        /// six setters in the same sequence: expansion, manual expansion, then mode.
        /// </summary>
        public new int GetState_PasteMaskExpansion();


        public new int GetState_PasteMaskManualExpansion();


        public new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();


        public new int GetState_SolderMaskExpansion();


        public new int GetState_SolderMaskManualExpansion();


        public new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();


        public new void SetState_PasteMaskExpansion(int argValue);


        public new void SetState_PasteMaskManualExpansion(int argValue);


        public new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);


        public new void SetState_SolderMaskExpansion(int argValue);


        public new void SetState_SolderMaskManualExpansion(int argValue);


        public new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);


        /// <summary>
        /// Enabled has six named variants: Direct, vNet, vPolygon, vComponent, vCoordinate and
        /// vDimension. All seven getters come first, then all seven setters in the same sequence.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_Direct();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_vNet();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_vPolygon();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_vComponent();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_vCoordinate();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Enabled_vDimension();


        public new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool Get_DynamicDraw();


        public new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The string crosses as a BSTR. The marshaler converts the returned BSTR to a managed
        /// string and frees the native copy. The setter allocates a BSTR for the call, and a null
        /// string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetProperty_UniqueID();


        public new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool Get_DrawAsPreview();


        public new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The delay is a double in both directions, unlike the int coordinates used throughout the
        /// rest of the interface.
        /// </summary>
        public new double GetState_PropagationDelay();


        public new void SetState_PropagationDelay([In] double argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_IsEmbeddedComponentCavity();


        /// <summary>
        /// The pad owner getter is annotated nullable, so a primitive with no owner can report
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetState_PadOwner();


        public new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        public new TObjectId GetInstance_ObjectID();


        /// <summary>
        /// This setter has no [In], but by-value parameters already marshal in the in direction
        /// only. It behaves the same as the [In] setters elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetQueuedForRedraw();


        public new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// TV7_LayerWrapper crosses by value as a struct, both when returned and when passed to
        /// SetInstance_Layer.
        /// </summary>
        public new TV7_LayerWrapper GetInstance_Layer();


        public new void SetInstance_Layer(TV7_LayerWrapper argValue);


        /// <summary>
        /// GetIsModified is read-only here. The DRC color comes back as a plain uint, and the DRC
        /// state as a TDRCState value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetIsModified();


        public new uint GetDRCErrorColor();


        public new TDRCState GetDRCState();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_PasteMaskEnabled();


        public new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_PasteMaskManualEnabled();


        public new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_PasteMaskUsePercent();


        public new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The paste mask percentages are doubles, while the paste mask expansions are ints. The
        /// UsePercent flags sit next to the percent values they pair with.
        /// </summary>
        public new double GetState_PasteMaskPercent();


        public new void SetState_PasteMaskPercent([In] double argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_PasteMaskManualUsePercent();


        public new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);


        public new double GetState_PasteMaskManualPercent();


        public new void SetState_PasteMaskManualPercent([In] double argValue);


        /// <summary>
        /// The OperState members are getter/setter pairs. Object references cross as interface
        /// pointers, raw handles cross as nint or IntPtr, and counters cross as uint or int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetOperState_IsModifying();


        public new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);


        public new byte GetOperState_SelectionMemoryFlags();


        public new void SetOperState_SelectionMemoryFlags(byte argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetOperState_BackConnectedPrim();


        public new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetOperState_ForwardConnectedPrim();


        public new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        /// <summary>
        /// IntPtr and nint are the same type, so the node read here can be passed back to
        /// SetOperState_ConnectiveNode unchanged.
        /// </summary>
        public new IntPtr GetOperState_ConnectiveNode();


        public new void SetOperState_ConnectiveNode(nint argValue);


        public new uint GetOperState_PreviewColor();


        public new void SetOperState_PreviewColor(uint argValue);


        public new float GetOperState_PreviewOpacity();


        public new void SetOperState_PreviewOpacity(float argValue);


        /// <summary>
        /// The five group getters, vPolygon, vComponent, vCoordinate, vDimension and vLibComponent,
        /// return nullable IGroupImplementation. A primitive outside a group can report null for
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vPolygon();


        public new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vComponent();


        public new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vCoordinate();


        public new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vDimension();


        public new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vLibComponent();


        public new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        /// <summary>
        /// The FFPGAPin value crosses as a raw pointer-sized integer, so no marshaling or reference
        /// counting applies to it.
        /// </summary>
        public new nint GetOperState_FFPGAPin();


        public new void SetOperState_FFPGAPin(nint argValue);


        public new int GetOperState_SubPolyIndex();


        public new void SetOperState_SubPolyIndex(int argValue);


        /// <summary>
        /// The deletion, touch and creation timestamps are uint, so compare them as unsigned
        /// values. For example, 0xFFFFFFFF is 4294967295 here, not -1 as it would be in an int.
        /// </summary>
        public new uint GetOperState_DeletionTimestamp();


        public new void SetOperState_DeletionTimestamp(uint argValue);


        public new uint GetOperState_TouchTimestamp();


        public new void SetOperState_TouchTimestamp(uint argValue);


        /// <summary>
        /// The violations container may be null. ViolationCount further down returns an int count
        /// separately from this reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IContainerImplementation? GetOperState_Violations();


        public new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);


        /// <summary>
        /// The shared-union getter is written with the RT_PCB qualifier and the setter is not. Both
        /// forms name the same type through the RT_PCB using directive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();


        public new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetOperState_SharedUnionOwner();


        public new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        /// <summary>
        /// The getters for VNext, VPrev and VTail come before GetProperty_3DData, and their three
        /// setters come after it. This interleaving is part of the slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetProperty_VNext();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetProperty_VPrev();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetProperty_VTail();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new I3DDataImplementation? GetProperty_3DData();


        public new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        public new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        public new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetOperState_vNet();


        public new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);


        public new int GetOperState_UnionIndex();


        public new void SetOperState_UnionIndex(int argValue);


        public new uint GetOperState_CreationTimestamp();


        public new void SetOperState_CreationTimestamp(uint argValue);


        /// <summary>
        /// The keepout restrictions cross as a TKeepoutRestrictionsSet by value.
        /// InKeepoutRestriction further down takes a set of the same type to test against.
        /// </summary>
        public new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();


        public new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool Get_KeepoutEnabled();


        /// <summary>
        /// Results are stored per int expression index. This signature does not bound the index.
        /// </summary>
        public new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);


        /// <summary>
        /// Two booleans come back: the return value and the out argExpressionResult. Both are one
        /// byte, because the out parameter carries its own I1; without it, the out bool would
        /// default to a two-byte VARIANT_BOOL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool ExpressionResults_Clear();


        public new void SwapLayerPairsForCustomMaskLayers();


        /// <summary>
        /// The custom pad shape is exported to, and imported from, a caller-supplied
        /// IParameterList. The list is passed [In], so data moves only through the list object
        /// itself.
        /// </summary>
        public new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload,
        /// but it occupies a separate slot.
        /// </summary>
        public new void Init([In][MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);


        /// <summary>
        /// The modify calls come in two parallel sets: BeginModify, EndModify, CancelModify and
        /// EndCancelModify, then CheckBeginModify, CheckCancelModify, CheckEndOrCancelModify and
        /// CheckEndModify. The Check set repeats the same parameter lists in a different order.
        /// </summary>
        public new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);


        /// <summary>
        /// The event data is a raw pointer-sized value with no marshaling, so IntPtr.Zero is
        /// accepted at the type level. What it points to is not fixed by this signature.
        /// </summary>
        public new void EndModify([In] nint argEventData);


        public new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);


        /// <summary>
        /// Both flags arrive in one call: argDoFinishModify and argDoPopState.
        /// CheckEndOrCancelModify mirrors this with argIsFinishModify.
        /// </summary>
        public new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);


        public new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);


        public new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);


        public new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);


        public new void CheckEndModify([In] nint argEventData);


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);


        public new TViewableObjectID GetState_ViewableObjectID();


        public new void SetState_Default();


        /// <summary>
        /// The location is exposed in two forms: a TCoordPointWrapper pair, and separate int
        /// getters and setters named Getstate_x, Getstate_y, Setstate_x and Setstate_y.
        /// </summary>
        public new TCoordPointWrapper GetState_Location();


        public new int Getstate_x();


        public new int Getstate_y();


        public new void SetState_Location([In] TCoordPointWrapper argLocation);


        public new void Setstate_x(int argx);


        public new void Setstate_y(int argy);


        /// <summary>
        /// The hit test takes one point as two ints and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_StrictHitTest(int argHitX, int argHitY);


        public new int ViolationCount();


        /// <summary>
        /// The jumping, selection, children, painting and solder-mask variants all share the four
        /// ref int shape of GetState_BoundingRectangle. Callers assign all four before each call.
        /// </summary>
        public new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        public new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        public new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        public new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        public new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        /// <summary>
        /// Unlike the other bounding-rectangle calls, this one takes a layer and also returns a
        /// bool alongside the four ref coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_ObjectIDString();


        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute both take a nullable object, sent as an
        /// interface pointer, and return a TChangeScope; null crosses as a null pointer. The
        /// PreProcess and PostProcess steps take no arguments.
        /// </summary>
        public new TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object? argGraphicalInterface);


        public new void Import_FromUser_PreProcess();


        public new TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object? argGraphicalInterface);


        public new void Import_FromUser_PostProcess();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsHidden();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsFreePrimitive();


        public new void RepositionInSpatialTree();


        /// <summary>
        /// Despite its Set prefix, this member takes no arguments and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool SetState_XSizeYSize();


        public new void SetState_LayersUsed();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsRedundent();


        /// <summary>
        /// Primary warehouse registration and cancellation take no arguments. The spatial pair each
        /// take the board as an IPrimitiveImplementation.
        /// </summary>
        public new void On_RegisterWithPrimaryWarehouse();


        public new void On_CancelPrimaryWarehouseRegistration();


        public new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


        public new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


        /// <summary>
        /// The collection reference is passed by ref, so the callee can keep, replace or fill the
        /// caller's reference. It is nullable, so null is valid at the type level both going in and
        /// coming back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation? argCoordinates);


        /// <summary>
        /// The InRect variants add a TCoordRectWrapper by value and otherwise match their
        /// non-rectangle counterparts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation? argCoordinates, [In] TCoordRectWrapper argRect);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation? argCoordinates);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation? argCoordinates, [In] TCoordRectWrapper argRect);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation? argCoordinates);


        /// <summary>
        /// The query point goes in as two ints. The hot spot comes back through two ref ints, and
        /// the bool return travels alongside them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);


        /// <summary>
        /// ClosestAnchor_Index hands back an int index through ref, and AnchorIndexToCoord takes
        /// such an index and returns X and Y through ref. Both report a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);


        /// <summary>
        /// These display and connectivity calls take no arguments and return nothing.
        /// </summary>
        public new void HighLight();


        public new void ConnectivelyInValidate();


        public new void HideNetConnects();


        public new void ShowNetConnects();


        public new void HideNetJumpers();


        public new void ShowNetJumpers();


        /// <summary>
        /// Both parameter-driven calls take an IParameterList [In] and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);


        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY each take two int coordinates. Angles
        /// elsewhere are doubles.
        /// </summary>
        public new void FreeRotate(int argx, int argy);


        public new void MoveByXY(int argx, int argy);


        public new void FastMoveByXY(int argx, int argy);


        public new void MoveToXY(int argx, int argy);


        /// <summary>
        /// SetState_RotateBy takes only a double angle. SetState_RotateAroundXY adds an int center
        /// point before the angle.
        /// </summary>
        public new void SetState_RotateBy(double argRotationAngle);


        /// <summary>
        /// SwapToOtherSide and Mirror share the same signature: an int axis and a TMirrorOperation.
        /// </summary>
        public new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);


        public new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);


        public new void SetState_SwapLayerPairs();


        public new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_DragTest(int argPntX, int argPntY);


        /// <summary>
        /// These descriptive strings, and the other string getters, return BSTRs that the marshaler
        /// frees after converting them to managed strings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_Identifier();


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_DescriptorString();


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_DetailString();


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_Handle();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);


        public new void ResetIndex();


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string GetState_ShortDescriptorString();


        /// <summary>
        /// The parameter import/export members come in an unversioned pair and Version4, Version6
        /// and Version7 pairs, all returning void. Import_FromParameters_Version3 is also void, but
        /// Export_ToParameters_Version3 returns a one-byte bool.
        /// </summary>
        public new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        public new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// RequiredParamterSpace returns an int and sits between the Version7 and Version3 members.
        /// Its slot position must be kept.
        /// </summary>
        public new int RequiredParamterSpace();


        public new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


        /// <summary>
        /// This takes a one-byte flag and returns a nullable primitive. RevertPadTransformation
        /// takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);


        public new void RevertPadTransformation();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsRoom();


        public new TObjectId GetState_ObjectIdUseOwner();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_LockedUseOwner();


        /// <summary>
        /// MaskExpansion returns an int for the given mask layer. HasMaskExpansion takes the same
        /// layer type and returns a one-byte bool.
        /// </summary>
        public new int MaskExpansion(TV7_LayerWrapper argMaskLayer);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);


        public new void NormalizeComponentRotation();


        public new void RemoveFromGraphicalView();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool HasPasteMaskExpansion();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool HasSolderMaskExpansion();


        /// <summary>
        /// The container is passed [In] by value and is not returned, so any touching primitives
        /// can reach the caller only by changes made to that container object. The two flags and
        /// the bool return are one byte each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);


        /// <summary>
        /// Like GetTouchingTracksArcs, this hands back results only through the container object it
        /// is given, here together with a layer.
        /// </summary>
        public new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);


        public new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


        /// <summary>
        /// The Calculated getters have no setters here. Most return int values; the topology and
        /// the plane connect style return enums.
        /// </summary>
        public new int GetState_Calculated_RoutingMinWidth();


        public new TNetTopology GetState_Calculated_Topology();


        public new int GetState_Calculated_RoutingViaWidth();


        public new int GetState_Calculated_ReliefConductorWidth();


        public new int GetState_Calculated_ReliefEntries();


        public new int GetState_Calculated_ReliefAirGap();


        public new int GetState_Calculated_PasteMaskExpansion();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetState_Calculated_PasteMaskEnabled();


        public new int GetState_Calculated_SolderMaskExpansion();


        public new int GetState_Calculated_PowerPlaneClearance();


        public new int GetState_Calculated_PowerPlaneReliefExpansion();


        public new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();


        /// <summary>
        /// These two are inverse in their types: one takes a double percentage and returns an int
        /// expansion, the other takes an int expansion and returns a double. Each also takes the
        /// layer.
        /// </summary>
        public new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);


        public new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);


        /// <summary>
        /// From here, most flags are bool getter/setter pairs whose setter takes argB. Each one is
        /// marshaled as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetProperty_Selected();


        public new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);


        /// <summary>
        /// SetSelectedBitField is a second setter beside SetProperty_Selected. Both take the same
        /// one-byte bool.
        /// </summary>
        public new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool DisplayOnHiddenLayers();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool PrimUsed();


        public new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);


        /// <summary>
        /// The getter is named DRCError, while its neighboring setter is named SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool DRCError();


        public new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool MiscFlag1();


        public new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool MiscFlag2();


        public new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool MiscFlag3();


        public new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool EnableDraw();


        public new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool Moveable();


        public new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool GetUserRouted();


        public new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool TearDrop();


        public new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsTenting();


        public new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsTenting_Top();


        public new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsTenting_Bottom();


        public new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsPasteEnabled_Top();


        public new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsPasteEnabled_Bottom();


        public new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);


        /// <summary>
        /// The fabrication and assembly test-point flags each come in top and bottom pairs.
        /// SwapAssemblyTestPoint and SwapFabricationTestPoint further down take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsTestPoint_Top();


        public new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsTestPoint_Bottom();


        public new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsAssyTestPoint_Top();


        public new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsAssyTestPoint_Bottom();


        public new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);


        /// <summary>
        /// IsGroup and IsSmartUnion are read-only here, while IsKeepout has a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsGroup();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsKeepout();


        public new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsSmartUnion();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool AllowGlobalEdit();


        public new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool PolygonOutline();


        public new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool TempLocked();


        public new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InBoard();


        public new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InPolygon();


        public new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InComponent();


        public new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InNet();


        public new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InCoordinate();


        public new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InDimension();


        public new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InPolygonUnshelving();


        public new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsElectricalPrim();


        /// <summary>
        /// The save check takes the required TAdvPCBFileFormatVersion and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);


        public new uint GetHighLightColor();


        /// <summary>
        /// All four logical getters are nullable. The differential pair comes back as an
        /// IPrimitiveImplementation, and the others as IGroupImplementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetLogicalNet();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetLogicalComponent();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IGroupImplementation? GetLogicalPolygon();


        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPrimitiveImplementation? GetLogicalDifferentialPair();


        public new int GetBoardOriginX();


        public new int GetBoardOriginY();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool DrawUsingViolationColor();


        /// <summary>
        /// HandleNeeded returns a bool, and CreateHandle and DestroyHandle take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool HandleNeeded();


        public new void CreateHandle();


        public new void DestroyHandle();


        public new void ResetUniqueIds();


        public new void ResetGuids();


        /// <summary>
        /// The eight arguments cross in this order: enable, color, opacity, z, height, then three
        /// float scale values. The color and opacity use the same uint and float types as the
        /// OperState preview getters.
        /// </summary>
        public new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);


        /// <summary>
        /// Results can come back only through the container object passed in, since the reference
        /// itself is not ref.
        /// </summary>
        public new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);


        public new void SwapAssemblyTestPoint();


        public new void SwapFabricationTestPoint();


        public new void SwapTenting();


        /// <summary>
        /// The comparison takes another primitive as an interface pointer and returns a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool HasOwnPropertiesDialog();


        /// <summary>
        /// The forbidden layers come back as a non-nullable IPCB_LayerSet interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPCB_LayerSet GetForbiddenLayers();


        public new TV7_LayerWrapper DefaultLayerForPlacement();


        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first, then the board,
        /// and return bool. TryReplaceLayerByLayer takes the board first, then an ILayersMap, and
        /// returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        public new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);


        public new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);


        public new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);


        /// <summary>
        /// This returns a non-nullable IPCBDM_GeometricPrimitive, while GetProperty_DMPrimitive
        /// earlier returns a nullable IPCBDM_Primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        public new IPCBDM_GeometricPrimitive DMGeometricPrimitive();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);


        public new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsSplitPlaneRegion();


        public new void SetKeepoutIfPrimOnKeepOutLayer();


        [return: MarshalAs(UnmanagedType.BStr)]
        public new string HelpObjectIDStrings();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool IsData3DDefined();


        /// <summary>
        /// NewSharedUnion takes no arguments. NeedsToProcessSharedUnion returns a one-byte bool.
        /// </summary>
        public new void NewSharedUnion();


        [return: MarshalAs(UnmanagedType.I1)]
        public new bool NeedsToProcessSharedUnion();


        /// <summary>
        /// The processor arrives as an IProcPrimitive interface pointer marked [In].
        /// </summary>
        public new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);


        public new void HandleBeforeClear();


        public new void HandleClear();


        /// <summary>
        /// The connection's own members start here: two layers, a mode, and two end points. The end
        /// points appear both as TCoordPointWrapper structs and as four separate int coordinates.
        /// </summary>
        public new TV7_LayerWrapper GetProperty_Layer1();


        public new TV7_LayerWrapper GetProperty_Layer2();


        /// <summary>
        /// The mode crosses by value as a TConnectionMode enum.
        /// </summary>
        public new TConnectionMode GetProperty_Mode();


        /// <summary>
        /// OneEnd and OtherEnd return point structs by value, so changing a returned value does not
        /// change the connection. Write changes back with SetProperty_OneEnd or
        /// SetProperty_OtherEnd.
        /// </summary>
        public new TCoordPointWrapper GetProperty_OneEnd();


        public new TCoordPointWrapper GetProperty_OtherEnd();


        /// <summary>
        /// The coordinate getters are declared in the order X1, X2, Y1, Y2, not as X/Y pairs. The
        /// setters use the same order, and native code must match it.
        /// </summary>
        public new int GetProperty_X1();


        public new int GetProperty_X2();


        public new int GetProperty_Y1();


        public new int GetProperty_Y2();


        /// <summary>
        /// All connection setters take their value by value with [In], so nothing is copied back to
        /// the caller.
        /// </summary>
        public new void SetProperty_Layer1([In] TV7_LayerWrapper argValue);


        public new void SetProperty_Layer2([In] TV7_LayerWrapper argValue);


        public new void SetProperty_Mode([In] TConnectionMode argValue);


        public new void SetProperty_OneEnd([In] TCoordPointWrapper argValue);


        public new void SetProperty_OtherEnd([In] TCoordPointWrapper argValue);


        public new void SetProperty_X1([In] int argValue);


        public new void SetProperty_X2([In] int argValue);


        public new void SetProperty_Y1([In] int argValue);


        public new void SetProperty_Y2([In] int argValue);


        /// <summary>
        /// Swap takes no arguments and is the last slot. Members appended after it leave every
        /// earlier slot in place.
        /// </summary>
        public new void Swap();
    }
}
