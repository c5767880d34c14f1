/*
 * Declares a COM-callable, IUnknown-based interface for a daisy-chain stub length rule object. It
 * merges the rule, primitive, contained-object and base-implementation member sets into one table
 * of entry points. Nothing here runs: the interop marshaler turns each declaration into a fixed
 * vtable slot, numbered after the three IUnknown slots in the order members appear. Every member
 * is marked new so it gets its own slot here, because base interfaces add nothing to an IUnknown
 * interface's slot layout in .NET interop. Both sides must agree exactly on member order,
 * parameter types and marshaling attributes.
 */
namespace Rule_DaisyChainStubLength_intf
{
    using System;
    using System.Runtime.InteropServices;
    using AbstractContainer_intf;
    using AdditionalPrimitive3DInformation_intf;
    using Melnotro.Edp.Classes;
    using Melnotro.Pcb.DataModel.Net.Common;
    using BaseImplementation_intf;
    using ContainedObject_intf;
    using Coordinates_intf;
    using Datalib0_intf;
    using GenericViolation_intf;
    using RT_PCB;
    using Rule_Abstract_intf;

    /// <summary>
    /// ComVisible exposes the interface to COM clients. InterfaceIsIUnknown gives it no IDispatch
    /// part, so callers bind by slot position rather than by name. The Guid is the interface
    /// identifier a QueryInterface call must supply to get this interface. Changing either the Guid
    /// or the interface type leaves existing native callers unable to find or correctly read the
    /// interface.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("cc43672a-4251-523a-bf93-fca1b2bd49ce")]
    public interface IDaisyChainStubLengthConstraintImplementation : IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// IntPtr values cross the boundary unchanged, so the runtime neither counts references on
        /// them nor frees what they point to. Whoever holds the pointer keeps responsibility for
        /// its lifetime. SetNativeWrapper accepts whatever address the caller passes, zero
        /// included.
        /// </summary>
        new IntPtr GetOrCreateNativeWrapper();

        new void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// MarshalAs Interface sends the object as a COM interface pointer. A native object
        /// arriving here is wrapped in a runtime callable wrapper, and a managed object leaving is
        /// exposed through a COM callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();

        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The I1 attribute sends the bool as a single byte holding 0 or 1. Without it, COM interop
        /// would use a two-byte VARIANT_BOOL where true is -1, and a native method expecting one
        /// byte would read a different layout. The same attribute recurs on the bool parameters and
        /// returns below for that reason.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// LastState comes back typed as a contained-object interface rather than this rule
        /// interface. Casting the result to a rule interface makes the runtime wrapper issue a
        /// fresh QueryInterface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad tree node travels as a raw IntPtr. Managed code can only hold it or pass it
        /// back; it cannot inspect the node without unmanaged access.
        /// </summary>
        new IntPtr GetProperty_vQuadTreeNode();

        new void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate and CopyTo both take a TCopyMode by value. Replicate hands back an object
        /// through an interface pointer. CopyTo instead receives an existing target as argP, which
        /// the In attribute marshals one way only, into the callee.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);

        /// <summary>
        /// None of these members declares PreserveSig, so a failing HRESULT from the native side
        /// surfaces in managed code as an exception, not as a return value. PushSelfOnly,
        /// PushState, PopState and ClearLastState all return nothing, so an exception is the only
        /// way they can report failure.
        /// </summary>
        new void PushSelfOnly();

        new void PushState(TCopyMode argCopyMode);

        new void PopState();

        new void ClearLastState();

        /// <summary>
        /// The four ref ints receive the rectangle corners. A ref argument must be definitely
        /// assigned before the call, and whatever the callee writes is visible afterward. For a
        /// rectangle from (0,0) to (100,50), the caller reads argLowX 0, argLowY 0, argHighX 100
        /// and argHighY 50. The same four-ref pattern repeats for the other bounding rectangle
        /// variants further down.
        /// </summary>
        new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Get_BoundingRectangle returns the rectangle as one TCoordRectWrapper value instead of
        /// four ref ints. The two forms occupy separate slots.
        /// </summary>
        new TCoordRectWrapper Get_BoundingRectangle();

        new void InitAfterCreation();

        /// <summary>
        /// This overload of InitAfterCreation sits in the slot right after the parameterless one.
        /// COM has no overloading, so native code reaches each version only by slot position.
        /// Moving either declaration changes which method a native caller actually invokes.
        /// </summary>
        new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetInstance_OwnerBoard();

        new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// GetGuid and SetGuid carry a System.Guid, a sixteen-byte value passed by value. It is
        /// separate from the interface identifier given in the attribute above.
        /// </summary>
        new Guid GetGuid();

        new void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit field setters take masks of different widths: ushort, byte and ushort. The
        /// matching getters further down return the same widths. Changing a width changes how many
        /// bytes cross the call and breaks agreement with the native definition.
        /// </summary>
        new void SetBitField1(ushort argMask);

        new void SetBitField2(byte argMask);

        new void SetBitField3(ushort argMask);

        /// <summary>
        /// Selection memory is addressed by a plain int index, and the declaration puts no range on
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(int argMemoryIndex);

        new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();

        new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 have both getters declared before both setters, unlike the
        /// get-then-set pairs around them. That grouping must be kept, because slot numbers follow
        /// declaration order.
        /// </summary>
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

        /// <summary>
        /// WasInBoard has a getter only; no setter slot is declared for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();

        new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IMechanicalLayerKindMap GetState_LayerKindMap();

        new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        /// <summary>
        /// GetBitField1 lacks the GetState_ prefix that the other two bit field getters carry.
        /// Names matter only to managed callers; native callers bind by slot, so reordering breaks
        /// them but renaming does not.
        /// </summary>
        new ushort GetBitField1();

        new byte GetState_BitField2();

        new ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are ushort and range only from 0 to
        /// 65535. A larger value must be narrowed by the caller's own conversion before it can be
        /// passed.
        /// </summary>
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
        /// Each mask setting appears twice, once with a Direct suffix and once without, as separate
        /// slots. For both paste and solder mask, the mode travels as TMaskExpansionMode and the
        /// manual expansion as an int.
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
        /// The data model primitive crosses as an interface pointer of a fully qualified type.
        /// InitAfterCreation and Init take the same type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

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
        /// Enabled has a plain form, a Direct form and one form each for net, polygon, component,
        /// coordinate and dimension, all one-byte bools. The getters are grouped before the
        /// setters, in the same order.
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

        /// <summary>
        /// The unique ID string is marshaled as a BSTR. On return the marshaler copies the BSTR
        /// into a managed string and frees it; on the way in it allocates a BSTR for the duration
        /// of the call. A null managed string travels as a null BSTR pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_UniqueID();

        new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();

        new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Propagation delay crosses as an eight-byte double; the declaration fixes no unit for it.
        /// </summary>
        new double GetState_PropagationDelay();

        new void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// PadOwner, like the board and the connected primitives below, is typed as
        /// IPrimitiveImplementation. Any primitive object can be passed, and the type places no
        /// narrower constraint on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetState_PadOwner();

        new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId is returned by value. Its layout must match the native definition for the
        /// returned value to be read correctly.
        /// </summary>
        new TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();

        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Layer is passed in and out as TV7_LayerWrapper by value with no MarshalAs attribute, so
        /// the runtime's default marshaling for that type applies.
        /// </summary>
        new TV7_LayerWrapper GetInstance_Layer();

        new void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();

        /// <summary>
        /// The DRC error color, and the highlight and preview colors further down, are uint values
        /// ranging from 0 to 4294967295 with no sign. How the bits split into channels is not set
        /// here.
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

        new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Percentages cross as doubles, while the expansions beside them are ints. Further down,
        /// one method takes a layer plus a double and returns an int, and its partner takes a layer
        /// plus an int and returns a double.
        /// </summary>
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

        new byte GetOperState_SelectionMemoryFlags();

        new void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_BackConnectedPrim();

        new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// ConnectiveNode, and FFPGAPin below, travel as raw IntPtr values like the quad tree node.
        /// The runtime does nothing to keep the native memory they address alive.
        /// </summary>
        new IntPtr GetOperState_ConnectiveNode();

        new void SetOperState_ConnectiveNode(IntPtr argValue);

        new uint GetOperState_PreviewColor();

        new void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Preview opacity is a four-byte float, not a double. SetState_Preview further down uses
        /// float for its opacity and its three scales too; widening any of them would change the
        /// bytes the call carries.
        /// </summary>
        new float GetOperState_PreviewOpacity();

        new void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// The polygon, component, coordinate, dimension and library component groups are each read
        /// and written as IGroupImplementation interface pointers. The net group is declared much
        /// later, after the linked-list members, and keeps that later slot.
        /// </summary>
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
        /// Deletion, touch and creation timestamps are uint, covering 0 to 4294967295.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();

        new void SetOperState_DeletionTimestamp(uint argValue);

        new uint GetOperState_TouchTimestamp();

        new void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// Violations are handed over as a container interface, whereas ViolationCount further down
        /// returns an int directly.
        /// </summary>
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
        /// VNext, VPrev and VTail getters come first, then 3DData, then the three setters. Slot
        /// order follows this declaration order, not a getter-setter pairing.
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

        /// <summary>
        /// UnionIndex, like SubPolyIndex above, is a signed int.
        /// </summary>
        new int GetOperState_UnionIndex();

        new void SetOperState_UnionIndex(int argValue);

        new uint GetOperState_CreationTimestamp();

        new void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// KeepoutRestrictions reads and writes a TKeepoutRestrictionsSet by value.
        /// InKeepoutRestriction further down takes the same set type and answers with one byte.
        /// </summary>
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();

        /// <summary>
        /// ExpressionResults_Set records a result under an int index. ExpressionResults_Get reports
        /// two separate one-byte values: its return and the out parameter. The out argument needs
        /// no value before the call, and callers receive both results independently.
        /// </summary>
        new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();

        new void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape export and import take an IParameterList interface, the same type
        /// used by the versioned Import_FromParameters and Export_ToParameters pairs below.
        /// </summary>
        new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify members come in related forms taking bool arguments named for pushing or
        /// popping state. EndModify and CheckEndModify take event data as a raw IntPtr, which the
        /// runtime passes through untouched, zero included.
        /// </summary>
        new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        new void EndModify([In] IntPtr argEventData);

        new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        /// <summary>
        /// TViewableObjectID is returned by value.
        /// </summary>
        new TViewableObjectID GetState_ViewableObjectID();

        new void SetState_Default();

        /// <summary>
        /// Location is available both as one TCoordPointWrapper and as separate x and y ints. The
        /// lower-case state in Getstate_x and Setstate_x affects only the managed name, since
        /// native callers bind by slot.
        /// </summary>
        new TCoordPointWrapper GetState_Location();

        new int Getstate_x();

        new int Getstate_y();

        new void SetState_Location([In] TCoordPointWrapper argLocation);

        new void Setstate_x(int argx);

        new void Setstate_y(int argy);

        /// <summary>
        /// Hit and drag tests take a point as two ints and answer with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest(int argHitX, int argHitY);

        new int ViolationCount();

        new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Unlike the other bounding rectangle variants, the layer form returns a bool alongside
        /// the four ref ints. This gives the caller a result to check besides the corners for argL.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the graphical interface as a plain
        /// object marshaled as an interface pointer, and both return a TChangeScope. The PreProcess
        /// and PostProcess members around Execute take no arguments and return nothing.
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

        /// <summary>
        /// The warehouse registration members come as register and cancel pairs. The spatial pair
        /// takes the board as an IPrimitiveImplementation, while the primary pair takes no
        /// arguments.
        /// </summary>
        new void On_RegisterWithPrimaryWarehouse();

        new void On_CancelPrimaryWarehouseRegistration();

        new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer, so it travels both
        /// ways. The callee receives the caller's collection and may hand back a different one,
        /// which the caller's variable then holds. The bool return is separate from that. The
        /// InRect forms add a TCoordRectWrapper marked In.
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
        /// The closest-point queries take a location as two ints and report through ref ints.
        /// ClosestAnchor_Index reports a single index instead of an x and y pair.
        /// AnchorIndexToCoord takes an index and reports an x and y pair.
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

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement each return one byte, while
        /// the plain Import_FromParameters below returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Movement members take int coordinates, and the rotation members take a double angle.
        /// SetState_RotateAroundXY combines both: two ints for the centre, then one double. No
        /// angle unit is fixed by the declaration.
        /// </summary>
        new void FreeRotate(int argx, int argy);

        new void MoveByXY(int argx, int argy);

        new void FastMoveByXY(int argx, int argy);

        new void MoveToXY(int argx, int argy);

        new void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// Swap and mirror both take an int axis followed by a TMirrorOperation value, in that
        /// order.
        /// </summary>
        new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_SwapLayerPairs();

        new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// Identifier and descriptor strings return as BSTRs. The marshaler frees each one after
        /// copying it, so the managed string stays valid after the call.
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
        /// The versioned import and export pairs are separate slots, in the order 4, 6, 7, then 3.
        /// Export_ToParameters_Version3 alone returns a bool, so its signature differs from the
        /// other exports.
        /// </summary>
        new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new int RequiredParamterSpace();

        new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation returns a primitive interface and takes a one-byte flag, while
        /// RevertPadTransformation takes and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        new void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();

        new TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion gives an int for a mask layer, and HasMaskExpansion gives a bool for the
        /// same kind of layer argument.
        /// </summary>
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
        /// GetTouchingTracksArcs receives a caller-supplied container as an In interface pointer.
        /// The callee cannot replace the caller's container object, though it can call the
        /// container's members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

        new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated values are getters with no matching setters. Widths, gaps, clearances and
        /// the relief entry count are ints, while topology and plane connect style return
        /// TNetTopology and TPlaneConnectStyle by value.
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

        new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// From Selected onward, the flag members are mostly one-byte getter and setter pairs.
        /// SetSelectedBitField is a separate slot next to SetProperty_Selected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Selected();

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

        /// <summary>
        /// IsSaveable takes a TAdvPCBFileFormatVersion by value and answers with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        new uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the logical
        /// differential pair is returned as a primitive.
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

        [return: MarshalAs(UnmanagedType.I1)]
        new bool DrawUsingViolationColor();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool HandleNeeded();

        new void CreateHandle();

        new void DestroyHandle();

        new void ResetUniqueIds();

        new void ResetGuids();

        /// <summary>
        /// SetState_Preview takes eight arguments by position: the enable flag as one byte, color
        /// as uint, opacity as float, z and height as ints, and three float scales. COM matches
        /// arguments by position, so this order must match the native definition exactly.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);

        new void SwapAssemblyTestPoint();

        new void SwapFabricationTestPoint();

        new void SwapTenting();

        /// <summary>
        /// IsEqualTo, and SameAs further down, both compare against an IPrimitiveImplementation and
        /// answer with one byte. They are distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_LayerSet GetForbiddenLayers();

        new TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap report with a bool.
        /// TryReplaceLayerByLayer returns nothing and takes the board first and the map second, the
        /// reverse of the other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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
        /// ExpandPrimitive takes an IProcPrimitive interface pointer and returns nothing.
        /// </summary>
        new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        new void HandleBeforeClear();

        new void HandleClear();

        /// <summary>
        /// Rule-level members start here, beginning with two scope expression strings, each read
        /// and written as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Scope2Expression();

        new void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        new void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The rule system rule is a fully qualified interface type, distinct from the
        /// IRuleImplementation interface this one derives from.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        new void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// TmpPriority is a ushort, the same width that Priority returns further down.
        /// </summary>
        new ushort GetProperty_TmpPriority();

        new void SetProperty_TmpPriority([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DRCEnabled();

        new void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_RestoringPushedState();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsAdvanced();

        new TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();

        new int GetProperty_PassedCount();

        new void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        new void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new void SetProperty_LayerKind([In] TRuleLayerKind argValue);

        new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        new void SetProperty_PassedCount([In] int argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Data();

        new void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_RuleEnabled();

        new void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_CustomRuleSetId();

        new void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_CustomRuleSetName_ImportExport();

        new void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// Initialize takes another rule implementation as its source argument.
        /// </summary>
        new void Initialize([In, MarshalAs(UnmanagedType.Interface)] IRuleImplementation argSourceRule);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ScopeKindIsValid(TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ScopeKindFrameIsValid(TScopeKind argScopeKind);

        new TUnit GetDisplayUnit();

        new ushort Priority();

        /// <summary>
        /// BeginChange passes TRuleSet by ref, so the callee can write into the caller's variable.
        /// EndChange also takes it by ref, but marks it In, which tells the marshaler the data
        /// flows into the call only.
        /// </summary>
        new void BeginChange(ref TRuleSet argSavedOnlineDRCSet);

        new void EndChange([In] ref TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive. SubscopeMatches and
        /// CheckBinaryScope take a pair, and CheckUnaryScope takes a single primitive; all of them
        /// answer with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        new int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DataSummaryString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        /// <summary>
        /// GetState_ViolationDescriptorString takes a violation interface instead of primitives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes an int index and its primitives as IPCB_Primitive, a different
        /// interface from the IPrimitiveImplementation used by GetGridEntry1Value through
        /// GetGridEntry4Value. GetGridEntry0Value and GetGridEntry5Value through GetGridEntry7Value
        /// take no primitives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP2);

        /// <summary>
        /// This rule form of Import_FromUser_Execute adds a one-byte force-dialog flag. It is a
        /// separate slot from the primitive form declared earlier.
        /// </summary>
        new TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck takes two primitives and returns a container interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        new void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetSearchKeywords();

        new TNetScope GetProperty_NetScope();

        new void SetProperty_NetScope(TNetScope argValue);

        new TRuleKind GetProperty_RuleKind();

        new void SetProperty_RuleKind(TRuleKind argValue);

        new void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Each scope evaluator is reset with no arguments and updated with an int index.
        /// </summary>
        new void ResetScope1Evaluator();

        new void ResetScope2Evaluator();

        new void UpdateScope1Evaluator(int argPostIndex);

        new void UpdateScope2Evaluator(int argPostIndex);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetGridEntry7Value();

        /// <summary>
        /// Limit is a signed int read and written directly. The violation report pair after it
        /// fills the final two slots, so a member added after them leaves every earlier slot
        /// position unchanged.
        /// </summary>
        new int GetState_Limit();

        new void SetState_Limit([In] int argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        new ViolationReport_intf.IViolationReportImplementation GetState_ViolationReport();

        new void SetState_ViolationReport([In, MarshalAs(UnmanagedType.Interface)] ViolationReport_intf.IViolationReportImplementation argValue);
    }
}
