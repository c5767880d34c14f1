/*
 * Declares a COM interface, fixed by its IID and laid out on IUnknown, through which native and
 * managed code call a routing via style rule object. It covers wrapper links and disposal, saved
 * state and modify bracketing, placement, flags, masks and geometry, rule scope and reporting
 * calls, and via widths, hole widths and via templates. No member sets PreserveSig, so natively
 * each method returns an HRESULT with the managed return moved to a trailing out argument, and a
 * failing HRESULT reaches managed callers as an exception. Because the vtable follows declaration
 * order, member order is part of the binary contract.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using RT_ParameterList;
using BaseImplementation_intf;
using ContainedObject_intf;
using Datalib0_intf;
using Rule_Abstract_intf;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using Coordinates_intf;
using GenericViolation_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBRuleSystem.Interfaces.Rule;
namespace Rule_RoutingViaStyle_intf
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface matches, so changing it makes existing
    /// native requests for this interface fail and a managed cast to it throw. With
    /// InterfaceIsIUnknown the vtable holds the three IUnknown slots and then only the members
    /// declared in this body, in the order written; the base interfaces after the colon add no
    /// slots, so inserting, deleting or reordering a member shifts every later slot and breaks
    /// callers built against the old layout.
    /// </summary>
    [Guid("fac2bb61-ed7f-564f-b04a-8f8ed3278267")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRoutingViaStyleRuleImplementation : IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// As the first declared member this takes vtable slot 3, after QueryInterface at 0, AddRef
        /// at 1 and Release at 2, and SetNativeWrapper takes slot 4. The IntPtr comes back as a
        /// bare address: the interop layer neither counts references on it nor frees it.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// The address crosses as a plain pointer-sized value, so the signature itself transfers no
        /// ownership in either direction.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// MarshalAs Interface on an object return behaves like IUnknown, so a native caller
        /// receives an IUnknown pointer and must QueryInterface for anything more specific; a null
        /// native pointer arrives here as a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The object argument is likewise passed as an IUnknown pointer, with the runtime
        /// supplying a COM callable wrapper when a managed object is passed.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 makes the flag a single byte, 0 for false and 1 for true; the default bool
        /// marshalling is a four-byte Win32 BOOL, so dropping the attribute would make the two
        /// sides disagree on the argument's size.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// A typed interface pointer is returned, and a null native pointer becomes null here, so
        /// callers have to handle a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The node is only a raw pointer: managed code can hold it and pass it back through
        /// SetProperty_vQuadTreeNode, but this interface gives no layout to read it with.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// TCopyMode is passed by value with no marshalling attribute, so its size and values must
        /// match the native definition exactly; PushState and Replicate_IPrimitiveImplementation
        /// take the same argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// The target crosses as an interface pointer, so the callee works on the caller's own
        /// object rather than on a marshalled copy of it.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// Neither the push calls nor PopState and ClearLastState return anything, so a caller gets
        /// no count or success value back from this interface; a native failure shows only as an
        /// exception from the HRESULT.
        /// </summary>
        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ints are passed by reference, so each keeps the caller's value unless the
        /// implementation writes it: a caller that sets all four to 0 reads 0 back for any one left
        /// unwritten.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads are separate vtable slots, the parameterless one
        /// first; C# chooses between them by argument list, but a native caller indexes a slot, so
        /// swapping their order changes which one it reaches.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// Guid is a 16-byte value type, returned through the hidden out argument and passed to
        /// SetGuid by value, so neither side shares storage with the other.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take 16, 8 and 16 bits, matching the widths of GetBitField1,
        /// GetState_BitField2 and GetState_BitField3; a caller holding a wider value, such as 300
        /// for field 2, must cast it down, and the cast keeps only the low bits (300 becomes 44).
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a 32-bit int with no range fixed by the signature; the flag read or
        /// written for it is one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The map crosses as an interface pointer, so the callee receives a reference to the
        /// caller's map object, not a copy of it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        uint GetState_LocalUniqueID();

        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        /// <summary>
        /// Manual expansions are signed 32-bit ints, so the signature lets a negative value through
        /// unchanged.
        /// </summary>
        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();

        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskManualExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskManualExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters, the plain one and six suffixed ones, are declared as one block
        /// before the seven matching setters, so their vtable slots run getters first and then
        /// setters; adding an eighth form means placing both halves with that split in mind.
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

        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The callee allocates the returned BSTR and the marshaller frees it after copying it into
        /// a managed string; a null BSTR arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        /// <summary>
        /// For an [In] BSTR the runtime allocates a temporary copy of the managed string for the
        /// call and frees it afterwards, so a native callee that keeps the text must copy it before
        /// returning.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The delay is a 64-bit double, whereas GetOperState_PreviewOpacity uses a 32-bit float,
        /// so the two are not interchangeable without conversion.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer travels as a TV7_LayerWrapper value with no marshalling attribute, so its
        /// layout comes from the type definition and must match the native one; most layer
        /// arguments below use the same type.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Colours cross as opaque 32-bit unsigned values; nothing in this interface fixes their
        /// channel order.
        /// </summary>
        uint GetDRCErrorColor();

        TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The flags come back as one byte, so at most eight independent bits fit in it, while
        /// GetProperty_InSelectionMemory addresses memories through a 32-bit index.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// Like the quad-tree node, this is a raw pointer the interop layer passes through without
        /// dereferencing or freeing it.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Opacity is a 4-byte float; the native side must expect a float, not a double, in this
        /// slot.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Timestamps are unsigned 32-bit, ranging from 0 to 4294967295; stored in a managed int, a
        /// value such as 3000000000 reads back as -1294967296.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// Violations come back as a container interface pointer, and a null native pointer arrives
        /// as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// A null managed reference passed to SetProperty_VNext, SetProperty_VPrev or
        /// SetProperty_VTail marshals as a null interface pointer, so the signatures themselves
        /// allow clearing any of the three links.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The restrictions set is passed by value with no marshalling attribute, so its size must
        /// match the native type; InKeepoutRestriction takes the same type.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Results are addressed by a 32-bit index, and the stored value crosses as one byte.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Two results come back, the one-byte return and the one-byte out value; out means the
        /// marshaller copies only from callee to caller, so any value the caller placed in
        /// argExpressionResult beforehand is ignored.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Init and the second InitAfterCreation overload both take an IPCBDM_Primitive but occupy
        /// different slots, so a native caller must pick the intended one by position.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// Eight modify calls follow: Begin forms take a push flag, Cancel forms a pop flag, End
        /// forms an opaque event pointer, and the EndCancel forms take two flags. None returns a
        /// value, so a caller learns of failure only through the HRESULT.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        /// <summary>
        /// The event pointer is passed as-is; the interop layer neither dereferences nor frees it,
        /// so its lifetime is up to the caller and callee.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// Replicate returns an IContainedObjectImplementation while this form returns an
        /// IPrimitiveImplementation; they are separate slots taking the same copy-mode argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// GetState_Location returns the point as one wrapper value, while Getstate_x and
        /// Getstate_y read the coordinates in two separate calls.
        /// </summary>
        TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point crosses as two 32-bit ints by value, and the answer as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// Five rectangle queries here share the four ref-int shape of GetState_BoundingRectangle;
        /// only GetState_BoundingRectangle_OnLayer adds a layer and a one-byte result, so it is the
        /// only one of the group with a return value a caller can test.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument crosses as an IUnknown pointer; Import_FromUser and
        /// Import_FromUser_Execute return a TChangeScope, while the PreProcess and PostProcess
        /// calls take and return nothing.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// Because the interface pointer is passed by reference, the callee may hand back a
        /// different object; the runtime releases the old pointer's wrapper and wraps the new one,
        /// so callers must reread argCoordinates after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The rectangle is passed by value with [In], so changes the callee makes to it are not
        /// copied back; the ref collection behaves as in FillCoordinateCollection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index writes an int index through ref, and AnchorIndexToCoord takes an int
        /// index by value, so an index from the first can be passed to the second with no
        /// conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        /// <summary>
        /// Rotation angles are doubles, while the pivot in SetState_RotateAroundXY is two ints, so
        /// the centre has integer precision and the angle does not.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have the same int and TMirrorOperation
        /// signature, so swapping their slot order would still bind and native callers would
        /// silently reach the other method.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);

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
        /// The plain and versioned import calls all take the same IParameterList argument and
        /// return nothing, so the version chosen is fixed only by which slot is called.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Export_ToParameters_Version3 is the only Export_ToParameters member here with a one-byte
        /// result; the plain, Version4, Version6, Version7 and custom pad shape exports return
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// A new interface reference comes back, while RevertPadTransformation takes no argument,
        /// so the signatures do not tie a revert to a particular returned object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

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
        /// The container crosses as an interface pointer, so any items the callee adds go into the
        /// caller's own container object; the two flags and the result are one byte each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The twelve GetState_Calculated_ members are read-only here: the interface declares no
        /// setter for any of them.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();

        TNetTopology GetState_Calculated_Topology();

        int GetState_Calculated_RoutingViaWidth();

        int GetState_Calculated_ReliefConductorWidth();

        int GetState_Calculated_ReliefEntries();

        int GetState_Calculated_ReliefAirGap();

        int GetState_Calculated_PasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();

        int GetState_Calculated_SolderMaskExpansion();

        int GetState_Calculated_PowerPlaneClearance();

        int GetState_Calculated_PowerPlaneReliefExpansion();

        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// One call takes a layer and a double percentage and returns an int expansion; the next
        /// takes a layer and an int expansion and returns a double, so values cross between integer
        /// and floating-point forms.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have identical signatures, so only their
        /// slot positions keep native callers from reaching the wrong one.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here through SetIsAssyTestPoint_Bottom each flag is a getter followed by its
        /// setter, both one byte; inserting a pair in the middle shifts every later slot.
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
        /// IsGroup and IsSmartUnion have no setter in this interface, unlike IsKeepout just below.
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
        /// The required version is passed by value, so its numeric values must match the native
        /// definition.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();

        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Eight arguments cross in this exact order: a one-byte flag, a 32-bit unsigned colour, a
        /// float opacity, two ints and three floats. Swapping two of the floats would still compile
        /// and bind while passing values into the wrong parameters.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs take the same argument and return one byte; they are separate
        /// slots, so changing which one a native caller uses changes which implementation runs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();

        TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The two kind-based replacements return a one-byte result, while TryReplaceLayerByLayer
        /// returns nothing, so only the first two give callers a value to test.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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

        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Scope expressions cross as BSTRs in both directions, with the allocation rules described
        /// for GetProperty_UniqueID and SetProperty_UniqueID.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Rule argValue);

        /// <summary>
        /// The temporary priority is 16-bit unsigned, the same width Priority returns, so it spans
        /// 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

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

        int GetProperty_PassedCount();

        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetProperty_LayerKind([In] TRuleLayerKind argValue);

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_PassedCount([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The source rule crosses as an interface pointer, so the callee reads from the caller's
        /// rule object directly.
        /// </summary>
        void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(TScopeKind argScopeKind);

        TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// The plain ref copies the rule set both ways, letting the callee's changes reach
        /// argSavedOnlineDRCSet; EndChange marks its ref [In], so for a type that needs copying the
        /// callee's changes are not copied back.
        /// </summary>
        void BeginChange(ref TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// Both scope checks take one primitive and return one byte; CheckUnaryScope has the same
        /// shape, and the binary forms take two primitives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argV);

        /// <summary>
        /// This form takes IPCB_Primitive arguments, while GetGridEntry1Value to GetGridEntry4Value
        /// take IPrimitiveImplementation, so callers need the matching interface for each.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        /// <summary>
        /// This differs from Import_FromUser_Execute only by the extra one-byte force flag, which
        /// sits after the IUnknown argument.
        /// </summary>
        TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// The result is a container interface pointer, and a null native pointer arrives as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(TNetScope argValue);

        TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(TRuleKind argValue);

        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        /// <summary>
        /// The post index is a plain 32-bit int, one argument per call for each scope.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// Entries 0, 5, 6 and 7 take no arguments, and entries 1 to 4 take the two primitives;
        /// each result comes back as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// Widths and hole widths are 32-bit ints; no relation between the minimum, maximum and
        /// preferred values is enforced by these signatures.
        /// </summary>
        int GetState_MaxHoleWidth();

        int GetState_MaxWidth();

        int GetState_MinHoleWidth();

        int GetState_MinWidth();

        int GetState_PreferedHoleWidth();

        int GetState_PreferedWidth();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UseViaTemplates();

        TRouteVia GetState_ViaStyle();

        void SetState_MaxHoleWidth([In] int argValue);

        void SetState_MaxWidth([In] int argValue);

        void SetState_MinHoleWidth([In] int argValue);

        void SetState_MinWidth([In] int argValue);

        /// <summary>
        /// The preferred values are set through SetProperty_ members, while they are read through
        /// GetState_ members.
        /// </summary>
        void SetProperty_PreferedHoleWidth([In] int argValue);

        void SetProperty_PreferedWidth([In] int argValue);

        void SetState_UseViaTemplates([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        void SetState_ViaStyle([In] TRouteVia argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetTemplateNamesList();

        void DeleteAllViaTemplates();

        void DeleteMissingViaTemplates();

        void NeedViaTemplatesUpdate();

        /// <summary>
        /// The template identifier crosses as a BSTR, not as a Guid struct, so both sides must
        /// agree on its text format.
        /// </summary>
        void AddViaTemplate([In, MarshalAs(UnmanagedType.BStr)] string argTemplateGUID, [In, MarshalAs(UnmanagedType.BStr)] string argTemplateName);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViaTemplateUsed([In, MarshalAs(UnmanagedType.BStr)] string argTemplateGUID);

        /// <summary>
        /// The callback object crosses as an IUnknown pointer; its interface is not fixed by the
        /// signature, so the callee has to QueryInterface it for the methods it calls.
        /// </summary>
        void EnumViaTemplates([In, MarshalAs(UnmanagedType.Interface)] object argEnumViaTemplateProc);

        void EnumMissingViaTemplates([In, MarshalAs(UnmanagedType.Interface)] object argEnumMissingViaTemplateProc);

        /// <summary>
        /// Template counts are 32-bit ints; GetViaTemplate and GetMissingViaTemplate take a 32-bit
        /// index, and UsedViaTemplatesCount is a separate count.
        /// </summary>
        int GetViaTemplateCount();

        int GetMissingViaTemplateCount();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// Each template comes back as a raw pointer, so the interop layer does not count
        /// references on it or free it.
        /// </summary>
        IntPtr GetViaTemplate([In] int argIndex);

        /// <summary>
        /// Both out BSTRs are allocated by the callee and freed by the marshaller after conversion;
        /// any values the caller put in the variables beforehand are ignored.
        /// </summary>
        void GetMissingViaTemplate([In] int argIndex, [MarshalAs(UnmanagedType.BStr)] out string argTemplateGuid, [MarshalAs(UnmanagedType.BStr)] out string argTemplateName);

        int UsedViaTemplatesCount();
    }
}
