/*
 * Declares a COM-visible, IUnknown-based interface through which COM clients and managed code
 * reach one object. It exposes getters and setters for flags, numbers, strings, geometry and links
 * to other objects, plus operations on state, layers, parameter lists and class members. The
 * interface derives from IUnknown only, so every call goes through a vtable whose slots follow the
 * declaration order below. Each method is exposed natively as one returning an HRESULT, with any
 * C# return value passed back as a final hidden out parameter, and a failing HRESULT reaches
 * managed callers as an exception. Booleans cross as single bytes and strings as BSTRs, so both
 * sides must agree on those layouts.
 */
using System;
using System.Runtime.InteropServices;

namespace Datalib0_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives an early-bound vtable with no IDispatch, so native callers reach
    /// members only by slot position and never by name. The Guid is the IID that QueryInterface
    /// matches, so native code built against this IID assumes the exact slot list below.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("c16374c5-d204-504e-9ee1-ceea5337b7d3")]
    public interface IComponentSubSetClassImplementation : IObjectClassImplementation
    {
        /// <summary>
        /// Returns a raw pointer-sized value; the marshaler passes it through as an integer and
        /// neither copies nor frees what it points at, so lifetime and ownership stay with the
        /// implementation and its callers.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The value travels as a plain pointer-sized integer, so storing it keeps no native object
        /// alive and no reference count changes; zero passes through like any other value.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// For a System.Object return, UnmanagedType.Interface behaves like IUnknown: the native
        /// side hands back an IUnknown pointer, and a managed caller gets either a runtime callable
        /// wrapper or, when the object is managed, the object itself.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// [In] with interface marshaling makes the argument one-way: the callee receives an
        /// IUnknown pointer to the caller's object but cannot replace the caller's reference, and a
        /// null argument arrives as a null pointer.
        /// </summary>
        void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 makes the flag a single byte, zero for false and nonzero for true,
        /// instead of the two-byte VARIANT_BOOL that COM interop uses for bool by default; a
        /// by-value bool is in-only even without [In].
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// An interface-typed return marshals as a pointer to that interface, identified by its own
        /// Guid, so the returned object must support that interface for the conversion to succeed;
        /// null is representable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        IntPtr GetProperty_vQuadTreeNode();

        /// <summary>
        /// The getter and setter exchange the same pointer-sized value untouched; nothing in the
        /// marshaling checks that it still refers to a live native object.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// The copy mode is passed by value with no marshal attribute, so its declared layout is
        /// used as is; the result comes back through the hidden out parameter as an interface
        /// pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target is passed as an interface pointer, so the callee works on the caller's object
        /// itself and not on a copy; the copy mode is an input value.
        /// </summary>
        void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState take no object arguments and return
        /// nothing, so any effect lands on the implementing object's own state; the interface
        /// itself enforces no pairing or call order between pushes and pops.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ref ints are marshaled as pointers to 32-bit integers that the callee may read
        /// and overwrite; C# requires each variable to be definitely assigned before it is passed
        /// by ref.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns RT_PCB.TCoordRectWrapper by value; natively it travels through the hidden final
        /// out parameter while the HRESULT takes the return slot.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// Overloads of one name each take their own vtable slot in declaration order; COM has no
        /// overloading, so native callers tell them apart only by position.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it crosses unchanged: the getter returns
        /// it through the hidden out parameter and SetGuid takes it by value.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take masks of different widths, 16, 8 and 16 bits. Their
        /// getters appear further down under different prefixes, as GetBitField1,
        /// GetState_BitField2 and GetState_BitField3.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a signed 32-bit value with no range stated here, so bounds and any
        /// handling of negative indexes belong to the implementation.
        /// </summary>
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

        /// <summary>
        /// The two setters come after both getters instead of alternating with them; this order
        /// fixes their vtable slots and has to stay as declared.
        /// </summary>
        void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// No setter is declared for this flag, so through this interface it can only be read.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        /// <summary>
        /// The map is an input interface pointer; the callee receives the caller's object, not a
        /// copy of its contents.
        /// </summary>
        void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        UInt16 GetBitField1();

        byte GetState_BitField2();

        UInt16 GetState_BitField3();

        /// <summary>
        /// Getters for the save index, DRC flag, unique ID, index and tag come first, then setters
        /// for four of them; GetState_LocalUniqueID has no setter here.
        /// </summary>
        Int32 GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        UInt32 GetState_LocalUniqueID();

        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In] Int32 argValue);

        void SetState_vIndex([In] UInt16 argValue);

        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The ...Direct accessors are separate vtable entries from the same-named accessors
        /// without that suffix declared further down, so a caller picks which one it reaches by
        /// slot, and each pair has to be kept distinct.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// Six getters are declared first, then six setters in the same order. Modes use
        /// RT_PCB.TMaskExpansionMode and amounts are signed 32-bit integers, so negative amounts
        /// are representable.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();

        Int32 GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        Int32 GetState_SolderMaskExpansion();

        Int32 GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(Int32 argValue);

        void SetState_PasteMaskManualExpansion(Int32 argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(Int32 argValue);

        void SetState_SolderMaskManualExpansion(Int32 argValue);

        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven getters come first, in the order Enabled, _Direct, _vNet, _vPolygon, _vComponent,
        /// _vCoordinate, _vDimension, then seven setters in that same order.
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
        /// Returned as a BSTR, which the marshaler converts to a String and then frees; a null BSTR
        /// comes back as a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();

        /// <summary>
        /// For an [In] BSTR the marshaler allocates the BSTR for the call and frees it afterwards,
        /// so a callee that keeps the text must copy it.
        /// </summary>
        void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] String argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Double crosses as an 8-byte IEEE value with no conversion in either direction.
        /// </summary>
        Double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] Double argValue);

        /// <summary>
        /// Read-only here; no setter is declared for this flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// RT_PCB.TObjectId is returned by value through the hidden out parameter.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer wrapper is passed by value both ways, so changes a caller makes to its copy do
        /// not reach the implementation without SetInstance_Layer.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Returned as an unsigned 32-bit integer; any split of it into parts is left to the
        /// implementation.
        /// </summary>
        uint GetDRCErrorColor();

        /// <summary>
        /// Only getters are declared for the modified flag, the DRC color and the DRC state.
        /// </summary>
        RT_PCB.TDRCState GetDRCState();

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
        /// Percentages are doubles, so fractional values cross unchanged; nothing in these
        /// signatures limits them to a range such as 0 to 100.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The selection-memory flags travel as one byte, so at most eight flags fit in the value.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// Interface pointers for linked objects are inputs to the setters and hidden outputs of
        /// the getters; null is a valid value at the marshaling level.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// Another raw pointer-sized value; its referent is never touched by the marshaler.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        UInt32 GetOperState_PreviewColor();

        void SetOperState_PreviewColor(UInt32 argValue);

        /// <summary>
        /// Opacity is a 4-byte single-precision float, passed by value both ways.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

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

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        Int32 GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(Int32 argValue);

        /// <summary>
        /// The three timestamp accessor pairs use unsigned 32-bit values, ranging from 0 to
        /// 4294967295.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(UInt32 argValue);

        UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(UInt32 argValue);

        /// <summary>
        /// The container crosses as an interface pointer, so the getter returns a reference to the
        /// object and not a copy of its contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// Declared between the link getters and their setters and with no setter of its own; its
        /// position still fixes the slots of the three setters that follow.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        Int32 GetOperState_UnionIndex();

        void SetOperState_UnionIndex(Int32 argValue);

        UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// RT_PCB.TKeepoutRestrictionsSet is passed by value, so the whole set is replaced on each
        /// call to the setter.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is a signed 32-bit value with no range stated, and the result is
        /// one byte.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Natively this takes the index, a pointer to one byte for the out result and a pointer to
        /// one byte for the return value; the two flags are separate, and a managed implementation
        /// must assign the out value on every return path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The parameter list is an input interface pointer that the callee may fill or read in
        /// place, since it gets the caller's object itself.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// EndModify takes raw event data as a pointer-sized value, unlike the bool-only Begin and
        /// Cancel variants; marshaling passes it through unchanged, zero included.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Two one-byte flags of the same type: swapping the arguments still compiles, so callers
        /// have to keep the declared order.
        /// </summary>
        void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The Check variants mirror the plain Begin, Cancel and End methods with the same argument
        /// types but occupy their own slots.
        /// </summary>
        void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// Takes the same copy mode as Replicate but declares the result as
        /// IPrimitiveImplementation; the two are separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location can be read or written as one RT_PCB.TCoordPointWrapper or as two Int32 values
        /// through Getstate_x, Getstate_y, Setstate_x and Setstate_y; the lowercase "state"
        /// spelling is part of the managed contract and has to be kept.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        Int32 Getstate_x();

        Int32 Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(Int32 argx);

        void Setstate_y(Int32 argy);

        /// <summary>
        /// The hit point is two signed 32-bit coordinates passed by value, and the answer is a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);

        Int32 ViolationCount();

        /// <summary>
        /// Each rectangle variant uses the same four ref-int pattern as GetState_BoundingRectangle,
        /// and each occupies its own slot.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Returns a one-byte flag alongside the four ref coordinates; the signature says nothing
        /// about the ref values when the flag is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// A string result marshaled as a BSTR and freed by the marshaler after conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();

        /// <summary>
        /// The argument is typed as Object and marshaled as an IUnknown pointer, so any COM object
        /// can be passed, and the callee must query it for the interface it needs.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);

        /// <summary>
        /// PreProcess and PostProcess take no arguments, while Execute takes the same
        /// graphical-interface argument and returns the same RT_PCB.TChangeScope type as
        /// Import_FromUser.
        /// </summary>
        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        /// <summary>
        /// The name is spelled IsRedundent, and managed callers have to use that spelling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        /// <summary>
        /// The board is an input interface pointer; the cancel method takes the same type.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// Passed by ref as a pointer to an interface pointer, so the callee can use the caller's
        /// collection and can also replace it; after the call the caller's variable may refer to a
        /// different object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// Same by-ref collection pattern, with an RT_PCB.TCoordRectWrapper passed by value as an
        /// input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The location is an input pair, and the result coordinates are ref ints that the callee
        /// may overwrite; the one-byte return is a separate flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);

        /// <summary>
        /// Writes a single signed 32-bit index through the ref argument instead of two coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);

        /// <summary>
        /// AnchorIndexToCoord goes from index to coordinates with the same ref-int output pattern.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The movement methods take two signed 32-bit values by value and return nothing.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);

        void MoveByXY(Int32 argx, Int32 argy);

        void FastMoveByXY(Int32 argx, Int32 argy);

        void MoveToXY(Int32 argx, Int32 argy);

        /// <summary>
        /// The rotation angle is a double passed by value.
        /// </summary>
        void SetState_RotateBy(Double argRotationAngle);

        /// <summary>
        /// Swap and mirror take an Int32 axis plus an RT_PCB.TMirrorOperation, in that order.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        /// <summary>
        /// The coordinates come before the angle; the Int32 and Double types keep them from being
        /// swapped silently.
        /// </summary>
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);

        /// <summary>
        /// The five string getters each return a BSTR that the marshaler converts and frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();

        /// <summary>
        /// The versioned import and export methods come in pairs, in the order Version4, Version6,
        /// Version7, each taking the same input parameter-list pointer.
        /// </summary>
        void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The name is spelled RequiredParamterSpace; the result is a signed 32-bit value.
        /// </summary>
        Int32 RequiredParamterSpace();

        /// <summary>
        /// The Version3 pair is declared after RequiredParamterSpace rather than with the other
        /// versions, and only its export returns a one-byte flag; both facts are part of the slot
        /// layout and signature.
        /// </summary>
        void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The flag name is spelled argAplyExtendData; the result is an interface pointer that may
        /// be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Both mask methods take the layer wrapper by value; one returns a signed 32-bit amount
        /// and the other a one-byte flag.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The container is an input pointer the callee can fill in place, followed by two
        /// independent one-byte flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// The container comes first and the layer wrapper second.
        /// </summary>
        void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The ...Calculated getters have no setters in this interface, so these values can only be
        /// read through it.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();

        RT_PCB.TNetTopology GetState_Calculated_Topology();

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

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// One method takes a double percentage and returns Int32, the other the reverse; the
        /// integer side cannot carry a fraction.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

        /// <summary>
        /// Two setters take the same one-byte flag, SetProperty_Selected and SetSelectedBitField,
        /// and they occupy separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// The flag methods from here on use a bare name for the getter and a Set prefix for the
        /// setter, each with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();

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

        /// <summary>
        /// IsGroup, IsSmartUnion, IsElectricalPrim and IsSplitPlaneRegion have no setters here.
        /// </summary>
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
        /// The required file-format version is passed by value as RT_PCB.TAdvPCBFileFormatVersion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        /// <summary>
        /// Returned as an unsigned 32-bit integer, like the other color values.
        /// </summary>
        UInt32 GetHighLightColor();

        /// <summary>
        /// The logical getters return interface pointers that may be null at the marshaling level;
        /// the differential-pair getter returns IPrimitiveImplementation, not IGroupImplementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The origin is read as two separate signed 32-bit values.
        /// </summary>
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
        /// Eight arguments in a fixed order: a one-byte flag, an unsigned color, a float opacity,
        /// two Int32 values and three floats. Arguments of equal type, argZ and argHeight, and
        /// argSX, argSY and argSZ, can be swapped without any compile error.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list is an input container pointer that the callee may fill in place.
        /// </summary>
        void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// The three swap methods take no arguments and return nothing.
        /// </summary>
        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// The other object is passed as an interface pointer, and the result is a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        /// <summary>
        /// The layer set is returned as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The map, the kind and the board are passed in that order; TryReplaceLayerByKindMap takes
        /// the map before the board.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The argument order is reversed from the two methods above, board first and map second,
        /// and nothing is returned.
        /// </summary>
        void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The procedure object is an input interface pointer of type IProcPrimitive.
        /// </summary>
        void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Both overloads take their own slots; the second adds a member kind passed by value.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();

        void InitAfterCreation_IObjectClassBaseImplementation(RT_PCB.TClassMemberKind argKind);

        RT_PCB.TClassMemberKind GetProperty_MemberKind();

        void SetProperty_MemberKind([In] RT_PCB.TClassMemberKind argValue);

        /// <summary>
        /// Name and display name cross as BSTRs, and only Name has a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();

        void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] String argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_DisplayName();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();

        void SetProperty_SuperClass([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();

        /// <summary>
        /// The setter's parameter is a one-byte flag without [In], which is the same as in-only for
        /// a by-value argument.
        /// </summary>
        void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);

        Int32 GetProperty_MembersCount();

        /// <summary>
        /// The name variants take a BSTR input that the marshaler frees after the call, so the
        /// callee must copy it to keep it.
        /// </summary>
        void AddMemberByName([In][MarshalAs(UnmanagedType.BStr)] String argName);

        void RemoveMemberByName([In][MarshalAs(UnmanagedType.BStr)] String argName);

        void AddMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        void RemoveAllMembers();

        /// <summary>
        /// The three IsMember overloads take a BSTR name, an object, or an object with a predicate;
        /// each has its own slot in that order, and C# chooses among them at compile time by
        /// argument type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.BStr)] String argS);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// The layer methods take the layer wrapper by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(RT_PCB.TV7_LayerWrapper argL);

        void AddLayerMember(RT_PCB.TV7_LayerWrapper argL);

        void RemoveLayerMember(RT_PCB.TV7_LayerWrapper argL);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([In][MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// The flag is spelled argnExactMatch and comes after the container pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreAllMembers([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);

        /// <summary>
        /// The three AddMemberPrimitivesToContainer overloads differ in target type,
        /// IGroupImplementation or IContainerImplementation, and in predicate interface; each is a
        /// separate slot.
        /// </summary>
        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In][MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);

        void AddMemberPrimitivesToContainer([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [In][MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);

        /// <summary>
        /// The layer set goes in as an input pointer, and an enumerable interface pointer comes
        /// back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet argLayers);

        /// <summary>
        /// The member names are returned as a string-list interface, not as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList();

        /// <summary>
        /// Takes the member kind and the subset kind by value, in that order.
        /// </summary>
        void InitAfterCreation_IComponentSubSetClassImplementation(RT_PCB.TClassMemberKind argKind, [In] RT_PCB.TAutoGeneratedClassKind argCompSubSetKind);

        /// <summary>
        /// The subset-kind getter and setter are the last slots, so members added after them are
        /// the only additions that keep every earlier slot where it is.
        /// </summary>
        RT_PCB.TAutoGeneratedClassKind GetState_ComponentSubSetKind();

        void SetState_ComponentSubSetKind([In] RT_PCB.TAutoGeneratedClassKind argValue);

    }
}
