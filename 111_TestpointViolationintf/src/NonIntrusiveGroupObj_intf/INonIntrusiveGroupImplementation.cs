/*
 * Declares a COM-visible, IUnknown-based interface through which COM clients call a group object's
 * implementation: wrapper handoff, state snapshots, bounding rectangles, flags and mask settings,
 * parameter import and export, warehouse registration and iteration over contained primitives.
 * Every member carries the `new` modifier, because an IUnknown interface exported to COM gets a
 * vtable of only the members declared directly on it, so members that the base interface also
 * declares are repeated here to occupy this interface's own slots. Slots follow declaration order,
 * so native callers depend on the exact order, count and signatures; adding, removing or
 * reordering any member shifts every later slot. The MarshalAs and In attributes fix how each
 * value crosses the boundary: one-byte bools, BSTR strings, interface pointers, and raw IntPtr
 * values that the marshaler passes through untouched.
 */
using System;
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using AbstractContainerDefs;
using AdditionalPrimitive3DInformation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using RT_ParameterList;
using RT_PCB;

namespace NonIntrusiveGroupObj_intf
{
    /// <summary>
    /// This is the interface identifier that a COM client passes to QueryInterface to get this
    /// vtable, so changing it breaks every native binding. InterfaceIsIUnknown places the members
    /// straight after the three IUnknown slots with no IDispatch slots, so late binding through
    /// IDispatch cannot reach them.
    /// </summary>
    [Guid("e073e8de-a4b9-5399-b054-61a1d87c3356")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface INonIntrusiveGroupImplementation : IGroupImplementation
    {
        /// <summary>
        /// An IntPtr return is copied as a pointer-sized integer; the marshaler does no reference
        /// counting or freeing on it, so the lifetime of whatever it addresses is settled between
        /// the implementation and its callers, not by COM.
        /// </summary>
        new IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The pointer is passed through unchanged, including IntPtr.Zero; any meaning given to a
        /// zero value rests entirely on the implementation.
        /// </summary>
        new void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// The result crosses as a COM interface pointer; when the object behind it is itself
        /// managed, the runtime hands back the original managed object rather than a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();

        /// <summary>
        /// `object` marshaled as Interface is sent as an IUnknown pointer; a null argument arrives
        /// as a null interface pointer.
        /// </summary>
        new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// Without I1, a bool parameter on a COM interface method defaults to a two-byte
        /// VARIANT_BOOL; I1 makes it a single byte, which the native implementation must read as
        /// one byte.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// A null result on the native side arrives as null here, so callers must check before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// Like the wrapper pointers, this raw IntPtr is neither counted nor freed by the
        /// marshaler.
        /// </summary>
        new IntPtr GetProperty_vQuadTreeNode();

        /// <summary>
        /// [In] on a by-value IntPtr changes nothing about marshaling, since value arguments are
        /// already in-only.
        /// </summary>
        new void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Returns the replica as an interface pointer; the copy mode travels by value, as in
        /// CopyTo and PushState, which take the same TCopyMode type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// [In] governs only the interface pointer itself, so the callee can still change the
        /// object that argP refers to through its methods.
        /// </summary>
        new void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP,
            TCopyMode argCopyMode);

        new void PushSelfOnly();

        /// <summary>
        /// Takes the same copy mode type as Replicate and CopyTo, while PushSelfOnly has no
        /// arguments at all.
        /// </summary>
        new void PushState(TCopyMode argCopyMode);

        new void PopState();

        new void ClearLastState();
        /// <summary>
        /// The four ints are passed by reference, so they are marshaled as pointers to 32-bit
        /// integers that the callee can write back; C# requires each argument to be assigned before
        /// the call. Get_BoundingRectangle returns the same kind of extent as a single
        /// TCoordRectWrapper value.
        /// </summary>
        new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// This overload and the next one each own a separate vtable slot in the order written; C#
        /// picks between them by argument, but native callers address them by slot, and a type
        /// library export gives the second a numeric suffix.
        /// </summary>
        new void InitAfterCreation();

        new void InitAfterCreation(
            [In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetInstance_OwnerBoard();

        new void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The Guid is returned by value as a 16-byte GUID structure, not as a string.
        /// </summary>
        new Guid GetGuid();

        new void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take ushort, byte and ushort, matching the widths returned
        /// by GetBitField1, GetState_BitField2 and GetState_BitField3, so a value wider than those
        /// types cannot be passed.
        /// </summary>
        new void SetBitField1(ushort argMask);

        new void SetBitField2(byte argMask);

        new void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a plain int; this declaration puts no range on it, so any bounds
        /// check happens in the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(int argMemoryIndex);

        /// <summary>
        /// The index arrives as a 32-bit int and the flag as a single byte, in that order.
        /// </summary>
        new void SetProperty_InSelectionMemory(int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();

        new void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();

        new void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// This getter and setter pair, like the hatched-draw pair below it, uses one-byte bools in
        /// both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();

        new void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();

        new void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// WasInBoard has a getter only; no setter for it is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();

        new void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer kind map crosses as an interface pointer, so the getter and the setter
        /// exchange references to the same kind of object, not copies of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IMechanicalLayerKindMap GetState_LayerKindMap();

        new void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        /// <summary>
        /// The getter names differ (GetBitField1 versus GetState_BitField2 and GetState_BitField3),
        /// but all three are needed at exactly these slots.
        /// </summary>
        new ushort GetBitField1();

        new byte GetState_BitField2();

        new ushort GetState_BitField3();

        new int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();

        /// <summary>
        /// The local unique ID is unsigned 32-bit, while the string form returned by
        /// GetProperty_UniqueID is a separate BSTR value.
        /// </summary>
        new uint GetState_LocalUniqueID();

        new ushort GetState_vIndex();

        new ushort GetState_vTag();

        /// <summary>
        /// The index for save is a signed int, while vIndex and vTag are 16-bit unsigned.
        /// </summary>
        new void SetState_IndexForSave([In] int argValue);

        new void SetState_vIndex([In] ushort argValue);

        new void SetState_vTag([In] ushort argValue);

        new void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct paste and solder mask accessors have the same signatures as the plain
        /// accessors declared after GetProperty_DMPrimitive, but they are separate slots, so native
        /// code reaches each version only by its own position.
        /// </summary>
        new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        new int GetState_PasteMaskManualExpansionDirect();

        new void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        new int GetState_SolderMaskManualExpansionDirect();

        new void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// The data-model primitive returned here is the same interface type that InitAfterCreation
        /// and Init accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_Primitive GetProperty_DMPrimitive();

        new int GetState_PasteMaskExpansion();

        new int GetState_PasteMaskManualExpansion();

        new TMaskExpansionMode GetState_PasteMaskExpansionMode();

        new int GetState_SolderMaskExpansion();

        new int GetState_SolderMaskManualExpansion();

        new TMaskExpansionMode GetState_SolderMaskExpansionMode();

        new void SetState_PasteMaskExpansion(int argValue);

        new void SetState_PasteMaskManualExpansion(int argValue);

        new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

        new void SetState_SolderMaskExpansion(int argValue);

        new void SetState_SolderMaskManualExpansion(int argValue);

        new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        /// <summary>
        /// The Enabled family has one plain, one Direct and five per-owner variants, each with a
        /// one-byte getter and setter; the getters come first and the setters after, and that
        /// grouping is part of the slot order.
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

        new void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The two members for dynamic draw use a single underscore prefix instead of GetProperty_
        /// or SetProperty_, and they keep their slot positions whatever their names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();

        new void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// A BSTR return is allocated by the callee; the marshaler converts it to a managed string
        /// and frees the BSTR, and a null BSTR becomes null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_UniqueID();

        /// <summary>
        /// The marshaler builds a temporary BSTR for the call and frees it when the call returns,
        /// so an implementation that keeps the text must copy it.
        /// </summary>
        new void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)] new bool Get_DrawAsPreview();

        new void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The propagation delay crosses as an 8-byte double by value.
        /// </summary>
        new double GetState_PropagationDelay();

        new void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// The pad owner is typed as the general primitive interface, not as a group.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetState_PadOwner();

        new void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId is returned by value with its type's default marshaling, since no MarshalAs
        /// attribute is applied.
        /// </summary>
        new TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)] new bool GetQueuedForRedraw();

        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper travels by value in both directions; the same type is used wherever
        /// these methods take a layer.
        /// </summary>
        new TV7_LayerWrapper GetInstance_Layer();

        new void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();

        /// <summary>
        /// The DRC error colour is a raw uint, returned with no conversion.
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

        new void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The paste mask percentages are doubles while the expansions are ints, so mixing the two
        /// accessor families needs an explicit conversion.
        /// </summary>
        new double GetState_PasteMaskPercent();

        new void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();

        new void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        new double GetState_PasteMaskManualPercent();

        new void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();

        new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The selection memory flags are read and written as one whole byte here, while
        /// GetProperty_InSelectionMemory addresses them one index at a time.
        /// </summary>
        new byte GetOperState_SelectionMemoryFlags();

        new void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// The back and forward connected primitives are exchanged as interface pointers; passing
        /// null to a setter sends a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_BackConnectedPrim();

        new void SetOperState_BackConnectedPrim(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        new void SetOperState_ForwardConnectedPrim(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// Like the other IntPtr members, the connective node pointer is copied as it stands, with
        /// no ownership transfer.
        /// </summary>
        new IntPtr GetOperState_ConnectiveNode();

        new void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <summary>
        /// Preview colour and opacity can also be set in a single call through SetState_Preview.
        /// </summary>
        new uint GetOperState_PreviewColor();

        new void SetOperState_PreviewColor(uint argValue);

        new float GetOperState_PreviewOpacity();

        new void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// The five owner slots, for polygon, component, coordinate, dimension and lib component,
        /// each hold a group interface; vNet is declared later, after the V-link members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vPolygon();

        new void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vComponent();

        new void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vCoordinate();

        new void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vDimension();

        new void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vLibComponent();

        new void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        /// <summary>
        /// FFPGAPin is exchanged as a raw pointer in the same way as the connective node.
        /// </summary>
        new IntPtr GetOperState_FFPGAPin();

        new void SetOperState_FFPGAPin(IntPtr argValue);

        new int GetOperState_SubPolyIndex();

        new void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values passed by value.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();

        new void SetOperState_DeletionTimestamp(uint argValue);

        new uint GetOperState_TouchTimestamp();

        new void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container is exchanged as an interface pointer, so a getter returns a
        /// reference to the container rather than a copy of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainerImplementation GetOperState_Violations();

        new void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are separate slots; NewSharedUnion and
        /// NeedsToProcessSharedUnion, declared later, work on the same concept through their own
        /// slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_SharedUnion GetOperState_vSharedUnion();

        new void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_SharedUnionOwner();

        new void SetOperState_SharedUnionOwner(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The three V-link getters come before GetProperty_3DData and the three setters after it;
        /// that interleaving is fixed by slot order, not by getter and setter pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        new I3DDataImplementation GetProperty_3DData();

        /// <summary>
        /// Each link setter takes a general primitive interface; a null argument is sent as a null
        /// pointer.
        /// </summary>
        new void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        new void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        new void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vNet();

        new void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        new int GetOperState_UnionIndex();

        new void SetOperState_UnionIndex(int argValue);

        new uint GetOperState_CreationTimestamp();

        new void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The keepout restriction set travels by value, and InKeepoutRestriction takes the same
        /// type as its test argument.
        /// </summary>
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is a plain int and the result a one-byte bool, passed by value.
        /// </summary>
        new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// The out bool is marshaled as a pointer to one byte that the callee writes, while the
        /// bool return value is separate; C# callers need not initialise the out variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();

        new void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape export and import both take an IParameterList interface pointer to
        /// fill or to read.
        /// </summary>
        new void Export_ToParameters_CustomPadShape(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Import_FromParameters_CustomPadShape(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload,
        /// but it is its own slot.
        /// </summary>
        new void Init([In] [MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, CancelModify and EndCancelModify take one-byte flags, while EndModify takes
        /// raw event data as an IntPtr.
        /// </summary>
        new void BeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event data pointer is not marshaled, so whatever it points to must remain valid for
        /// the whole call.
        /// </summary>
        new void EndModify([In] IntPtr argEventData);

        new void CancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The two flags are positional one-byte bools; swapping the arguments at a call site still
        /// compiles, so the order must be checked by hand.
        /// </summary>
        new void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
            [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The Check variants repeat the signatures of the plain modify methods, including one-byte
        /// flags and the raw IntPtr, but occupy their own slots.
        /// </summary>
        new void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        new void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
            [In] [MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// Unlike Replicate, this slot returns the copy typed as the primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        new TViewableObjectID GetState_ViewableObjectID();

        new void SetState_Default();

        /// <summary>
        /// The location is available both as one TCoordPointWrapper and as separate x and y ints;
        /// the x and y accessors use a lowercase "state" in their names, and the names stay as
        /// written.
        /// </summary>
        new TCoordPointWrapper GetState_Location();

        new int Getstate_x();
        new int Getstate_y();

        new void SetState_Location([In] TCoordPointWrapper argLocation);

        new void Setstate_x(int argx);
        new void Setstate_y(int argy);
        /// <summary>
        /// The hit point is passed as two ints by value and the answer comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool GetState_StrictHitTest(int argHitX, int argHitY);

        /// <summary>
        /// ViolationCount returns a plain int count, separate from the violations container.
        /// </summary>
        new int ViolationCount();

        /// <summary>
        /// The jumping, selection, children, painting and solder-mask variants all share the
        /// by-reference corner layout of GetState_BoundingRectangle, so each corner must be
        /// pre-assigned in C#.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX,
            ref int argHighY);

        new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX,
            ref int argHighY);

        new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX,
            ref int argHighY);

        new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX,
            ref int argHighY);

        new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX,
            ref int argHighY);

        /// <summary>
        /// This variant adds a bool return ahead of the ref corners; the layer is passed by value
        /// as the first argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY,
            ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument is an untyped object sent as IUnknown;
        /// Import_FromUser_Execute has the same signature and return type, and the pre-process and
        /// post-process slots take no arguments.
        /// </summary>
        new TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        new void Import_FromUser_PreProcess();

        new TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        new void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsFreePrimitive();

        /// <summary>
        /// RepositionInSpatialTree takes no arguments.
        /// </summary>
        new void RepositionInSpatialTree();

        /// <summary>
        /// SetState_XSizeYSize returns a one-byte bool; FastSetState_XSizeYSize, declared near the
        /// end, has the same shape in a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool SetState_XSizeYSize();

        new void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsRedundent();

        new void On_RegisterWithPrimaryWarehouse();

        new void On_CancelPrimaryWarehouseRegistration();

        /// <summary>
        /// Registration and cancellation with the spatial warehouse both take the board as a
        /// primitive interface pointer.
        /// </summary>
        new void On_RegisterWithSpatialWarehouse(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        new void On_CancelSpatialWarehouseRegistration(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates interface is passed by reference, so native code receives a pointer to
        /// an interface pointer and can replace the caller's object; after the call the C# variable
        /// may refer to a different instance, and the marshaler handles the reference counts.
        /// </summary>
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
        /// The hot spot is written through two ref ints and success is reported through the
        /// one-byte return, so callers read both.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index yields an int index, which AnchorIndexToCoord turns back into x and
        /// y through ref ints.
        /// </summary>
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

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both return one-byte bools and
        /// take the same parameter list interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// The move and rotate methods take int coordinates by value; rotation angles are doubles.
        /// </summary>
        new void FreeRotate(int argx, int argy);

        new void MoveByXY(int argx, int argy);

        new void FastMoveByXY(int argx, int argy);

        new void MoveToXY(int argx, int argy);

        new void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// The swap and mirror methods share a signature of an int axis plus a TMirrorOperation by
        /// value.
        /// </summary>
        new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_SwapLayerPairs();

        new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Each of these descriptive strings is a BSTR that the marshaler frees after converting
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);

        new void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ShortDescriptorString();

        /// <summary>
        /// The version-specific import and export methods all take the same IParameterList
        /// interface, but each occupies its own slot.
        /// </summary>
        new void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Import_FromParameters_Version4(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Import_FromParameters_Version6(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Import_FromParameters_Version7(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        new void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// RequiredParamterSpace returns an int and keeps that spelling, since the name is part of
        /// this interface.
        /// </summary>
        new int RequiredParamterSpace();

        new void Import_FromParameters_Version3(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Export_ToParameters_Version3 alone among the export methods returns a one-byte bool; the
        /// others return void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool Export_ToParameters_Version3(
            [In] [MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// The single flag is a one-byte bool; the result is a primitive interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        new void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsRoom();

        new TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)] new bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int amount and HasMaskExpansion a one-byte bool for the same
        /// layer argument.
        /// </summary>
        new int MaskExpansion(TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)] new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);

        new void NormalizeComponentRotation();

        new void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)] new bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)] new bool HasSolderMaskExpansion();

        /// <summary>
        /// [In] stops only the container pointer from being marshaled back; the callee can still
        /// change the container's contents through it. Both flags are one-byte bools in the order
        /// shown.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs(
            [In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims,
            [In] [MarshalAs(UnmanagedType.I1)] bool argIsLastState,
            [In] [MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// The container and the layer are passed in that order, and the method returns nothing.
        /// </summary>
        new void GetTouchedPadVia(
            [In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck,
            TV7_LayerWrapper argLayer);

        new void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters return ints except Topology, PasteMaskEnabled and
        /// PowerPlaneConnectStyle, which return TNetTopology, a one-byte bool and
        /// TPlaneConnectStyle.
        /// </summary>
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
        /// This converts a double percentage to an int expansion for a layer, and the next slot
        /// converts an int expansion back to a double percentage.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)] new bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte bool but are
        /// separate slots.
        /// </summary>
        new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)] new bool PrimUsed();

        new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool DRCError();

        new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The three MiscFlag pairs follow the same one-byte getter and setter pattern as the other
        /// flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool MiscFlag1();

        new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool MiscFlag2();

        new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool MiscFlag3();

        new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool EnableDraw();

        new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool Moveable();

        new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool GetUserRouted();

        new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool TearDrop();

        new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The tenting, paste and test point flags for top and bottom each have their own one-byte
        /// getter and setter; the plain IsTenting pair is separate from its top and bottom
        /// variants.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool IsTenting();

        new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsTenting_Top();

        new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsTenting_Bottom();

        new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsPasteEnabled_Top();

        new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsPasteEnabled_Bottom();

        new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsTestPoint_Top();

        new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsTestPoint_Bottom();

        new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsAssyTestPoint_Top();

        new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsAssyTestPoint_Bottom();

        new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsGroup, IsSmartUnion and IsElectricalPrim have no setters; IsKeepout does.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] new bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsKeepout();

        new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)] new bool AllowGlobalEdit();

        new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool PolygonOutline();

        new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool TempLocked();

        new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InBoard();

        new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InPolygon();

        new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InComponent();

        new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InNet();

        new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InCoordinate();

        new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InDimension();

        new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool InPolygonUnshelving();

        new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsElectricalPrim();

        /// <summary>
        /// The file format version travels by value and the answer comes back as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        new uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon are returned as group interfaces, while the
        /// differential pair is returned as a primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetLogicalDifferentialPair();

        new int GetBoardOriginX();

        new int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)] new bool DrawUsingViolationColor();

        [return: MarshalAs(UnmanagedType.I1)] new bool HandleNeeded();

        new void CreateHandle();

        new void DestroyHandle();

        new void ResetUniqueIds();

        new void ResetGuids();

        /// <summary>
        /// The preview arguments are positional: a one-byte enable flag, a uint colour, a float
        /// opacity, two ints and three floats, so native code must match each width and position
        /// exactly.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity,
            int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list container is filled by the callee through the interface pointer, which [In]
        /// does not prevent.
        /// </summary>
        new void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        new void SwapAssemblyTestPoint();

        new void SwapFabricationTestPoint();

        new void SwapTenting();

        /// <summary>
        /// The comparison target is passed as a primitive interface pointer; a null argument is
        /// sent as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerSet GetForbiddenLayers();

        new TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The layer map comes first and the board last here; TryReplaceLayerByKindMap has the same
        /// order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
            TMechanicalLayerKind argKind,
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap(
            [In] [MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap,
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// This method returns void and takes the board before the layer map, which is the reverse
        /// of the two TryReplace methods above it.
        /// </summary>
        new void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard,
            [In] [MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        /// <summary>
        /// DMGeometricPrimitive returns a geometric data-model interface, distinct from the
        /// IPCBDM_Primitive returned by GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        new void ApplyPadSpecificProperties(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsSplitPlaneRegion();

        new void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// The returned BSTR is converted and freed by the marshaler, like the other string
        /// returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)] new string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsData3DDefined();

        new void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)] new bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The procedure is passed as an interface pointer, so a managed implementation is reached
        /// through a COM callable wrapper.
        /// </summary>
        new void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        /// <summary>
        /// HandleBeforeClear and HandleClear are adjacent, argument-less slots.
        /// </summary>
        new void HandleBeforeClear();
        new void HandleClear();

        /// <summary>
        /// The x, y, lx, ly, hx, hy and selection corner properties are all 32-bit ints; [In] on
        /// these by-value ints matches the default and changes nothing.
        /// </summary>
        new int GetProperty_x();

        new void SetProperty_x([In] int argValue);

        new int GetProperty_y();

        new void SetProperty_y([In] int argValue);

        new int GetProperty_lx();

        new void SetProperty_lx([In] int argValue);

        new int GetProperty_ly();

        new void SetProperty_ly([In] int argValue);

        new int GetProperty_hx();

        new void SetProperty_hx([In] int argValue);

        new int GetProperty_hy();

        new void SetProperty_hy([In] int argValue);

        new int GetProperty_SelLowX();

        new void SetProperty_SelLowX([In] int argValue);

        new int GetProperty_SelLowY();

        new void SetProperty_SelLowY([In] int argValue);

        new int GetProperty_SelHighX();

        new void SetProperty_SelHighX([In] int argValue);

        new int GetProperty_SelHighY();

        new void SetProperty_SelHighY([In] int argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_PrimitiveLock();

        new void SetProperty_PrimitiveLock([In] [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The group's 3D data comes through I3DGroupDataImplementation, separate from the
        /// I3DDataImplementation returned by GetProperty_3DData.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new I3DGroupDataImplementation GetProperty_GroupData3D();

        /// <summary>
        /// The group's contents are exposed as one container interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainerImplementation GetProperty_Container();

        /// <summary>
        /// Group warehouse registration and its cancellation each take the primitive as an
        /// interface pointer.
        /// </summary>
        new void RegisterWithGroupWarehouse([In] [MarshalAs(UnmanagedType.Interface)]
            IPrimitiveImplementation argP);

        new void CancelGroupWarehouseRegistration(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        new void CancelPrimitivePrimaryWarehouseRegistrations (
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// These three argument-less slots follow the single-primitive cancel and must stay in this
        /// order.
        /// </summary>
        new void CancelAllPrimitivePrimaryWarehouseRegistrations();
        new void CancelAllPrimitiveRegistrations();
        new void FreePrimitives();

        /// <summary>
        /// The primitive at an index is fetched with an int position and a TObjectId by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetPrimitiveAt(int argi, TObjectId argObjectId);

        /// <summary>
        /// The count is taken over a TObjectSet by value and returned as an int.
        /// </summary>
        new int GetPrimitiveCount(TObjectSet argObjSet);

        /// <summary>
        /// The two ProcessItems overloads differ only in the callback interface type, IItemMethod
        /// here and IProcPrimitive next; each has its own slot, and type library export renames the
        /// second.
        /// </summary>
        new void ProcessItems(
            [In] [MarshalAs(UnmanagedType.Interface)] IItemMethod argProc,
            TObjectSet argObjSet);

        new void ProcessItems(
            [In] [MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc,
            TObjectSet argObjSet);
        /// <summary>
        /// Membership is tested with a primitive interface pointer and answered with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Contains([In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)] new bool FastSetState_XSizeYSize();

        new void SetState_Layer(TV7_LayerWrapper argLayer);

        new void SetState_LayersUsedArray();

        /// <summary>
        /// The single flag is a one-byte bool.
        /// </summary>
        new void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);

        new void SetUnionIndexForAll();

        /// <summary>
        /// Per-layer usage is read and written with a layer wrapper by value, and the flag is a
        /// one-byte bool; ClearLayerUsed takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetLayerUsed(TV7_LayerWrapper argL);

        new void SetLayerUsed(TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The new kind is passed as a ContainerKind by value, and a ContainerKind is returned.
        /// </summary>
        new ContainerKind ChangeContainerKind(ContainerKind argNewStructure);

        new void ClearLayerUsed();

        /// <summary>
        /// These two overloads mirror InitAfterCreation, but the second takes a primitive interface
        /// source instead of a data-model primitive; each has its own slot in this order.
        /// </summary>
        new void InitAfterCreation_INonIntrusiveGroupImplementation();

        new void InitAfterCreation_INonIntrusiveGroupImplementation(
            [In] [MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argSource);

        /// <summary>
        /// GetProperty_Source returns a primitive interface, the same type passed to the second
        /// initialisation overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_Source();

    }
}
