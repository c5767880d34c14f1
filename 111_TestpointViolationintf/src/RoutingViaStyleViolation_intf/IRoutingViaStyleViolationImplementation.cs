/*
 * Declares the COM contract for one violation object, which takes a rule and two primitives at its
 * violation-specific initialisation. Its members cover wrapper links, saved state, flags,
 * geometry, layers, mask settings, parameter import and export, highlighting, and the primitives
 * and drawing data the object carries. The interface holds no code or state: implementers fill
 * each slot, and native callers reach the slots by their position in declaration order. Booleans
 * cross as one byte, strings as BSTRs and object references as COM interface pointers, so native
 * code must declare matching types. Only signatures are fixed here, not the order in which members
 * are called.
 */
using System;
using System.Runtime.InteropServices;

namespace RoutingViaStyleViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM. InterfaceIsIUnknown gives it a vtable that
    /// holds the three IUnknown methods and then the members below in the order written, with no
    /// IDispatch, so callers bind by slot and not by name. COM interop does not merge the C# base
    /// interface into this vtable, so every member reachable through this interface's COM view must
    /// be declared here. Inserting, removing or reordering a member moves every later slot. Under
    /// COM rules a changed layout needs a new Guid, which is the interface identifier that
    /// QueryInterface matches.
    /// </summary>
    [global::System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    [global::System.Runtime.InteropServices.GuidAttribute("f70c4f30-8bcf-5dde-8d77-5d79b1c469bd")]
    public interface IRoutingViaStyleViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation
    {
        // System.IntPtr
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// Pairs with GetOrCreateNativeWrapper above. nint is pointer-sized: 4 bytes in a 32-bit
        /// process and 8 in a 64-bit one. The native signature therefore needs a pointer-width
        /// type, because a fixed 32-bit int would truncate an address in a 64-bit process.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        // System.Object
        [return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        /// <summary>
        /// The object crosses as a COM interface pointer rather than a managed reference, both here
        /// and in the return of GetOrCreateManagedWrapper. A native caller therefore sees only the
        /// COM interface the runtime exposes for that object.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// MarshalAs(I1) sends the flag as one byte instead of the 2-byte VARIANT_BOOL that COM
        /// interface methods use for bool by default. Every I1 boolean parameter and return value
        /// in this interface follows the same rule, and a native side declared with a different
        /// width would read the wrong bytes.
        /// </summary>
        void DoDispose([In, MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        // ContainedObject_intf.IContainedObjectImplementation
        [return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        // System.IntPtr
        nint GetProperty_vQuadTreeNode();
        /// <summary>
        /// Like the native wrapper slot, the node is carried as a bare pointer-width integer. The
        /// marshaller treats it as a number and neither keeps alive nor releases whatever it points
        /// at.
        /// </summary>
        void SetProperty_vQuadTreeNode([In] nint argValue);
        // ContainedObject_intf.IContainedObjectImplementation
        [return: MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// Unlike Replicate above, which returns a contained object, CopyTo receives its
        /// destination from the caller as an interface pointer. Both take the same TCopyMode.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode, while PushSelfOnly, PopState and ClearLastState take none.
        /// The signatures do not bind a push to a later PopState or ClearLastState. Any pairing,
        /// and what GetProperty_LastState returns between such calls, is up to the implementing
        /// class and is not part of this contract.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four edges come back through ref ints: each is a 32-bit value passed by address, so
        /// the caller must supply assignable variables that the callee can write into.
        /// Get_BoundingRectangle below returns a TCoordRectWrapper value instead.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        // RT_PCB.TCoordRectWrapper
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads are separate slots, with the parameterless one
        /// first. Because binding is by position, swapping the two declarations would route each
        /// native call to the other method, even though C# overload resolution would still compile.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        /// <summary>
        /// The owner board travels as a primitive interface pointer in both directions, and a null
        /// reference crosses as a null pointer.
        /// </summary>
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // System.Guid
        System.Guid GetGuid();
        /// <summary>
        /// System.Guid is a 16-byte value type passed by value here; In only restates the default
        /// direction for a by-value argument.
        /// </summary>
        void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The three mask widths differ: 16, 8 and 16 bits, matching the return types of
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 below. Passing an Int32 needs an
        /// explicit cast, which drops high bits in C#'s default unchecked context: an int holding
        /// 511 cast to Byte gives 255.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        /// <summary>
        /// The memory index is a plain Int32, and the signature states no valid range for it. The
        /// boolean goes as one byte; it lacks the In attribute its neighbours carry, which changes
        /// nothing for a by-value argument.
        /// </summary>
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd1();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd2();
        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 each have a getter and a setter. Both getters are declared
        /// before both setters, so the slot order here is getter, getter, setter, setter rather
        /// than alternating.
        /// </summary>
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();
        /// <summary>
        /// ForceHollowDashedDraw and ForceHollowHatchedDraw are independent one-byte flags with
        /// their own slots, and nothing in the signatures stops a caller from setting both.
        /// </summary>
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_WasInBoard();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InBackground();
        /// <summary>
        /// InBackground has both a getter and a setter, while WasInBoard just above is read-only in
        /// this interface.
        /// </summary>
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // RT_PCB.IMechanicalLayerKindMap
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        /// <summary>
        /// GetState_IndexForSave is a signed Int32, while the vIndex and vTag getters below return
        /// UInt16, so the two kinds of index do not share a range.
        /// </summary>
        Int32 GetState_IndexForSave();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InDRCCheck();
        /// <summary>
        /// The local ID is an unsigned 32-bit number. It has a different type from the BSTR of
        /// GetProperty_UniqueID and the Guid of GetGuid, and the signatures draw no link between
        /// the three.
        /// </summary>
        UInt32 GetState_LocalUniqueID();
        // System.UInt16
        UInt16 GetState_vIndex();
        // System.UInt16
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        /// <summary>
        /// vIndex and vTag accept UInt16 values from 0 to 65535. A caller holding an int must cast
        /// it, and in the default unchecked context 65536 becomes 0 and 70000 becomes 4464.
        /// </summary>
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        /// <summary>
        /// InDRCCheck is a one-byte flag whose getter appears above among the state getters.
        /// </summary>
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Each Direct getter and setter has a counterpart of the same type without Direct below,
        /// and the two are separate slots. The signatures alone do not show how the two sets
        /// differ, so do not swap them just because their types match.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        // PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive
        [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// The getters without Direct add GetState_PasteMaskExpansion, which has no Direct
        /// counterpart. The solder-mask group below repeats the same pattern with
        /// GetState_SolderMaskExpansion.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters carry no In attribute, unlike the Direct setters. In on a by-value
        /// argument only restates the default, so both sets cross the boundary the same way.
        /// </summary>
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue);
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_Direct();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vNet();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();
        /// <summary>
        /// Seven Enabled flags each get their own getter and setter slot: plain, Direct, and one
        /// each for vNet, vPolygon, vComponent, vCoordinate and vDimension. All the getters come
        /// first and all the setters after, in the same sequence.
        /// </summary>
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool Get_DynamicDraw();
        /// <summary>
        /// Get_DynamicDraw and Set_DynamicDraw use the Get_ and Set_ prefix rather than
        /// GetProperty_. The prefix is part of the managed name only and does not affect the slot.
        /// </summary>
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_UniqueID();
        /// <summary>
        /// The incoming string is marshalled as a BSTR that the calling side allocates for the call
        /// and frees afterwards, so the callee must copy it if it keeps it. A null string crosses
        /// as a null BSTR. For a returned BStr, the callee allocates it and the marshaller frees it
        /// after converting it to a managed string.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Double
        double GetState_PropagationDelay();
        /// <summary>
        /// The delay is a 64-bit double, and the signature states no unit for it.
        /// </summary>
        void SetState_PropagationDelay([In] double argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        /// <summary>
        /// GetState_IsEmbeddedComponentCavity just above has no setter here, while the pad owner
        /// has both a getter and a setter.
        /// </summary>
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // RT_PCB.TObjectId
        RT_PCB.TObjectId GetInstance_ObjectID();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetIsModified();
        /// <summary>
        /// The DRC error colour is a raw UInt32, and the signature does not state its channel
        /// order. GetHighLightColor, GetViolationColor and GetOperState_PreviewColor use the same
        /// type.
        /// </summary>
        UInt32 GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskEnabled();
        /// <summary>
        /// Paste-mask enable, use-percent and percent settings come as getter and setter pairs.
        /// Percentages are double, while the expansion values elsewhere are Int32.
        /// </summary>
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Double
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        // System.Double
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single Byte, eight bits wide, with its own getter and setter.
        /// </summary>
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        /// <summary>
        /// BackConnectedPrim and ForwardConnectedPrim each have their own setter. By its signature,
        /// setting one does not touch the other.
        /// </summary>
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // System.IntPtr
        nint GetOperState_ConnectiveNode();
        /// <summary>
        /// The connective node is another pointer-width integer, so as with the wrapper slots the
        /// native type must be pointer-sized.
        /// </summary>
        void SetOperState_ConnectiveNode(nint argValue);
        // System.UInt32
        UInt32 GetOperState_PreviewColor();
        /// <summary>
        /// PreviewColor is a UInt32 and PreviewOpacity a 32-bit float. SetState_Preview below takes
        /// a colour and an opacity of the same two types among its other arguments.
        /// </summary>
        void SetOperState_PreviewColor(UInt32 argValue);
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent links each cross as
        /// a group interface pointer, with one getter and one setter per link.
        /// </summary>
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // System.IntPtr
        nint GetOperState_FFPGAPin();
        /// <summary>
        /// FFPGAPin is a pointer-width integer like the other nint slots and needs a pointer-sized
        /// native type.
        /// </summary>
        void SetOperState_FFPGAPin(nint argValue);
        // System.Int32
        Int32 GetOperState_SubPolyIndex();
        /// <summary>
        /// This sub-polygon index is a separate slot from GetSubPolyIndex1 and GetSubPolyIndex2
        /// further down, although all three are Int32.
        /// </summary>
        void SetOperState_SubPolyIndex(Int32 argValue);
        // System.UInt32
        UInt32 GetOperState_DeletionTimestamp();
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values with no unit
        /// stated. Unchecked arithmetic on them wraps, so 4294967295 plus 1 gives 0.
        /// </summary>
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        // System.UInt32
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        // AbstractContainer_intf.IContainerImplementation
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        /// <summary>
        /// The violations container crosses as an interface pointer, and ViolationCount below
        /// returns its own Int32 count through a separate slot.
        /// </summary>
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        // RT_PCB.IPCB_SharedUnion
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        /// <summary>
        /// The shared union and its owner have separate setters. NewSharedUnion and
        /// NeedsToProcessSharedUnion below are the other members that name it.
        /// </summary>
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        // AdditionalPrimitive3DInformation_intf.I3DDataImplementation
        [return: MarshalAs(UnmanagedType.Interface)] AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        /// <summary>
        /// VNext, VPrev and VTail are each set on their own, and no setter's signature gives it a
        /// way to update the other two links.
        /// </summary>
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        // System.Int32
        Int32 GetOperState_UnionIndex();
        /// <summary>
        /// UnionIndex is an Int32 operation-state value, separate from SubPolyIndex.
        /// </summary>
        void SetOperState_UnionIndex(Int32 argValue);
        // System.UInt32
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        /// <summary>
        /// The keepout restrictions are a TKeepoutRestrictionsSet passed by value.
        /// InKeepoutRestriction below takes a set of the same type and returns a one-byte bool.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool Get_KeepoutEnabled();
        /// <summary>
        /// Results are kept per Int32 expression index. ExpressionResults_Get returns two distinct
        /// values, a one-byte bool and an out bool, and a managed implementation must assign the
        /// out value before returning, as C# requires. ExpressionResults_Clear also returns a bool.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Custom pad shape export and import both take an IParameterList interface pointer that
        /// the caller supplies; neither method returns a value.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the data-model primitive, as the second InitAfterCreation overload does, but
        /// the two are distinct slots.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify takes a one-byte push flag, CancelModify a one-byte pop flag and EndModify a
        /// pointer-width event-data value. The interface does not enforce that a begin is followed
        /// by an end or a cancel.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] nint argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// EndCancelModify takes its two flags in the order finish, then pop.
        /// CheckEndOrCancelModify takes the same two roles as argIsFinishModify then argDoPopState,
        /// so positional callers must keep that order.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Each Check form repeats the parameters of the plain form: CheckBeginModify a push flag,
        /// CheckCancelModify a pop flag, and CheckEndModify a pointer-width event value.
        /// </summary>
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] nint argEventData);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Location can be read as one TCoordPointWrapper or per axis as Int32, and set the same
        /// two ways. The lowercase spellings of Getstate_x, Getstate_y, Setstate_x and Setstate_y
        /// are part of the managed names: renaming them breaks C# callers but not the COM slot
        /// layout.
        /// </summary>
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x([In] Int32 argx);
        void Setstate_y([In] Int32 argy);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        /// <summary>
        /// ViolationCount returns a signed Int32 and takes no argument.
        /// </summary>
        Int32 ViolationCount();
        /// <summary>
        /// Each bounding-rectangle variant uses the same four ref ints in the order low X, low Y,
        /// high X, high Y. A call with these arguments swapped still compiles but yields transposed
        /// edges.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the graphical interface as a plain
        /// object sent as an interface pointer and return a TChangeScope. PreProcess and
        /// PostProcess take and return nothing, and the signatures impose no call order among the
        /// four.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsHidden();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsFreePrimitive();
        void RepositionInSpatialTree();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsRedundent();
        /// <summary>
        /// The primary warehouse pair takes no argument, while the spatial pair below takes the
        /// board primitive. Each cancel call is declared right after its register call.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref int argHotSpotX, ref int argHotSpotY);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref int argAnchorX, ref int argAnchorY);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref int argAnchorIndex);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool AnchorIndexToCoord(Int32 argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// HighLight, with a capital L, is a separate slot from DoHighlight and
        /// Highlight_IAbstractViolationImplementation below.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        /// <summary>
        /// Net connects and net jumpers each have a Hide slot and a Show slot, declared in
        /// hide-then-show order.
        /// </summary>
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Positions and offsets are Int32 and angles are double. FastMoveByXY has the same
        /// signature as MoveByXY, so a call to the wrong one still compiles.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        void SetState_RotateBy(double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror take identical arguments, an Int32 axis and
        /// a TMirrorOperation, so only the member chosen tells them apart.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        /// <summary>
        /// SetState_RotateAroundXY takes the pivot coordinates before the angle, whereas
        /// SetState_RotateBy takes only an angle.
        /// </summary>
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Identifier();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DescriptorString();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_DetailString();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Handle();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come as an unversioned pair plus Version4, Version6 and
        /// Version7 pairs. All of them are void and all take the caller's IParameterList.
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
        /// RequiredParamterSpace takes nothing and returns a signed Int32.
        /// </summary>
        Int32 RequiredParamterSpace();
        /// <summary>
        /// The Version3 pair breaks the pattern: its import is void, while
        /// Export_ToParameters_Version3 returns a one-byte bool.
        /// </summary>
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        /// <summary>
        /// RevertPadTransformation takes and returns nothing, whereas ApplyPadTransformation above
        /// takes a one-byte flag and returns a primitive interface pointer.
        /// </summary>
        void RevertPadTransformation();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed Int32 for a mask layer. HasMaskExpansion takes the same
        /// layer argument and returns a one-byte bool.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool HasPasteMaskExpansion();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool HasSolderMaskExpansion();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        /// <summary>
        /// Unlike GetTouchingTracksArcs above, which returns a bool and takes two flags after its
        /// container, GetTouchedPadVia is void and takes a container and a layer.
        /// </summary>
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return Int32 values, except Topology, PasteMaskEnabled and
        /// PowerPlaneConnectStyle, which return a TNetTopology, a one-byte bool and a
        /// TPlaneConnectStyle.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two take a layer and one form of the mask value and return the other: a double
        /// percentage gives an Int32 expansion, and an Int32 expansion gives a double percentage.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Selected();
        /// <summary>
        /// Selection has two setters. SetProperty_Selected and SetSelectedBitField take the same
        /// one-byte flag as separate slots, and the signatures do not say how they differ.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool DisplayOnHiddenLayers();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool PrimUsed();
        /// <summary>
        /// From here, most flags come as a getter named for the flag and a setter with a Set
        /// prefix, and each setter takes one I1 byte named argB.
        /// </summary>
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetUserRouted();
        /// <summary>
        /// GetUserRouted carries a Get prefix, which its neighbouring flag getters do not.
        /// </summary>
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTenting();
        /// <summary>
        /// Tenting has a combined flag plus Top and Bottom flags, each in its own slot, and the
        /// signatures do not tie the combined flag to the sided ones.
        /// </summary>
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Top();
        /// <summary>
        /// Test-point flags come in a plain form and an Assy form, each split into Top and Bottom
        /// with its own getter and setter.
        /// </summary>
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsGroup();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsKeepout();
        /// <summary>
        /// IsKeepout has a setter, while IsGroup just above and IsSmartUnion just below are
        /// read-only here.
        /// </summary>
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsSmartUnion();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InBoard();
        /// <summary>
        /// The In flags for board, polygon, component, net, coordinate, dimension and polygon
        /// unshelving each have their own getter and setter.
        /// </summary>
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsElectricalPrim();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        // System.UInt32
        UInt32 GetHighLightColor();
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalNet();
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalComponent();
        // Datalib0_intf.IGroupImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes as two separate Int32 getters, with no matching setter in this
        /// interface.
        /// </summary>
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool DrawUsingViolationColor();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool HandleNeeded();
        /// <summary>
        /// CreateHandle and DestroyHandle take nothing. HandleNeeded just above returns a one-byte
        /// bool, GetState_Handle earlier returns a BSTR, and nothing here ties the calls to an
        /// order.
        /// </summary>
        void CreateHandle();
        void DestroyHandle();
        /// <summary>
        /// ResetUniqueIds and ResetGuids are separate slots, and neither takes an argument.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The arguments are, in order: an I1 enable flag, a UInt32 colour, a Single opacity, two
        /// Int32 values, then three Singles. Several adjacent parameters share a type, so a call
        /// with those arguments swapped still compiles.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);
        /// <summary>
        /// GatherConnectedNets is void and takes a container that the caller supplies.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool HasOwnPropertiesDialog();
        // RT_PCB.IPCB_LayerSet
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        /// <summary>
        /// DefaultLayerForPlacement returns a TV7_LayerWrapper, while GetForbiddenLayers above
        /// returns an IPCB_LayerSet interface pointer.
        /// </summary>
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The two TryReplaceLayerByKind forms return a bool and take the map before the board.
        /// TryReplaceLayerByLayer is void and takes the board first and an ILayersMap second.
        /// </summary>
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        // PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
        [return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string HelpObjectIDStrings();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes and returns nothing, and NeedsToProcessSharedUnion returns a
        /// one-byte bool.
        /// </summary>
        void NewSharedUnion();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool NeedsToProcessSharedUnion();
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate parameterless slots declared in that
        /// order, and the interface does not make one call the other.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetRule();
        /// <summary>
        /// The rule is exchanged as a primitive interface pointer, and GetRuleKind returns a
        /// TRuleKind. IsForAnyRuleKindInSet below takes its TRuleSet by reference marked In, so the
        /// set is passed by address but declared input-only.
        /// </summary>
        void SetRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_Name();
        /// <summary>
        /// The name is a BSTR in both directions.
        /// </summary>
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void DoCrossProbe();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsCustomDrawViolation();
        /// <summary>
        /// Highlight_IAbstractViolationImplementation takes a group highlight manager and a
        /// one-byte masking flag, while DoHighlight below takes nothing.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
        /// one primitive interface pointer and are three separate slots.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// FillHighlightParameters is void and takes a parameter list that the caller supplies.
        /// </summary>
        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule and then the two primitives, all as primitive interface pointers.
        /// Init_IViolationImplementation below takes nothing and is a separate slot.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        /// <summary>
        /// Primitive1 and Primitive2 have plain getters and setters, GetState_ getters, and Replace
        /// members. All of these are separate slots using the same interface type.
        /// </summary>
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        // RT_PCB.TCoordRectWrapper
        RT_PCB.TCoordRectWrapper GetCustomRect();
        // AbstractContainer_intf.IContainerImplementation
        [return: MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        /// <summary>
        /// The custom rectangle is a TCoordRectWrapper taken and returned by value. GetBoundingRect
        /// and SetBoundingRect below use the same type through their own slots.
        /// </summary>
        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetIsWaiveable();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetIsWaived();
        /// <summary>
        /// GetViolationColor returns a raw UInt32, like the other colour getters.
        /// </summary>
        UInt32 GetViolationColor();
        // RT_PCB.IPCB_WaivedViolationInfo
        [return: MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        /// <summary>
        /// Waived info crosses as an IPCB_WaivedViolationInfo interface pointer, while
        /// GetIsWaiveable and GetIsWaived above are read-only one-byte flags.
        /// </summary>
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description is a BSTR in both directions.
        /// </summary>
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_Description();
        /// <summary>
        /// GetSubPolyIndex1, GetSubPolyIndex2 and their setters use Int32, the same type as the
        /// single SubPolyIndex operation state above.
        /// </summary>
        Int32 GetSubPolyIndex1();
        Int32 GetSubPolyIndex2();
        void SetSubPolyIndex1(Int32 argValue);
        void SetSubPolyIndex2(Int32 argValue);
        void Init_IViolationImplementation();
        /// <summary>
        /// UpdateDisplayForAssociatedPrimitives takes nothing, while the WithParams form takes the
        /// two primitives explicitly; they are separate slots.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsViolationUnary();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetState_SpecificDetailsString();
        void DoHighlight();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        // Datalib0_intf.IPrimitiveImplementation
        [return: MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsValid();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// AddInvolvedPrimitive takes one primitive, and GetInvolvedPrims above returns a container
        /// interface pointer.
        /// </summary>
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        // RT_PCB.TCoordRectWrapper
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        // System.Int32
        Int32 GetProperty_CircleRadius();
        // RT_PCB.TCoordPointWrapper
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        /// <summary>
        /// The circle radius is an Int32 and the location a TCoordPointWrapper, each with a getter
        /// and a setter. The getters after them are read-only in this interface: TCoordLine values,
        /// IPointArray pointers, BSTR texts, text locations, a text height and four one-byte
        /// Violates flags.
        /// </summary>
        void SetProperty_CircleRadius([In] Int32 argValue);
        void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        // RT_PCB.TCoordLine
        RT_PCB.TCoordLine GetProperty_1StHoleSizeArrowLine();
        // PointArray_intf.IPointArray
        [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_1StHoleSizeVLine();
        // RT_PCB.TCoordLine
        RT_PCB.TCoordLine GetProperty_1StSizeArrowLine();
        // PointArray_intf.IPointArray
        [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_1StSizeVLine();
        // RT_PCB.TCoordLine
        RT_PCB.TCoordLine GetProperty_2NdHoleSizeArrowLine();
        // PointArray_intf.IPointArray
        [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_2NdHoleSizeVLine();
        // RT_PCB.TCoordLine
        RT_PCB.TCoordLine GetProperty_2NdSizeArrowLine();
        // PointArray_intf.IPointArray
        [return: MarshalAs(UnmanagedType.Interface)] PointArray_intf.IPointArray GetProperty_2NdSizeVLine();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_HoleSizeText();
        // RT_PCB.TCoordPointWrapper
        RT_PCB.TCoordPointWrapper GetProperty_HoleSizeTextLocation();
        // System.String
        [return: MarshalAs(UnmanagedType.BStr)] string GetProperty_SizeText();
        // RT_PCB.TCoordPointWrapper
        RT_PCB.TCoordPointWrapper GetProperty_SizeTextLocation();
        // System.Int32
        Int32 GetProperty_TextHeight();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ViolatesMaxHoleSize();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ViolatesMaxSize();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ViolatesMinHoleSize();
        // System.Boolean
        [return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ViolatesMinSize();
    }
}
