/*
 * Declares a COM contract through which a board object can be cloned, moved, rotated, mirrored,
 * hit-tested and measured. It also covers flag handling, mask and layer settings, parameter-list
 * import and export, and reference lists with text, arrow, extension and track parts. The
 * interface is IUnknown-based, so each method's position in this list fixes its vtable slot.
 * Native and managed code agree only while member order, overload placement and signatures stay
 * exactly as written. Values cross the boundary as the marshaling attributes set them: one-byte
 * bools, BSTR strings, interface pointers, opaque IntPtr handles and ref int groups for rectangles
 * and points. The interface itself keeps no state; callers and implementers share only the call
 * shapes.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;

namespace Dimenobj_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM clients. The GUID on the next line is its interface
    /// identifier, so changing it makes QueryInterface calls from existing native code fail to find
    /// this contract.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.GuidAttribute("4098ec62-902e-5591-a77e-64bfaf544f7b")]
    [System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface ILinearDiameterDimensionImplementation : ILinearDimensionImplementation, IDimensionImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The IntPtr is an opaque native pointer: the marshaler copies its bits and neither counts
        /// references nor frees it, so whoever creates the wrapper keeps ownership.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// Returning object marshaled as Interface hands back an IUnknown pointer. The runtime
        /// AddRefs it on the way out and manages the reference on the receiving side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag is marshaled as a one-byte I1 value rather than the four-byte Win32 BOOL
        /// default, so the native signature must declare a single-byte boolean here.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The returned interface is a contained-object view, the same type Replicate and CopyTo
        /// use, so it can be handed straight back to CopyTo as a target.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The getter and setter pass a raw pointer in both directions without ownership transfer;
        /// a stale value stored here is not detected by the marshaler.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        /// <summary>
        /// Replicate and CopyTo both take a copy mode by value. Replicate yields a new contained
        /// object, while CopyTo writes into an existing one passed as an in-only interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState take no target object, so any
        /// pairing between pushes and pops is held by the implementing object rather than by the
        /// caller.
        /// </summary>
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref ints are in/out: the caller passes variables and reads the rectangle
        /// corners back from them after the call. Any values passed in may be overwritten.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy two separate vtable slots in this order.
        /// Swapping them would route native calls to the wrong signature even though C# overload
        /// resolution would still compile.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// Owner board is exchanged as a primitive interface pointer, the same type SetState_Board
        /// and the warehouse registration calls accept further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses as a 16-byte GUID value, separate from the string returned by
        /// GetProperty_UniqueID.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The mask widths here pair with the getters below: field 1 and field 3 are 16-bit ushort,
        /// field 2 an 8-bit byte. A wider value would be truncated by the C# conversion before it
        /// reaches the call.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// Selection memory is addressed by an int index on both the getter and setter;
        /// GetOperState_SelectionMemoryFlags further down exposes a single byte, which by width can
        /// hold at most eight one-bit entries.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The two dangling-end getters come before both setters rather than interleaved. That
        /// order is part of the slot layout and must be kept when members are added.
        /// </summary>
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
        /// <summary>
        /// WasInBoard has a getter but no setter in this interface, so callers here can read it and
        /// cannot set it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map passes as an interface pointer; TryReplaceLayerByKind and
        /// TryReplaceLayerByKindMap accept the same map type later in the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// These getters return the same widths the SetBitField methods accept, so a value read
        /// here round-trips unchanged through the matching setter.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// Index-for-save is a signed 32-bit int, while vIndex and vTag are unsigned 16-bit values;
        /// values above 65535 cannot be passed through the setters without the caller narrowing
        /// them first.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique ID is an unsigned 32-bit value with no setter here; ResetUniqueIds
        /// further down is the only member in this list with that word in its name.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] ushort argValue);
        void SetState_vTag([In] ushort argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct variants for paste and solder mask come as getter and setter pairs, separate
        /// slots from the non-Direct expansion members declared after GetProperty_DMPrimitive.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// These non-Direct setters omit the In attribute; for by-value ints and enums that
        /// attribute has no effect, so the marshaled signature matches the Direct setters above.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate,
        /// vDimension) are followed by seven setters in the same order, so slot positions mirror
        /// each other between the two runs.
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
        /// BStr strings are allocated by the callee for returns and freed by the receiving
        /// marshaler. A null string crosses as a null BSTR, which the other side must accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Propagation delay crosses as an eight-byte double, unlike the float preview opacity
        /// further down.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// Pad owner uses the same primitive interface type as the owner board, so either can be
        /// passed where the other is accepted by type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID is returned by value, as an enum rather than the string form
        /// GetState_ObjectIDString gives.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper travels by value in both directions, with no In attribute and no
        /// MarshalAs, so its native layout must match the managed type's default layout.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour is a 32-bit unsigned value, as are GetHighLightColor and the
        /// preview colour, so colour values move between these members without conversion.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Percent-based paste mask settings pair a one-byte bool flag with a double percentage.
        /// GetState_MaskExpansionFromPercentageOnLayer and its inverse later convert between that
        /// double and an int expansion.
        /// </summary>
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
        /// <summary>
        /// The modify flag here has its own slots, distinct from the BeginModify, EndModify and
        /// CancelModify methods further down that take push or pop flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// A single byte of selection memory flags, set and read as a whole, alongside the
        /// per-index bool accessors declared earlier.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        /// <summary>
        /// Back- and forward-connected primitives are each stored through their own getter and
        /// setter pair; passing null clears the link as far as marshaling goes, since a null
        /// interface crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode and FFPGAPin are raw pointers like the native wrapper, so their lifetime
        /// is managed outside this interface.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// Preview opacity is a four-byte float, matching the three scale factors and the opacity
        /// in SetState_Preview.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Each of vPolygon, vComponent, vCoordinate, vDimension and vLibComponent is a group
        /// interface pointer with its own getter and setter. vNet follows the same pattern but sits
        /// later, after the 3D data getter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        System.IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Deletion, touch and creation timestamps are unsigned 32-bit values; the creation pair is
        /// declared far below these two, so its slots are not adjacent to them.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// Violations are held as a container interface, and ViolationCount returns an int
        /// separately, so callers can read a count without touching the container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner are separate slots; NewSharedUnion and
        /// NeedsToProcessSharedUnion later in the list work with the same concept by name only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail getters, then the 3D data getter, then the three setters; that
        /// interleaving fixes the slot numbers and has to stay as written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// Keepout restrictions cross by value as a set type. Get_KeepoutEnabled and
        /// InKeepoutRestriction read related state through separate slots.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Expression results are indexed by int. Set stores a one-byte bool at an index, and Clear
        /// returns a bool of its own.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Get gives two separate bools: the return value and the out parameter. Callers should
        /// check the return before trusting the out value, which the marshaler writes back in
        /// either case.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Export and import of the custom pad shape both take an in-only parameter-list interface;
        /// the list object itself is passed by pointer, so the callee can fill or read it in place.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check counterpart
        /// with the same parameter shape, declared right after them. EndModify and CheckEndModify
        /// carry an opaque IntPtr of event data that the marshaler passes through untouched.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] System.IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] System.IntPtr argEventData);
        /// <summary>
        /// Replicate_IPrimitiveImplementation takes the same copy mode as Replicate but returns a
        /// primitive interface instead of a contained-object one, so it is a separate slot, not an
        /// overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available as a coordinate-point wrapper or as separate x and y ints;
        /// Getstate_x and Getstate_y are distinct slots from GetProperty_x and GetProperty_y
        /// declared much later.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        /// <summary>
        /// The strict hit test takes a point as two ints and returns a one-byte bool;
        /// GetState_DragTest later has the same shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        /// <summary>
        /// The jumping, selection, children, painting and solder-mask rectangle variants all use
        /// four ref ints, the same in/out pattern as GetState_BoundingRectangle.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The on-layer variant adds a bool result. When it returns false, the four ref ints may
        /// still hold whatever the caller passed in, so check the result first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share one signature: an interface-typed
        /// object in, a change scope out. PreProcess and PostProcess take nothing, and these four
        /// slots sit in this order.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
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
        /// <summary>
        /// Primary warehouse registration takes no argument, while spatial registration and
        /// cancellation each take the board as a primitive interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref as an interface pointer, so the callee may
        /// replace the caller's reference as well as fill the collection. The caller must pass a
        /// variable, not a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants add a rectangle wrapper passed in by value after the ref collection;
        /// the bool return reports the outcome separately from any replacement.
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
        /// ClosestHotSpot and ClosestAnchor_Coord return a bool and write a point into two ref
        /// ints. ClosestAnchor_Index writes an int index instead, and AnchorIndexToCoord turns such
        /// an index back into a point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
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
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take an in-only parameter
        /// list and return a one-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Move and rotate members take integer coordinates and double angles.
        /// SetState_RotateAroundXY combines both, with the pivot point first and the angle last.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share one shape: an int axis and a mirror operation enum
        /// passed by value.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Identifier, descriptor, detail and handle strings each return a BSTR.
        /// GetState_ShortDescriptorString is declared further down, after ResetIndex, in its own
        /// slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The unversioned and versions 4, 6 and 7 import and export pairs all take an in-only
        /// parameter list and return nothing, each as its own slot.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace sits between the version 7 and version 3 methods. Moving it would
        /// shift every later slot for callers compiled against this order.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Unlike the other exports, the version 3 export returns a one-byte bool, so its native
        /// signature differs from its siblings.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The pad transformation returns a primitive interface and takes a one-byte bool.
        /// RevertPadTransformation takes nothing, so the caller does not hand back the returned
        /// object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// Mask expansion for a layer returns an int, and HasMaskExpansion returns a bool for the
        /// same layer argument; HasPasteMaskExpansion and HasSolderMaskExpansion take no layer.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The touching-prims container is in-only as a pointer, but the callee can add to the
        /// container it points at; the two one-byte flags follow it in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The calculated rule values are plain ints or enums with no setters here; only the
        /// paste-mask enabled value is a bool.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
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
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two convert between an int expansion and a double percentage on a given layer, in
        /// opposite directions, with the layer first in both.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
        /// bool argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// From here the flag members mostly come as a bool getter followed by its setter;
        /// DisplayOnHiddenLayers, DRCError, IsGroup, IsSmartUnion and IsElectricalPrim have no
        /// matching setter in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// DRCError is read through one name and written through SetRealTimeDRCError, so the getter
        /// and setter do not share a name stem.
        /// </summary>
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
        /// <summary>
        /// Tenting has a combined flag plus separate top and bottom flags, each with its own getter
        /// and setter; paste-enabled and test-point flags come only as top and bottom pairs.
        /// </summary>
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
        /// IsSaveable takes the target file format version by value and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces, while the logical
        /// differential pair comes back as a primitive interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// Board origin is returned as two separate ints rather than through a point wrapper.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle sit next to each other; the handle itself
        /// is read as a string through GetState_Handle.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The preview takes eight arguments in a fixed order: a one-byte enable flag, a 32-bit
        /// colour, a float opacity, two ints and three float scale factors. Native code must match
        /// these widths exactly.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// Connected nets are gathered into a caller-supplied container, which is in-only as a
        /// pointer but filled through that pointer.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// Both TryReplaceLayerByKind variants return a bool and take the board last.
        /// TryReplaceLayerByLayer returns nothing and takes the board first, so argument order
        /// differs between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// The geometric primitive returned here is a separate interface from the one
        /// GetProperty_DMPrimitive returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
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
        /// <summary>
        /// ExpandPrimitive receives a callback-style procedure interface, the same type one
        /// ProcessItems overload accepts.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// These x, y and rectangle property slots are separate from the Getstate_x and Getstate_y
        /// slots earlier. Each has its own int getter and setter, and the Sel values form a second
        /// rectangle next to lx, ly, hx and hy.
        /// </summary>
        int GetProperty_x();
        void SetProperty_x([In] int argValue);
        int GetProperty_y();
        void SetProperty_y([In] int argValue);
        int GetProperty_lx();
        void SetProperty_lx([In] int argValue);
        int GetProperty_ly();
        void SetProperty_ly([In] int argValue);
        int GetProperty_hx();
        void SetProperty_hx([In] int argValue);
        int GetProperty_hy();
        void SetProperty_hy([In] int argValue);
        int GetProperty_SelLowX();
        void SetProperty_SelLowX([In] int argValue);
        int GetProperty_SelLowY();
        void SetProperty_SelLowY([In] int argValue);
        int GetProperty_SelHighX();
        void SetProperty_SelHighX([In] int argValue);
        int GetProperty_SelHighY();
        void SetProperty_SelHighY([In] int argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_PrimitiveLock();
        void SetProperty_PrimitiveLock([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();
        /// <summary>
        /// Group warehouse registration takes one primitive at a time. The CancelAll variants take
        /// nothing and cover what is registered, by the shape of their signatures.
        /// </summary>
        void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        void CancelPrimitivePrimaryWarehouseRegistrations([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        void CancelAllPrimitiveRegistrations();
        void FreePrimitives();
        /// <summary>
        /// A primitive is fetched by int index together with an object ID, while the count is taken
        /// over an object set. Callers pairing them must use compatible filters for the index range
        /// to make sense.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
        /// <summary>
        /// The two ProcessItems overloads differ only in the callback interface type and occupy two
        /// separate slots in this order.
        /// </summary>
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
        void ProcessItems([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Contains([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_LayersUsedArray();
        /// <summary>
        /// The auto-inserted connection removal takes a one-byte bool; SetUnionIndexForAll takes
        /// nothing.
        /// </summary>
        void RemoveAutoInsertedConnectionsFromGroup([MarshalAs(UnmanagedType.I1)] bool argHiddenOnly);
        void SetUnionIndexForAll();
        /// <summary>
        /// Layer-used flags are read and written per layer wrapper; ClearLayerUsed resets them
        /// without a layer argument, and SetState_LayersUsedArray works without one too.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// ChangeContainerKind takes the new kind and returns a kind value of the same enum, so
        /// callers get a kind back from the same call.
        /// </summary>
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        void ClearLayerUsed();
        /// <summary>
        /// From here the members carry dimension settings: kind, a second point x1/y1, text
        /// position, the Last-prefixed values, and sizes, widths, font and unit style.
        /// </summary>
        RT_PCB.TDimensionKind GetProperty_DimensionKind();
        void SetProperty_DimensionKind([In] RT_PCB.TDimensionKind argValue);
        int GetProperty_x1();
        void SetProperty_x1([In] int argValue);
        int GetProperty_y1();
        void SetProperty_y1([In] int argValue);
        int GetProperty_TextX();
        void SetProperty_TextX([In] int argValue);
        int GetProperty_TextY();
        void SetProperty_TextY([In] int argValue);
        /// <summary>
        /// The Last-prefixed getters and setters mirror the current point, text position and layer
        /// slots. The casing of LastX, Lasty, Lastx1 and Lasty1 is part of the member names as they
        /// stand.
        /// </summary>
        int GetProperty_LastX();
        void SetProperty_LastX([In] int argValue);
        int GetProperty_Lasty();
        void SetProperty_Lasty([In] int argValue);
        int GetProperty_Lastx1();
        void SetProperty_Lastx1([In] int argValue);
        int GetProperty_Lasty1();
        void SetProperty_Lasty1([In] int argValue);
        RT_PCB.TV7_LayerWrapper GetProperty_LastLayer();
        void SetProperty_LastLayer([In] RT_PCB.TV7_LayerWrapper argValue);
        int GetProperty_LastTextX();
        void SetProperty_LastTextX([In] int argValue);
        int GetProperty_LastTextY();
        void SetProperty_LastTextY([In] int argValue);
        int GetProperty_Size();
        void SetProperty_Size([In] int argValue);
        int GetProperty_LineWidth();
        void SetProperty_LineWidth([In] int argValue);
        int GetProperty_TextHeight();
        void SetProperty_TextHeight([In] int argValue);
        int GetProperty_TextWidth();
        void SetProperty_TextWidth([In] int argValue);
        /// <summary>
        /// Text font is a 16-bit short, narrower than the int sizes around it.
        /// </summary>
        short GetProperty_TextFont();
        void SetProperty_TextFont([In] short argValue);
        RT_PCB.TUnitStyle GetProperty_Style();
        void SetProperty_Style([In] RT_PCB.TUnitStyle argValue);
        /// <summary>
        /// References are indexed by int, and the count has its own setter. An index outside the
        /// count is not checked by the marshaler; any range rule is left to the implementation.
        /// </summary>
        DimenObjDefs.TReference GetProperty_References(int argIndex);
        void SetProperty_References(int argIndex, [In] DimenObjDefs.TReference argValue);
        int GetProperty_References_Count();
        void SetProperty_References_Count([In] int argValue);
        int GetProperty_TextLineWidth();
        void SetProperty_TextLineWidth([In] int argValue);
        RT_PCB.TDimensionTextPosition GetProperty_TextPosition();
        void SetProperty_TextPosition([In] RT_PCB.TDimensionTextPosition argValue);
        int GetProperty_TextGap();
        void SetProperty_TextGap([In] int argValue);
        /// <summary>
        /// Format, prefix and suffix are BSTR strings, while the numeric value is a double and the
        /// precision an int.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextFormat();
        void SetProperty_TextFormat([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        RT_PCB.TDimensionUnit GetProperty_TextDimensionUnit();
        void SetProperty_TextDimensionUnit([In] RT_PCB.TDimensionUnit argValue);
        int GetProperty_TextPrecision();
        void SetProperty_TextPrecision([In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextPrefix();
        void SetProperty_TextPrefix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_TextSuffix();
        void SetProperty_TextSuffix([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        double GetProperty_TextValue();
        void SetProperty_TextValue([In] double argValue);
        /// <summary>
        /// Arrow size, line width and length are ints, and arrow position is an enum; the extension
        /// offset, line width and pick gap follow the same int pattern.
        /// </summary>
        int GetProperty_ArrowSize();
        void SetProperty_ArrowSize([In] int argValue);
        int GetProperty_ArrowLineWidth();
        void SetProperty_ArrowLineWidth([In] int argValue);
        int GetProperty_ArrowLength();
        void SetProperty_ArrowLength([In] int argValue);
        RT_PCB.TDimensionArrowPosition GetProperty_ArrowPosition();
        void SetProperty_ArrowPosition([In] RT_PCB.TDimensionArrowPosition argValue);
        int GetProperty_ExtensionOffset();
        void SetProperty_ExtensionOffset([In] int argValue);
        int GetProperty_ExtensionLineWidth();
        void SetProperty_ExtensionLineWidth([In] int argValue);
        int GetProperty_ExtensionPickGap();
        void SetProperty_ExtensionPickGap([In] int argValue);
        /// <summary>
        /// IPositionerImplementation is written unqualified and resolves through the using
        /// directives at the top of the file.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPositionerImplementation GetProperty_Positioner();
        void SetProperty_Positioner([In, MarshalAs(UnmanagedType.Interface)] IPositionerImplementation argValue);
        /// <summary>
        /// Undo, TrueType font, bold, italic and polygon-rebuild flags are one-byte bools, each
        /// with a getter and setter; the font name is a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Undo();
        void SetProperty_Undo([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseTTFonts();
        void SetProperty_UseTTFonts([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Bold();
        void SetProperty_Bold([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Italic();
        void SetProperty_Italic([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RebuildTTFPoly();
        void SetProperty_RebuildTTFPoly([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_FontName();
        void SetProperty_FontName([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// Text and whole-dimension moves take int offsets or positions. The Associated and
        /// Disassociated variants of move, rotate and mirror each take the same arguments as their
        /// plain forms.
        /// </summary>
        void RepositionDimensionPrimitives();
        void MoveTextByXY(int argx, int argy);
        void MoveTextToXY(int argx, int argy);
        void MoveByXY_Associated(int argx, int argy);
        void MoveByXY_Disassociated(int argx, int argy);
        void SetState_RotateAroundXY_Associated(int argx, int argy, double argRotationAngle);
        void SetState_RotateAroundXY_Disassociated(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// The mirror variants name their axis argument argxis, as it stands, but it is an int axis
        /// passed in the same position as argAxis in SetState_Mirror.
        /// </summary>
        void SetState_Mirror_Associated(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror_Disassociated(int argxis, RT_PCB.TMirrorOperation argMirrorOperation);
        /// <summary>
        /// State_Changed returns a bool, while State_Update and State_ForceChange return nothing;
        /// Disassociated is a separate bool query.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool State_Changed();
        void State_Update();
        void State_ForceChange();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Disassociated();
        /// <summary>
        /// References_Add takes the reference by value, so changes the callee makes to its copy are
        /// not seen by the caller; TransformReferance below takes it by ref for that purpose.
        /// </summary>
        void References_Add(DimenObjDefs.TReference argR);
        void References_Delete(int argIndex);
        void References_DeleteLast();
        /// <summary>
        /// The index search takes a primitive and a start index, so repeated calls with a higher
        /// start can walk over several matches for the same primitive.
        /// </summary>
        int References_IndexOf([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP, int argStartIndex);
        void References_Clear();
        RT_PCB.TObjectSet References_ObjectKinds();
        [return: MarshalAs(UnmanagedType.I1)]
        bool References_Validate();
        void References_PrepareForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool ReferenceValid([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ReferenceIndexToCoord and ReferenceToCoord both write a point into two ref ints,
        /// starting from either an index or a reference value.
        /// </summary>
        void ReferenceIndexToCoord(int argIndex, ref int argx, ref int argy);
        void ReferenceToCoord(DimenObjDefs.TReference argR, ref int argx, ref int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Referance_ValidSmartUnion([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        RT_PCB.TSmartUnionObjectTypeSet References_UnionTypess();
        void Referance_Union_ValidateAfterLoad();
        void Update();
        [return: MarshalAs(UnmanagedType.Interface)]
        Textobj_intf.ITextImplementation Text();
        /// <summary>
        /// The reference is passed by ref, so the callee may rewrite the caller's variable. The
        /// primitive that goes with it is an in-only interface pointer.
        /// </summary>
        void TransformReferance(ref DimenObjDefs.TReference argR, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ResetPrefixIfNeeded();
        void SwapX();
        void SwapY();
        /// <summary>
        /// References_Set takes an index, a point wrapper, an int named argnchor and a primitive,
        /// in that order.
        /// </summary>
        void References_Set(int argIndex, RT_PCB.TCoordPointWrapper argCoordPoint, int argnchor, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ChangeLocation(RT_PCB.TCoordPointWrapper argCoordPoint);
        /// <summary>
        /// Angle is a double, the same type SetState_RotateBy uses for its rotation argument.
        /// </summary>
        double GetProperty_Angle();
        void SetProperty_Angle([In] double argValue);
        /// <summary>
        /// Eight track accessors follow: Arrow1 and Arrow2 with two tracks each, two line tracks
        /// and two extension tracks. Only members added after the last of them keep every earlier
        /// slot in place.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow1_Track1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow1_Track2();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow2_Track1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Arrow2_Track2();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Line_Track1();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Line_Track2();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Extension1_Track();
        [return: MarshalAs(UnmanagedType.Interface)]
        Trackobj_intf.ITrackImplementation Extension2_Track();
    }
}
