#pragma warning disable 108, 114, 105
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using ContainedObject_intf;
using AbstractViolation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using PointArray_intf;
using Coordinates_intf;
using GenericViolation_intf;
using ClearanceViolation_intf;
using HighlightManager_intf;
using AbstractContainer_intf;
using RT_PCB;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;


namespace MaxMinHoleSizeViolation_intf
{
    /// <summary>
    /// Interface identifier that native code passes to QueryInterface to obtain this vtable.
    /// Changing it makes this a different COM interface, so native code built against the old
    /// identifier would no longer get it. Keeping it while changing the member list is worse: old
    /// callers would still receive a pointer but call into shifted slots.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("dd2d0734-2154-5999-8cc5-37550d539d11")]
    [System.Runtime.InteropServices.ComVisibleAttribute(true)]
    [System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMaxMinCounterHoleSizeViolationImplementation : IMaxMinHoleSizeViolationImplementation
    {
        /// <summary>
        /// Slot 3 in zero-based vtable indexing, since IUnknown occupies slots 0 to 2. The handle
        /// is pointer-sized: 4 bytes in a 32-bit process and 8 bytes in a 64-bit one, so the native
        /// side must declare it with a pointer-width type or the arguments that follow will be
        /// misaligned.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same pointer-sized value that GetOrCreateNativeWrapper returns, so whatever
        /// width rule applies there applies here as well; the marshaler passes it through unchanged
        /// and does nothing to keep the memory behind it alive.
        /// </summary>
        void SetNativeWrapper(nint argValue);
        /// <summary>
        /// A plain object marshaled as Interface crosses as an IUnknown pointer, not as a VARIANT;
        /// a null return arrives as a null pointer. Callers that need a specific interface must
        /// query the returned pointer for it.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// The managed argument is handed over as an IUnknown pointer. The [In] attribute means
        /// only the reference travels into the call; the variable the caller holds is never
        /// replaced by this call.
        /// </summary>
        void SetManagedWrapper([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]object argValue);
        /// <summary>
        /// The flag is a one-byte bool, so the native side must read exactly one byte here and not
        /// a four-byte BOOL.
        /// </summary>
        void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argDestroyNativeWrapper);
        /// <summary>
        /// Returns a pointer typed as IContainedObjectImplementation; native code receives that
        /// interface's pointer, and a null result comes back as null on the managed side.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// Another pointer-sized value; like the wrapper handles it is 8 bytes in a 64-bit process.
        /// The getter and the setter on the next slot must stay adjacent in this order, because any
        /// swap changes both slot numbers.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In]nint argValue);
        /// <summary>
        /// Takes only the copy mode and returns a new interface pointer typed as
        /// IContainedObjectImplementation. A second, differently typed replicate slot,
        /// Replicate_IPrimitiveImplementation, appears further down; the two are separate vtable
        /// entries and native code reaches each only by its own position.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target is an [In] interface pointer, so the callee cannot swap which object the
        /// caller refers to; because both sides share the same object, any change the callee makes
        /// to that object's state is visible to the caller after the call.
        /// </summary>
        void CopyTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each corner coordinate is passed by reference, so the native side receives four pointers
        /// to 32-bit integers. Whatever the callee leaves in each slot is what the caller reads
        /// afterwards; a slot it does not write keeps the value the caller put there before the
        /// call.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns the rectangle as one value instead of through four ref slots. It carries no
        /// MarshalAs attribute, so the default marshaling of RT_PCB.TCoordRectWrapper decides its
        /// binary shape, and that shape must match what native code expects.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// Two overloads of InitAfterCreation follow, this parameterless one first. C# overload
        /// resolution has no meaning across the COM boundary: native code picks one only by slot
        /// position, so these two lines must keep their order relative to each other.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid crosses by value as a 16-byte structure, both when returned here and when
        /// passed to SetGuid; [In] on the setter matches the default direction for a by-value
        /// argument.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([System.Runtime.InteropServices.In]System.Guid argGuid);
        /// <summary>
        /// The three masks are 16, 8 and 16 bits wide, matching the getters GetBitField1,
        /// GetState_BitField2 and GetState_BitField3 further down. A C# caller who has a wider
        /// value must cast it, and the cast keeps only the low bits: (byte)0x1FF becomes 0xFF, and
        /// (ushort)0x10001 becomes 0x0001.
        /// </summary>
        void SetBitField1(ushort argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(ushort argMask);
        /// <summary>
        /// Every bool in this interface is marshaled as a single byte. Native code writes 0 for
        /// false, and any nonzero byte reads as true, so both 1 and 255 arrive as true. Without I1
        /// the default is a four-byte Win32 BOOL, and a native one-byte return would leave three
        /// undefined bytes to be read along with it.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// Both getters come before both setters here, rather than each getter next to its setter.
        /// Slot numbers follow this exact sequence, so regrouping these four lines for readability
        /// would break native callers.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_DanglingEnd2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// Read-only in this interface: no setter for WasInBoard is declared, so native code can
        /// query the value through this slot but cannot write it.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// The map crosses as an interface pointer typed IMechanicalLayerKindMap in both
        /// directions; the setter's [In] means the caller's reference stays unchanged and only the
        /// pointer value reaches the callee.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// The widths here mirror the three SetBitField setters above: ushort, byte, ushort.
        /// Reading 8 bits where 16 were written, or the reverse, would show up as a type mismatch
        /// in C# code.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// Signed 32-bit int, so it can hold negative values as well as positive ones; its setter,
        /// SetState_IndexForSave, comes several slots later rather than right after it.
        /// </summary>
        int GetState_IndexForSave();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// A 32-bit unsigned value with no setter declared in this interface, so native code can
        /// only read it through this slot.
        /// </summary>
        uint GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are 16-bit unsigned, holding 0 to 65535. A C# caller who narrows a
        /// larger int with (ushort) keeps only the low 16 bits, so 65536 becomes 0 and 70000
        /// becomes 4464.
        /// </summary>
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave([System.Runtime.InteropServices.In]int argValue);
        void SetState_vIndex([System.Runtime.InteropServices.In]ushort argValue);
        void SetState_vTag([System.Runtime.InteropServices.In]ushort argValue);
        void SetState_InDRCCheck([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// The Direct mask-expansion members carry [In] on their by-value arguments, while the
        /// plain counterparts further down do not. For a by-value argument [In] is already the
        /// default direction, so both groups marshal identically; only their slot positions differ.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In]RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In]int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In]RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In]int argValue);
        /// <summary>
        /// Returns an IPCBDM_Primitive interface pointer with no matching setter here; the only
        /// other entry points that take such an object are InitAfterCreation and Init, further
        /// down.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Three getters and then three setters per mask kind, paste before solder. The by-value
        /// int and enum arguments carry no [In], which for by-value data is the default anyway.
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
        /// vDimension) come first, and then seven setters in the same sequence. Slot order follows
        /// these lines exactly, so the two blocks must stay aligned with what the native side
        /// declares.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_Direct([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_vNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// Get_DynamicDraw and Set_DynamicDraw use a one-byte bool both ways; the setter's [In]
        /// only restates the default direction.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// The returned string travels as a BSTR, which the marshaler turns into a managed string
        /// and then frees; a null BSTR becomes null. On the setter, a fresh BSTR is allocated for
        /// the call and freed afterwards, so native code must copy the text if it needs it after
        /// returning.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In]string argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// A 64-bit double both ways; no conversion or rounding happens in the marshaler, so the
        /// exact bits the callee returns reach the caller.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([System.Runtime.InteropServices.In]double argValue);
        /// <summary>
        /// Read-only: no setter for IsEmbeddedComponentCavity is declared in this interface.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// Returns an IPrimitiveImplementation pointer. The pair of this getter and its setter
        /// matches the get/set pattern used for other primitive references here, such as OwnerBoard
        /// and BackConnectedPrim.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        RT_PCB.TObjectId GetInstance_ObjectID();
        /// <summary>
        /// QueuedForRedraw's setter omits [In], unlike most setters in this file; for a by-value
        /// one-byte bool this changes nothing in how the argument is passed.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// Both directions pass RT_PCB.TV7_LayerWrapper by value with no MarshalAs, so its default
        /// marshaled form must match the native declaration.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// A 32-bit unsigned value returned as is; the marshaler applies no interpretation to its
        /// bits.
        /// </summary>
        uint GetDRCErrorColor();
        /// <summary>
        /// Returns RT_PCB.TDRCState by value with default marshaling; there is no setter for it in
        /// this interface.
        /// </summary>
        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// Each paste mask flag and each percentage has its own getter and setter pair. The flags
        /// are one-byte bools, and the percentages are 64-bit doubles that the marshaler passes
        /// unchanged, so any limits on their values are up to the callee.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([System.Runtime.InteropServices.In]double argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In]double argValue);
        /// <summary>
        /// The OperState members that follow expose their values through get/set pairs, each getter
        /// directly before its setter, which keeps the slot order easy to check against the native
        /// side.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argValue);
        /// <summary>
        /// An 8-bit value, so it ranges 0 to 255; it is a separate slot from the indexed
        /// InSelectionMemory getter and setter near the top, and nothing in this interface links
        /// the two.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Pointer-sized on both get and set; 8 bytes in a 64-bit process. The marshaler does no
        /// lifetime handling for whatever this value points to.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(nint argValue);
        /// <summary>
        /// The colour is a 32-bit unsigned value and the opacity a 4-byte float; SetState_Preview
        /// further down takes a colour and an opacity of the same two types among its eight
        /// arguments.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        /// <summary>
        /// Five group slots follow in pairs: vPolygon, vComponent, vCoordinate, vDimension and
        /// vLibComponent, each typed IGroupImplementation. vNet is declared much later, after the
        /// VNext/VPrev/VTail block, not alongside these.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// Pointer-sized value, so the same 4-byte versus 8-byte rule as the wrapper handles
        /// applies here.
        /// </summary>
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(nint argValue);
        /// <summary>
        /// A separate slot from GetSubPolyIndex1 and GetSubPolyIndex2 further down; the three are
        /// distinct vtable entries.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The timestamps are 32-bit unsigned, holding 0 to 4294967295. In unchecked C# arithmetic,
        /// adding 1 to 4294967295 gives 0, so any code comparing these values must take that
        /// wraparound into account.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);
        /// <summary>
        /// The container crosses as an IContainerImplementation pointer; the getter hands out a
        /// reference to the container itself, and the marshaler never copies its contents.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared-union object and its owner are exchanged as separate interface pointers
        /// through two get/set pairs; NewSharedUnion and NeedsToProcessSharedUnion appear much
        /// later in the slot list.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.IPCB_SharedUnion argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// Three getters (VNext, VPrev, VTail), then the 3DData getter, then the three setters. The
        /// 3DData slot sits between the link getters and their setters, so it must stay exactly
        /// there.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// vNet is declared here, apart from the other group slots; moving it next to them would
        /// change both its own slot and every slot after it.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// RT_PCB.TKeepoutRestrictionsSet crosses by value with default marshaling; the setter's
        /// [In] only restates the default direction.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In]RT_PCB.TKeepoutRestrictionsSet argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The index is a 32-bit int and the result a one-byte bool; this setter returns nothing,
        /// so the caller gets no indication whether the index was accepted.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argExpressionResult);
        /// <summary>
        /// Returns a bool and also writes a separate bool through the out parameter; out means the
        /// marshaler passes a pointer to one byte that the callee is expected to fill, and both
        /// values reach the caller independently.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]out bool argExpressionResult);
        /// <summary>
        /// Takes no arguments and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Export and import take the same IParameterList interface pointer; [In] means only the
        /// reference is passed, while entries the callee adds to or reads from the list go through
        /// that shared object.
        /// </summary>
        void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same IPCBDM_Primitive argument as the second InitAfterCreation overload
        /// but sits at its own slot, so native code distinguishes them only by position.
        /// </summary>
        void Init([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify slots pass one-byte bools for their push, pop and finish choices, while
        /// EndModify and CheckEndModify take a pointer-sized event-data value. Each Check variant
        /// is a separate slot from the plain variant with the same parameters.
        /// </summary>
        void BeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPushState);
        void EndModify([System.Runtime.InteropServices.In]nint argEventData);
        void CancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPopState);
        /// <summary>
        /// Two one-byte bools are passed in declaration order: the finish choice first and the pop
        /// choice second. Swapping the arguments still compiles in C#, because both are bool, so
        /// the argument order has to be checked by hand.
        /// </summary>
        void EndCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPopState);
        void CheckBeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPushState);
        void CheckCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPopState);
        void CheckEndOrCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argIsFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argDoPopState);
        void CheckEndModify([System.Runtime.InteropServices.In]nint argEventData);
        /// <summary>
        /// Returns IPrimitiveImplementation rather than the IContainedObjectImplementation that
        /// Replicate returns; the two are separate slots with different return interface types.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// The location is available both as one TCoordPointWrapper value and as separate 32-bit x
        /// and y getters and setters. The lowercase "s" in Getstate_x and Setstate_x does not
        /// matter to COM, which calls through slots and not by name.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([System.Runtime.InteropServices.In]RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// Returns a 32-bit signed count; the declaration itself does not prevent a negative value.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// Four more bounding-rectangle queries with the same four-ref-int shape as
        /// GetState_BoundingRectangle; each is its own slot, and the native side must keep them in
        /// this exact sequence.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Returns a bool and also fills the four ref coordinates for the given layer. Slots the
        /// callee leaves unwritten keep the caller's starting values, so a caller who reads them
        /// regardless of the return value should initialize them first.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take an object that crosses as an IUnknown
        /// pointer and return an RT_PCB.TChangeScope by value; the PreProcess and PostProcess slots
        /// take nothing and return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsHidden();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// Returns a one-byte bool even though the name reads like a setter; native code must read
        /// one byte from this slot's return.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        /// <summary>
        /// IsRedundent keeps that spelling; COM does not check names, only slot positions.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// The registration slots come in pairs; the spatial ones take the board as an [In]
        /// IPrimitiveImplementation pointer, while the primary ones take no arguments.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by reference to an interface pointer, so native
        /// code receives a pointer to a pointer. The callee can replace which object the caller's
        /// variable refers to, including setting it to null, and the caller must read the variable
        /// again after the call.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Same by-reference interface pointer as FillCoordinateCollection, plus a rectangle passed
        /// by value as [In]; the rectangle is never written back to the caller.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In]RT_PCB.TCoordRectWrapper argRect);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In]RT_PCB.TCoordRectWrapper argRect);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// Takes a location by value and writes the result coordinates through ref ints; the bool
        /// return and the ref slots are separate outputs, so a caller should not assume the slots
        /// were written without checking the return.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// Writes one 32-bit index through a ref parameter; AnchorIndexToCoord on the next slot
        /// takes an index of the same type by value, so values from this slot can be passed
        /// straight to it.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
        /// <summary>
        /// Six slots with no arguments and no return value; their effects are visible only through
        /// the object's later state.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// Both slots take an [In] IParameterList pointer and return a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool SetState_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrepareForParametricPlacement([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Coordinates are 32-bit ints by value and angles are 64-bit doubles. Mirror and swap take
        /// an int axis followed by an RT_PCB.TMirrorOperation by value, in that order.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        /// <summary>
        /// Takes the point as two ints by value and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        /// <summary>
        /// Each of these string getters returns a BSTR that the marshaler converts and then frees,
        /// so native code must allocate the returned string as a BSTR for that free to be valid.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Identifier();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_DetailString();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// The layer is passed by value with [In]; the result is a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In]RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The parameter-list slots run: plain import and export, then versions 4, 6 and 7, then
        /// RequiredParamterSpace, then version 3 import and export. Version 3 export returns a
        /// one-byte bool while the others return nothing, so native code must not treat these slots
        /// as interchangeable.
        /// </summary>
        void Import_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Returns a signed 32-bit int and keeps the RequiredParamterSpace spelling; its position
        /// between version 7 export and version 3 import is part of the contract.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Export_ToParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes a one-byte bool named argAplyExtendData and returns an IPrimitiveImplementation
        /// pointer; RevertPadTransformation on the next slot takes nothing.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argAplyExtendData);
        void RevertPadTransformation();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsRoom();
        /// <summary>
        /// Returns RT_PCB.TObjectId by value, the same type as GetInstance_ObjectID but through a
        /// different slot.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns a 32-bit int for the given layer, and HasMaskExpansion returns a
        /// one-byte bool for the same argument type; each is its own slot.
        /// </summary>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container goes in as an [In] interface pointer, so the callee works on the caller's
        /// container object directly; the two trailing flags are one-byte bools passed in
        /// declaration order.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetTouchingTracksArcs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argIsLastState, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argTreatViasAsTracks);
        /// <summary>
        /// Here the container comes first and the layer second, with the layer passed by value.
        /// </summary>
        void GetTouchedPadVia([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Takes the board as an [In] IPrimitiveImplementation pointer; it is a separate slot from
        /// SetInstance_OwnerBoard near the top.
        /// </summary>
        void SetState_Board([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters take nothing and return by value: most return 32-bit ints,
        /// Topology returns RT_PCB.TNetTopology, PasteMaskEnabled a one-byte bool, and
        /// PowerPlaneConnectStyle RT_PCB.TPlaneConnectStyle.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// One slot takes a double percentage and returns an int expansion, the next takes an int
        /// expansion and returns a double percentage. Any rounding between the two is done by the
        /// callee, not by the marshaler.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField both take one one-byte bool and sit on
        /// separate, consecutive slots.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        /// <summary>
        /// From here on most flags come as getter/setter pairs, getter first; IsGroup, IsSmartUnion
        /// and IsElectricalPrim below are getters with no setter declared.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        /// <summary>
        /// IsGroup is read-only in this interface; IsKeepout, declared next, does have a setter.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsGroup();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        /// <summary>
        /// IsSmartUnion is read-only; AllowGlobalEdit, next, has a setter.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSmartUnion();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InNet();
        void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argB);
        /// <summary>
        /// IsElectricalPrim has no setter. IsSaveable takes an RT_PCB.TAdvPCBFileFormatVersion by
        /// value and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsElectricalPrim();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// Returns a 32-bit unsigned value; the four logical getters that follow each return an
        /// interface pointer, three typed IGroupImplementation and the last typed
        /// IPrimitiveImplementation.
        /// </summary>
        uint GetHighLightColor();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes as two separate 32-bit int getters, with no setters declared
        /// here.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        /// <summary>
        /// HandleNeeded returns a one-byte bool; CreateHandle, DestroyHandle, ResetUniqueIds and
        /// ResetGuids take no arguments.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// Eight arguments in this order: a one-byte bool, a 32-bit unsigned colour, a 4-byte float
        /// opacity, two 32-bit ints, and three 4-byte floats. Because several neighbours share a
        /// type, a native declaration that swaps two ints or two floats still lines up byte for
        /// byte but passes the values to the wrong parameters.
        /// </summary>
        void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        /// <summary>
        /// The net list container is an [In] interface pointer, so the callee uses the caller's
        /// container object directly.
        /// </summary>
        void GatherConnectedNets([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// Takes another IPrimitiveImplementation pointer and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsEqualTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// Returns an IPCB_LayerSet interface pointer; DefaultLayerForPlacement, next, returns a
        /// layer wrapper by value.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// Argument order differs among the three replace-layer slots: the first two take the map
        /// first and the board last, while TryReplaceLayerByLayer takes the board first and the map
        /// second. The first two also return a one-byte bool, while the third returns nothing.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKind([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Returns an IPCBDM_GeometricPrimitive pointer, a different interface type from the
        /// IPCBDM_Primitive returned by GetProperty_DMPrimitive.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        /// <summary>
        /// Takes a keepout restriction set by value and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPad);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        /// <summary>
        /// SetKeepoutIfPrimOnKeepOutLayer takes nothing and returns nothing. HelpObjectIDStrings,
        /// next, returns a BSTR freed by the marshaler after conversion.
        /// </summary>
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes no arguments; NeedsToProcessSharedUnion returns a one-byte bool;
        /// ExpandPrimitive takes an [In] IProcPrimitive pointer.
        /// </summary>
        void NewSharedUnion();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        void ExpandPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are two separate, argument-free slots and must stay in
        /// this order.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is read and written as an IPrimitiveImplementation pointer, and GetRuleKind
        /// returns RT_PCB.TRuleKind by value.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetRule();
        void SetRule([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        /// <summary>
        /// The name travels as a BSTR both ways: the returned one is freed after conversion, and
        /// the one passed in lives only for the call.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In]string argValue);
        void DoCrossProbe();
        /// <summary>
        /// The violation-specific slots begin here. IsCustomDrawViolation returns a one-byte bool,
        /// and Highlight_IAbstractViolationImplementation takes a highlight manager pointer plus a
        /// one-byte masking flag.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        void Highlight_IAbstractViolationImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by reference with [In], so native code receives a pointer to it
        /// rather than a copy on the stack, and the declared direction is caller to callee only.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([System.Runtime.InteropServices.In]ref RT_PCB.TRuleSet argRuleKindSet);
        /// <summary>
        /// Takes a single RT_PCB.TRuleKind by value and returns a one-byte bool.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// Takes an IPrimitiveImplementation pointer and returns one of the same type.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// Three slots with one [In] primitive pointer each and no result; callers learn about any
        /// effect only by querying the violation afterwards.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Fills the caller's IParameterList through the shared object; only the reference crosses
        /// as [In].
        /// </summary>
        void FillHighlightParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule followed by two primitive pointers, each passed as [In].
        /// </summary>
        void InitAfterCreation_IViolationImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 come first, then their setters, then GetCustomRect,
        /// GetInvolvedPrims and SetCustomRect. GetCustomRect and SetCustomRect are separated by
        /// GetInvolvedPrims, so that slot must stay between them.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim);
        RT_PCB.TCoordRectWrapper GetCustomRect();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        void SetCustomRect([System.Runtime.InteropServices.In]RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// Two one-byte bool getters, then a 32-bit unsigned colour, then the waived-info get/set
        /// pair exchanged as IPCB_WaivedViolationInfo pointers.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetIsWaived();
        uint GetViolationColor();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The setter comes before the getter here. Both use BSTR: the incoming text lives only for
        /// the call, and the returned one is freed after conversion.
        /// </summary>
        void SetState_Description([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In]string argValue);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_Description();
        /// <summary>
        /// Two 32-bit index getters, then the two setters, separate from GetOperState_SubPolyIndex
        /// earlier in the interface.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);
        /// <summary>
        /// Init_IViolationImplementation and UpdateDisplayForAssociatedPrimitives take nothing; the
        /// WithParams variant takes two [In] primitive pointers in order.
        /// </summary>
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        void UpdateDisplayForAssociatedPrimitivesWithParams([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// Returns a one-byte bool; GetState_SpecificDetailsString, next, returns a BSTR freed
        /// after conversion.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsViolationUnary();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// Both description slots take one primitive pointer and return a BSTR; they are separate
        /// slots with identical signatures, so native code that swaps them still matches the types
        /// but gets the other result.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// A separate pair of slots from GetPrimitive1 and GetPrimitive2 above, with the same
        /// return type.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        /// <summary>
        /// Returns a one-byte bool. IsTheSameViolation, next, takes a
        /// GenericViolation_intf.IViolationImplementation pointer, not the IPrimitiveImplementation
        /// used by most other slots.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsValid();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsTheSameViolation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// Two replace slots, one add slot and one bool test, each taking a single [In] primitive
        /// pointer.
        /// </summary>
        void ReplacePrimitive1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// The bounding rectangle is exchanged as one value by get and set, separate from the
        /// four-ref-int bounding queries earlier.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([System.Runtime.InteropServices.In]RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// CircleRadius and Location: two getters first, then two setters. GetProperty_Location is
        /// a different slot from GetState_Location earlier.
        /// </summary>
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([System.Runtime.InteropServices.In]int argValue);
        void SetProperty_Location([System.Runtime.InteropServices.In]RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Two overloads share this name. The second inserts a 32-bit int gap right after argPrim2,
        /// so everything after it sits one position later; native code distinguishes the two only
        /// by slot, and this shorter one comes first.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argIsHoleClearanceViolation);
        void InitAfterCreation_IClearanceViolationImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]bool argIsHoleClearanceViolation);
        /// <summary>
        /// Each arrow comes as an RT_PCB.TCoordLine by value, and each line as an IPointArray
        /// interface pointer, first and second in alternation.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        RT_PCB.TCoordLine GetProperty_2NdArrowLine();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        /// <summary>
        /// IsSameNet and IsShort are one-byte bool getters; ItemName1 and ItemName2 return BSTRs
        /// freed after conversion.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsShort();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ItemName1();
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ItemName2();
        /// <summary>
        /// The item types and the rule value come by value; the text angle is a 64-bit double and
        /// the text location a point wrapper.
        /// </summary>
        RT_PCB.TMatrixItemType GetProperty_ItemType1();
        RT_PCB.TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        /// <summary>
        /// ValueIsIntit keeps that spelling; its setter sits much later, after the two
        /// violation-point getters.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        /// <summary>
        /// Returns a BSTR that the marshaler converts to a string and then frees.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// The setters run from IsHoleClearanceViolation through ViolationPt2 before the matching
        /// getters; IsHoleClearanceViolation's getter comes only after all of them.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_IsSameNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        void SetProperty_ItemName1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In]string argValue);
        void SetProperty_ItemName2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)][System.Runtime.InteropServices.In]string argValue);
        void SetProperty_ItemType1([System.Runtime.InteropServices.In]RT_PCB.TMatrixItemType argValue);
        void SetProperty_ItemType2([System.Runtime.InteropServices.In]RT_PCB.TMatrixItemType argValue);
        void SetProperty_RuleValue([System.Runtime.InteropServices.In]int argValue);
        void SetProperty_ViolationPt1([System.Runtime.InteropServices.In]RT_PCB.TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([System.Runtime.InteropServices.In]RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// IsHoleClearanceViolation is read back here, after its setter, then the two violation
        /// points by value.
        /// </summary>
        [return:System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
        RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
        void SetProperty_ValueIsIntit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)][System.Runtime.InteropServices.In]bool argValue);
        /// <summary>
        /// Gap and TextHeight are 32-bit ints, while ActualClearance is a 64-bit double, so native
        /// code must read 8 bytes of floating point from this slot, not 4 bytes of integer.
        /// </summary>
        int GetProperty_Gap();
        int GetProperty_TextHeight();
        double GetState_ActualClearance();
        /// <summary>
        /// The last slot in the vtable: rule, two primitives and a layer, in that order. Because it
        /// is last, new members appended after it leave every existing slot number unchanged.
        /// </summary>
        void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)][System.Runtime.InteropServices.In]Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TV7_LayerWrapper argLayer);
    }
    
    #pragma warning restore 1591
}
