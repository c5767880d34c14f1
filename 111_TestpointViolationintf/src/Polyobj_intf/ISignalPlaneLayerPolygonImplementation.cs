/*
 * Declares one COM-visible interface that lets managed and native code call into a signal-plane
 * polygon object. Each member is a slot in an IUnknown-based vtable, and the marshalling
 * attributes set how each argument crosses between the two sides. Booleans travel as single bytes,
 * strings as BSTRs, and object references as COM interface pointers. IntPtr values pass through as
 * opaque native addresses. Bounding rectangles, hit points, anchors and coordinate collections
 * come back through ref or out parameters that the callee fills. The binding is made by vtable
 * position, so the order in which members are declared is part of the binary contract with the
 * other side.
 */
namespace Polyobj_intf {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// The GUID is the identity a native caller passes to QueryInterface, so changing it cuts off
    /// every caller built against the current value. InterfaceIsIUnknown gives a plain vtable with
    /// no IDispatch, which means late-bound or scripting callers cannot reach these members by
    /// name. For this kind of interface, COM interop builds the vtable from the members declared in
    /// this body, not from the base interfaces listed after the colon. A member a native caller
    /// needs through this GUID must therefore be declared here, and inserting, removing or
    /// reordering members shifts every later slot.
    /// </summary>
    [System.Runtime.InteropServices.InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    [System.Runtime.InteropServices.GuidAttribute("584613cf-2967-5d92-bba5-b4a50876d6ad")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    public interface ISignalPlaneLayerPolygonImplementation : ISignalLayerPolygonImplementation, IPourablePolygonImplementation, IAbstractPolygonImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
        
        /// <summary>
        /// The result is an untyped native address that the marshaller copies as is. Nothing in
        /// this declaration says who owns the memory it points to or how long it stays valid.
        /// </summary>
        System.IntPtr GetOrCreateNativeWrapper();
        
        /// <summary>
        /// By-value parameters are in-only by default, so the missing In attribute here marshals
        /// exactly like the In() on the IntPtr setters further down.
        /// </summary>
        void SetNativeWrapper(System.IntPtr argValue);
        
        /// <summary>
        /// MarshalAs Interface on a System.Object return behaves like IUnknown. The caller receives
        /// a plain object and must cast it to a specific interface; for a COM object that cast runs
        /// a QueryInterface, which fails if the native object lacks that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        
        /// <summary>
        /// With MarshalAs Interface on an object parameter, a managed object goes out as a COM
        /// callable wrapper's IUnknown, and a null reference goes out as a null pointer.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] object argValue);
        
        /// <summary>
        /// Without MarshalAs(I1), a bool in a COM interface defaults to a two-byte VARIANT_BOOL.
        /// Here the marshaller sends one byte, 1 for true and 0 for false, so the native side must
        /// read exactly one byte.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        
        /// <summary>
        /// A null interface pointer from the native side arrives as a null reference, so callers
        /// should check the result before use. The return type is the contained-object interface,
        /// the same type Replicate returns and CopyTo takes as its target.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        
        /// <summary>
        /// The getter has no In attribute and the setter has one, but both are by value, so the
        /// quad-tree address round-trips unchanged as a raw pointer.
        /// </summary>
        System.IntPtr GetProperty_vQuadTreeNode();
        
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In()] System.IntPtr argValue);
        
        /// <summary>
        /// The copy mode is an enum passed as its underlying integer. The new object comes back
        /// typed as the contained-object interface, while Replicate_IPrimitiveImplementation
        /// further down takes the same argument in its own vtable slot and returns the primitive
        /// interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// The target object argP comes first and the copy mode second. Because the parameter types
        /// differ, swapping the two arguments does not compile.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        /// <summary>
        /// These four calls carry no data across the boundary other than the copy mode given to
        /// PushState. Any nesting or pairing between push and pop is not expressed in the
        /// signatures and rests entirely on the implementation.
        /// </summary>
        void PushSelfOnly();
        
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// Each ref int is marshalled as a pointer to caller-owned storage. C# requires the four
        /// variables to be initialised before the call, and their values after return are whatever
        /// the callee wrote.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// This call returns the rectangle as one value, whereas the overload-like
        /// GetState_BoundingRectangle above fills four separate ints through refs.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// COM has no overloading. Each InitAfterCreation declaration occupies its own vtable slot
        /// in declaration order, so the parameterless form comes first and the one taking a
        /// data-model primitive comes second.
        /// </summary>
        void InitAfterCreation();
        
        /// <summary>
        /// This form takes the same IPCBDM_Primitive type that GetProperty_DMPrimitive returns and
        /// that Init further down accepts. A null argument passes as a null interface pointer.
        /// </summary>
        void InitAfterCreation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// A Guid is a blittable 16-byte value, so it crosses the boundary by value with no
        /// conversion in either direction.
        /// </summary>
        System.Guid GetGuid();
        
        void SetGuid([System.Runtime.InteropServices.In()] System.Guid argGuid);
        
        /// <summary>
        /// The three masks are 16, 8 and 16 bits wide. Their getters further down, GetBitField1,
        /// GetState_BitField2 and GetState_BitField3, return the same widths, so a round trip never
        /// truncates.
        /// </summary>
        void SetBitField1(ushort argMask);
        
        void SetBitField2(byte argMask);
        
        void SetBitField3(ushort argMask);
        
        /// <summary>
        /// The declaration puts no bound on the memory index. Any int, negative ones included, is
        /// passed through unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Both DanglingEnd getters are declared before both setters. That grouping, not the
        /// pairing by name, is what fixes their vtable slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Only a getter is declared in this interface for WasInBoard, so callers cannot set this
        /// flag through this vtable.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        
        void SetProperty_InBackground([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer-kind map goes across as an interface pointer, so the caller and the callee
        /// refer to the same object rather than a copy.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        
        void SetState_LayerKindMap([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        /// <summary>
        /// The naming is uneven: BitField1's getter lacks the GetState_ prefix that BitField2 and
        /// BitField3 carry. Calls bind by slot, so callers must use the names exactly as declared
        /// here.
        /// </summary>
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();
        
        /// <summary>
        /// IndexForSave is a signed int, while LocalUniqueID is an unsigned 32-bit value with no
        /// setter in this interface.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        uint GetState_LocalUniqueID();
        
        /// <summary>
        /// vIndex and vTag are unsigned 16-bit values. Their setters accept only 0 to 65535, so a
        /// larger int has to be cast explicitly before the call, and that cast drops the high bits;
        /// for example, 70000 becomes 4464.
        /// </summary>
        ushort GetState_vIndex();
        
        ushort GetState_vTag();
        
        void SetState_IndexForSave([System.Runtime.InteropServices.In()] int argValue);
        
        void SetState_vIndex([System.Runtime.InteropServices.In()] ushort argValue);
        
        void SetState_vTag([System.Runtime.InteropServices.In()] ushort argValue);
        
        void SetState_InDRCCheck([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The Direct paste and solder getters and setters are separate vtable entries from the
        /// non-Direct ones declared below. The interface does not say how the two sets relate, so a
        /// value written through one is not shown to be visible through the other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_PasteMaskManualExpansionDirect();
        
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In()] int argValue);
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In()] RT_PCB.TMaskExpansionMode argValue);
        
        int GetState_SolderMaskManualExpansionDirect();
        
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        /// <summary>
        /// These getters and the setters after them take or return the same types as the Direct
        /// variants above, but each sits in its own slot.
        /// </summary>
        int GetState_PasteMaskExpansion();
        
        int GetState_PasteMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        int GetState_SolderMaskExpansion();
        
        int GetState_SolderMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        
        /// <summary>
        /// These six setters omit In(), unlike the Direct setters above. For by-value int and enum
        /// parameters that makes no marshalling difference.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        
        void SetState_PasteMaskManualExpansion(int argValue);
        
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        void SetState_SolderMaskExpansion(int argValue);
        
        void SetState_SolderMaskManualExpansion(int argValue);
        
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        /// <summary>
        /// Seven Enabled getters are declared in a row: plain, Direct, vNet, vPolygon, vComponent,
        /// vCoordinate and vDimension. They are followed by seven setters in the same order, each
        /// marshalling its bool as one byte.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        
        void SetProperty_Enabled([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// DynamicDraw and DrawAsPreview use the Get_ and Set_ prefixes rather than GetProperty_.
        /// Only the slot position matters to the binding.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        
        void Set_DynamicDraw([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The returned BSTR is converted to a managed string and then freed by the marshaller. A
        /// null BSTR arrives as null, not as an empty string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        
        /// <summary>
        /// For this in-parameter, the marshaller allocates a BSTR from the string for the duration
        /// of the call and frees it afterwards. The callee must copy it if it needs the text later,
        /// and a null string goes out as a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        
        void Set_DrawAsPreview([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The propagation delay is an 8-byte double passed unchanged. No unit is stated in the
        /// declaration.
        /// </summary>
        double GetState_PropagationDelay();
        
        void SetState_PropagationDelay([System.Runtime.InteropServices.In()] double argValue);
        
        /// <summary>
        /// Only a getter is declared for IsEmbeddedComponentCavity in this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        
        void SetState_PadOwner([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The object ID is an enum returned by value. GetState_ObjectIdUseOwner, further down,
        /// returns the same type from a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        /// <summary>
        /// SetQueuedForRedraw has no In attribute on its bool. That makes no difference for a
        /// by-value parameter; the MarshalAs(I1) still decides the width.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        /// <summary>
        /// Only a getter is declared for the modified flag, and the same holds for the DRC error
        /// colour and the DRC state that follow.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetIsModified();
        
        /// <summary>
        /// The colour is a raw unsigned 32-bit value. The declaration does not say how its channels
        /// are packed.
        /// </summary>
        uint GetDRCErrorColor();
        
        RT_PCB.TDRCState GetDRCState();
        
        /// <summary>
        /// PasteMaskEnabled and PasteMaskManualEnabled are one-byte bools, while the two percentage
        /// properties that follow are 8-byte doubles. Each UsePercent flag is declared just before
        /// the percentage value it sits beside.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskPercent();
        
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.In()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetState_PasteMaskManualPercent();
        
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In()] double argValue);
        
        /// <summary>
        /// IsModifying is one of the OperState members. Each one is a get and set pair in its own
        /// slots, so reading and then writing one takes two separate calls, with nothing atomic
        /// between them.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// All eight bits of the selection-memory byte pass unchanged in both directions.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        
        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// ConnectiveNode, and FFPGAPin further down, are raw addresses. The interface conveys only
        /// the pointer value, with no type or ownership information.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        
        void SetOperState_ConnectiveNode(System.IntPtr argValue);
        
        /// <summary>
        /// The preview colour is an unsigned 32-bit value and the opacity is a 4-byte float.
        /// SetState_Preview, further down, takes both of these types in one call.
        /// </summary>
        uint GetOperState_PreviewColor();
        
        void SetOperState_PreviewColor(uint argValue);
        
        float GetOperState_PreviewOpacity();
        
        void SetOperState_PreviewOpacity(float argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        
        void SetOperState_vPolygon([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        
        void SetOperState_vComponent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        
        void SetOperState_vCoordinate([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        
        void SetOperState_vDimension([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        
        void SetOperState_vLibComponent([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        System.IntPtr GetOperState_FFPGAPin();
        
        void SetOperState_FFPGAPin(System.IntPtr argValue);
        
        int GetOperState_SubPolyIndex();
        
        void SetOperState_SubPolyIndex(int argValue);
        
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values, ranging from 0
        /// to 4294967295. The declarations give no unit or epoch.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        
        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();
        
        void SetOperState_TouchTimestamp(uint argValue);
        
        /// <summary>
        /// The violations container crosses as an interface pointer, and ViolationCount, declared
        /// separately, returns an int from its own slot. The interface does not link the two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        
        void SetOperState_Violations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The VNext, VPrev and VTail getters are followed by the 3D-data getter and only then by
        /// the three setters. Moving GetProperty_3DData would renumber every slot after it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        /// <summary>
        /// The 3D data comes back as an interface pointer. As with the other interface returns, a
        /// null pointer arrives as a null reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        
        void SetProperty_VNext([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VPrev([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        void SetProperty_VTail([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        
        void SetOperState_vNet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        
        int GetOperState_UnionIndex();
        
        void SetOperState_UnionIndex(int argValue);
        
        uint GetOperState_CreationTimestamp();
        
        void SetOperState_CreationTimestamp(uint argValue);
        
        /// <summary>
        /// The keepout restrictions set is passed by value in both directions.
        /// InKeepoutRestriction, further down, takes a value of the same type as its only argument.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In()] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        
        /// <summary>
        /// The expression index is an unchecked int, and the result is a one-byte bool.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);
        
        /// <summary>
        /// Two booleans come back, each as one byte: the return value and the out parameter, which
        /// is marshalled as a pointer the callee fills. C# does not require the caller to
        /// initialise the out variable. The signature alone does not tie the meaning of one value
        /// to the other.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] out bool argExpressionResult);
        
        /// <summary>
        /// Clear takes no index and reports its result only through the returned one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        
        void SwapLayerPairsForCustomMaskLayers();
        
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Init([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        
        /// <summary>
        /// BeginModify and CheckBeginModify take a push flag, CancelModify and CheckCancelModify
        /// take a pop flag, and EndModify and CheckEndModify take an opaque event pointer. The
        /// interface does not enforce which calls must pair up; that rests on the implementation.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        /// <summary>
        /// IntPtr.Zero goes across as a null pointer. Nothing in the declaration says whether the
        /// callee keeps the event data after returning.
        /// </summary>
        void EndModify([System.Runtime.InteropServices.In()] System.IntPtr argEventData);
        
        void CancelModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// The two adjacent bools are both one byte and identical in type, so passing them in the
        /// wrong order still compiles and silently swaps their meaning. The same applies to
        /// CheckEndOrCancelModify.
        /// </summary>
        void EndCancelModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckBeginModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);
        
        void CheckCancelModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        /// <summary>
        /// This parameter is named argIsFinishModify, while EndCancelModify names its first
        /// parameter argDoFinishModify. Parameter names play no part in vtable binding; only type
        /// and position do.
        /// </summary>
        void CheckEndOrCancelModify([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);
        
        void CheckEndModify([System.Runtime.InteropServices.In()] System.IntPtr argEventData);
        
        /// <summary>
        /// This member takes the same parameter as Replicate but returns the primitive interface.
        /// Being declared later, it has its own higher slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        
        void SetState_Default();
        
        /// <summary>
        /// The location is available as one wrapper value and also as the separate Getstate_x and
        /// Getstate_y ints. GetProperty_x and GetProperty_y, further down, are yet another pair in
        /// different slots.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();
        
        void SetState_Location([System.Runtime.InteropServices.In()] RT_PCB.TCoordPointWrapper argLocation);
        
        void Setstate_x([System.Runtime.InteropServices.In()] int argx);
        
        void Setstate_y([System.Runtime.InteropServices.In()] int argy);
        
        /// <summary>
        /// StrictHitTest, HitTestOutline, PolyShapePointInPolygon and UltraStrictHitTest all take
        /// the same signature: two int coordinates, returning a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        
        int ViolationCount();
        
        /// <summary>
        /// The five bounding-rectangle variants share the four-ref layout of
        /// GetState_BoundingRectangle. Each fills caller storage in low X, low Y, high X, high Y
        /// order, judging by the parameter names.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// The only separate signal is the returned byte. When the callee writes nothing, the four
        /// ref variables keep the values the caller put in before the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// The graphical interface is passed as an IUnknown pointer, and the change scope comes
        /// back as an enum. Import_FromUser_Execute, further down, has the identical signature in a
        /// separate slot, between the PreProcess and PostProcess calls that take no arguments.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PreProcess();
        
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);
        
        void Import_FromUser_PostProcess();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsHidden();

        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsFreePrimitive();
        
        void RepositionInSpatialTree();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRedundent();

        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The collection is passed by reference as an interface pointer, which is a pointer to a
        /// pointer on the native side. The callee may replace the object the caller's variable
        /// refers to, so callers should reread the variable after the call instead of keeping an
        /// earlier reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// The rectangle is passed by value with In(), so only the coordinate collection can change
        /// across this call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In()] RT_PCB.TCoordRectWrapper argRect);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// ClosestHotSpot, ClosestAnchor_Coord and AnchorIndexToCoord each return a one-byte bool
        /// alongside ref ints for the result. ClosestAnchor_Index differs in filling a single ref
        /// index.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        
        void HighLight();

        void ConnectivelyInValidate();
        
        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both parameter-list calls return a one-byte bool, whereas the Import_ and Export_
        /// parameter calls further down return nothing, except Export_ToParameters_Version3.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// All four move and rotate calls take a pair of ints. The declarations give no unit for
        /// the coordinates and do not say whether the values are absolute or relative.
        /// </summary>
        void FreeRotate(int argx, int argy);
        
        void MoveByXY(int argx, int argy);
        
        void FastMoveByXY(int argx, int argy);
        
        void MoveToXY(int argx, int argy);
        
        /// <summary>
        /// The rotation angle is an 8-byte double. SetState_RotateAroundXY, further down, takes two
        /// int coordinates followed by an angle of the same type.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_SwapLayerPairs();
        
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        
        /// <summary>
        /// Identifier, descriptor, detail, handle and short-descriptor strings all come back as
        /// BSTRs. The marshaller frees each one after converting it, and a null BSTR becomes null.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Identifier();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_DetailString();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_Handle();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In()] RT_PCB.TV7_LayerWrapper argLayer);
        
        void ResetIndex();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        
        /// <summary>
        /// The order here is the unsuffixed pair, then Version4, Version6 and Version7 pairs, then
        /// RequiredParamterSpace, then Version3 import and export. Each is a fixed slot, so adding
        /// a new pair anywhere except at the end renumbers everything after it.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// This call returns an int with no parameters, and it sits between the Version7 and
        /// Version3 members.
        /// </summary>
        int RequiredParamterSpace();
        
        void Import_FromParameters_Version3([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Unlike the other Export_ToParameters members, the Version3 export returns a one-byte
        /// bool, so callers of this slot must read a return value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The argument name argAplyExtendData is used as declared. The transformed primitive comes
        /// back as an interface pointer, and RevertPadTransformation, which follows, takes no
        /// arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);
        
        void RevertPadTransformation();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsRoom();
        
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        
        void NormalizeComponentRotation();
        
        void RemoveFromGraphicalView();

        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        
        /// <summary>
        /// The caller supplies the container that receives the results, and the one-byte return is
        /// a separate result. The two adjacent bools have the same type, so swapping them compiles
        /// silently.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        void GetTouchedPadVia([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_Board([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// All the Calculated_ members are getters only, returning ints or enums. Nothing in this
        /// interface writes them directly.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        
        int GetState_Calculated_RoutingViaWidth();
        
        int GetState_Calculated_ReliefConductorWidth();
        
        int GetState_Calculated_ReliefEntries();
        
        int GetState_Calculated_ReliefAirGap();
        
        int GetState_Calculated_PasteMaskExpansion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();

        int GetState_Calculated_SolderMaskExpansion();

        int GetState_Calculated_PowerPlaneClearance();

        int GetState_Calculated_PowerPlaneReliefExpansion();
        
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        
        /// <summary>
        /// One method takes a double percentage and returns an int expansion, and the other takes
        /// an int and returns a double, both for a given layer. The declarations do not state how
        /// either value is computed.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Selected();
        
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have the same signature but occupy separate
        /// slots, and the interface does not say how they differ.
        /// </summary>
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        /// <summary>
        /// The flag members from here on mostly come in pairs: a getter returning a one-byte bool,
        /// followed by a setter taking one named argB. IsGroup, IsSmartUnion and IsElectricalPrim
        /// are getters with no setter.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool PrimUsed();
        
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool DRCError();
        
        void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag1();
        
        void SetMiscFlag1([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag2();
        
        void SetMiscFlag2([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool MiscFlag3();
        
        void SetMiscFlag3([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool EnableDraw();
        
        void SetEnableDraw([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Moveable();
        
        void SetMoveable([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetUserRouted();
        
        void SetUserRouted([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool TearDrop();
        
        void SetTearDrop([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting();
        
        void SetIsTenting([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Top();
        
        void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        
        void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        
        void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        
        void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        
        void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        
        void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        
        void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        
        void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsGroup();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsKeepout();
        
        void SetIsKeepout([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSmartUnion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        
        void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool PolygonOutline();
        
        void SetPolygonOutline([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool TempLocked();
        
        void SetTempLocked([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InBoard();
        
        void SetInBoard([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygon();
        
        void SetInPolygon([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InComponent();
        
        void SetInComponent([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InNet();
        
        void SetInNet([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InCoordinate();
        
        void SetInCoordinate([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InDimension();
        
        void SetInDimension([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        
        void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsElectricalPrim();
        
        /// <summary>
        /// The required file format is an enum passed by value, and the answer is a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        
        uint GetHighLightColor();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        
        /// <summary>
        /// The board origin is returned as two separate ints, one call each.
        /// </summary>
        int GetBoardOriginX();
        
        int GetBoardOriginY();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool HandleNeeded();
        
        void CreateHandle();
        
        void DestroyHandle();
        
        void ResetUniqueIds();
        
        void ResetGuids();
        
        /// <summary>
        /// The eight arguments are purely positional: a one-byte enable flag, a uint colour, a
        /// float opacity, two ints and three floats. The three trailing floats share a type, so
        /// reordering them compiles without complaint and silently changes their meaning.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        
        /// <summary>
        /// The caller supplies the container that the nets are gathered into. FinalizeRepour,
        /// further down, takes a container of the same type.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        
        void SwapAssemblyTestPoint();
        
        void SwapFabricationTestPoint();
        
        void SwapTenting();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap pass the map first and the board
        /// last, and each returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// This member reverses the order, taking the board first and the map second, and it
        /// returns nothing. The two parameter types differ, so a mix-up fails to compile rather
        /// than passing silently.
        /// </summary>
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        
        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool IsData3DDefined();
        
        void NewSharedUnion();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        
        /// <summary>
        /// A managed object passed here goes across as a COM callable wrapper. The native side can
        /// then call back into managed code through it for as long as it holds the pointer.
        /// </summary>
        void ExpandPrimitive([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        
        void HandleBeforeClear();
        
        void HandleClear();
        
        /// <summary>
        /// x, y, lx, ly, hx, hy and the SelLow and SelHigh values are each a separate int get and
        /// set pair. Updating a whole rectangle therefore takes several calls, and nothing in
        /// between groups them into one step.
        /// </summary>
        int GetProperty_x();
        
        void SetProperty_x([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_y();
        
        void SetProperty_y([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_lx();
        
        void SetProperty_lx([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_ly();
        
        void SetProperty_ly([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_hx();
        
        void SetProperty_hx([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_hy();
        
        void SetProperty_hy([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_SelLowX();
        
        void SetProperty_SelLowX([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_SelLowY();
        
        void SetProperty_SelLowY([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_SelHighX();
        
        void SetProperty_SelHighX([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_SelHighY();
        
        void SetProperty_SelHighY([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_PrimitiveLock();
        
        void SetProperty_PrimitiveLock([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetProperty_Container();
        
        void RegisterWithGroupWarehouse([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        void CancelPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        
        void CancelAllPrimitiveRegistrations();
        
        void FreePrimitives();
        
        /// <summary>
        /// The index is an unchecked int and the object kind is an enum, both by value. A null
        /// result arrives as a null reference.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);
        
        int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);
        
        /// <summary>
        /// ProcessItems is declared twice, once with an item-method callback and once with a
        /// primitive-procedure callback. The two forms occupy consecutive slots, and the C#
        /// overload chosen is fixed by the callback's static type.
        /// </summary>
        void ProcessItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);
        
        void ProcessItems([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool Contains([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        /// <summary>
        /// FastSetState_XSizeYSize and SetState_XSizeYSize have the same signature but separate
        /// slots, and each returns a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool FastSetState_XSizeYSize();
        
        void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_LayersUsedArray();
        
        void RemoveAutoInsertedConnectionsFromGroup([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argHiddenOnly);
        
        void SetUnionIndexForAll();
        
        /// <summary>
        /// The layer-used state is read and written one layer per call through GetLayerUsed and
        /// SetLayerUsed, while ClearLayerUsed takes no layer argument.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);
        
        void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);
        
        void ClearLayerUsed();
        
        /// <summary>
        /// AreaSize and Area are two distinct double properties, and FAreaValidDirect is a separate
        /// one-byte flag. The interface does not link these three values.
        /// </summary>
        double GetProperty_AreaSize();
        
        void SetProperty_AreaSize([System.Runtime.InteropServices.In()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Editing();
        
        void SetProperty_Editing([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();
        
        void SetProperty_GraphicallyEditMode([System.Runtime.InteropServices.In()] PolyObjDefs.TPolygonGraphicallyEditMode argValue);
        
        PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();
        
        void SetProperty_ModificationMode([System.Runtime.InteropServices.In()] PolyObjDefs.TPolygonModificationMode argValue);

        /// <summary>
        /// GetProperty_DrawTrackOutline and GetDrawTrackOutline share the same signature in two
        /// different slots. The same is true of GetBorderWidth and GetProperty_BorderWidth.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DrawTrackOutline();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();
        
        double GetProperty_Area();
        
        void SetProperty_Area([System.Runtime.InteropServices.In()] double argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_FAreaValidDirect();
        
        void SetProperty_FAreaValidDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetDrawTrackOutline();
        
        int GetBorderWidth();
        
        void PolyShapeSetState_Default();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool PolyShapePointInPolygon(int argHitX, int argHitY);
        
        void PolyShapeGetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_HitTestOutline(int argHitX, int argHitY);
        
        /// <summary>
        /// Both replicate calls take polygon segments by value and return a raw native pointer. The
        /// declaration says nothing about who releases it.
        /// </summary>
        System.IntPtr ReplicateArcSegment(RT_PCB.TPolySegment argSegment);
        
        /// <summary>
        /// The line form also takes the following segment as a second argument, of the same type as
        /// the first. Swapping the two still compiles.
        /// </summary>
        System.IntPtr ReplicateLineSegment(RT_PCB.TPolySegment argSegment, RT_PCB.TPolySegment argNextSegment);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_HitPrimitive([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_PrimitiveCompletelyInside([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        
        void MoveVerticesByXY(int argx, int argy);
        
        void RepositionPrimitiveInSpatialTree([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        
        /// <summary>
        /// The primitive comes first and the shape second. Both are interface pointers, so the
        /// callee sees the caller's objects, not copies.
        /// </summary>
        void UpdateShape([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);
        
        void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argFreePrimitives);
        
        void FillSegmentsList([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);
        
        /// <summary>
        /// Neither call takes an argument, so whatever mode SaveModificationMode keeps is held
        /// inside the implementing object rather than by the caller.
        /// </summary>
        void SaveModificationMode();
        
        void RestoreModificationMode();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InRepour();
        
        void SetProperty_InRepour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The pour index is a plain int with no declared range.
        /// </summary>
        int GetProperty_PourIndex();
        
        void SetProperty_PourIndex([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_AutoGenerateName();
        
        void SetProperty_AutoGenerateName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_Name();
        
        void SetProperty_Name([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_InShelving();
        
        void SetProperty_InShelving([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_UseTiling();
        
        void SetProperty_UseTiling([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_PolygonPourInvalid();
        
        void SetProperty_PolygonPourInvalid([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// Name and FName are separate BSTR properties in different slots, and the getter's result
        /// is freed by the marshaller after conversion.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_FName();
        
        void SetProperty_FName([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ArcPourMode();
        
        void SetProperty_ArcPourMode([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_AvoidObsticles();
        
        void SetProperty_AvoidObsticles([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TPolygonPourOver GetProperty_PourOver();
        
        void SetProperty_PourOver([System.Runtime.InteropServices.In()] RT_PCB.TPolygonPourOver argValue);
        
        /// <summary>
        /// The neck-width threshold is an int, while the island-area threshold further down is a
        /// double. Callers must pass values of these exact types.
        /// </summary>
        int GetProperty_NeckWidthThreshold();
        
        void SetProperty_NeckWidthThreshold([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_NeckWidthFromRule();
        
        /// <summary>
        /// This setter omits In(), unlike the setters around it. For a by-value bool that makes no
        /// marshalling difference.
        /// </summary>
        void SetProperty_NeckWidthFromRule([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_RemoveIslandsByArea();
        
        void SetProperty_RemoveIslandsByArea([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_RemoveNarrowNecks();
        
        void SetProperty_RemoveNarrowNecks([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        double GetProperty_IslandAreaThreshold();
        
        void SetProperty_IslandAreaThreshold([System.Runtime.InteropServices.In()] double argValue);
        
        int GetProperty_ArcApproximation();
        
        void SetProperty_ArcApproximation([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_RemoveDead();
        
        void SetProperty_RemoveDead([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_OptimalVoidRotation();
        
        void SetProperty_OptimalVoidRotation([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ObeyPolygonCutout();
        
        void SetProperty_ObeyPolygonCutout([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The dead-copper value is a string property marshalled as a BSTR in both directions.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_DeadCopper();
        
        void SetProperty_DeadCopper([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_FAutoGenerateNameDirect();
        
        void SetProperty_FAutoGenerateNameDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_FAutoNameInvalidateDirect();
        
        void SetProperty_FAutoNameInvalidateDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_FAutoNameDirect();
        
        void SetProperty_FAutoNameDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_FOptimalVoidRotationDirect();
        
        void SetProperty_FOptimalVoidRotationDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_FObeyPolygonCutoutDirect();
        
        void SetProperty_FObeyPolygonCutoutDirect([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// This hit test is the fourth with the same two-int, one-byte-bool signature; the others
        /// are StrictHitTest, HitTestOutline and PolyShapePointInPolygon.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetState_UltraStrictHitTest(int argHitX, int argHitY);
        
        void RemovePouredRegions();
        
        void Rebuild();
        
        void CopperPourValidate();
        
        void SetState_AutoNameInvalidate();
        
        void UpdateAutoName();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetDefaultName();
        
        void ResetPolygonState();
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_Shelved();
        
        void SetProperty_Shelved([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ClipAcuteCorners();
        
        void SetProperty_ClipAcuteCorners([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DrawDeadCopper();
        
        void SetProperty_DrawDeadCopper([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DrawRemovedIslands();
        
        void SetProperty_DrawRemovedIslands([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_DrawRemovedNecks();
        
        void SetProperty_DrawRemovedNecks([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_ExpandOutline();
        
        void SetProperty_ExpandOutline([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_IgnoreViolations();
        
        void SetProperty_IgnoreViolations([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_MitreCorners();
        
        void SetProperty_MitreCorners([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        RT_PCB.TV7_LayerWrapper GetProperty_RestoreLayer();
        
        void SetProperty_RestoreLayer([System.Runtime.InteropServices.In()] RT_PCB.TV7_LayerWrapper argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)]
        string GetProperty_RestoreNet();
        
        void SetProperty_RestoreNet([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.BStr)] string argValue);
        
        /// <summary>
        /// The border width, grid, min track and track size values are all plain ints with no
        /// declared unit or range.
        /// </summary>
        int GetProperty_BorderWidth();
        
        void SetProperty_BorderWidth([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_Grid();
        
        void SetProperty_Grid([System.Runtime.InteropServices.In()] int argValue);
        
        int GetProperty_MinTrack();
        
        void SetProperty_MinTrack([System.Runtime.InteropServices.In()] int argValue);
        
        RT_PCB.TPolyHatchStyle GetProperty_PolyHatchStyle();
        
        void SetProperty_PolyHatchStyle([System.Runtime.InteropServices.In()] RT_PCB.TPolyHatchStyle argValue);
        
        int GetProperty_TrackSize();
        
        void SetProperty_TrackSize([System.Runtime.InteropServices.In()] int argValue);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)]
        bool GetProperty_UseOctagons();
        
        void SetProperty_UseOctagons([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// This is the fifth data-model accessor, alongside GetProperty_DMPrimitive,
        /// DMGeometricPrimitive, GetProperty_DMAbstractPolygon and GetProperty_DMPourablePolygon.
        /// Each returns a different interface type from its own slot.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon GetProperty_DMSignalLayerPolygon();
        
        /// <summary>
        /// FinalizeRepour, Repour and InitRepour are declared in that order. Each takes at most one
        /// container pointer, and nothing in the signatures enforces an order of calls.
        /// </summary>
        void FinalizeRepour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        
        void Repour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNotRegistredPrimitives);
        
        void InitRepour();
        
        /// <summary>
        /// AsGPC, GetProperty_MainContourDirect and SetState_MainContour all use the same
        /// geometric-polygon interface type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_GeometricPolygon AsGPC();
        
        void SetState_ShelvedLayer();
        
        void SendRepourAfterSelection();
        
        void Shelve();
        
        /// <summary>
        /// UnShelve takes a one-byte flag, while Shelve takes none.
        /// </summary>
        void UnShelve([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argRunSilent);
        
        [return: System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)]
        RT_PCB.IPCB_GeometricPolygon GetProperty_MainContourDirect();
        
        void SetState_MainContour([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_GeometricPolygon argValue);
        
        /// <summary>
        /// The parameter is typed as one of this interface's own base interfaces. Any object
        /// implementing that base, including one that implements this interface, can be passed, and
        /// it goes across as an interface pointer.
        /// </summary>
        void ExtractRegions([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] IPourablePolygonImplementation argSplitPlane);
    }
}
