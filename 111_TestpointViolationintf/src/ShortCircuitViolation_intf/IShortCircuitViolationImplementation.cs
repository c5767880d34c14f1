/*
 * Declares the COM contract through which native and managed code drive a short-circuit violation
 * object. It covers wrapper handles, saved state, geometry, layers, masks and flags, parameter
 * import and export, links to the offending primitives, and the violation's own lines and area.
 * The interface extends a chain of violation, primitive and contained-object interfaces. Because
 * it is IUnknown-based, inherited members are re-declared with new so that they get slots in this
 * interface's own vtable. The order of declaration is the binary layout that native callers index
 * into. Marshalling attributes fix the wire form of each value: one-byte bools, BSTR strings,
 * interface pointers and raw nint handles.
 */
using System;
using System.Runtime;
using System.Runtime.InteropServices;
using Melnotro.Edp.Interfaces;
using Melnotro.Edp.Classes;
using Melnotro.Dxp.Interfaces;
using System.Runtime.CompilerServices;

namespace ShortCircuitViolation_intf
{
    using BaseCustomDrawViolation_intf;
    using GenericViolation_intf;
    using AbstractViolation_intf;
    using Datalib0_intf;
    using ContainedObject_intf;
    using BaseImplementation_intf;
    using PCBDataModel.Interfaces;
    using PCBDataModel.Interfaces.Primitive;
    using PCBDataModel.Interfaces.GeometricPrimitive;
    using RT_PCB;
    using Coordinates_intf;
    using HighlightManager_intf;
    using AbstractContainer_intf;
    using AdditionalPrimitive3DInformation_intf;
    using RT_ParameterList;

    /// <summary>
    /// ComVisible exposes the interface to COM, and the Guid is its interface ID for
    /// QueryInterface, so changing it stops existing callers from finding it. InterfaceIsIUnknown
    /// gives a plain early-bound vtable with no IDispatch: every method is called by slot position,
    /// so inserting, removing or reordering members below shifts the slots of all later members.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.Guid("8d9d3e65-fad8-5ef6-ad02-3d53ba1aa1b4")]
    public interface IShortCircuitViolationImplementation : ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// The handle comes back as a pointer-sized integer with no marshalling. The managed side
        /// receives only the raw value and takes no ownership of whatever it points to.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same kind of raw pointer-sized value that GetOrCreateNativeWrapper returns,
        /// passed by value and unchanged by the marshaller.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// The result crosses as a COM interface pointer typed only as object, so callers must cast
        /// or QueryInterface to reach any specific interface on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The argument is declared object and marshalled as an interface pointer, so any
        /// COM-visible object is accepted by the signature; nothing here narrows its type.
        /// </summary>
        void SetManagedWrapper(
            [In, MarshalAs(UnmanagedType.Interface)]object argValue);
        /// <summary>
        /// The flag is marshalled as a single byte (I1), so the native implementation must read a
        /// one-byte boolean rather than a four-byte BOOL.
        /// </summary>
        void DoDispose(
            [In, MarshalAs(UnmanagedType.I1)]bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns the base contained-object interface, not this one; a caller that needs
        /// short-circuit members must cast the result. A null reference crosses as a null interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node is carried as a raw pointer-sized integer in both directions, so the getter and
        /// the setter at the next slot exchange an opaque address with no marshalling or lifetime
        /// handling.
        /// </summary>
        new nint GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode(
            [In]nint argValue);
        /// <summary>
        /// The copy comes back typed as IContainedObjectImplementation, which hides the
        /// short-circuit-specific members until the caller casts it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation Replicate(
            TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed in as an interface pointer. [In] governs only the pointer itself:
        /// the callee can still change the target object through its methods, which is how a copy
        /// into it takes effect.
        /// </summary>
        new void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)]IContainedObjectImplementation argP,
            TCopyMode argCopyMode);
        /// <summary>
        /// These four state members sit in consecutive slots. Their declaration order sets vtable
        /// layout only and does not enforce any order of calls.
        /// </summary>
        new void PushSelfOnly();
        new void PushState(
            TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// All four coordinates are passed by ref, so C# requires each variable to be definitely
        /// assigned before the call (for example four ints set to 0). The callee may overwrite any
        /// of them.
        /// </summary>
        new void GetState_BoundingRectangle(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Gives the same kind of bounds as the ref-int form above, but as a single returned value.
        /// The two forms are separate slots, so changing one does not touch the other.
        /// </summary>
        new TCoordRectWrapper Get_BoundingRectangle();
        new void InitAfterCreation();
        /// <summary>
        /// COM has no overloading. The two InitAfterCreation members occupy two consecutive slots,
        /// and the runtime tells them apart by slot, not by name, so swapping their order breaks
        /// native callers.
        /// </summary>
        new void InitAfterCreation(
            [In, MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a blittable 16-byte structure, so it crosses the boundary as raw bytes
        /// for both the getter and the setter below.
        /// </summary>
        new Guid GetGuid();
        new void SetGuid(
            [In]Guid argGuid);
        /// <summary>
        /// The three bit-field setters take masks of different widths: 16 bits, 8 bits and 16 bits.
        /// These widths must match the getters declared further down.
        /// </summary>
        new void SetBitField1(
            ushort argMask);
        new void SetBitField2(
            byte argMask);
        new void SetBitField3(
            ushort argMask);
        /// <summary>
        /// The selection memory is indexed by a plain int, and the result comes back as a one-byte
        /// boolean. The setter two slots later takes the same index followed by the value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(
            int argMemoryIndex);
        new void SetProperty_InSelectionMemory(
            int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_DanglingEnd2(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// Only a getter for this flag is declared in this interface, with no matching setter, and
        /// it is declared without new.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argValue);
        /// <summary>
        /// These getters mirror the setter widths above: ushort, byte, ushort. Reading bit field 2
        /// as a wider type on the native side would pick up adjacent bytes.
        /// </summary>
        new ushort GetBitField1();
        new byte GetState_BitField2();
        new ushort GetState_BitField3();
        new int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();
        /// <summary>
        /// The local ID is an unsigned 32-bit value, while vIndex and vTag below are unsigned
        /// 16-bit. Values beyond 65535 cannot be carried through the vIndex or vTag setters.
        /// </summary>
        new uint GetState_LocalUniqueID();
        new ushort GetState_vIndex();
        new ushort GetState_vTag();
        /// <summary>
        /// [In] on a by-value int changes nothing, since value parameters are already passed in
        /// only; it just makes the direction explicit.
        /// </summary>
        new void SetState_IndexForSave([In] int argValue);
        new void SetState_vIndex([In] ushort argValue);
        new void SetState_vTag([In] ushort argValue);
        new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The paste-mask and solder-mask "Direct" accessors are a separate set of slots from the
        /// plain GetState_/SetState_ mask accessors below. Both sets exist side by side in the
        /// vtable.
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
        /// <summary>
        /// Six getters are declared before six setters, rather than as interleaved pairs. New mask
        /// members added here would shift every setter's slot.
        /// </summary>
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
        /// Seven Enabled getters come first, then seven setters in the same suffix order: plain,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension.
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
        new void SetProperty_Enabled(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_Direct(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_vNet(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_vPolygon(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_vComponent(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_vCoordinate(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new void SetProperty_Enabled_vDimension(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();
        new void Set_DynamicDraw(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The ID crosses as a COM BSTR. For a return value the callee allocates the BSTR and the
        /// interop layer frees it after converting it to a managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_UniqueID();
        new void SetProperty_UniqueID(
            [In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();
        new void Set_DrawAsPreview(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// The delay is a double passed by value. Doubles are blittable and need no conversion.
        /// </summary>
        new double GetState_PropagationDelay();
        new void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        new TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();
        /// <summary>
        /// Here the flag has MarshalAs(I1) without [In]. For a by-value parameter the direction is
        /// the same as in the setters that spell out [In].
        /// </summary>
        new void SetQueuedForRedraw(
            [MarshalAs(UnmanagedType.I1)]bool argValue);
        new TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(
            TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();
        /// <summary>
        /// The colour is returned as a raw unsigned 32-bit value. Its packing is not defined in
        /// this interface.
        /// </summary>
        new uint GetDRCErrorColor();
        new TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent(
            [In]double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent(
            [In, MarshalAs(UnmanagedType.I1)]bool argValue);
        new double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent(
            [In]double argValue);
        /// <summary>
        /// The OperState flags and references that follow are each a getter immediately followed by
        /// its setter. That differs from the grouped layout used earlier.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();
        new void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)]bool argValue);
        new byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(
            byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node, like the FPGA pin below, is exchanged as an opaque pointer-sized
        /// integer. Nothing in the signature ties it to a managed type.
        /// </summary>
        new nint GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(
            nint argValue);
        new uint GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(
            uint argValue);
        /// <summary>
        /// Opacity is a 32-bit float, unlike the double used for propagation delay and the
        /// paste-mask percentages.
        /// </summary>
        new float GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(
            float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        new nint GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(
            nint argValue);
        new int GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(
            int argValue);
        /// <summary>
        /// Deletion, touch and creation timestamps are all unsigned 32-bit values. Nothing in this
        /// interface defines their unit or origin.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(
            uint argValue);
        new uint GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(
            uint argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations(
            [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion(
            [In, MarshalAs(UnmanagedType.Interface)]IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        /// <summary>
        /// The three link getters and the 3D data getter come before the three link setters. The
        /// layout is not symmetric, so any addition must respect the exact positions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        new I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        new void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        new void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupImplementation argValue);
        new int GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(
            int argValue);
        new uint GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(
            uint argValue);
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions(
            [In]TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();
        new void ExpressionResults_Set(
            int argExpressionIndex, [In, MarshalAs(UnmanagedType.I1)]bool argExpressionResult);
        /// <summary>
        /// Two flags come back: one as the return value and one through an out parameter, both
        /// marshalled as single bytes. Because the parameter is out, the caller need not initialise
        /// it before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(
            int argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)]out bool argExpressionResult);
        /// <summary>
        /// Clearing reports a boolean result rather than returning void, unlike
        /// ExpressionResults_Set above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        new void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// Init and InitAfterCreation(IPCBDM_Primitive) have identical parameter lists but distinct
        /// names, so they are two separate slots.
        /// </summary>
        new void Init(
            [In, MarshalAs(UnmanagedType.Interface)]IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The begin, end and cancel members take booleans as single bytes. EndModify and
        /// CheckEndModify instead take a raw pointer-sized event value.
        /// </summary>
        new void BeginModify([In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);
        /// <summary>
        /// The event data is passed as a raw nint and is not marshalled. Whatever it points to must
        /// stay valid for the duration of the call.
        /// </summary>
        new void EndModify(
            [In] 
            nint argEventData);
        new void CancelModify(
            [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        new void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        new void CheckBeginModify(
            [In, MarshalAs(UnmanagedType.I1)]bool argDoPushState);
        new void CheckCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        new void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)]bool argDoPopState);
        new void CheckEndModify(
            [In] 
            nint argEventData);
        /// <summary>
        /// C# cannot overload on return type alone, and Replicate above already takes a single
        /// TCopyMode. The suffix is what lets this version return IPrimitiveImplementation instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            TCopyMode argCopyMode);
        new TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        new TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The x and y accessors use a lowercase "state" spelling. COM binding is by slot, but
        /// managed callers must use these exact names.
        /// </summary>
        new int Getstate_x();
        new int Getstate_y();
        new void SetState_Location(
            [In]TCoordPointWrapper argLocation);
        new void Setstate_x(
            int argx);
        new void Setstate_y(
            int argy);
        /// <summary>
        /// The hit point is passed as two ints by value, and the answer returns as a one-byte
        /// boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest(
            int argHitX, int argHitY);
        new int ViolationCount();
        /// <summary>
        /// Each of these bounding-rectangle variants uses four ref ints, so the same rule applies:
        /// initialise all four before calling, and expect them to be overwritten.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleForSelection(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleChildren(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleForPainting(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        new void GetState_BoundingRectangleWithSolderMask(
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This variant also returns a boolean alongside the four ref coordinates. The caller
        /// should check it rather than trusting the coordinates alone.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(
            TV7_LayerWrapper argL, 
            ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is typed object and sent as an interface pointer.
        /// Import_FromUser_Execute below takes the same argument and returns the same TChangeScope.
        /// </summary>
        new TChangeScope Import_FromUser(
            [In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new TChangeScope Import_FromUser_Execute(
            [In, MarshalAs(UnmanagedType.Interface)]object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsFreePrimitive();
        new void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_XSizeYSize();
        new void SetState_LayersUsed();
        /// <summary>
        /// Like the other boolean queries, the result is marshalled as one byte. Native code
        /// returning a full BOOL would not match this declaration.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
        /// <summary>
        /// The collection is passed [In, Out] by ref, so the callee may replace the interface
        /// pointer itself. In that case the caller's variable refers to the new object after the
        /// call, so callers must pass a variable, not a property.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollection(
            [In, Out, MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionInRect(
            [In, Out, MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollection(
            [In, Out, MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollectionInRect(
            [In, Out, MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates, [In]TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionForHotspot(
            [In, Out, MarshalAs(UnmanagedType.Interface)]ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The location goes in by value, and the hot-spot coordinates come back through two ref
        /// ints that the caller must assign first. The boolean result is returned separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestHotSpot(
            int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Coord(
            int argLocX, int argLocY,
            ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// Unlike ClosestAnchor_Coord, this returns a single anchor index through ref.
        /// AnchorIndexToCoord below maps such an index back to coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Index(
            int argLocX, int argLocY,
            ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX, ref int argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        /// <summary>
        /// The parameter list is passed in as an interface pointer. Success or failure comes back
        /// as a one-byte boolean, unlike the void Import_FromParameters further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// All movement members take coordinates as ints by value. Rotation angles are doubles, and
        /// SetState_RotateAroundXY takes the centre before the angle.
        /// </summary>
        new void FreeRotate(int argx, int argy);
        new void MoveByXY(int argx, int argy);
        new void FastMoveByXY(int argx, int argy);
        new void MoveToXY(int argx, int argy);
        new void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// The axis is a plain int, and the mirror operation is a separate TMirrorOperation.
        /// SetState_Mirror below has the identical signature in its own slot.
        /// </summary>
        new void SetState_SwapToOtherSide(
            int argAxis, TMirrorOperation argMirrorOperation);
        new void SetState_Mirror(
            int argAxis, TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(
            int argPntX, int argPntY);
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
        /// The import and export members come in pairs for the unversioned form and versions 4, 6
        /// and 7. Version 3 is declared later, after RequiredParamterSpace.
        /// </summary>
        new void Import_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Export_ToParameters(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Import_FromParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Export_ToParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Import_FromParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Export_ToParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Import_FromParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new void Export_ToParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        new int RequiredParamterSpace();
        new void Import_FromParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// Unlike the other export members, the version 3 export returns a boolean marshalled as
        /// one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// The flag has MarshalAs(I1) without [In]. The result is a separate primitive interface,
        /// returned as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);
        new void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();
        new TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();
        /// <summary>
        /// The mask layer is passed by value as TV7_LayerWrapper, and an int is returned.
        /// HasMaskExpansion in the next slot takes the same layer argument.
        /// </summary>
        new int MaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasMaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasSolderMaskExpansion();
        /// <summary>
        /// The container is passed [In], which fixes only the pointer. The callee can still add
        /// entries through the container's own methods. The two trailing flags are one-byte
        /// booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)]bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)]bool argTreatViasAsTracks);
        /// <summary>
        /// The container and the layer are both inputs, and there is no return value. Any output
        /// must therefore reach the caller through the container object.
        /// </summary>
        new void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        new void SetState_Board(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated routing, relief and plane values are returned as plain ints or enums.
        /// None of them takes an argument, so each depends only on the object's own state.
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
        /// These two members convert in opposite directions for a given layer. One turns a double
        /// percentage into an int expansion, and the other turns an int expansion into a double
        /// percentage.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Selected();
        /// <summary>
        /// Two setters, SetProperty_Selected and SetSelectedBitField, take the same one-byte flag
        /// but occupy different slots.
        /// </summary>
        new void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        new void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrimUsed();
        new void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DRCError();
        new void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag1();
        new void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag2();
        new void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag3();
        new void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool EnableDraw();
        new void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Moveable();
        new void SetMoveable(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetUserRouted();
        new void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TearDrop();
        new void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting();
        new void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Top();
        new void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Bottom();
        new void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        /// <summary>
        /// Test-point flags are split into fabrication and assembly, each with a top and bottom
        /// pair. The getters and setters alternate throughout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Top();
        new void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsKeepout();
        new void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AllowGlobalEdit();
        new void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PolygonOutline();
        new void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TempLocked();
        new void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InBoard();
        new void SetInBoard(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygon();
        new void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InComponent();
        new void SetInComponent(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InNet();
        new void SetInNet(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InCoordinate();
        new void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InDimension();
        new void SetInDimension(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygonUnshelving();
        new void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)]bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsElectricalPrim();
        /// <summary>
        /// The required format version is passed by value as TAdvPCBFileFormatVersion, and the
        /// answer is a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(
            TAdvPCBFileFormatVersion argRequiredVersion);
        new uint GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin is returned as two separate ints rather than through a point wrapper or
        /// ref parameters.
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
        /// All eight arguments are positional at the binary level. argZ and argHeight are both
        /// ints, and argSX, argSY and argSZ are floats, so swapping two of them still compiles but
        /// passes the wrong values.
        /// </summary>
        new void SetState_Preview(
            [In, MarshalAs(UnmanagedType.I1)]bool argEnable, 
            uint argColor, 
            float argOpacity, 
            int argZ, 
            int argHeight,
            float argSX, 
            float argSY, 
            float argSZ);
        /// <summary>
        /// The net list is an input container pointer. Results can only reach the caller through
        /// the container's own methods, because the method returns void.
        /// </summary>
        new void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)]IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerSet GetForbiddenLayers();
        new TV7_LayerWrapper DefaultLayerForPlacement();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap, 
            TMechanicalLayerKind argKind, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
        /// <summary>
        /// TryReplaceLayerByKindMap takes the map first and the board second.
        /// TryReplaceLayerByLayer below takes the board first and a different map type second, so
        /// the argument order differs between the two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]IMechanicalLayerKindMap argLayerMap, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argBoard, 
            [In, MarshalAs(UnmanagedType.Interface)]ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsData3DDefined();
        new void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure argument is an interface pointer passed in. The method returns nothing.
        /// </summary>
        new void ExpandPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetRule();
        new void SetRule([In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule);
        /// <summary>
        /// GetRuleKind and DoCrossProbe below are declared without new, unlike the members around
        /// them.
        /// </summary>
        TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();
        new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsCustomDrawViolation();
        new void Highlight_IAbstractViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]IGroupHighlightManagerImplementation argHighlightManager, 
            [In, MarshalAs(UnmanagedType.I1)]bool argMasking);
        new void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by ref to avoid copying it. [In] asks the marshaller to treat it
        /// as input only, so callers should not rely on changes coming back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForAnyRuleKindInSet(
            [In]ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForRuleKind(TRuleKind argRuleKind);
        /// <summary>
        /// Takes a related primitive and returns another primitive interface, which may be a null
        /// pointer. Both cross as interface pointers.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOriginalPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRelatedPRimitive);
        new void ClearAndRemoveLinkFromRelatedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void UnlinkPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void LinkToPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void FillHighlightParameters(
            [In, MarshalAs(UnmanagedType.Interface)]IParameterList argParameters);
        /// <summary>
        /// The rule comes first, then the two primitives. This order must match the native side,
        /// since all three share the same interface type and a swap would still compile.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argP1, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argP2);
        /// <summary>
        /// The getters for the first and second primitive are followed by their two setters.
        /// GetState_Primitive1 and GetState_Primitive2 further down are separate slots with the
        /// same return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetPrimitive2();
        new void SetPrimitive1(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim);
        new void SetPrimitive2(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle getter is separated from its setter by GetInvolvedPrims. Inserting
        /// a member between them would shift the setter's slot.
        /// </summary>
        new TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect(
            [In]TCoordRectWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaived();
        new uint GetViolationColor();
        /// <summary>
        /// The waived-violation info is exchanged as an interface pointer in both directions.
        /// GetIsWaiveable and GetIsWaived above return one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo(
            [In, MarshalAs(UnmanagedType.Interface)]IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description crosses as a BSTR in both directions. On the setter the caller keeps
        /// ownership of the managed string, and the marshaller handles the native copy.
        /// </summary>
        new void SetState_Description([In, MarshalAs(UnmanagedType.BStr)]string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Description();
        /// <summary>
        /// The two sub-polygon indexes are plain ints with separate getters and setters. They are
        /// distinct from the single GetOperState_SubPolyIndex declared earlier.
        /// </summary>
        new int GetSubPolyIndex1();
        new int GetSubPolyIndex2();
        new void SetSubPolyIndex1(int argValue);
        new void SetSubPolyIndex2(int argValue);
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Unlike the parameterless UpdateDisplayForAssociatedPrimitives in the slot before, this
        /// version takes the two primitives explicitly as interface pointers.
        /// </summary>
        new void UpdateDisplayForAssociatedPrimitivesWithParams(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive1, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_SpecificDetailsString();
        new void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveDescription(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveKindDescription(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void RemovePrimitiveFromViolation(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsValid();
        /// <summary>
        /// The comparison takes a general IViolationImplementation, not this interface. Any
        /// violation can be passed, and the answer is a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTheSameViolation(
            [In, MarshalAs(UnmanagedType.Interface)]IViolationImplementation argViolation);
        /// <summary>
        /// Replacing and adding primitives are void calls that take a single interface pointer
        /// each. Any effect is visible only through the object's state afterwards.
        /// </summary>
        new void ReplacePrimitive1(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void ReplacePrimitive2(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        new void AddInvolvedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsDirectlyConnectedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect exchange a TCoordRectWrapper value. They are
        /// separate from the GetState_BoundingRectangle members that use four ref ints.
        /// </summary>
        new TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect(
            [In]TCoordRectWrapper argValue);
        /// <summary>
        /// The radius is an int, and the location is a TCoordPointWrapper. The getters come before
        /// the setters.
        /// </summary>
        new int GetProperty_CircleRadius();
        new TCoordPointWrapper GetProperty_Location();
        new void SetProperty_CircleRadius(
            [In]int argValue);
        new void SetProperty_Location(
            [In]TCoordPointWrapper argValue);
        /// <summary>
        /// This initialiser extends the violation initialiser with a bounding rectangle and a
        /// layer, both passed by value after the three primitives. The rule and the two primitives
        /// share one interface type, so their order must match the native side exactly.
        /// </summary>
        void InitAfterCreation_IShortCircuitViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argRule, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim1, 
            [In, MarshalAs(UnmanagedType.Interface)]IPrimitiveImplementation argPrim2, 
            TCoordRectWrapper argViolBR, 
            TV7_LayerWrapper argViolLayer);
        /// <summary>
        /// The three lines have getters only, with no setters declared here. They are returned by
        /// value as TCoordLine.
        /// </summary>
        TCoordLine GetProperty_1StHorzLine();
        TCoordLine GetProperty_2NdHorzLine();
        TCoordLine GetProperty_ShortingLine();
        TCoordRectWrapper GetProperty_ViolationArea();
        /// <summary>
        /// This is the last slot. New members appended after it keep every earlier slot position
        /// unchanged, while adding them anywhere above shifts the later ones.
        /// </summary>
        void SetProperty_ViolationArea(
            [In]TCoordRectWrapper argValue);
    }
}
