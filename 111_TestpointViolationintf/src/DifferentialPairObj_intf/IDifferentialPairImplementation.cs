/*
 * Declares a single COM-visible interface through which native or managed callers reach an
 * implementing object. It covers paired Get and Set members for state, flags and links to other
 * primitives; bounding-rectangle, hit and anchor queries; state push, pop and modification calls;
 * versioned parameter-list import and export; and accessors for a positive and a negative net. The
 * interface holds no state of its own, so every read and write lands in the implementing class.
 * Native callers bind by vtable slot, which makes member order, signatures and marshaling
 * attributes one binary contract. No member sets PreserveSig, so each exported method returns an
 * HRESULT, its declared result travels as a trailing retval parameter, and an exception thrown by
 * a managed implementer reaches a native caller as a failing HRESULT.
 */
namespace DifferentialPairObj_intf
{

	/// <summary>
	/// ComVisible(true) exports the interface to COM whatever the assembly default is.
	/// InterfaceIsIUnknown gives it an early-bound vtable that derives from IUnknown only, with no
	/// IDispatch, so callers cannot invoke members by name at run time. The Guid fixes the
	/// interface ID used in QueryInterface, and changing it makes existing native callers fail to
	/// obtain the interface. In the exported layout, only the members declared in this body follow
	/// the three IUnknown slots, in declaration order. Inserting, removing or reordering any line
	/// shifts every later slot.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[System.Runtime.InteropServices.Guid("C24E7708-8CC5-50BE-8343-94059A337822")]
	public interface IDifferentialPairImplementation : Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The IntPtr crosses as a raw pointer-sized integer with no marshaling, type or lifetime
		/// information. Caller and implementer must agree on what it addresses and who releases it.
		/// SetNativeWrapper below takes the same kind of value.
		/// </summary>
		System.IntPtr GetOrCreateNativeWrapper();
		void SetNativeWrapper(System.IntPtr argValue);
		/// <summary>
		/// Returns a plain object marshaled as a COM interface pointer. A managed caller receives
		/// either the implementer's object or a runtime wrapper around a native one, and must cast
		/// it to use any members. SetManagedWrapper passes an object the same way.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		void SetManagedWrapper([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] object argValue);
		/// <summary>
		/// MarshalAs(I1) sends the bool as a single byte. Without it, the interop default is a
		/// four-byte Win32 BOOL. A native implementer or caller must therefore use a one-byte
		/// boolean here and on every other I1-marked bool in this interface, or the neighbouring
		/// arguments are read from the wrong offsets.
		/// </summary>
		void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// The result is typed as the base IContainedObjectImplementation. A caller that needs
		/// members of this interface must cast it, and the cast succeeds only if the returned
		/// object also implements IDifferentialPairImplementation. A null result marshals as a null
		/// interface pointer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The getter and setter pass vQuadTreeNode as an unmanaged IntPtr, so the marshaler
		/// neither checks nor tracks what it points to.
		/// </summary>
		System.IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] System.IntPtr argValue);
		/// <summary>
		/// TCopyMode crosses by value as its underlying integer. Replicate returns the base
		/// IContainedObjectImplementation type, while Replicate_IPrimitiveImplementation later in
		/// the interface takes the same argument but occupies its own slot and returns
		/// IPrimitiveImplementation.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The target argP is typed as the base contained-object interface. Any implementation of
		/// that interface type-checks here, not only objects of this kind.
		/// </summary>
		void CopyTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// PushSelfOnly, PushState, PopState and ClearLastState return nothing and have no out
		/// parameters. Their effects can only be observed through later calls.
		/// </summary>
		void PushSelfOnly();
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four coordinates are passed by reference, so C# requires the caller to assign them
		/// before the call. For a native caller they are four int pointers. Whatever the
		/// implementer writes is what the caller sees after the call. The other
		/// GetState_BoundingRectangle* members below use the same four-ref shape.
		/// </summary>
		void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		/// <summary>
		/// Returns a TCoordRectWrapper struct by value instead of four ref integers. Like any
		/// declared return value here, it reaches a native caller through a trailing retval
		/// pointer.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// These two overloads are separate vtable slots. When exported to a type library, the
		/// second overload receives a decorated name with a numeric suffix, so native code
		/// addresses the two by different names.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The owner is typed as IPrimitiveImplementation, so any primitive implementation
		/// type-checks as the argument. Passing null marshals as a null pointer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses as a 16-byte GUID structure. The In attribute on a by-value
		/// parameter adds nothing, because by-value arguments already travel only inward.
		/// </summary>
		System.Guid GetGuid();
		void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
		/// <summary>
		/// The three masks have different widths: UInt16, Byte and UInt16. A value meant for
		/// SetBitField2 that is wider than a byte needs an explicit cast, and an unchecked cast
		/// keeps only the low 8 bits, so 0x1FF arrives as 0xFF. The matching getters further down
		/// return the same widths.
		/// </summary>
		void SetBitField1(System.UInt16 argMask);
		void SetBitField2(System.Byte argMask);
		void SetBitField3(System.UInt16 argMask);
		/// <summary>
		/// The memory index is a plain Int32, and the signature places no bound on it. Any value,
		/// including a negative one, reaches the implementer unchanged.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
		void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Boolean properties from here on come as Get/Set pairs that share one-byte marshaling. A
		/// few members, such as GetProperty_WasInBoard, have a getter with no setter in this
		/// interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// Both DanglingEnd getters are declared before both setters. That interleaving is part of
		/// the slot layout, so grouping each getter with its setter would move two slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_DanglingEnd2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// GetProperty_WasInBoard is read-only through this interface, because no matching setter
		/// is declared.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// The layer-kind map crosses as an interface pointer in both directions. A null map is
		/// representable as a null pointer, so an implementer receiving one through the setter has
		/// to cope with it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// Bit field 1 has a plain GetBitField1 getter, while fields 2 and 3 use GetState_ names.
		/// The return widths match the masks accepted by SetBitField1, SetBitField2 and
		/// SetBitField3.
		/// </summary>
		System.UInt16 GetBitField1();
		System.Byte GetState_BitField2();
		System.UInt16 GetState_BitField3();
		/// <summary>
		/// IndexForSave is a signed Int32, but vIndex and vTag are UInt16 and hold only 0 through
		/// 65535. Storing an int such as 70000 needs an explicit cast, and unchecked it wraps to
		/// 4464 (70000 − 65536).
		/// </summary>
		System.Int32 GetState_IndexForSave();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID has only a getter here and is returned as an unsigned 32-bit value.
		/// </summary>
		System.UInt32 GetState_LocalUniqueID();
		System.UInt16 GetState_vIndex();
		System.UInt16 GetState_vTag();
		void SetState_IndexForSave([System.Runtime.InteropServices.In] System.Int32 argValue);
		void SetState_vIndex([System.Runtime.InteropServices.In] System.UInt16 argValue);
		void SetState_vTag([System.Runtime.InteropServices.In] System.UInt16 argValue);
		/// <summary>
		/// InDRCCheck pairs with GetState_InDRCCheck above. The bool is again marshaled as one
		/// byte.
		/// </summary>
		void SetState_InDRCCheck([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// The four "Direct" paste and solder members are slots of their own. The non-Direct
		/// members from GetState_PasteMaskExpansion onward are a separate set of getters and
		/// setters over the same names. Callers pick one family by slot, and the signatures alone
		/// do not show how the two relate.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
		System.Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] System.Int32 argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
		System.Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] System.Int32 argValue);
		/// <summary>
		/// Returns the data-model primitive as an interface pointer. It is the same interface type
		/// that InitAfterCreation(argDMPrimitive) and Init accept.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// The non-Direct mask expansions are Int32 values and the modes are TMaskExpansionMode
		/// enums passed by value. Their setters, declared just below, carry no In attribute, which
		/// changes nothing for by-value arguments.
		/// </summary>
		System.Int32 GetState_PasteMaskExpansion();
		System.Int32 GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		System.Int32 GetState_SolderMaskExpansion();
		System.Int32 GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion(System.Int32 argValue);
		void SetState_PasteMaskManualExpansion(System.Int32 argValue);
		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(System.Int32 argValue);
		void SetState_SolderMaskManualExpansion(System.Int32 argValue);
		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		/// <summary>
		/// GetProperty_Enabled and six suffixed variants (Direct, vNet, vPolygon, vComponent,
		/// vCoordinate, vDimension) are declared as seven getters followed by seven setters in the
		/// same suffix order. Each one is a distinct one-byte boolean slot.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_Direct([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_vNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// Get_DynamicDraw and Set_DynamicDraw, like Get_DrawAsPreview further on, use a Get_/Set_
		/// prefix rather than GetProperty_. They are still ordinary vtable slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// The unique ID crosses as a BSTR. A managed null becomes a null BSTR. For a managed
		/// caller, the marshaler converts the returned BSTR to a string and frees it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		/// <summary>
		/// PropagationDelay is a double in both directions, and the signature states no unit.
		/// </summary>
		System.Double GetState_PropagationDelay();
		void SetState_PropagationDelay([System.Runtime.InteropServices.In] System.Double argValue);
		/// <summary>
		/// GetState_IsEmbeddedComponentCavity has no setter in this interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		/// <summary>
		/// The pad owner is typed as IPrimitiveImplementation, so the setter accepts any primitive
		/// implementation or null.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// Returns a TObjectId enum by value. GetState_ObjectIdUseOwner later returns the same enum
		/// type from a separate slot.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// TV7_LayerWrapper is a value passed and returned by value, so the setter receives a copy
		/// and the getter returns one.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		/// <summary>
		/// GetIsModified has no setter in this interface. GetDRCErrorColor returns an unsigned
		/// 32-bit value, and GetDRCState returns a TDRCState enum.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsModified();
		System.UInt32 GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		/// <summary>
		/// The paste-mask flags and percentages come in a plain set and a Manual set. Each has a
		/// one-byte enabled or use-percent flag and a double percent, and the signatures state no
		/// scale for the percent values.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		System.Double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] System.Double argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argValue);
		System.Double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] System.Double argValue);
		/// <summary>
		/// The OperState members from here to SetOperState_CreationTimestamp are Get/Set pairs over
		/// flags, links to other primitives and groups, raw pointers, indexes and unsigned 32-bit
		/// counters.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The selection-memory flags are a single Byte, while Get/SetProperty_InSelectionMemory
		/// take an Int32 index. The signatures alone do not tie the two together.
		/// </summary>
		System.Byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(System.Byte argValue);
		/// <summary>
		/// The back- and forward-connected primitives are interface references, and null is
		/// representable in both directions.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// ConnectiveNode and FFPGAPin further below are raw IntPtr values. They share the
		/// unmanaged-pointer caveats of the native wrapper slots.
		/// </summary>
		System.IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(System.IntPtr argValue);
		/// <summary>
		/// The preview colour is an unsigned 32-bit value and the opacity a single-precision float.
		/// SetState_Preview later accepts both of these along with further values in one call.
		/// </summary>
		System.UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(System.UInt32 argValue);
		System.Single GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(System.Single argValue);
		/// <summary>
		/// The vPolygon, vComponent, vCoordinate, vDimension, vLibComponent and vNet group links
		/// are all typed as IGroupImplementation. A wrong group object therefore still type-checks
		/// at compile time.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		System.IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(System.IntPtr argValue);
		/// <summary>
		/// SubPolyIndex and UnionIndex are signed Int32, so negative values are representable.
		/// </summary>
		System.Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(System.Int32 argValue);
		/// <summary>
		/// The deletion, touch and creation timestamps are unsigned 32-bit values. Comparisons that
		/// subtract them wrap modulo 2^32 in unchecked C#.
		/// </summary>
		System.UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(System.UInt32 argValue);
		System.UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(System.UInt32 argValue);
		/// <summary>
		/// Violations are exchanged as a whole container interface pointer. ViolationCount,
		/// declared later, returns an Int32 from its own slot.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] AbstractContainer_intf.IContainerImplementation argValue);
		/// <summary>
		/// The shared union and its owner are separate slots, typed as IPCB_SharedUnion and
		/// IPrimitiveImplementation.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IPCB_SharedUnion argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The VNext, VPrev and VTail getters are followed by GetProperty_3DData before their three
		/// setters. The 3D-data getter has no setter, and moving it would shift the setter slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IGroupImplementation argValue);
		System.Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex(System.Int32 argValue);
		System.UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(System.UInt32 argValue);
		/// <summary>
		/// TKeepoutRestrictionsSet is passed and returned by value. InKeepoutRestriction, declared
		/// later, takes the same type.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// Results are addressed by an Int32 expression index with no bound in the signature.
		/// </summary>
		void ExpressionResults_Set(System.Int32 argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
		/// <summary>
		/// Returns one bool and writes a second through the out parameter, and both are one-byte
		/// values. A managed implementer must assign argExpressionResult before returning, as C#
		/// requires for out parameters. The returned flag and the written result are separate
		/// values.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Get(System.Int32 argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
		/// <summary>
		/// ExpressionResults_Clear takes no index and returns a one-byte boolean.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The custom pad shape export and import slots take the same IParameterList interface, and
		/// neither returns a value.
		/// </summary>
		void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Init takes the same data-model primitive interface as the second InitAfterCreation
		/// overload, but it occupies a separate slot.
		/// </summary>
		void Init([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// BeginModify and CancelModify each take one flag. EndModify takes an IntPtr of event
		/// data, which crosses unmarshaled, so IntPtr.Zero reaches the implementer as is. The
		/// Check-prefixed members below mirror these parameter shapes in their own slots.
		/// </summary>
		void BeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPushState);
		void EndModify([System.Runtime.InteropServices.In] System.IntPtr argEventData);
		void CancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
		/// <summary>
		/// Both parameters are one-byte bools in the order finish-flag, then pop-flag. Swapping the
		/// two arguments at a call site still compiles. CheckEndOrCancelModify below has the same
		/// hazard with argIsFinishModify and argDoPopState.
		/// </summary>
		void EndCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
		void CheckBeginModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPushState);
		void CheckCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
		void CheckEndOrCancelModify([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argIsFinishModify, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argDoPopState);
		void CheckEndModify([System.Runtime.InteropServices.In] System.IntPtr argEventData);
		/// <summary>
		/// This slot takes the same TCopyMode as Replicate but returns the primitive interface
		/// type, so callers get that type without casting.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The location is available as one TCoordPointWrapper value and also as separate Int32 x
		/// and y slots. The lowercase "state" in Getstate_x and Setstate_x is how these members are
		/// named.
		/// </summary>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		RT_PCB.TCoordPointWrapper GetState_Location();
		System.Int32 Getstate_x();
		System.Int32 Getstate_y();
		void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x(System.Int32 argx);
		void Setstate_y(System.Int32 argy);
		/// <summary>
		/// StrictHitTest and DragTest later both take an Int32 point and return a one-byte boolean.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
		/// <summary>
		/// ViolationCount returns a signed Int32.
		/// </summary>
		System.Int32 ViolationCount();
		/// <summary>
		/// The bounding-rectangle variants for jumping, selection, children, painting and solder
		/// mask all use the four ref Int32 shape. Callers must initialise the four variables first,
		/// and the implementer's writes come back through them.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		/// <summary>
		/// Unlike the other rectangle queries, this one takes a layer by value and returns a
		/// one-byte flag alongside the four ref coordinates.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
		/// <summary>
		/// The object ID string is returned as a BSTR, like GetState_Identifier and the other
		/// string getters below.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute share a signature: an object marshaled as an
		/// interface pointer, returning a TChangeScope enum. The PreProcess and PostProcess slots
		/// take no arguments and return nothing.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsHidden();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsFreePrimitive();
		/// <summary>
		/// RepositionInSpatialTree and SetState_LayersUsed return nothing. SetState_XSizeYSize
		/// returns a one-byte flag even though its name begins with SetState_.
		/// </summary>
		void RepositionInSpatialTree();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRedundent();
		/// <summary>
		/// The primary registration pair takes no arguments, while the spatial pair takes a board
		/// typed only as IPrimitiveImplementation. Any primitive implementation type-checks as that
		/// argument.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinate collection is passed by ref as an interface pointer, so the implementer
		/// may replace the caller's reference and the caller's variable may refer to a different
		/// object after the call. The InRect, Anchor and Hotspot variants below share this shape.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The rectangle arrives by value as a TCoordRectWrapper. The In attribute on it adds
		/// nothing.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// ClosestHotSpot and ClosestAnchor_Coord take a location and two ref Int32 outputs, and
		/// return a one-byte flag. ClosestAnchor_Index writes one index instead, and
		/// AnchorIndexToCoord goes from an index to two ref coordinates.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
		/// <summary>
		/// These six display calls take no arguments and return nothing.
		/// </summary>
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// SetState_FromParameters and PrepareForParametricPlacement both take a parameter list and
		/// return a one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrepareForParametricPlacement([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Offsets and positions are Int32 and angles are Double, and the signatures state no unit.
		/// MoveByXY and FastMoveByXY share one signature in separate slots.
		/// </summary>
		void FreeRotate(System.Int32 argx, System.Int32 argy);
		void MoveByXY(System.Int32 argx, System.Int32 argy);
		void FastMoveByXY(System.Int32 argx, System.Int32 argy);
		void MoveToXY(System.Int32 argx, System.Int32 argy);
		void SetState_RotateBy(System.Double argRotationAngle);
		/// <summary>
		/// SwapToOtherSide and Mirror share an identical signature: an Int32 axis and a
		/// TMirrorOperation. Calling the wrong one compiles without complaint.
		/// </summary>
		void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		/// <summary>
		/// Takes the rotation centre first and the angle last. This is the reverse of
		/// SetState_RotateBy's single-angle form.
		/// </summary>
		void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
		/// <summary>
		/// Identifier, descriptor, detail, handle and short descriptor strings are all returned as
		/// BSTRs that the marshaler frees after conversion for managed callers.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Identifier();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DetailString();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Handle();
		/// <summary>
		/// The layer is passed by value. The method returns a one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// Each format pair takes the same IParameterList. Only Export_ToParameters_Version3
		/// returns a flag, while the other exports return nothing.
		/// </summary>
		void Import_FromParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// RequiredParamterSpace is declared with that spelling and returns a signed Int32.
		/// </summary>
		System.Int32 RequiredParamterSpace();
		void Import_FromParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Export_ToParameters_Version3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Takes a one-byte flag named argAplyExtendData and returns a primitive interface. The
		/// separate RevertPadTransformation slot takes no arguments.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRoom();
		/// <summary>
		/// GetState_ObjectIdUseOwner and GetState_LockedUseOwner are separate slots from
		/// GetInstance_ObjectID and the lock-related members.
		/// </summary>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns a signed Int32 for a layer passed by value. HasMaskExpansion takes
		/// the same argument and returns a one-byte flag.
		/// </summary>
		System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		/// <summary>
		/// Takes a container interface and two one-byte flags, in the order last-state, then
		/// vias-as-tracks, and returns a flag. Both flags are bools, so swapping them compiles.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetTouchingTracksArcs([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argIsLastState, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argTreatViasAsTracks);
		/// <summary>
		/// Takes a container and a layer, and returns nothing.
		/// </summary>
		void GetTouchedPadVia([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// The board is typed only as IPrimitiveImplementation.
		/// </summary>
		void SetState_Board([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The Calculated getters return Int32 values, a TNetTopology, one one-byte flag and a
		/// TPlaneConnectStyle. None has a setter in this interface.
		/// </summary>
		System.Int32 GetState_Calculated_RoutingMinWidth();
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		System.Int32 GetState_Calculated_RoutingViaWidth();
		System.Int32 GetState_Calculated_ReliefConductorWidth();
		System.Int32 GetState_Calculated_ReliefEntries();
		System.Int32 GetState_Calculated_ReliefAirGap();
		System.Int32 GetState_Calculated_PasteMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		System.Int32 GetState_Calculated_SolderMaskExpansion();
		System.Int32 GetState_Calculated_PowerPlaneClearance();
		System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// These two convert in opposite directions between an Int32 expansion and a Double
		/// percentage on a given layer.
		/// </summary>
		System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
		System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
		/// <summary>
		/// GetProperty_Selected, SetProperty_Selected and SetSelectedBitField are three separate
		/// slots, and both setters take a single one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// DRCError is read here, and SetRealTimeDRCError is its setter under a different name.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// MiscFlag1 to MiscFlag3, EnableDraw, Moveable, UserRouted and TearDrop each have a getter
		/// and a setter that take or return one byte.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// Tenting, paste, test-point and assembly test-point flags come in top and bottom
		/// variants, each with its own getter and setter slot. Tenting also has an unsuffixed pair.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// IsGroup and IsSmartUnion are read-only here, while IsKeepout has a setter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsGroup();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSmartUnion();
		/// <summary>
		/// AllowGlobalEdit, PolygonOutline and TempLocked are plain one-byte getter and setter
		/// pairs.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension and
		/// InPolygonUnshelving flags each have a getter and a setter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InNet();
		void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsElectricalPrim();
		/// <summary>
		/// IsSaveable takes the required file-format version as an enum passed by value.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		/// <summary>
		/// GetHighLightColor returns an unsigned 32-bit value.
		/// </summary>
		System.UInt32 GetHighLightColor();
		/// <summary>
		/// The logical net, component and polygon are returned as group interfaces, but the logical
		/// differential pair comes back as a primitive interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin is read as two separate Int32 slots.
		/// </summary>
		System.Int32 GetBoardOriginX();
		System.Int32 GetBoardOriginY();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		/// <summary>
		/// HandleNeeded reports a one-byte flag. CreateHandle and DestroyHandle take no arguments
		/// and return nothing.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// Takes eight arguments in a fixed order: a one-byte enable flag, an unsigned 32-bit
		/// colour, a float opacity, Int32 z and height, and three float values named SX, SY and SZ.
		/// Adjacent arguments of the same type can be transposed without a compile error.
		/// </summary>
		void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
		/// <summary>
		/// The net list is a container interface passed inward, and the method returns nothing.
		/// </summary>
		void GatherConnectedNets([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// Compares against another primitive passed as an interface pointer and returns a one-byte
		/// flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsEqualTo([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// TryReplaceLayerByKind takes the map first, then a kind, then the board.
		/// TryReplaceLayerByLayer takes the board first and the map last, so the argument order
		/// differs between these related slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKind([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] RT_PCB.ILayersMap argLayerMap);
		/// <summary>
		/// Takes a layer by value and returns nothing.
		/// </summary>
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		/// <summary>
		/// Returns the geometric data-model primitive as an interface pointer, from a slot separate
		/// from GetProperty_DMPrimitive.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		/// <summary>
		/// The pad is typed only as IPrimitiveImplementation.
		/// </summary>
		void ApplyPadSpecificProperties([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IPrimitiveImplementation argPad);
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		/// <summary>
		/// SetKeepoutIfPrimOnKeepOutLayer takes no arguments, and HelpObjectIDStrings returns a
		/// BSTR.
		/// </summary>
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsData3DDefined();
		/// <summary>
		/// NewSharedUnion returns nothing, and NeedsToProcessSharedUnion reports a one-byte flag.
		/// </summary>
		void NewSharedUnion();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive takes an IProcPrimitive interface. HandleBeforeClear and HandleClear
		/// take no arguments.
		/// </summary>
		void ExpandPrimitive([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The name and both net names are BSTR strings, while the positive and negative nets
		/// themselves are INetImplementation interface pointers that may be null.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Name();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Netobj_intf.INetImplementation GetState_PositiveNet();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Netobj_intf.INetImplementation GetState_NegativeNet();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_PositiveNetName();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_NegativeNetName();
		/// <summary>
		/// GetState_GatherControl is a one-byte flag and pairs with SetState_GatherControl below.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_GatherControl();
		void SetState_Name([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argName);
		/// <summary>
		/// A net can be assigned three ways through separate slots: SetState_PositiveNet takes a
		/// net object, SetState_PositiveNetName takes a name, and ChangePositiveNet takes a new net
		/// name. The negative side has the same three forms.
		/// </summary>
		void SetState_PositiveNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Netobj_intf.INetImplementation argNet);
		void SetState_NegativeNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Netobj_intf.INetImplementation argNet);
		void SetState_GatherControl([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1), System.Runtime.InteropServices.In] bool argBool);
		void SetState_PositiveNetName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argName);
		void SetState_NegativeNetName([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argName);
		/// <summary>
		/// GetState_PairAverageLength returns a signed Int32, and GetState_UseDelayUnits returns a
		/// one-byte flag.
		/// </summary>
		System.Int32 GetState_PairAverageLength();
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_UseDelayUnits();
		void ChangePositiveNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argNewNetName);
		void ChangeNegativeNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr), System.Runtime.InteropServices.In] string argNewNetName);
		/// <summary>
		/// Takes one net and returns an INetImplementation. Both cross as interface pointers, so
		/// null is representable either way.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Netobj_intf.INetImplementation GetOtherNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface), System.Runtime.InteropServices.In] Netobj_intf.INetImplementation argNet);
		/// <summary>
		/// Reroute takes no arguments. SetSelection_PrimitivesInNet takes a single one-byte flag
		/// and is the last vtable slot.
		/// </summary>
		void Reroute();
		void SetSelection_PrimitivesInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argSelected);
	}
}
