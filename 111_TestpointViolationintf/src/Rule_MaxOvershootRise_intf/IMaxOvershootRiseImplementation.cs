/*
 * Declares a COM-visible, IUnknown-based interface whose list of methods is a binary vtable
 * contract between native and managed code for one rule object. It covers wrapper handles, saved
 * state, primitive flags and geometry, parameter import and export, scope tests, checking, and a
 * single double-valued maximum. Native callers bind by slot position, so each method's place in
 * this list, after the three IUnknown slots, is its identity. .NET COM interop does not carry
 * base-interface members into a derived vtable, so every slot a native caller reaches must be
 * declared here directly, in order.
 */
using System.Runtime.InteropServices;
using System;
using AbstractCollection_intf;
using AbstractContainer_intf;
using Primitive_intf;
using Datalib0_intf;
using ContainedObject_intf;
using SchematicSystem_intf;
using SchematicImpl_intf;
using PCBSchBridge_intf;
using Rule_Abstract_intf;

namespace Rule_MaxOvershootRise_intf
{
    /// <summary>
    /// The Guid attribute fixes the interface identifier that QueryInterface is asked for. If it
    /// changes, a native caller asking for the existing identifier no longer receives this
    /// interface. ComVisible(true) exposes the type to COM even where the assembly default hides
    /// types. InterfaceIsIUnknown gives it an early-bound vtable only, with no IDispatch, so late
    /// binding by method name cannot reach any member here.
    /// </summary>
    [ComVisible(true)]
    [Guid("f8651b13-8c92-5f63-825d-de07b33fa529")]
    [InterfaceTypeAttribute(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IMaxOvershootRiseImplementation : IRuleImplementation
    {
        // PROCEDURES
        // PROCEDURES FOR CLASS BaseImplementation
		IntPtr GetOrCreateNativeWrapper();
		
		/// <summary>
		/// An IntPtr travels as a plain pointer-sized integer. The marshaller neither
		/// reference-counts nor frees what it addresses, so whoever supplies the address keeps
		/// ownership and must keep it valid for as long as it is stored. GetOrCreateNativeWrapper
		/// hands back the same kind of raw address.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);
		
		/// <summary>
		/// None of these methods is PreserveSig, so natively each slot returns an HRESULT and the
		/// managed return value is a trailing out-retval parameter. A failing HRESULT from a native
		/// implementation surfaces in managed callers as an exception rather than as a return
		/// value. An object marked UnmanagedType.Interface crosses as a bare IUnknown pointer
		/// wrapped by the runtime.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		
		/// <summary>
		/// [In] limits marshalling to the direction of the call. By COM convention a callee that
		/// keeps this interface pointer after returning must take its own reference, because the
		/// caller's reference is the only one guaranteed during the call.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
		
		/// <summary>
		/// MarshalAs(UnmanagedType.I1) makes the flag a single byte, written as 1 for true and 0
		/// for false. Without it, COM interop would use a two-byte VARIANT_BOOL where true is -1. A
		/// native side reading a different width would see the wrong value or stray bytes, and this
		/// applies to every I1 bool in the interface.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		// PROCEDURES FOR CLASS ContainedObjectImplementation
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		
		/// <summary>
		/// The quad tree node is exchanged as a raw address with the setter below. Neither slot
		/// declares who allocates or frees the node it points to.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();
		
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        
        /// <summary>
        /// TCopyMode is passed by value with no MarshalAs, so it crosses in its natural layout.
        /// Replicate returns a contained object, while CopyTo below receives an existing target
        /// argP. Both take the same copy mode type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        
        void PushSelfOnly();
        
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState share no parameters except the copy
        /// mode of PushState. Any pairing between pushes and pops is therefore not enforced by
        /// these signatures, only by the implementations behind the slots.
        /// </summary>
        void PushState(RT_PCB.TCopyMode argCopyMode);
        
        void PopState();
        
        void ClearLastState();
        
        /// <summary>
        /// The four ref ints are passed as pointers and read and written in place. The callee sees
        /// the caller's initial values, and any it does not assign come back unchanged, so
        /// initialise them before the call. Each coordinate is limited to Int32, from
        /// -2,147,483,648 to 2,147,483,647.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        /// <summary>
        /// Returns the rectangle as one value of the wrapper type instead of through four ref ints.
        /// That type crosses in its own layout, so its native and managed definitions must match
        /// field for field.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        
        /// <summary>
        /// InitAfterCreation is declared twice. COM has no overloading, so each declaration simply
        /// takes its own slot in declaration order, and type library export gives the second a
        /// decorated name such as InitAfterCreation_2. Swapping the two declarations swaps which
        /// native slot each managed signature binds to.
        /// </summary>
        void InitAfterCreation();
        
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		// PROCEDURES FOR CLASS PrimitiveImplementation
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		/// <summary>
		/// System.Guid is a 16-byte blittable struct, so it crosses by value in the standard GUID
		/// layout in both directions without conversion.
		/// </summary>
		System.Guid GetGuid();
		
		void SetGuid([In] System.Guid argGuid);
		
		/// <summary>
		/// The three bit-field setters take masks of 16, 8 and 16 bits, matching the widths their
		/// getters return further down. A mask wider than its field needs an explicit cast that
		/// drops the high bits. For example, (byte)0x1FF passed to SetBitField2 becomes 0xFF.
		/// </summary>
		void SetBitField1(ushort argMask);
		
		void SetBitField2(byte argMask);
		
		void SetBitField3(ushort argMask);

		/// <summary>
		/// The selection memory index is a plain Int32 with no range declared in this signature.
		/// The getter and setter take the same index type, so a value written at one index is
		/// addressed by that same integer when read back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
		
		void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
		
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
		/// The layer kind map crosses as an interface pointer wrapped by the runtime. The setter
		/// takes the same interface type, so an object obtained from the getter can be passed
		/// straight back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        
        /// <summary>
        /// These getters return 16, 8 and 16 bits respectively, the same widths SetBitField1,
        /// SetBitField2 and SetBitField3 accept.
        /// </summary>
        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        Int32 GetState_IndexForSave();
        
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		
		/// <summary>
		/// The local unique ID is an unsigned 32-bit value, ranging from 0 to 4,294,967,295. It has
		/// no setter in this interface.
		/// </summary>
		UInt32 GetState_LocalUniqueID();
		
		/// <summary>
		/// vIndex and vTag are ushort, from 0 to 65535, both here and in their setters. A larger
		/// value must be cast down before the call, and (ushort)65536 arrives as 0.
		/// </summary>
		ushort GetState_vIndex();
		
		ushort GetState_vTag();
		
		void SetState_IndexForSave([In] Int32 argValue);
		
		void SetState_vIndex([In] ushort argValue);
		
		void SetState_vTag([In] ushort argValue);
		
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		/// <summary>
		/// Each paste and solder mask setting has a Direct getter and setter here and an
		/// undecorated pair further down with the same types. Only slot position tells the two sets
		/// apart to a native caller, so reordering either group would silently route calls to the
		/// other.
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
		/// These undecorated mask accessors repeat the types of the Direct ones above: Int32
		/// expansions and TMaskExpansionMode modes. The expansion getters and setters are split
		/// into two separate runs, getters first.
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
		/// Seven Enabled getters and seven setters are declared in the same order: plain, Direct,
		/// vNet, vPolygon, vComponent, vCoordinate and vDimension. Every flag crosses as a single
		/// byte.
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
		/// Strings in this interface are BSTRs, which are length-prefixed UTF-16. For a returned
		/// string, the callee allocates the BSTR and the marshaller frees it after converting it to
		/// a managed string. A null managed string crosses as a null BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		
		/// <summary>
		/// For an incoming BSTR, the marshaller allocates the string for the call and frees it
		/// afterwards. A native callee that keeps the value must copy it.
		/// </summary>
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		
        [return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The propagation delay crosses as an 8-byte double. No unit or range is declared for it.
		/// </summary>
		Double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] Double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		/// <summary>
		/// TObjectId is returned by value in its natural layout, with no setter in this interface.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		
		/// <summary>
		/// The error colour is a 32-bit unsigned value returned as is. Its bit layout is not
		/// described by this signature.
		/// </summary>
		UInt32 GetDRCErrorColor();
		
		RT_PCB.TDRCState GetDRCState();
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		/// <summary>
		/// The paste mask percentages are 8-byte doubles with no declared range. Their enabling and
		/// use-percent flags are one-byte bools declared beside them.
		/// </summary>
		Double GetState_PasteMaskPercent();
		
		void SetState_PasteMaskPercent([In] Double argValue);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		Double GetState_PasteMaskManualPercent();
		
		void SetState_PasteMaskManualPercent([In] Double argValue);
		
		/// <summary>
		/// IsModifying and the selection memory flags have setters taking the plain bool (as I1)
		/// and byte types that their getters return.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
		
		byte GetOperState_SelectionMemoryFlags();
		
		void SetOperState_SelectionMemoryFlags(byte argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		/// <summary>
		/// The connective node is another raw address. The marshaller does not track it, so its
		/// lifetime is managed outside this call.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();
		
		void SetOperState_ConnectiveNode(IntPtr argValue);
		
		UInt32 GetOperState_PreviewColor();
		
		void SetOperState_PreviewColor(UInt32 argValue);
		
		/// <summary>
		/// PreviewOpacity is a 4-byte float, unlike the 8-byte doubles used for percentages.
		/// SetState_Preview later takes the same float width for its opacity argument.
		/// </summary>
		float GetOperState_PreviewOpacity();
		
		void SetOperState_PreviewOpacity(float argValue);
		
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
		
		/// <summary>
		/// The FPGA pin is exchanged as a raw pointer, like the other IntPtr members, with no
		/// ownership transferred by marshalling.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();
		
		void SetOperState_FFPGAPin(IntPtr argValue);
		
		Int32 GetOperState_SubPolyIndex();
		
		void SetOperState_SubPolyIndex(Int32 argValue);
		
		/// <summary>
		/// The timestamps are unsigned 32-bit values, so anything above 4,294,967,295 cannot be
		/// represented in them.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();
		
		void SetOperState_DeletionTimestamp(UInt32 argValue);
		
		UInt32 GetOperState_TouchTimestamp();
		
		void SetOperState_TouchTimestamp(UInt32 argValue);
		
		/// <summary>
		/// Violations are exchanged as a container interface. The setter takes the same interface
		/// type the getter returns.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		
		/// <summary>
		/// GetProperty_3DData sits between the VNext, VPrev and VTail getters and their setters.
		/// That position is its slot, so it must stay there even though it has no setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		
		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		
		Int32 GetOperState_UnionIndex();
		
		void SetOperState_UnionIndex(Int32 argValue);
		
		UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value in both directions. InKeepoutRestriction
        /// further down takes the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Two bools come back here: the one-byte return and a one-byte out value that is copied to
        /// the caller after the call. The signature alone does not fix what argExpressionResult
        /// holds when the return is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Clear takes no index and reports its outcome only through the one-byte return value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        // PROCEDURES FOR CLASS PCBPadImplementation
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		
		/// <summary>
		/// The custom pad shape import and export both take the same parameter list interface, so
		/// one list object can be passed to each in turn.
		/// </summary>
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	
		// PROCEDURES FOR CLASS PCBPrimitiveImplementation
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		
		/// <summary>
		/// Each of BeginModify, EndModify, CancelModify and EndCancelModify has a counterpart whose
		/// name starts with Check and whose parameters have the same types. EndModify and
		/// CheckEndModify take argEventData as a raw IntPtr, so neither what it points to nor who
		/// frees it is expressed here.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		
		void EndModify([In] IntPtr argEventData);
		
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
		
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		
		void CheckEndModify([In] IntPtr argEventData);
		
		/// <summary>
		/// C# cannot overload on return type alone, and Replicate above already takes a TCopyMode.
		/// This variant, which returns a primitive instead of a contained object, therefore needs a
		/// different name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		
		void SetState_Default();
		
		/// <summary>
		/// The location is available both as a point wrapper and as separate x and y ints. C# int
		/// is Int32, so Getstate_x and Getstate_y match the Int32 arguments of Setstate_x and
		/// Setstate_y.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();
        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);

        /// <summary>
        /// The hit point crosses as two Int32 values and the answer as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        
        Int32 ViolationCount();

        /// <summary>
        /// These bounding-rectangle variants share the four ref Int32 shape of
        /// GetState_BoundingRectangle. Each reads and writes the caller's variables in place,
        /// ordered low X, low Y, high X, high Y.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        /// <summary>
        /// The layer-specific rectangle adds a one-byte result ahead of the same four ref ints. The
        /// ints carry the caller's initial values in, whatever the result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// argGraphicalInterface is typed as object and marshalled as a bare interface pointer, so
        /// nothing in the signature restricts which interface it carries. The same holds for
        /// Import_FromUser_Execute below.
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
        
        /// <summary>
        /// SetState_XSizeYSize takes no arguments and reports only through its one-byte return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        
        void On_RegisterWithPrimaryWarehouse();
        
        void On_CancelPrimaryWarehouseRegistration();
        
        /// <summary>
        /// Spatial registration and its cancellation both take the board as an interface pointer,
        /// while the primary warehouse pair above take none.
        /// </summary>
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed by ref, so the callee may store a different
        /// interface pointer in the caller's variable. Any other reference the caller kept to the
        /// object passed in may not be the one that was filled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        
        /// <summary>
        /// Each of these returns a one-byte flag and writes results through ref Int32s. Because ref
        /// arguments are also read on entry, prefill them with recognisable values to tell
        /// untouched outputs apart when the flag is false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        
        void HighLight();
        
        void ConnectivelyInValidate();
        
        void HideNetConnects();
        
        void ShowNetConnects();
        
        void HideNetJumpers();
        
        void ShowNetJumpers();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The move and rotate calls take Int32 coordinates. SetState_RotateBy and
        /// SetState_RotateAroundXY take the angle as a double, whose unit is not stated here.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);
        
        void MoveByXY(Int32 argx, Int32 argy);
        
        void FastMoveByXY(Int32 argx, Int32 argy);
        
        void MoveToXY(Int32 argx, Int32 argy);
        
        void SetState_RotateBy(double argRotationAngle);
        
        /// <summary>
        /// The swap and mirror setters take the axis as an Int32 and the operation as a
        /// TMirrorOperation, both by value.
        /// </summary>
        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        
        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
        
        /// <summary>
        /// The identifier, descriptor, detail and handle strings are all BSTR returns. The
        /// marshaller frees each native string after converting it.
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
        /// The versioned imports and exports all take the same parameter list interface. Only
        /// Export_ToParameters_Version3 returns a value, a one-byte bool, so only that export can
        /// report an outcome. Version3 is declared after RequiredParamterSpace rather than beside
        /// the others, and that position is its slot.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        Int32 RequiredParamterSpace();
        
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// ApplyPadTransformation takes a one-byte flag and returns a primitive interface.
        /// RevertPadTransformation takes nothing and returns nothing.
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
        /// MaskExpansion returns an Int32 for one layer passed by value, while HasMaskExpansion
        /// returns a one-byte answer for the same kind of layer argument.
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
        /// The touching-primitive query fills a container passed in and reports through a one-byte
        /// return. It has two further one-byte flags, so argIsLastState and argTreatViasAsTracks
        /// must stay in this order for a native caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The calculated values are read-only here. Widths, gaps, entries and clearances come back
        /// as Int32, while topology and plane connect style come back as their own enum types.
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
        /// These two convert between a double percentage and an Int32 expansion for a given layer.
        /// Because the expansion is a whole number, a percentage converted to an expansion and back
        /// can lose any fractional part of the intermediate value.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

		// PROCEDURES FOR CLASS PCBObjectImplementation
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField both take a single one-byte flag but occupy
		/// separate slots. A native caller chooses between them by position alone.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
		
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		
		/// <summary>
		/// The getter for this flag is DRCError while its setter is SetRealTimeDRCError; both
		/// exchange a single one-byte bool.
		/// </summary>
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
		/// The tenting, paste, test point and assembly test point flags come in top and bottom
		/// getter and setter pairs. Each one crosses as a single byte.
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
		/// IsSaveable takes the required file format version by value as a TAdvPCBFileFormatVersion
		/// and answers with a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		
		UInt32 GetHighLightColor();
		
		/// <summary>
		/// The logical net, component and polygon are returned as group interfaces, while the
		/// logical differential pair is returned as a primitive interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		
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
		/// Eight arguments cross in this order: a one-byte flag, a UInt32 colour, a float opacity,
		/// two Int32 values and three floats. Binding is positional, so swapping two arguments of
		/// the same type, such as argZ with argHeight or argSX with argSZ, still compiles but
		/// delivers values to the wrong parameter.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);

		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		
		void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();
		
		void SwapTenting();
		
		/// <summary>
		/// IsEqualTo and SameAs, further down, both take a single primitive and return a one-byte
		/// bool. They are distinct slots, so a native caller picks between them only by position.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		
		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte results and take the
		/// board last. TryReplaceLayerByLayer returns nothing and takes the board first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		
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
		/// ExpandPrimitive receives an IProcPrimitive interface pointer for the duration of the
		/// call.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		
		/// <summary>
		/// HandleBeforeClear and HandleClear take no arguments. Any order between them is not
		/// expressed in the declaration.
		/// </summary>
		void HandleBeforeClear();
		
		void HandleClear();

        // GENERATED HELPER METHODS FOR CLASS PCBRuleImplementation
        [return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		
		/// <summary>
		/// Both scope expressions cross as BSTRs, so a null managed string arrives natively as a
		/// null BSTR rather than an empty one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();

		void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		
		void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
		
		void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
		
		/// <summary>
		/// TmpPriority and Priority both use ushort, from 0 to 65535, so a value above that must be
		/// narrowed by the caller before the setter is called.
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
		
		RT_PCB.TRuleLayerKind GetProperty_LayerKind();
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();
		
		/// <summary>
		/// PassedCount is a signed 32-bit int, declared with the C# int alias instead of Int32;
		/// both names denote the same type.
		/// </summary>
		int GetProperty_PassedCount();
		
		void SetProperty_Comment([In, MarshalAs(UnmanagedType.BStr)] string argValue);
		
		void SetProperty_DefinedByLogicalDocument([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		void SetProperty_IsAdvanced([In, MarshalAs(UnmanagedType.I1)] bool argValue);
		
		void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
		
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
		/// Initialize takes another rule through the base IRuleImplementation interface, so any
		/// object exposing that interface can be passed as the source.
		/// </summary>
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
		
		/// <summary>
		/// Both validity tests take a TScopeKind by value and answer with a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
		
		RT_PCB.TUnit GetDisplayUnit();
		
		ushort Priority();
		
		/// <summary>
		/// BeginChange passes the rule set by ref with no attribute, so it is marshalled both in
		/// and out. EndChange adds [In], limiting marshalling to the inbound direction for a
		/// non-blittable type. Changes the callee makes to EndChange's argument are therefore not
		/// guaranteed to reach the caller.
		/// </summary>
		void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		
		void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();

		/// <summary>
		/// Scope1Includes and Scope2Includes each test one primitive. SubscopeMatches and
		/// CheckBinaryScope take a pair, and CheckUnaryScope takes one, all answering with a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		
		Int32 GetState_CollisionExpansion();
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		/// <summary>
		/// The violation descriptor takes a violation interface from GenericViolation_intf, unlike
		/// the neighbouring descriptor methods, which take primitives.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

		/// <summary>
		/// GetGridEntryValue takes RT_PCB.IPCB_Primitive arguments, not the
		/// Datalib0_intf.IPrimitiveImplementation used by GetGridEntry1Value through
		/// GetGridEntry4Value. A caller holding only the other interface must obtain this one
		/// first.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(Int32 argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
		
		/// <summary>
		/// This variant adds argForceDialog as a one-byte flag after the same object-typed
		/// interface argument as Import_FromUser_Execute. The parameter lists differ, but the
		/// separate name gives it its own identity in the vtable.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		
		/// <summary>
		/// ActualCheck returns a container interface for a pair of primitives, while ResetCache
		/// below takes no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		void ResetCache();
		
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		
        /// <summary>
        /// Net scope and rule kind cross by value as their enum types, with each getter paired with
        /// a setter of the same type.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

		/// <summary>
		/// The highlight parameters are written into a parameter list supplied by the caller,
		/// alongside the two primitives.
		/// </summary>
		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The two scope evaluators have separate reset and update slots. Each update takes an
        /// Int32 post index with no range declared here.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(Int32 argPostIndex);
        void UpdateScope2Evaluator(Int32 argPostIndex);

        /// <summary>
        /// GetGridEntry0Value and GetGridEntry5Value through GetGridEntry7Value take no arguments,
        /// while entries 1 to 4 take the two primitives. All of them return BSTRs that the
        /// marshaller frees after conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

		// GENERATED HELPER METHODS FOR CLASS MaxOvershootRiseImplementation
		double GetState_Maximum();
		
		/// <summary>
		/// SetState_Maximum takes the same 8-byte double that GetState_Maximum returns, with no
		/// range or unit declared. As the last slot, it is the one place where a new member can be
		/// appended without moving any existing slot.
		/// </summary>
		void SetState_Maximum([In] double argValue);
	}
}
