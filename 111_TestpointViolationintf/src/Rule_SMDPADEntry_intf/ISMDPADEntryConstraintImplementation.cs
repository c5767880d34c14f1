/*
 * Declares, under a fixed interface ID, the COM contract through which native or managed code
 * drives one object that is both a board primitive and a design rule. Its members cover primitive
 * state (wrappers, bit fields, flags, mask expansion, layers, bounding rectangles, modify
 * bracketing, parameter import and export) and rule state (scope expressions and checks,
 * descriptor and grid strings, violation checks, and four Can_ flags). Nothing here holds data or
 * code. Values cross the boundary as primitives, BSTRs, COM interface pointers or raw IntPtr
 * handles, and the declaration imposes no call order.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_SMDPADEntry_intf
{
    /// <summary>
    /// Exposes the interface to COM as an IUnknown-derived vtable with no IDispatch, so only
    /// early-bound callers can use it. The runtime places this interface's own methods after the
    /// three IUnknown slots, in the order written below. The listed base interfaces add no slots,
    /// so any member a native caller reaches through this IID must be declared here. Reordering,
    /// inserting or removing a member, or changing the GUID, breaks compiled native callers.
    /// Without PreserveSig, each method returns an HRESULT natively, and the managed result travels
    /// as a trailing out-retval parameter.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("0cd938f8-bb3e-549c-a262-fe93f61cb489")]
    public interface ISMDPADEntryConstraintImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <returns>IntPtr</returns>
        IntPtr GetOrCreateNativeWrapper();

        /// <param name="argValue">IntPtr</param>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// Marshaling an Object result as UnmanagedType.Interface sends it as a plain IUnknown
        /// pointer. The native-wrapper pair above instead passes a raw IntPtr, which the runtime
        /// neither reference-counts nor checks. A null pointer from the callee arrives as null. A
        /// pointer to a managed object's COM wrapper unwraps to that managed object. Any other
        /// pointer is wrapped in a runtime callable wrapper that keeps a COM reference until it is
        /// collected or released.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Object</returns>
        Object GetOrCreateManagedWrapper();

        /// <param name="argValue">Object</param>
        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] Object argValue);

        /// <param name="argDestroyNativeWrapper">bool</param>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// An interface-typed result comes back through a wrapper that holds its own COM reference.
        /// A managed caller that keeps the returned LastState object therefore keeps the underlying
        /// object alive. A null interface pointer becomes null rather than an exception.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>ContainedObject_intf.IContainedObjectImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.ContainedObject_intf.IContainedObjectImplementation</returns>
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <returns>IntPtr</returns>
        IntPtr GetProperty_vQuadTreeNode();

        /// <param name="argValue">IntPtr</param>
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation further down are separate slots with
        /// the same copy-mode argument but different result types, so a caller picks the slot by
        /// the interface it wants back. The copy-mode enum crosses as its underlying integer. A
        /// value unknown to the managed enum still arrives, but as an unnamed number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <param name="argCopyMode">RT_PCB.TCopyMode Param_TCopyMode</param>
        /// <returns>ContainedObject_intf.IContainedObjectImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.ContainedObject_intf.IContainedObjectImplementation</returns>
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <param name="argP">ContainedObject_intf.IContainedObjectImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.ContainedObject_intf.IContainedObjectImplementation</param>
        /// <param name="argCopyMode">RT_PCB.TCopyMode Param_TCopyMode</param>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// Methods with no return value still return an HRESULT to native callers. An exception
        /// thrown by a managed implementation becomes a failure HRESULT taken from the exception. A
        /// failure HRESULT from a native implementation is raised to managed callers as an
        /// exception, so a failure in an argument-free method like this one surfaces only that way.
        /// </summary>
        void PushSelfOnly();
        /// <param name="argCopyMode">RT_PCB.TCopyMode Param_TCopyMode</param>
        void PushState(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushState takes a copy mode, while PopState and ClearLastState take nothing and return
        /// nothing. How a pushed state is restored or discarded is therefore decided by the
        /// implementation, not by anything passed in the call.
        /// </summary>
        void PopState();

        void ClearLastState();

        /// <param name="argLowX">ref int Param_int</param>
        /// <param name="argLowY">ref int Param_int</param>
        /// <param name="argHighX">ref int Param_int</param>
        /// <param name="argHighY">ref int Param_int</param>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <returns>RT_PCB.TCoordRectWrapper (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TCoordRectWrapper</returns>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads get separate slots, the parameterless one first. COM
        /// has no overloading, so a type library exported from this interface gives the second one
        /// a decorated name, typically InitAfterCreation_2. Native code built against such a
        /// library uses that name but still reaches the second slot.
        /// </summary>
        void InitAfterCreation();
        /// <param name="argDMPrimitive">PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</param>
        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The owning board is typed as a primitive implementation, the same interface used for pad
        /// owners and linked primitives elsewhere here. Nothing at compile time stops a caller from
        /// passing a non-board primitive to SetInstance_OwnerBoard.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <returns>System.Guid</returns>
        System.Guid GetGuid();

        /// <param name="argGuid">System.Guid</param>
        void SetGuid([In] System.Guid argGuid);

        /// <param name="argMask">ushort Param_ushort</param>
        void SetBitField1(ushort argMask);

        /// <param name="argMask">byte Param_byte</param>
        void SetBitField2(byte argMask);

        /// <param name="argMask">ushort Param_ushort</param>
        void SetBitField3(ushort argMask);

        /// <param name="argMemoryIndex">int Param_int</param>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        /// <param name="argMemoryIndex">int Param_int</param>
        /// <param name="argValue">bool</param>
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// MarshalAs(UnmanagedType.I1) carries a bool as one byte: 0 is false and any nonzero byte
        /// reads as true. COM interface methods otherwise default to the two-byte VARIANT_BOOL. For
        /// each member marked this way, the native declaration must use a one-byte boolean or the
        /// value is misread. Removing the attribute from one member changes only that member's
        /// marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetProperty_IsPreRoute();

        /// <param name="argValue">bool</param>
        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// Both DanglingEnd getters come before both setters, so the slot order is get 1, get 2,
        /// set 1, set 2 rather than interleaved. A hand-written native header must follow that
        /// exact order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        /// <summary>
        /// [In] on a by-value bool only restates the default direction and changes nothing in the
        /// call.
        /// </summary>
        void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// ForceHollowDashedDraw and ForceHollowHatchedDraw are independent flags, each with its
        /// own getter and setter. Nothing in these signatures stops both from being set at once.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        /// <summary>
        /// WasInBoard is read-only through this interface; unlike InBackground just below, it has
        /// no setter slot here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        /// <param name="argValue">bool</param>
        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// Passing a managed object to the setter gives the callee a COM callable wrapper around
        /// it, and the getter returns a wrapper or null. The layer kind map is therefore shared by
        /// reference across the boundary, not copied by the marshaler.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>RT_PCB.IMechanicalLayerKindMap (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IMechanicalLayerKindMap</returns>
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        /// <param name="argValue">RT_PCB.IMechanicalLayerKindMap (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IMechanicalLayerKindMap</param>
        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <returns>ushort</returns>
        ushort GetBitField1();

        /// <returns>byte</returns>
        byte GetState_BitField2();

        /// <returns>ushort</returns>
        ushort GetState_BitField3();

        /// <returns>int</returns>
        int GetState_IndexForSave();

        /// <summary>
        /// The IndexForSave, InDRCCheck, LocalUniqueID, vIndex and vTag getters are grouped here,
        /// and their setters follow as a separate group. That setter group has no LocalUniqueID
        /// entry, so the ID is read-only through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_InDRCCheck();

        /// <returns>uint</returns>
        uint GetState_LocalUniqueID();

        /// <returns>ushort</returns>
        ushort GetState_vIndex();

        /// <returns>ushort</returns>
        ushort GetState_vTag();

        /// <param name="argValue">int Param_int</param>
        void SetState_IndexForSave([In] int argValue);

        /// <param name="argValue">ushort Param_ushort</param>
        void SetState_vIndex([In] ushort argValue);

        /// <param name="argValue">ushort Param_ushort</param>
        void SetState_vTag([In] ushort argValue);

        /// <param name="argValue">bool Param_bool</param>
        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <returns>RT_PCB.TMaskExpansionMode (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TMaskExpansionMode</returns>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        /// <param name="argValue">RT_PCB.TMaskExpansionMode Param_TMaskExpansionMode</param>
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        /// <returns>int</returns>
        int GetState_PasteMaskManualExpansionDirect();

        /// <param name="argValue">int Param_int</param>
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        /// <returns>RT_PCB.TMaskExpansionMode (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TMaskExpansionMode</returns>
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        /// <param name="argValue">RT_PCB.TMaskExpansionMode Param_TMaskExpansionMode</param>
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        /// <returns>int</returns>
        int GetState_SolderMaskManualExpansionDirect();

        /// <param name="argValue">int Param_int</param>
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// The data-model primitive returned here has the same interface type that
        /// InitAfterCreation and Init accept. An object handed in at initialization can therefore
        /// be compared with this result by reference, but whether they are the same object depends
        /// on the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</returns>
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <returns>int</returns>
        int GetState_PasteMaskExpansion();

        /// <returns>int</returns>
        int GetState_PasteMaskManualExpansion();

        /// <returns>RT_PCB.TMaskExpansionMode (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TMaskExpansionMode</returns>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        /// <returns>int</returns>
        int GetState_SolderMaskExpansion();

        /// <returns>int</returns>
        int GetState_SolderMaskManualExpansion();

        /// <returns>RT_PCB.TMaskExpansionMode (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TMaskExpansionMode</returns>
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <param name="argValue">int Param_int</param>
        void SetState_PasteMaskExpansion(int argValue);

        /// <param name="argValue">int Param_int</param>
        void SetState_PasteMaskManualExpansion(int argValue);

        /// <param name="argValue">RT_PCB.TMaskExpansionMode Param_TMaskExpansionMode</param>
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <param name="argValue">int Param_int</param>
        void SetState_SolderMaskExpansion(int argValue);

        /// <param name="argValue">int Param_int</param>
        void SetState_SolderMaskManualExpansion(int argValue);

        /// <param name="argValue">RT_PCB.TMaskExpansionMode Param_TMaskExpansionMode</param>
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters come first: the plain one, Direct, and the vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension variants. Seven setters follow in the same order.
        /// Adding a variant means adding two slots at two different positions in the vtable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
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
        /// <param name="argValue">bool</param>
        void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
        void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// DynamicDraw and DrawAsPreview use Get_ and Set_ rather than the GetProperty_ or
        /// GetState_ prefixes. The prefix has no effect on marshaling, and native callers see only
        /// the slot position.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool Get_DynamicDraw();
        /// <param name="argValue">bool</param>
        void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// UniqueID travels as a BSTR. For the getter, the callee allocates the string, and the
        /// marshaler copies it into a managed string and frees the BSTR; a null BSTR becomes null.
        /// For the setter, the caller keeps ownership, so a native implementation must copy the
        /// text to keep it after the call returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetProperty_UniqueID();
        /// <param name="argValue">string</param>
        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool Get_DrawAsPreview();
        /// <param name="argValue">bool</param>
        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <returns>double</returns>
        double GetState_PropagationDelay();
        /// <param name="argValue">double</param>
        void SetState_PropagationDelay([In] double argValue);
        /// <summary>
        /// GetState_IsEmbeddedComponentCavity is read-only through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is exchanged as a primitive implementation pointer. Passing null to the
        /// setter sends a null interface pointer, which the marshaler allows.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <returns>RT_PCB.TObjectId (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TObjectId</returns>
        RT_PCB.TObjectId GetInstance_ObjectID();

        /// <summary>
        /// SetQueuedForRedraw omits [In] on its bool, which makes no difference to a by-value
        /// argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetQueuedForRedraw();

        /// <param name="argValue">bool</param>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <returns>RT_PCB.TV7_LayerWrapper (record) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TV7_LayerWrapper</returns>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        /// <param name="argValue">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        /// <summary>
        /// GetIsModified, GetDRCErrorColor and GetDRCState are query-only here. The error colour is
        /// a 32-bit unsigned value passed through unchanged, and the DRC state enum crosses as its
        /// underlying integer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetIsModified();

        /// <returns>uint</returns>
        uint GetDRCErrorColor();

        /// <returns>RT_PCB.TDRCState Param_Result</returns>
        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// Paste mask enablement exists in a plain and a Manual form, each with a getter and a
        /// setter. It also appears as GetState_Calculated_PasteMaskEnabled further down, which has
        /// no setter. The three are distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_PasteMaskEnabled();

        /// <param name="argValue">bool</param>
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        /// <param name="argValue">bool</param>
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Percentages cross unchanged as 64-bit doubles. The UsePercent flag and the percent value
        /// are set by separate calls, so the signatures let a caller set one without the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_PasteMaskUsePercent();

        /// <param name="argValue">bool</param>
        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <returns>double</returns>
        double GetState_PasteMaskPercent();

        /// <param name="argValue">double</param>
        void SetState_PasteMaskPercent([In] double argValue);

        /// <summary>
        /// The Manual percent group repeats the four members of the plain percent group above, in
        /// the same getter-then-setter order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_PasteMaskManualUsePercent();

        /// <param name="argValue">bool</param>
        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <returns>double</returns>
        double GetState_PasteMaskManualPercent();

        /// <param name="argValue">double</param>
        void SetState_PasteMaskManualPercent([In] double argValue);

        /// <summary>
        /// IsModifying is read and written like any other flag here. The modify bracket methods
        /// (BeginModify, EndModify, CancelModify and their Check forms) neither take nor return it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetOperState_IsModifying();

        /// <param name="argValue">bool</param>
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <returns>byte</returns>
        byte GetOperState_SelectionMemoryFlags();

        /// <param name="argValue">byte</param>
        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// The back and forward connected primitives are separate interface references, each with
        /// its own setter. Either may be null, and nothing in these signatures keeps the two
        /// consistent with each other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <returns>IntPtr</returns>
        IntPtr GetOperState_ConnectiveNode();

        /// <param name="argValue">IntPtr</param>
        void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <returns>uint</returns>
        uint GetOperState_PreviewColor();

        /// <param name="argValue">uint</param>
        void SetOperState_PreviewColor(uint argValue);

        /// <returns>float</returns>
        float GetOperState_PreviewOpacity();

        /// <param name="argValue">float</param>
        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Five group references follow: vPolygon, vComponent, vCoordinate, vDimension and
        /// vLibComponent, each a getter then a setter of IGroupImplementation. vNet is declared
        /// separately further down, after the VNext and VTail members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// vLibComponent has no matching Enabled_ variant or In-flag in this interface, unlike the
        /// polygon, component, coordinate and dimension groups.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        /// <returns>IntPtr</returns>
        IntPtr GetOperState_FFPGAPin();

        /// <param name="argValue">IntPtr</param>
        void SetOperState_FFPGAPin(IntPtr argValue);

        /// <returns>int</returns>
        int GetOperState_SubPolyIndex();

        /// <param name="argValue">int</param>
        void SetOperState_SubPolyIndex(int argValue);

        /// <returns>uint</returns>
        uint GetOperState_DeletionTimestamp();

        /// <param name="argValue">uint</param>
        void SetOperState_DeletionTimestamp(uint argValue);

        /// <returns>uint</returns>
        uint GetOperState_TouchTimestamp();

        /// <param name="argValue">uint</param>
        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container is exchanged as an interface pointer. The caller receives a
        /// reference to whatever container the implementation returns, not a marshaled copy.
        /// ViolationCount further down returns a plain int instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</returns>
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        /// <param name="argValue">AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</param>
        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared union and its owner are exchanged as separate interface references. Apart
        /// from these two pairs, NewSharedUnion and NeedsToProcessSharedUnion are the only members
        /// whose names contain SharedUnion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>RT_PCB.IPCB_SharedUnion (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IPCB_SharedUnion</returns>
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        /// <param name="argValue">RT_PCB.IPCB_SharedUnion (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IPCB_SharedUnion</param>
        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail are returned as primitive interface pointers. Each may be null,
        /// which the marshaler passes through as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// GetProperty_3DData sits between the VNext, VPrev and VTail getters and their setters.
        /// The slot order is three getters, this method, then three setters, and a native header
        /// must keep it that way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>AdditionalPrimitive3DInformation_intf.I3DDataImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AdditionalPrimitive3DInformation_intf.I3DDataImplementation</returns>
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        /// <param name="argValue">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// vNet is the sixth group reference and, like the others, is a getter followed by a
        /// setter. It is declared apart from the rest, so its slot number is not next to theirs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        /// <param name="argValue">Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</param>
        void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);

        /// <returns>int</returns>
        int GetOperState_UnionIndex();

        /// <param name="argValue">int</param>
        void SetOperState_UnionIndex(int argValue);

        /// <returns>uint</returns>
        uint GetOperState_CreationTimestamp();

        /// <param name="argValue">uint</param>
        void SetOperState_CreationTimestamp(uint argValue);

        /// <returns>RT_PCB.TKeepoutRestrictionsSet (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TKeepoutRestrictionsSet</returns>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        /// <param name="argValue">RT_PCB.TKeepoutRestrictionsSet (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TKeepoutRestrictionsSet</param>
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        /// <summary>
        /// Get_KeepoutEnabled is read-only here. The keepout restriction set above is a struct
        /// passed by value in both directions, and IsKeepout with SetIsKeepout further down form a
        /// separate flag pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <param name="argExpressionIndex">int</param>
        /// <param name="argExpressionResult">bool</param>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <param name="argExpressionIndex">int</param>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argExpressionResult">bool</param>
        /// <returns>bool</returns>
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// ExpressionResults_Get above reports through two booleans, the method result and an out
        /// parameter, both one byte wide. With the default HRESULT transformation, its native
        /// signature is the index, the out flag, then the retval pointer, in that order.
        /// ExpressionResults_Clear also returns a bool. The setter and getter index by a plain int
        /// with no range declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool ExpressionResults_Clear();

        /// <summary>
        /// SwapLayerPairsForCustomMaskLayers and SetState_SwapLayerPairs further down are separate,
        /// argument-free slots.
        /// </summary>
        void SwapLayerPairsForCustomMaskLayers();
        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argDMPrimitive">PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive</param>
        void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <param name="argDoPushState">bool</param>
        void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        /// <param name="argEventData">IntPtr</param>
        void EndModify([In] IntPtr argEventData);

        /// <param name="argDoPopState">bool</param>
        void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <param name="argDoFinishModify">bool</param>
        /// <param name="argDoPopState">bool</param>
        void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        /// <param name="argDoPushState">bool</param>
        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        /// <param name="argDoPopState">bool</param>
        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
        /// <param name="argIsFinishModify">bool</param>
        /// <param name="argDoPopState">bool</param>
        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        /// <param name="argEventData">IntPtr</param>
        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// Returns the replica typed as a primitive implementation instead of the contained-object
        /// interface that Replicate returns; the two occupy different slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <param name="argCopyMode">RT_PCB.TCopyMode Param_TCopyMode</param>
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        /// <returns>RT_PCB.TViewableObjectID (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TViewableObjectID</returns>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        /// <summary>
        /// SetState_Default takes nothing. The location after it is exposed both as a point struct
        /// and as separate x and y ints (Getstate_x, Setstate_x and so on, spelled with a lowercase
        /// s). A caller can therefore change one axis without sending the other.
        /// </summary>
        void SetState_Default();
        /// <returns>RT_PCB.TCoordPointWrapper (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TCoordPointWrapper</returns>
        RT_PCB.TCoordPointWrapper GetState_Location();

        /// <returns>int</returns>
        int Getstate_x();

        /// <returns>int</returns>
        int Getstate_y();

        /// <param name="argLocation">RT_PCB.TCoordPointWrapper (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TCoordPointWrapper</param>
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        /// <param name="argx">int Param_int</param>
        void Setstate_x(int argx);

        /// <param name="argy">int Param_int</param>
        void Setstate_y(int argy);

        /// <summary>
        /// GetState_StrictHitTest takes the hit point as two ints by value and answers with a
        /// one-byte bool. GetState_DragTest further down has the same shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argHitX">int Param_int</param>
        /// <param name="argHitY">int Param_int</param>
        /// <returns>bool</returns>
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        /// <returns>int</returns>
        int ViolationCount();

        /// <param name="argLowX">ref int Param_int</param>
        /// <param name="argLowY">ref int Param_int</param>
        /// <param name="argHighX">ref int Param_int</param>
        /// <param name="argHighY">ref int Param_int</param>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// These bounding-rectangle methods pass four ints by reference, each an in/out pointer
        /// natively, in the order low X, low Y, high X, high Y. The caller's values reach the
        /// callee, and whatever the callee stores is copied back. C# requires the caller to
        /// initialise each variable first. If the callee writes nothing, the caller's own values
        /// come back unchanged.
        /// </summary>
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// The WithSolderMask variant keeps the same four-int shape as its siblings. Swapping two
        /// of these same-typed arguments compiles silently, so only the parameter order guards
        /// against it.
        /// </summary>
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// This per-layer variant also returns a one-byte bool beside the four in/out ints, so the
        /// caller gets a bool result as well as the rectangle. The layer wrapper goes in by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argL">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        /// <param name="argLowX">ref int Param_int</param>
        /// <param name="argLowY">ref int Param_int</param>
        /// <param name="argHighX">ref int Param_int</param>
        /// <param name="argHighY">ref int Param_int</param>
        /// <returns>bool</returns>
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// Object ID and descriptor strings are returned as BSTRs that the marshaler frees after
        /// copying, so each call yields an independent managed string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_ObjectIDString();

        /// <param name="argGraphicalInterface">Object</param>
        /// <returns>RT_PCB.TChangeScope (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TChangeScope</returns>
        RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] Object argGraphicalInterface);

        /// <summary>
        /// Import_FromUser is split into three slots. PreProcess comes first. Execute takes the
        /// graphical interface as an IUnknown pointer and returns a change scope. PostProcess comes
        /// last. The single-call Import_FromUser above has the same argument and result as Execute,
        /// and a rule-level Execute with an extra force-dialog flag appears near the end.
        /// </summary>
        void Import_FromUser_PreProcess();
        /// <param name="argGraphicalInterface">Object</param>
        /// <returns>RT_PCB.TChangeScope Param_Result</returns>
        RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] Object argGraphicalInterface);

        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsFreePrimitive();

        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize returns a bool despite its setter name, while SetState_LayersUsed
        /// right after it returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();

        /// <summary>
        /// IsRedundent is spelled this way in the interface. Native callers bind by slot, so
        /// renaming it changes nothing for them, but it breaks managed code that uses the name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsRedundent();

        /// <summary>
        /// Primary warehouse registration and its cancellation take no board, while the spatial
        /// pair below each take the board as a primitive implementation pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// FillCoordinateCollection passes the coordinates object by reference as an interface
        /// pointer, in and out. The callee receives the caller's object or null and may store a
        /// different one, which replaces the caller's variable on return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Coordinates_intf.ICoordinatesImplementation</param>
        /// <returns>bool (True/False)</returns>
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The InRect variants add the rectangle as a struct passed by value with [In]. The
        /// coordinates argument keeps the same by-reference interface shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Coordinates_intf.ICoordinatesImplementation</param>
        /// <param name="argRect">RT_PCB.TCoordRectWrapper (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TCoordRectWrapper</param>
        /// <returns>bool</returns>
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Coordinates_intf.ICoordinatesImplementation</param>
        /// <returns>bool</returns>
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Coordinates_intf.ICoordinatesImplementation</param>
        /// <param name="argRect">RT_PCB.TCoordRectWrapper (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TCoordRectWrapper</param>
        /// <returns>bool</returns>
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool (True/False)</returns>
        /// <param name="argCoordinates">Coordinates_intf.ICoordinatesImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Coordinates_intf.ICoordinatesImplementation</param>
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// ClosestHotSpot takes the query point by value, writes the hotspot through two
        /// by-reference ints and returns a one-byte bool. ClosestAnchor_Coord has the same shape,
        /// and ClosestAnchor_Index writes a single anchor index instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argLocX">int Param_int</param>
        /// <param name="argLocY">int Param_int</param>
        /// <param name="argHotSpotX">ref int Param_int</param>
        /// <param name="argHotSpotY">ref int Param_int</param>
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argLocX">int Param_int</param>
        /// <param name="argLocY">int Param_int</param>
        /// <param name="argAnchorX">ref int Param_int</param>
        /// <param name="argAnchorY">ref int Param_int</param>
        /// <returns>bool</returns>
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argLocX">int Param_int</param>
        /// <param name="argLocY">int Param_int</param>
        /// <param name="argAnchorIndex">ref int Param_int</param>
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        /// <summary>
        /// AnchorIndexToCoord maps an index back to coordinates through the same by-reference
        /// pattern, so an index from ClosestAnchor_Index can be passed straight in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        /// <param name="argAnchorIndex">int Param_int</param>
        /// <param name="argAnchorX">ref int Param_int</param>
        /// <param name="argAnchorY">ref int Param_int</param>
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// HighLight, ConnectivelyInValidate and the Hide/Show pairs for net connects and net
        /// jumpers take no arguments and return nothing. Each has its own slot, in the order
        /// written.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take a parameter list as
        /// an interface pointer and return a one-byte bool. The versioned Import and Export methods
        /// further down take the same list type, and all of them except
        /// Export_ToParameters_Version3 return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        /// <returns>bool (True/False)</returns>
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argx">int Param_int</param>
        /// <param name="argy">int Param_int</param>
        void FreeRotate(int argx, int argy);

        /// <param name="argx">int Param_int</param>
        /// <param name="argy">int Param_int</param>
        void MoveByXY(int argx, int argy);

        /// <param name="argx">int Param_int</param>
        /// <param name="argy">int Param_int</param>
        void FastMoveByXY(int argx, int argy);

        /// <param name="argx">int Param_int</param>
        /// <param name="argy">int Param_int</param>
        void MoveToXY(int argx, int argy);

        /// <param name="argRotationAngle">double</param>
        void SetState_RotateBy(double argRotationAngle);

        /// <param name="argAxis">int Param_int</param>
        /// <param name="argMirrorOperation">RT_PCB.TMirrorOperation Param_TMirrorOperation</param>
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        /// <param name="argAxis">int Param_int</param>
        /// <param name="argMirrorOperation">RT_PCB.TMirrorOperation Param_TMirrorOperation</param>
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        /// <param name="argx">int Param_int</param>
        /// <param name="argy">int Param_int</param>
        /// <param name="argRotationAngle">double</param>
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argPntX">int Param_int</param>
        /// <param name="argPntY">int Param_int</param>
        /// <returns>bool</returns>
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// The identifier, descriptor, detail, handle and short descriptor strings are each
        /// separate BSTR getters, with no setters in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_Handle();
        /// <summary>
        /// The layer wrapper is passed by value with [In], and the bool reply is one byte.
        /// MaskExpansion and HasMaskExpansion further down take the same layer type without [In],
        /// which makes no difference for a by-value argument.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argLayer">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        /// <returns>bool</returns>
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_ShortDescriptorString();

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        /// <returns>int</returns>
        int RequiredParamterSpace();

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Export_ToParameters_Version3 is the only versioned export here that returns a bool. The
        /// Version4, 6 and 7 exports and the unversioned one return nothing, so version 3 callers
        /// get an extra result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        /// <returns>bool (True/False)</returns>
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <param name="argAplyExtendData">bool</param>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        /// <summary>
        /// ApplyPadTransformation returns a primitive implementation and takes a one-byte flag
        /// named argAplyExtendData. RevertPadTransformation takes and returns nothing, so the
        /// signatures do not tie a revert to any particular applied result.
        /// </summary>
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsRoom();

        /// <returns>RT_PCB.TObjectId (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TObjectId</returns>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_LockedUseOwner();

        /// <returns>int Param_Result</returns>
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        /// <summary>
        /// MaskExpansion returns an int for a given mask layer, and HasMaskExpansion returns a bool
        /// for the same argument. HasPasteMaskExpansion and HasSolderMaskExpansion below ask the
        /// same kind of question without a layer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool Param_Result</returns>
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool HasSolderMaskExpansion();

        /// <param name="argTouchingPrims">AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</param>
        /// <param name="argIsLastState">bool</param>
        /// <param name="argTreatViasAsTracks">bool</param>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool Param_Result</returns>
        bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);

        /// <param name="argNonNetPrimsToCheck">AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</param>
        /// <param name="argLayer">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <returns>int</returns>
        int GetState_Calculated_RoutingMinWidth();

        /// <returns>RT_PCB.TNetTopology (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TNetTopology</returns>
        RT_PCB.TNetTopology GetState_Calculated_Topology();

        /// <returns>int</returns>
        int GetState_Calculated_RoutingViaWidth();

        /// <returns>int</returns>
        int GetState_Calculated_ReliefConductorWidth();

        /// <returns>int</returns>
        int GetState_Calculated_ReliefEntries();

        /// <returns>int</returns>
        int GetState_Calculated_ReliefAirGap();

        /// <returns>int</returns>
        int GetState_Calculated_PasteMaskExpansion();

        /// <summary>
        /// The Calculated getters around this one have no matching setters. They cover routing
        /// widths, topology, relief values, mask expansions, plane clearance and connect style.
        /// This paste mask enablement getter is the only bool among them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_Calculated_PasteMaskEnabled();

        /// <returns>int</returns>
        int GetState_Calculated_SolderMaskExpansion();

        /// <returns>int</returns>
        int GetState_Calculated_PowerPlaneClearance();

        /// <returns>int</returns>
        int GetState_Calculated_PowerPlaneReliefExpansion();

        /// <returns>RT_PCB.TPlaneConnectStyle (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TPlaneConnectStyle</returns>
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <param name="argLayer">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        /// <param name="argMaskPercentage">double</param>
        /// <returns>int</returns>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

        /// <param name="argLayer">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        /// <param name="argMaskExpansion">int</param>
        /// <returns>double</returns>
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

        /// <summary>
        /// Selection has one getter and two setters, SetProperty_Selected and SetSelectedBitField,
        /// both taking a one-byte bool. They are separate slots, and the interface does not say how
        /// the two setters differ.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetProperty_Selected();
        /// <param name="argB">bool</param>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <param name="argB">bool</param>
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool PrimUsed();
        /// <param name="argB">bool</param>
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The DRC error flag is read through DRCError but written through SetRealTimeDRCError. The
        /// names do not match, but the pair shares the one-byte bool shape.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool DRCError();

        /// <param name="argB">bool</param>
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// MiscFlag1, MiscFlag2 and MiscFlag3 are three independent flag pairs, each getter
        /// immediately followed by its setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool MiscFlag1();
        /// <param name="argB">bool</param>
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool Param_Result</returns>
        bool MiscFlag2();

        /// <param name="argB">bool</param>
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool MiscFlag3();

        /// <param name="argB">bool</param>
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool EnableDraw();

        /// <param name="argB">bool</param>
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool Moveable();

        /// <param name="argB">bool</param>
        void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// GetUserRouted is the only getter in this run of bare flag names that carries a Get
        /// prefix; it pairs with SetUserRouted.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        /// <param name="argB">bool</param>
        void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool TearDrop();

        /// <param name="argB">bool</param>
        void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Tenting is exposed as an overall IsTenting flag plus separate Top and Bottom flags, each
        /// with its own setter. An argument-free SwapTenting appears further down. Nothing in the
        /// signatures keeps the overall flag in step with the sides.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsTenting();

        /// <param name="argB">bool Param_bool</param>
        void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsTenting_Top();

        /// <param name="argB">bool</param>
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsTenting_Bottom();

        /// <param name="argB">bool Param_bool</param>
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// Per-side paste enablement is a separate pair of flags from the PasteMask enable getters
        /// and setters above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsPasteEnabled_Top();

        /// <param name="argB">bool</param>
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsPasteEnabled_Bottom();

        /// <param name="argB">bool Param_bool</param>
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The fabrication test point flags (IsTestPoint_Top and _Bottom) and the assembly test
        /// point flags (IsAssyTestPoint_Top and _Bottom) are four independent pairs.
        /// SwapFabricationTestPoint and SwapAssemblyTestPoint further down are the argument-free
        /// swap methods named after them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsTestPoint_Top();

        /// <param name="argB">bool</param>
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsTestPoint_Bottom();

        /// <param name="argB">bool</param>
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsAssyTestPoint_Top();

        /// <param name="argB">bool</param>
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsAssyTestPoint_Bottom();

        /// <param name="argB">bool</param>
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsGroup is read-only here, while IsKeepout right after it has a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsKeepout();

        /// <param name="argB">bool</param>
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsSmartUnion is read-only through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool AllowGlobalEdit();
        /// <param name="argB">bool</param>
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool PolygonOutline();
        /// <param name="argB">bool</param>
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool TempLocked();
        /// <param name="argB">bool</param>
        void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// The In-flags (InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension,
        /// InPolygonUnshelving) each pair a getter with a setter. They carry only a bool, while the
        /// group references themselves come through the GetOperState_v members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InBoard();
        /// <param name="argB">bool</param>
        void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InPolygon();
        /// <param name="argB">bool</param>
        void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InComponent();
        /// <param name="argB">bool</param>
        void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InNet();
        /// <param name="argB">bool</param>
        void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InCoordinate();
        /// <param name="argB">bool</param>
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InDimension();
        /// <param name="argB">bool</param>
        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool InPolygonUnshelving();
        /// <param name="argB">bool</param>
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// IsElectricalPrim is read-only. IsSaveable takes the file format version as an enum
        /// crossing as its underlying integer and answers with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsElectricalPrim();
        /// <param name="argRequiredVersion">RT_PCB.TAdvPCBFileFormatVersion (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TAdvPCBFileFormatVersion</param>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        /// <returns>uint</returns>
        uint GetHighLightColor();
        /// <summary>
        /// GetLogicalNet, GetLogicalComponent and GetLogicalPolygon return group interfaces, while
        /// GetLogicalDifferentialPair returns a primitive implementation, so the four results are
        /// not interchangeable. Any of them may come back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IGroupImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IGroupImplementation</returns>
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</returns>
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <returns>int</returns>
        int GetBoardOriginX();

        /// <returns>int</returns>
        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded returns a bool, while CreateHandle and DestroyHandle take and return
        /// nothing, so checking and acting are separate calls. GetState_Handle above reads the
        /// handle as a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        /// <summary>
        /// ResetUniqueIds and ResetGuids take no arguments. Otherwise GUIDs cross through GetGuid
        /// and SetGuid as 16-byte System.Guid values, and the unique ID through its BSTR pair.
        /// </summary>
        void ResetUniqueIds();
        void ResetGuids();
        /// <param name="argEnable">bool</param>
        /// <param name="argColor">uint</param>
        /// <param name="argOpacity">float</param>
        /// <param name="argZ">int</param>
        /// <param name="argHeight">int</param>
        /// <param name="argSX">float</param>
        /// <param name="argSY">float</param>
        /// <param name="argSZ">float</param>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <param name="argNetList">AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</param>
        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// The three swap methods take no side or axis argument, unlike SetState_SwapToOtherSide
        /// and SetState_Mirror, which take an axis int and a mirror-operation enum.
        /// </summary>
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs further down both compare against a primitive implementation
        /// pointer and return a one-byte bool; they are distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <returns>bool</returns>
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// GetForbiddenLayers returns a layer set interface, while DefaultLayerForPlacement returns
        /// the layer wrapper by value. The TryReplaceLayer methods take their maps as interface
        /// pointers. The two by-kind forms return a bool, and TryReplaceLayerByLayer returns
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>RT_PCB.IPCB_LayerSet (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IPCB_LayerSet</returns>
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        /// <returns>RT_PCB.TV7_LayerWrapper (record) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TV7_LayerWrapper</returns>
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <param name="argLayerMap">RT_PCB.IMechanicalLayerKindMap (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IMechanicalLayerKindMap</param>
        /// <param name="argKind">RT_PCB.TMechanicalLayerKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TMechanicalLayerKind</param>
        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool (True/False)</returns>
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <param name="argLayerMap">RT_PCB.IMechanicalLayerKindMap (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.IMechanicalLayerKindMap</param>
        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <param name="argBoard">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argLayerMap">RT_PCB.ILayersMap (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.ILayersMap</param>
        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);

        /// <param name="argLayer">RT_PCB.TV7_LayerWrapper Param_TV7_LayerWrapper</param>
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// DMGeometricPrimitive returns a geometric data-model interface, a different type from the
        /// IPCBDM_Primitive that GetProperty_DMPrimitive returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive</returns>
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <param name="argKeepoutRestrictionsSet">RT_PCB.TKeepoutRestrictionsSet (structure) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TKeepoutRestrictionsSet</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        /// <param name="argPad">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string HelpObjectIDStrings();
        /// <summary>
        /// IsData3DDefined answers with a bool, while GetProperty_3DData above returns the 3D data
        /// interface itself, which may be null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool (True/False)</returns>
        bool IsData3DDefined();

        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <param name="argProc">Datalib0_intf.IProcPrimitive (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IProcPrimitive</param>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);

        /// <summary>
        /// HandleBeforeClear and HandleClear are two argument-free slots in that order, so a caller
        /// needing both makes two calls.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();

        /// <summary>
        /// The two scope expressions are BSTR properties. An empty string and a null string stay
        /// distinct across the boundary: a null managed string becomes a null BSTR, while an empty
        /// one becomes an allocated empty BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Param_Result</returns>
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Param_Result</returns>
        string GetProperty_Scope2Expression();

        /// <param name="argValue">string Param_Result</param>
        void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <param name="argValue">string Param_Result</param>
        void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The rule-system rule is exchanged as an interface pointer. The temporary priority is a
        /// ushort with its own getter and setter, separate from the argument-free Priority method
        /// further down, which also returns a ushort.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <returns>PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule</returns>
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        /// <param name="argValue">PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule (interface)Melnotro.Pcb.DataModel.Net.Interfaces.PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule</param>
        void SetProperty_RSRule([MarshalAs(UnmanagedType.Interface), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <returns>ushort Param_Result</returns>
        ushort GetProperty_TmpPriority();

        /// <param name="argValue">ushort Param_Result</param>
        void SetProperty_TmpPriority([In] ushort argValue);

        /// <summary>
        /// DRC enablement here is separate from GetProperty_RuleEnabled and from the primitive's
        /// GetProperty_Enabled family, and each has its own slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetProperty_DRCEnabled();

        /// <param name="argValue">bool</param>
        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// GetState_RestoringPushedState is read-only through this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_RestoringPushedState();

        /// <summary>
        /// Six getters come first: Comment, DefinedByLogicalDocument, IsAdvanced, LayerKind, Name
        /// and PassedCount. Their six setters follow in the same order, so each getter and its
        /// setter sit six slots apart.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Param_Result</returns>
        string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool Param_Result</returns>
        bool GetProperty_IsAdvanced();

        /// <returns>RT_PCB.TRuleLayerKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TRuleLayerKind</returns>
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetProperty_Name();

        /// <returns>int</returns>
        int GetProperty_PassedCount();
        /// <param name="argValue">string</param>
        void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <param name="argValue">bool</param>
        void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <param name="argValue">bool</param>
        void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <param name="argValue">RT_PCB.TRuleLayerKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TRuleLayerKind</param>
        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
        /// <param name="argValue">string</param>
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <param name="argValue">int</param>
        void SetProperty_PassedCount([In] int argValue);

        /// <summary>
        /// The rule data string is a single BSTR get and set pair, while GetState_DataSummaryString
        /// further down is a separate read-only string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetState_Data();

        /// <param name="argValue">string</param>
        void SetState_Data([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// CustomRuleSetId and CustomRuleSetName_ImportExport are independent BSTR pairs, each with
        /// its own getter and setter slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetProperty_CustomRuleSetId();

        /// <param name="argValue">string</param>
        void SetProperty_CustomRuleSetId([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetProperty_CustomRuleSetName_ImportExport();

        /// <param name="argValue">string</param>
        void SetProperty_CustomRuleSetName_ImportExport([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <param name="argSourceRule">Rule_Abstract_intf.IRuleImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Rule_Abstract_intf.IRuleImplementation</param>
        void Initialize([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        /// <summary>
        /// ScopeKindIsValid and ScopeKindFrameIsValid take the same scope-kind enum and return
        /// one-byte bools; they are separate checks with separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        /// <param name="argScopeKind">RT_PCB.TScopeKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TScopeKind</param>
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        /// <param name="argScopeKind">RT_PCB.TScopeKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TScopeKind</param>
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

        /// <returns>RT_PCB.TUnit Unit</returns>
        RT_PCB.TUnit GetDisplayUnit();

        /// <returns>ushort Priority</returns>
        ushort Priority();

        /// <param name="argSavedOnlineDRCSet">ref RT_PCB.TRuleSet Rule Set</param>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        /// <param name="argSavedOnlineDRCSet">ref RT_PCB.TRuleSet Rule Set</param>
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        /// <summary>
        /// BeginChange and EndChange above pass a TRuleSet by reference. BeginChange passes it both
        /// ways, while EndChange marks it [In], so for a type that needs conversion, changes made
        /// by the callee are not copied back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Name</returns>
        string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes each test one primitive implementation and return a
        /// one-byte bool; a null argument passes through as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argP">Datalib0_intf.IPrimitiveImplementation Primitive</param>
        /// <returns>bool</returns>
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argP">Datalib0_intf.IPrimitiveImplementation Primitive</param>
        /// <returns>bool</returns>
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// SubscopeMatches and CheckBinaryScope both take two primitives. The signature order,
        /// argP1 then argP2, is what reaches the callee, whatever order the doc comments list them
        /// in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation Primitive2</param>
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation Primitive1</param>
        bool SubscopeMatches([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation Primitive2</param>
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation Primitive1</param>
        /// <returns>bool</returns>
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// CheckUnaryScope is the one-primitive counterpart of CheckBinaryScope and likewise
        /// returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argP">Datalib0_intf.IPrimitiveImplementation Primitive</param>
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        /// <returns>int BestCollisionExpansion</returns>
        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Data Summary String</returns>
        string GetState_DataSummaryString();

        /// <summary>
        /// GetState_DescriptorStringEx and GetState_AttributesDescriptorString take two primitives
        /// and return BSTRs, while GetState_ScopeDescriptorString between them takes none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation Primitive2</param>
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation Primitive1</param>
        /// <returns>string Descriptor String</returns>
        string GetState_DescriptorStringEx([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string Name</returns>
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation Primitive2</param>
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation Primitive1</param>
        /// <returns>string Name</returns>
        string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// The violation descriptor takes a violation implementation interface, and it is the only
        /// member here that accepts that type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// GetGridEntryValue takes the entry index first. Its two primitives are typed as
        /// RT_PCB.IPCB_Primitive, a different interface from the Datalib0_intf primitive
        /// implementations taken elsewhere here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        /// <param name="argP2">RT_PCB.IPCB_Primitive Primitive2</param>
        /// <param name="argP1">RT_PCB.IPCB_Primitive Primitive1</param>
        /// <param name="argi">int i</param>
        /// <returns>string String</returns>
        string GetGridEntryValue(int argi, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP2);

        /// <param name="argGraphicalInterface">Object</param>
        /// <param name="argForceDialog">bool</param>
        /// <returns>RT_PCB.TChangeScope Param_Result</returns>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([MarshalAs(UnmanagedType.Interface), In] Object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.I1)]
        /// <param name="argP">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <returns>bool</returns>
        bool SameAs([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck returns a container interface for a pair of primitives. A null result and an
        /// empty container stay distinguishable across the boundary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <returns>AbstractContainer_intf.IContainerImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.AbstractContainer_intf.IContainerImplementation</returns>
        AbstractContainer_intf.IContainerImplementation ActualCheck([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <returns>string</returns>
        string GetSearchKeywords();
        /// <returns>RT_PCB.TNetScope (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TNetScope</returns>
        RT_PCB.TNetScope GetProperty_NetScope();

        /// <param name="argValue">RT_PCB.TNetScope (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TNetScope</param>
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        /// <returns>RT_PCB.TRuleKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TRuleKind</returns>
        RT_PCB.TRuleKind GetProperty_RuleKind();
        /// <param name="argValue">RT_PCB.TRuleKind (enum) Melnotro.Pcb.DataModel.Net.Interfaces.RT_PCB.TRuleKind</param>
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

        /// <param name="argParameters">RT_ParameterList.IParameterList (interface)Melnotro.Pcb.DataModel.Net.Interfaces.RT_ParameterList.IParameterList</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation Primitive2</param>
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation Primitive1</param>
        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <param name="argPrimitive">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Each of the two scope evaluators has an argument-free reset and an update taking an int
        /// post index. Both resets are declared first, then both updates.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        /// <param name="argPostIndex">int</param>
        void UpdateScope1Evaluator(int argPostIndex);

        /// <param name="argPostIndex">int</param>
        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// GetGridEntry0Value and GetGridEntry5Value through GetGridEntry7Value take no arguments,
        /// while entries 1 to 4 take two primitives. Only the middle entries can therefore depend
        /// on a specific pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        /// <param name="argP1">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        /// <param name="argP2">Datalib0_intf.IPrimitiveImplementation (interface)Melnotro.Pcb.DataModel.Net.Interfaces.Datalib0_intf.IPrimitiveImplementation</param>
        string GetGridEntry4Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// The four Can_ getters (AnyAngle, Corner, IgnoreFirstCorner, Side) come first, and their
        /// setters follow in the same order as the last slots of the vtable. Members appended after
        /// them leave every existing slot number unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_Can_AnyAngle();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_Can_Corner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Can_IgnoreFirstCorner();

        [return: MarshalAs(UnmanagedType.I1)]
        /// <returns>bool</returns>
        bool GetState_Can_Side();

        /// <param name="argValue">bool</param>
        void SetState_Can_AnyAngle([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <param name="argValue">bool</param>
        void SetState_Can_Corner([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <param name="argValue">bool</param>
        void SetState_Can_IgnoreFirstCorner([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <param name="argValue">bool</param>
        void SetState_Can_Side([In, MarshalAs(UnmanagedType.I1)] bool argValue);
    }
}
