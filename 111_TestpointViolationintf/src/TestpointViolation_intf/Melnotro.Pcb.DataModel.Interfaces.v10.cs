/*
 * Declares one COM-visible interface that collects the members of the nine interfaces in its base
 * list into a single flat list, so native and managed code can reach one object of this kind
 * through a single IUnknown-based vtable. Each member is redeclared with new. The attributes on
 * every parameter and return decide the binary form of each call: one-byte booleans, BSTR strings,
 * interface pointers, raw pointer-sized handles and by-reference coordinate slots. Declaration
 * order decides which vtable slot each call uses, so both sides must be built against this exact
 * list in this exact order.
 */
namespace TestpointViolation_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM, InterfaceIsIUnknown gives it a plain IUnknown
    /// vtable with no IDispatch entries, and the Guid attribute supplies its IID. QueryInterface on
    /// either side finds the interface by that IID, so changing the Guid string breaks every caller
    /// built against the previous value. Because the base is IUnknown, slots 0 to 2 hold
    /// QueryInterface, AddRef and Release, and the first member declared below takes slot 3.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true), System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.Guid("8054a075-a01a-585a-ad5d-8edb5e42749a")]
    public interface ITPSViolation_CompBodyClrncImplementation : global::TestpointViolation_intf.ITestpointDualObjViolationImplementation, global::TestpointViolation_intf.ITestpointViolation_BaseImplementation, global::BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, global::GenericViolation_intf.IViolationImplementation, global::AbstractViolation_intf.IAbstractViolationImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The base list does not put any base member into this vtable, because .NET builds a COM
        /// interface's vtable only from the members that interface declares itself. That is why
        /// each inherited member is repeated here with new. A class implementing this interface
        /// must satisfy both the hidden base members and these redeclarations, and one public
        /// method with a matching signature satisfies both at once. This member takes slot 3.
        /// </summary>
        new System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// A call through a variable typed as this interface binds to these redeclarations, while
        /// the same call through a base interface type binds to that base's own vtable. The IntPtr
        /// passes as a pointer-sized integer with no conversion, and the garbage collector does not
        /// track what it points at, so keeping that memory alive is up to the side that owns it.
        /// This is slot 4.
        /// </summary>
        new void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// MarshalAs Interface on a System.Object return behaves like UnmanagedType.IUnknown, so an
        /// IUnknown pointer crosses the boundary. A native object reaches managed code wrapped in a
        /// runtime callable wrapper, and a managed object reaches native code through a COM
        /// callable wrapper. A null reference crosses as a null pointer in either direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new System.Object GetOrCreateManagedWrapper();
        /// <summary>
        /// InAttribute limits marshaling to the inbound direction, so nothing is written back to
        /// the caller's variable after the call. Under COM reference counting an in interface
        /// pointer is only borrowed for the duration of the call, and an implementation that keeps
        /// it has to take its own reference.
        /// </summary>
        new void SetManagedWrapper([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the bool as one byte, 1 for true and 0 for false. Without the
        /// attribute, a bool in a COM interface method marshals as a two-byte VARIANT_BOOL with
        /// true as -1, which a native side expecting one byte would misread. Every I1 in this file
        /// therefore has to match the native declaration.
        /// </summary>
        new void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// A typed interface return with MarshalAs Interface means the native side hands back a
        /// pointer for that interface's own IID rather than a bare IUnknown, and the marshaler
        /// wraps it for the managed caller. Under COM rules the returned reference already belongs
        /// to the caller, and the wrapper releases it when the wrapper itself is released or
        /// collected.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// Slots 9 and 10 carry vQuadTreeNode as a raw IntPtr in both directions. InAttribute on
        /// the setter's IntPtr changes nothing in practice, since a by-value argument is already
        /// in-only; it only documents the direction.
        /// </summary>
        new System.IntPtr GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.InAttribute] System.IntPtr argValue);
        /// <summary>
        /// TCopyMode is passed by value with no MarshalAs, so its binary form comes from its own
        /// definition, and any change to that definition must reach both sides together. The same
        /// argument appears in CopyTo, PushState and Replicate_IPrimitiveImplementation. That last
        /// method returns IPrimitiveImplementation instead of IContainedObjectImplementation, and
        /// its distinct name keeps the two replicate methods in separate slots.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// argP is an in-only interface pointer owned by the caller, and CopyTo returns nothing, so
        /// any result lands in that object rather than in a return value. A null argP is passed
        /// through by the marshaler as a null pointer without complaint.
        /// </summary>
        new void CopyTo([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation argP, global::RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly, PushState and PopState sit in slots 13 to 15, and ClearLastState sits in
        /// slot 16. Only PushState takes an argument. Nothing in these signatures ties pushes to
        /// pops, so any pairing rule belongs to the implementation.
        /// </summary>
        new void PushSelfOnly();
        new void PushState(global::RT_PCB.TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// Each ref Int32 is passed as the address of a 32-bit slot, and the callee writes into
        /// those slots. C# requires all four variables to be assigned before the call. For example,
        /// a caller that starts them at 0, 0, 0, 0 reads back whatever the implementation stored,
        /// and any slot left untouched is still 0. Get_BoundingRectangle, in slot 18, returns a
        /// TCoordRectWrapper by value instead.
        /// </summary>
        new void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads become two separate methods in consecutive slots: 19
        /// for the parameterless one and 20 for the one taking an IPCBDM_Primitive. COM has no
        /// overloading, so a native implementation tells them apart by slot alone. Swapping their
        /// order would send each call to the other body.
        /// </summary>
        new void InitAfterCreation();
        /// <summary>
        /// argDMPrimitive has the same interface type that GetProperty_DMPrimitive returns and that
        /// Init takes further down. An object obtained from one can therefore be passed straight
        /// into the others without conversion, and a managed object is exposed through a COM
        /// callable wrapper.
        /// </summary>
        new void InitAfterCreation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a 16-byte value type that crosses by value exactly as laid out, so no
        /// MarshalAs is needed. InAttribute on argGuid in SetGuid only documents direction.
        /// </summary>
        new System.Guid GetGuid();
        new void SetGuid([System.Runtime.InteropServices.InAttribute] System.Guid argGuid);
        /// <summary>
        /// The three mask setters take different widths, UInt16, Byte and UInt16, matching the
        /// getters GetBitField1, GetState_BitField2 and GetState_BitField3. A C# int must be cast
        /// to fit, and the cast truncates: (byte)0x1FF gives 0xFF and (ushort)0x1FFFF gives 0xFFFF.
        /// High bits are lost silently under unchecked arithmetic.
        /// </summary>
        new void SetBitField1(System.UInt16 argMask);
        new void SetBitField2(System.Byte argMask);
        new void SetBitField3(System.UInt16 argMask);
        /// <summary>
        /// argMemoryIndex is a plain Int32 with no range stated in this declaration. Negative or
        /// large values reach the implementation exactly as passed, and any bound belongs to the
        /// implementation.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
        new void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both DanglingEnd getters come before both setters, unlike the getter-then-setter pairs
        /// around them. Because order decides slots, regrouping these four into pairs would move
        /// GetProperty_DanglingEnd2 and SetProperty_DanglingEnd1 into each other's slots and
        /// misroute native calls.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_DanglingEnd1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_DanglingEnd2([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// A bool return with I1 means the native side returns a single byte. The marshaler turns 0
        /// into false and any other value into true, so a native 0xFF still reads as true.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// GetProperty_WasInBoard has no setter in this interface, while GetProperty_InBackground
        /// next to it is paired with SetProperty_InBackground. WasInBoard cannot be given a value
        /// through this interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_WasInBoard();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_InBackground();
        new void SetProperty_InBackground([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as an IMechanicalLayerKindMap interface pointer in both
        /// directions. Interface pointers are references, not copies, so the marshaler duplicates
        /// nothing; whether the getter returns the same object the setter received is the
        /// implementation's choice.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The names mix prefixes, GetBitField1 against GetState_BitField2 and GetState_BitField3,
        /// but native code binds by slot and never by name. Renaming a member here changes nothing
        /// for native callers but breaks every managed implementer and caller that uses the old
        /// name.
        /// </summary>
        new System.UInt16 GetBitField1();
        new System.Byte GetState_BitField2();
        new System.UInt16 GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed Int32, while vIndex and vTag are UInt16 and range from 0 to
        /// 65535. Assigning an int to vIndex needs an explicit cast, and under unchecked arithmetic
        /// 65536 becomes 0 and -1 becomes 65535.
        /// </summary>
        new System.Int32 GetState_IndexForSave();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is unsigned 32-bit. Read into an int, 0x80000000 would appear as
        /// -2147483648 instead of 2147483648.
        /// </summary>
        new System.UInt32 GetState_LocalUniqueID();
        new System.UInt16 GetState_vIndex();
        new System.UInt16 GetState_vTag();
        new void SetState_IndexForSave([System.Runtime.InteropServices.InAttribute] System.Int32 argValue);
        new void SetState_vIndex([System.Runtime.InteropServices.InAttribute] System.UInt16 argValue);
        new void SetState_vTag([System.Runtime.InteropServices.InAttribute] System.UInt16 argValue);
        /// <summary>
        /// SetState_InDRCCheck pairs with GetState_InDRCCheck declared earlier among the getters.
        /// The getters for IndexForSave, vIndex and vTag all come before their setters, so this
        /// block cannot be regrouped into pairs without shifting slots.
        /// </summary>
        new void SetState_InDRCCheck([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask members are get/set pairs for paste and solder masks, each pairing a
        /// TMaskExpansionMode with a signed Int32 manual expansion. The Int32 admits negative
        /// values, which pass through unchanged.
        /// </summary>
        new global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMaskExpansionMode argValue);
        new System.Int32 GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute] System.Int32 argValue);
        new global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMaskExpansionMode argValue);
        new System.Int32 GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.InAttribute] System.Int32 argValue);
        /// <summary>
        /// This returns the same IPCBDM_Primitive interface type that InitAfterCreation and Init
        /// accept, marshaled as a pointer for that interface's IID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Unlike the Direct setters above, these setters carry no InAttribute. For by-value Int32
        /// and TMaskExpansionMode arguments this makes no difference to marshaling, since by-value
        /// arguments are in-only anyway. All six getters come before the six setters, and the block
        /// keeps its slots only in this order.
        /// </summary>
        new System.Int32 GetState_PasteMaskExpansion();
        new System.Int32 GetState_PasteMaskManualExpansion();
        new global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new System.Int32 GetState_SolderMaskExpansion();
        new System.Int32 GetState_SolderMaskManualExpansion();
        new global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        new void SetState_PasteMaskExpansion(System.Int32 argValue);
        new void SetState_PasteMaskManualExpansion(System.Int32 argValue);
        new void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
        new void SetState_SolderMaskExpansion(System.Int32 argValue);
        new void SetState_SolderMaskManualExpansion(System.Int32 argValue);
        new void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled getters, from GetProperty_Enabled to GetProperty_Enabled_vDimension, are
        /// followed by seven setters in the same suffix order. Each getter returns a one-byte bool
        /// and each setter takes one. The suffix order in both runs has to stay aligned with the
        /// native declaration.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_Direct();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vNet();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vPolygon();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vComponent();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vCoordinate();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vDimension();
        new void SetProperty_Enabled([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_Direct([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vNet([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean Get_DynamicDraw();
        new void Set_DynamicDraw([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The string result crosses as a BSTR allocated by the native side. The marshaler copies
        /// it into a managed string and then frees the BSTR, so managed callers never free
        /// anything. A null BSTR arrives as a null string, which callers have to allow for.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetProperty_UniqueID();
        /// <summary>
        /// For the setter, the marshaler allocates a BSTR from argValue for the call and frees it
        /// afterwards. A native implementation that keeps the text must copy it before returning. A
        /// null string goes out as a null BSTR.
        /// </summary>
        new void SetProperty_UniqueID([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean Get_DrawAsPreview();
        new void Set_DrawAsPreview([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay crosses as an 8-byte IEEE double by value with no conversion, so NaN
        /// and infinities pass through as they are.
        /// </summary>
        new System.Double GetState_PropagationDelay();
        new void SetState_PropagationDelay([System.Runtime.InteropServices.InAttribute] System.Double argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// PadOwner's getter and setter both carry IPrimitiveImplementation pointers. Passing null
        /// to SetState_PadOwner sends a null pointer, which the marshaler does not reject.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value with no MarshalAs, so its layout comes from its own
        /// definition. GetState_ObjectIdUseOwner further down returns the same type from a separate
        /// slot.
        /// </summary>
        new global::RT_PCB.TObjectId GetInstance_ObjectID();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetQueuedForRedraw();
        /// <summary>
        /// SetQueuedForRedraw has no InAttribute, unlike most setters here, but a by-value one-byte
        /// bool marshals the same either way.
        /// </summary>
        new void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper appears without MarshalAs in every member that takes or returns a
        /// layer, so its binary form comes from its own definition. A change to that definition
        /// alters the frame of every such member at once.
        /// </summary>
        new global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetIsModified();
        /// <summary>
        /// GetDRCErrorColor, like GetViolationColor, GetHighLightColor and the preview color,
        /// returns UInt32, which keeps all 32 bits unsigned. For example, 0xFF000000 reads as
        /// 4278190080, while the same bits in an Int32 would read as -16777216.
        /// </summary>
        new System.UInt32 GetDRCErrorColor();
        new global::RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste mask flags and percentages come as get/set pairs. The percentages cross as
        /// 8-byte doubles with no rounding by the marshaler, so 12.5 reaches the implementation as
        /// exactly 12.5.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new System.Double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent([System.Runtime.InteropServices.InAttribute] System.Double argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        new System.Double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.InAttribute] System.Double argValue);
        /// <summary>
        /// Each OperState getter in this stretch sits directly before its setter. The VNext, VPrev
        /// and VTail group further down does not follow that pattern.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetOperState_IsModifying();
        new void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// SelectionMemoryFlags is a single Byte of eight bits, so 0x81 sets the lowest and highest
        /// bit. Anything above 255 must be cast and loses its high bits.
        /// </summary>
        new System.Byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ConnectiveNode, like FFPGAPin below, travels as a raw IntPtr that the marshaler never
        /// interprets. It is 8 bytes in a 64-bit process and 4 in a 32-bit one, so the native side
        /// must be built for the same bitness.
        /// </summary>
        new System.IntPtr GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(System.IntPtr argValue);
        new System.UInt32 GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(System.UInt32 argValue);
        /// <summary>
        /// PreviewOpacity is a 4-byte Single. A double such as 0.1 must be cast and becomes the
        /// nearest float, about 0.100000001, before it crosses.
        /// </summary>
        new System.Single GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(System.Single argValue);
        /// <summary>
        /// The accessors for vPolygon, vComponent, vCoordinate, vDimension and vLibComponent all
        /// exchange IGroupImplementation pointers. Setting null passes a null pointer through
        /// unchanged.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        new System.IntPtr GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(System.IntPtr argValue);
        /// <summary>
        /// SubPolyIndex is a signed Int32, so -1 crosses as -1. GetSubPolyIndex1 and
        /// GetSubPolyIndex2 further down are separate slots of the same type.
        /// </summary>
        new System.Int32 GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(System.Int32 argValue);
        /// <summary>
        /// The timestamps are UInt32 and wrap from 4294967295 to 0 under unchecked arithmetic.
        /// Subtracting two of them in uint gives the forward distance even across that wrap; for
        /// example, 2 minus 4294967295 equals 3.
        /// </summary>
        new System.UInt32 GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(System.UInt32 argValue);
        new System.UInt32 GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(System.UInt32 argValue);
        /// <summary>
        /// Violations crosses as an IContainerImplementation pointer. GetInvolvedPrims,
        /// GatherConnectedNets, GetTouchingTracksArcs and GetTouchedPadVia use the same container
        /// type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three getters for VNext, VPrev and VTail come first, then GetProperty_3DData, which
        /// has no setter here, and only then the three setters. SetProperty_VNext therefore sits
        /// two slots after GetProperty_VTail, and any regrouping moves it.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VPrev([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VTail([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
        /// <summary>
        /// The vNet accessors follow the VNext group instead of sitting with the other group
        /// accessors above, and only their position here decides their slots.
        /// </summary>
        new void SetOperState_vNet([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation argValue);
        new System.Int32 GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(System.Int32 argValue);
        new System.UInt32 GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(System.UInt32 argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet goes by value in both directions, and InKeepoutRestriction
        /// further down takes the same type.
        /// </summary>
        new global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set takes an index and a one-byte bool. No range is declared for
        /// argExpressionIndex, so the implementation sees whatever value is passed.
        /// </summary>
        new void ExpressionResults_Set(System.Int32 argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// ExpressionResults_Get yields two separate bools: the declared return, and
        /// argExpressionResult, passed as the address of one byte the callee writes. A managed
        /// implementation must assign it. From a native implementation the caller reads whatever
        /// byte was written, as false for 0 and true otherwise.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ExpressionResults_Clear();
        /// <summary>
        /// The CustomPadShape export and import take a caller-owned IParameterList pointer that the
        /// callee reads from or writes into. No list object is returned, so results land in the
        /// list the caller supplied.
        /// </summary>
        new void SwapLayerPairsForCustomMaskLayers();
        new void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same IPCBDM_Primitive as the second InitAfterCreation overload but has
        /// its own slot, so native code tells them apart only by position.
        /// </summary>
        new void Init([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, CancelModify and EndCancelModify take one-byte bool flags, and EndModify
        /// takes argEventData as a raw IntPtr. The marshaler neither copies nor keeps alive
        /// whatever that pointer refers to.
        /// </summary>
        new void BeginModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        new void EndModify([System.Runtime.InteropServices.InAttribute] System.IntPtr argEventData);
        new void CancelModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        new void EndCancelModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// The four Check variants reuse the parameter shapes of the four members above but in a
        /// different order: CheckCancelModify comes second and CheckEndModify last.
        /// CheckEndOrCancelModify names its first flag argIsFinishModify where EndCancelModify says
        /// argDoFinishModify. Names never reach native code, but each bool's position does.
        /// </summary>
        new void CheckBeginModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
        new void CheckCancelModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        new void CheckEndOrCancelModify([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
        new void CheckEndModify([System.Runtime.InteropServices.InAttribute] System.IntPtr argEventData);
        /// <summary>
        /// This takes the same TCopyMode as Replicate in slot 11 but returns an
        /// IPrimitiveImplementation pointer. The two cannot share a name, because C# forbids
        /// overloads that differ only in return type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode argCopyMode);
        new global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        /// <summary>
        /// GetState_Location returns one TCoordPointWrapper, while Getstate_x and Getstate_y each
        /// return one Int32. The lowercase state in those two names is kept as written and has no
        /// effect on binding.
        /// </summary>
        new global::RT_PCB.TCoordPointWrapper GetState_Location();
        new System.Int32 Getstate_x();
        new System.Int32 Getstate_y();
        new void SetState_Location([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper argLocation);
        new void Setstate_x(System.Int32 argx);
        new void Setstate_y(System.Int32 argy);
        /// <summary>
        /// The hit test and, further down, the drag test take the point as two Int32 values by
        /// value and return a one-byte bool, so no coordinate is written back.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
        new System.Int32 ViolationCount();
        /// <summary>
        /// These bounding-rectangle variants share the four ref Int32 layout of
        /// GetState_BoundingRectangle, each in its own slot. GetState_BoundingRectangle_OnLayer
        /// adds a layer first and returns a one-byte bool alongside the four written slots.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_ObjectIDString();
        /// <summary>
        /// argGraphicalInterface is a System.Object marshaled as an IUnknown pointer, so any COM
        /// object fits, and the implementation has to QueryInterface for what it uses.
        /// Import_FromUser and Import_FromUser_Execute return TChangeScope by value, while
        /// PreProcess and PostProcess take nothing.
        /// </summary>
        new global::RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new global::RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] System.Object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsHidden();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree, SetState_LayersUsed and the warehouse calls return nothing. The
        /// spatial-warehouse pair takes the board as an IPrimitiveImplementation pointer, while the
        /// primary-warehouse pair takes no argument.
        /// </summary>
        new void RepositionInSpatialTree();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean SetState_XSizeYSize();
        new void SetState_LayersUsed();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// argCoordinates is a ref interface parameter, passed as the address of the caller's
        /// interface pointer. The callee can therefore replace the object, and the caller's
        /// variable then holds the new one, or null. The bool return is separate from that, and the
        /// InRect variants add a TCoordRectWrapper by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper argRect);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The closest-point queries take the probe point by value, write results through ref Int32
        /// slots and return a one-byte bool. ClosestAnchor_Index writes a single index, and
        /// AnchorIndexToCoord goes the other way, from an index to two coordinates.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement read from a caller-owned
        /// IParameterList and return a one-byte bool. Import_FromParameters further down returns
        /// nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean SetState_FromParameters([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean PrepareForParametricPlacement([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY share the shape (Int32, Int32). A call
        /// aimed at the wrong one still compiles, and only the slot decides which body runs.
        /// </summary>
        new void FreeRotate(System.Int32 argx, System.Int32 argy);
        new void MoveByXY(System.Int32 argx, System.Int32 argy);
        new void FastMoveByXY(System.Int32 argx, System.Int32 argy);
        new void MoveToXY(System.Int32 argx, System.Int32 argy);
        new void SetState_RotateBy(System.Double argRotationAngle);
        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share the shape (Int32 axis,
        /// TMirrorOperation), and SetState_RotateAroundXY puts both coordinates before the Double
        /// angle. Native code reads arguments by position only, so swapping same-typed arguments
        /// passes silently.
        /// </summary>
        new void SetState_SwapToOtherSide(System.Int32 argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_Mirror(System.Int32 argAxis, global::RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_Identifier();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_DescriptorString();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_DetailString();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_Handle();
        /// <summary>
        /// [In] is the short form of InAttribute and has the same effect. TV7_LayerWrapper already
        /// goes by value, so here it only documents direction.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] global::RT_PCB.TV7_LayerWrapper argLayer);
        new void ResetIndex();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned import and export pairs for 4, 6 and 7 take a caller-owned IParameterList
        /// and return nothing. Version3 differs: its Export returns a one-byte bool, and the pair
        /// sits after RequiredParamterSpace, out of sequence with the others.
        /// </summary>
        new void Import_FromParameters([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version4([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version4([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version6([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version6([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version7([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version7([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        new System.Int32 RequiredParamterSpace();
        new void Import_FromParameters_Version3([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean Export_ToParameters_Version3([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation takes one one-byte bool and returns an IPrimitiveImplementation
        /// pointer owned by the caller. RevertPadTransformation takes nothing, so these signatures
        /// express no link between the two.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        new void RevertPadTransformation();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsRoom();
        /// <summary>
        /// GetState_ObjectIdUseOwner returns TObjectId like GetInstance_ObjectID, but from its own
        /// slot.
        /// </summary>
        new global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a signed Int32 and HasMaskExpansion a one-byte bool for the same
        /// layer argument. HasPasteMaskExpansion and HasSolderMaskExpansion below take no layer.
        /// </summary>
        new System.Int32 MaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean HasPasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean HasSolderMaskExpansion();
        /// <summary>
        /// GetTouchingTracksArcs takes a caller-owned container as an in-only pointer, followed by
        /// two one-byte flags in set order: argIsLastState, then argTreatViasAsTracks. Since both
        /// flags are bool, exchanging them compiles and silently changes the call. GetTouchedPadVia
        /// takes a container and a layer and returns nothing.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetTouchingTracksArcs([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
        new void GetTouchedPadVia([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper argLayer);
        new void SetState_Board([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters return Int32 values, a TNetTopology, a one-byte bool and a
        /// TPlaneConnectStyle, and none has a setter here. Each occupies its own slot in the order
        /// shown.
        /// </summary>
        new System.Int32 GetState_Calculated_RoutingMinWidth();
        new global::RT_PCB.TNetTopology GetState_Calculated_Topology();
        new System.Int32 GetState_Calculated_RoutingViaWidth();
        new System.Int32 GetState_Calculated_ReliefConductorWidth();
        new System.Int32 GetState_Calculated_ReliefEntries();
        new System.Int32 GetState_Calculated_ReliefAirGap();
        new System.Int32 GetState_Calculated_PasteMaskExpansion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetState_Calculated_PasteMaskEnabled();
        new System.Int32 GetState_Calculated_SolderMaskExpansion();
        new System.Int32 GetState_Calculated_PowerPlaneClearance();
        new System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        new global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two convert in opposite directions for one layer: an Int32 expansion from a Double
        /// percentage, and a Double from an Int32 expansion. Feeding a percentage into the Int32
        /// parameter needs an explicit cast, which truncates 12.7 to 12.
        /// </summary>
        new System.Int32 GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
        new System.Double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetProperty_Selected();
        /// <summary>
        /// GetProperty_Selected pairs with SetProperty_Selected, while SetSelectedBitField takes
        /// the same one-byte bool in a separate slot.
        /// </summary>
        new void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        new void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DisplayOnHiddenLayers();
        /// <summary>
        /// The flags from PrimUsed on share one shape: a getter returning a one-byte bool and a
        /// setter taking argB as one byte without InAttribute, which leaves marshaling unchanged.
        /// IsGroup and IsSmartUnion have no setter here, and DRCError's setter is named
        /// SetRealTimeDRCError.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean PrimUsed();
        new void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DRCError();
        new void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean MiscFlag1();
        new void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean MiscFlag2();
        new void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean MiscFlag3();
        new void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean EnableDraw();
        new void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean Moveable();
        new void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetUserRouted();
        new void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean TearDrop();
        new void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTenting();
        new void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting, paste and test point flags come as separate top and bottom pairs, and IsTenting
        /// also has its own pair. SwapTenting, SwapAssemblyTestPoint and SwapFabricationTestPoint
        /// further down take no arguments.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTenting_Top();
        new void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTenting_Bottom();
        new void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTestPoint_Top();
        new void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsGroup();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsKeepout();
        new void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsSmartUnion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean AllowGlobalEdit();
        new void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean PolygonOutline();
        new void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean TempLocked();
        new void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InBoard();
        new void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InPolygon();
        new void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InComponent();
        new void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InNet();
        new void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InCoordinate();
        new void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InDimension();
        new void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InPolygonUnshelving();
        new void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsElectricalPrim has no setter here. IsSaveable takes a TAdvPCBFileFormatVersion by
        /// value and answers with a one-byte bool.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsElectricalPrim();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        new System.UInt32 GetHighLightColor();
        /// <summary>
        /// GetLogicalNet, GetLogicalComponent and GetLogicalPolygon return IGroupImplementation
        /// pointers, while GetLogicalDifferentialPair returns an IPrimitiveImplementation pointer.
        /// Callers receive different interface types from these four.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// GetBoardOriginX and GetBoardOriginY each return one signed Int32.
        /// </summary>
        new System.Int32 GetBoardOriginX();
        new System.Int32 GetBoardOriginY();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle carry no handle value in their signatures.
        /// The one-byte bool from HandleNeeded is the only data that crosses.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean HandleNeeded();
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight positional arguments: a one-byte bool, a UInt32 color, a
        /// Single opacity, two Int32 values argZ and argHeight, and three Singles argSX, argSY and
        /// argSZ. Same-typed neighbors can be swapped at a call site without a compile error, and
        /// the native side reads them by position only.
        /// </summary>
        new void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
        new void GatherConnectedNets([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        /// <summary>
        /// IsEqualTo takes another primitive as an in-only IPrimitiveImplementation pointer and
        /// returns a one-byte bool. The pointer is only borrowed for the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsEqualTo([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns an IPCB_LayerSet interface pointer, while
        /// DefaultLayerForPlacement returns a TV7_LayerWrapper by value. The first hands back a
        /// reference the caller holds, the second a value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        new global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board
        /// last. TryReplaceLayerByLayer takes the board first and an ILayersMap second, and returns
        /// nothing. Because map and board are different interface types, mixing the order fails to
        /// compile rather than misrouting.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean TryReplaceLayerByKind([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, global::RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean TryReplaceLayerByKindMap([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// DMGeometricPrimitive returns IPCBDM_GeometricPrimitive, a different interface type from
        /// GetProperty_DMPrimitive, so the pointer that comes back is for that interface.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPad);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String HelpObjectIDStrings();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsData3DDefined();
        /// <summary>
        /// NewSharedUnion and NeedsToProcessSharedUnion carry no union object in their signatures.
        /// The union itself is reached through GetOperState_vSharedUnion and
        /// SetOperState_vSharedUnion.
        /// </summary>
        new void NewSharedUnion();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive pointer. HandleBeforeClear and HandleClear,
        /// which follow, take nothing, and their order sets two adjacent slots.
        /// </summary>
        new void ExpandPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        /// <summary>
        /// GetRule and SetRule exchange the rule as an IPrimitiveImplementation pointer, while
        /// GetRuleKind returns a TRuleKind by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetRule();
        new void SetRule([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule);
        new global::RT_PCB.TRuleKind GetRuleKind();
        /// <summary>
        /// Name travels as a BSTR in both directions, under the same allocation rules as UniqueID.
        /// The marshaler frees a returned BSTR after copying it, and frees the one it built for
        /// SetProperty_Name after the call.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetProperty_Name();
        new void SetProperty_Name([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        new void DoCrossProbe();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsCustomDrawViolation();
        /// <summary>
        /// This method has its own slot, separate from the parameterless HighLight and from
        /// DoHighlight. Its argMasking flag is a one-byte bool following the highlight-manager
        /// pointer.
        /// </summary>
        new void Highlight_IAbstractViolationImplementation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
        new void MakeViolationLayerCurrent();
        /// <summary>
        /// [In] ref passes the TRuleSet by address instead of copying it into the call frame, and
        /// [In] limits marshaling to the inbound direction, so a callee change is not copied back
        /// when the layout needs conversion. As with any ref, the caller's variable must be
        /// assigned before the call. IsForRuleKind, next, takes a single TRuleKind by value.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsForAnyRuleKindInSet([System.Runtime.InteropServices.In] ref global::RT_PCB.TRuleSet argRuleKindSet);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsForRuleKind(global::RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// GetOriginalPrimitive takes a related primitive and returns another, both as
        /// IPrimitiveImplementation pointers, and the returned reference belongs to the caller.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive share the
        /// same single-pointer shape and differ only by name and slot. Each one's position must
        /// match the native order exactly.
        /// </summary>
        new void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void UnlinkPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void LinkToPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void FillHighlightParameters([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// InitAfterCreation_IViolationImplementation takes the rule first and then the two
        /// primitives, all three as IPrimitiveImplementation pointers. Being the same type, they
        /// can be passed in the wrong order without a compile error. The testpoint version further
        /// down adds a layer and a helper primitive.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 come before SetPrimitive1 and SetPrimitive2.
        /// GetState_Primitive1 and GetState_Primitive2 further down are separate slots returning
        /// the same interface type.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        new void SetPrimitive1([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
        new void SetPrimitive2([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// GetInvolvedPrims sits between GetCustomRect and SetCustomRect, so these three keep their
        /// slots only in this order. The involved primitives come back as an
        /// IContainerImplementation pointer owned by the caller.
        /// </summary>
        new global::RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// GetIsWaiveable and GetIsWaived are read-only here. The waived data crosses as an
        /// IPCB_WaivedViolationInfo pointer through GetWaivedInfo and SetWaivedInfo.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetIsWaiveable();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean GetIsWaived();
        new System.UInt32 GetViolationColor();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// SetState_Description comes before GetState_Description, reversing the usual getter-first
        /// order. The description crosses as a BSTR both ways.
        /// </summary>
        new void SetState_Description([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] System.String argValue);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_Description();
        /// <summary>
        /// Both SubPolyIndex getters come before both setters, and all four use signed Int32.
        /// </summary>
        new System.Int32 GetSubPolyIndex1();
        new System.Int32 GetSubPolyIndex2();
        new void SetSubPolyIndex1(System.Int32 argValue);
        new void SetSubPolyIndex2(System.Int32 argValue);
        /// <summary>
        /// Init_IViolationImplementation takes nothing, unlike Init, which takes an
        /// IPCBDM_Primitive. The two occupy distinct slots.
        /// </summary>
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// UpdateDisplayForAssociatedPrimitivesWithParams takes two IPrimitiveImplementation
        /// pointers in order, while UpdateDisplayForAssociatedPrimitives takes none.
        /// </summary>
        new void UpdateDisplayForAssociatedPrimitivesWithParams([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsViolationUnary();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetState_SpecificDetailsString();
        new void DoHighlight();
        /// <summary>
        /// GetPrimitiveDescription and GetPrimitiveKindDescription each take a primitive pointer
        /// and return a BSTR. The marshaler frees the BSTR after copying it, so the caller receives
        /// an ordinary managed string.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetPrimitiveDescription([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetPrimitiveKindDescription([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void RemovePrimitiveFromViolation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsValid();
        /// <summary>
        /// IsTheSameViolation takes an IViolationImplementation. Because this interface derives
        /// from it, a managed caller can pass an object typed as this interface, and the marshaler
        /// hands the native side a pointer for IViolationImplementation's own IID.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsTheSameViolation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2, AddInvolvedPrimitive and
        /// IsDirectlyConnectedPrimitive each take one in-only IPrimitiveImplementation pointer.
        /// Only IsDirectlyConnectedPrimitive returns anything, a one-byte bool.
        /// </summary>
        new void ReplacePrimitive1([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void ReplacePrimitive2([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void AddInvolvedPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        new System.Boolean IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect pass a TCoordRectWrapper by value, unlike
        /// GetState_BoundingRectangle, which writes four ref Int32 slots.
        /// </summary>
        new global::RT_PCB.TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// Both getters come before their setters. The radius is a signed Int32, so a negative
        /// value crosses unchanged.
        /// </summary>
        new System.Int32 GetProperty_CircleRadius();
        new global::RT_PCB.TCoordPointWrapper GetProperty_Location();
        new void SetProperty_CircleRadius([System.Runtime.InteropServices.InAttribute] System.Int32 argValue);
        new void SetProperty_Location([System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// The testpoint InitAfterCreation takes five arguments in set order: rule, first
        /// primitive, second primitive, a TV7_LayerWrapper by value, and the helper primitive. The
        /// layer is the only argument among them whose type would stop a misplaced interface
        /// pointer from compiling in its position.
        /// </summary>
        new void InitAfterCreation_ITestpointViolation_BaseImplementation([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argPrim2, global::RT_PCB.TV7_LayerWrapper argViolLayer, [System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argHelperPrim);
        /// <summary>
        /// GetProperty_HelperPrim is followed by three read-only getters before
        /// SetProperty_HelperPrim, so getter and setter are not adjacent. TextHeight is an Int32,
        /// TextLocation a TCoordPointWrapper and ViolationText a BSTR.
        /// </summary>
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
        new System.Int32 GetProperty_TextHeight();
        new global::RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        new System.String GetProperty_ViolationText();
        new void SetProperty_HelperPrim([System.Runtime.InteropServices.InAttribute] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The arrow lines come back as TCoordLine values, while the matching VLines come back as
        /// IPointArray interface pointers owned by the caller. None of the four has a setter here.
        /// </summary>
        new global::RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::PointArray_intf.IPointArray GetProperty_1StVLine();
        new global::RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        new global::PointArray_intf.IPointArray GetProperty_2NdVLine();
        /// <summary>
        /// GetProperty_TextAngle is the last declared member and so takes the last slot. A member
        /// added after it gets a new slot without moving any earlier one, while a member inserted
        /// anywhere above shifts every slot below that point.
        /// </summary>
        new System.Double GetProperty_TextAngle();
    }

}
