using System;
using System.Runtime.InteropServices;


namespace Rule_DifferentialPairs_intf
{
  /// <summary>
  /// ComVisible exposes the interface to COM, InterfaceIsIUnknown gives it a plain vtable with no
  /// IDispatch, so late-bound scripting clients that rely on IDispatch cannot call it, and the Guid
  /// is the IID native code passes to QueryInterface. Changing the Guid makes existing native
  /// callers fail to obtain the interface, and inserting, removing or reordering any member below
  /// shifts every later vtable slot, so a native caller compiled against the old order would invoke
  /// the wrong method with mismatched arguments.
  /// </summary>
  [ComVisible(true)]
  [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  [Guid("b3f116db-d35c-5b36-9071-21166feadfbe")]
	public interface IDifferentialPairsRoutingRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The native wrapper is exchanged as a bare System.IntPtr with no MarshalAs, which the
		/// marshaler passes as a pointer-sized integer: 8 bytes in a 64-bit process, 4 in a 32-bit
		/// one. Nothing here counts references or pins what the pointer addresses, so its lifetime
		/// rests entirely on the implementing object, and a value read in one process bitness
		/// cannot be reused in the other.
		/// </summary>
		System.IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// SysInt spells out the same pointer-sized integer that the getter above uses by default,
		/// so the two members carry a handle of identical width in both directions.
		/// </summary>
		void SetNativeWrapper([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.SysInt)] System.IntPtr argValue);
		/// <summary>
		/// Pairing a managed object parameter with UnmanagedType.Interface makes it cross as an
		/// IUnknown pointer; a null reference becomes a null pointer and back. When .NET code calls
		/// through a runtime-callable wrapper, the pointer returned here is released by the wrapper
		/// once the wrapper is collected or explicitly released, not at the moment the call
		/// returns.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// The [In] attribute means only the pointer travels from caller to callee; the callee may
		/// still change the object it points to, and anything it does to that object is visible to
		/// the caller afterwards.
		/// </summary>
		void SetManagedWrapper([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
		/// <summary>
		/// The I1 attribute sends the flag as a single byte, true as 1 and false as 0, rather than
		/// the two-byte VARIANT_BOOL that COM interop uses for bool by default. A native
		/// implementation that reads this slot as a 16-bit or 32-bit value would also pick up
		/// neighbouring bytes as part of the flag.
		/// </summary>
		void DoDispose([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
		/// <summary>
		/// The last state is returned as a contained-object interface pointer, the same type that
		/// Replicate returns and that CopyTo takes, so a result from any of these members can be
		/// fed straight into CopyTo without a cast.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The quad-tree node is another raw pointer-sized value; it is returned without a
		/// MarshalAs attribute while its setter declares SysInt, and both forms produce the same
		/// native width.
		/// </summary>
		System.IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In][System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.SysInt)] System.IntPtr argValue);
		/// <summary>
		/// TCopyMode carries no MarshalAs attribute, so it crosses as its underlying integer type.
		/// The same enum parameter recurs in CopyTo, PushState and
		/// Replicate_IPrimitiveImplementation, and a native caller must pass values drawn from the
		/// same numbering in each of them.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The target argP is an [In] interface pointer, so CopyTo can write into the object it
		/// refers to but cannot swap the caller's reference for a different object, unlike the ref
		/// interface parameters of the coordinate-collection members further down.
		/// </summary>
		void CopyTo([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		/// <summary>
		/// Of the four state members here only PushState takes a copy mode; PushSelfOnly, PopState
		/// and ClearLastState take no arguments, so any choice of what to save or restore rests
		/// with the implementation and is not visible in this contract.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Each of the four ref int arguments is passed by address as a 32-bit signed value; C#
		/// requires the caller to assign them before the call, and whatever the callee writes
		/// replaces those values. A caller that passes 0, 0, 0, 0 and gets them back unchanged
		/// cannot tell from the signature alone whether the callee chose to write anything.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// This returns the rectangle as one wrapper struct by value, alongside the four-ref form
		/// above; the two are separate vtable slots, and nothing in the interface requires them to
		/// agree.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// C# allows the two InitAfterCreation overloads, but COM has no overloading; each overload
		/// occupies its own slot in declaration order, and type-library export gives the second one
		/// a decorated name, so native code must tell them apart by slot or decorated name rather
		/// than by argument list.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid crosses as a 16-byte struct by value, and SetGuid takes it marked [In], so
		/// neither member hands out a reference to the stored identifier.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The three bit-field setters take masks of different widths: U2 gives 16 bits, values 0
		/// through 65535, U1 gives 8 bits, values 0 through 255, and the third is again 16 bits.
		/// Their getters further down return the same widths, so a value that round-trips through a
		/// matching pair keeps all of its bits.
		/// </summary>
		void SetBitField1([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U2)] ushort argMask);
		void SetBitField2([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U1)] byte argMask);
		void SetBitField3([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U2)] ushort argMask);
		/// <summary>
		/// The memory index is a plain int with default 32-bit marshaling and no range is expressed
		/// here; the result and the setter's value are both single-byte I1 flags.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);
		void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The two dangling-end flags each have their own getter and setter slot, listed getters
		/// first and setters after, so the end-1 and end-2 values never share a call.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_DanglingEnd2([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer-kind map travels as a COM interface pointer in both directions; the getter and
		/// setter exchange an object reference rather than a copy of the map, so changes made
		/// through the returned object act on whatever object the implementation holds.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// The getter names differ in prefix, GetBitField1 against GetState_BitField2 and
		/// GetState_BitField3, but their return widths, 16, 8 and 16 bits, match SetBitField1,
		/// SetBitField2 and SetBitField3 in that order.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort GetBitField1();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		byte GetState_BitField2();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort GetState_BitField3();
		/// <summary>
		/// The save index is a signed 32-bit value, so it ranges from -2,147,483,648 to
		/// 2,147,483,647, and negative values pass through unchanged.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_IndexForSave();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID is a U4, an unsigned 32-bit value from 0 to 4,294,967,295, and this
		/// interface offers only a getter for it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetState_LocalUniqueID();
		/// <summary>
		/// vIndex and vTag are U2 values in the range 0 to 65535; the ushort parameter type stops a
		/// larger number from being passed in from C#, so an index past 65535 cannot be expressed
		/// through these members.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort GetState_vIndex();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort GetState_vTag();
		void SetState_IndexForSave([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetState_vIndex([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
		void SetState_vTag([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
		void SetState_InDRCCheck([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The Direct members and the plain mask members further down have identical signatures in
		/// separate slots; because a vtable is addressed by position, moving one of them past its
		/// twin would silently send calls meant for one to the other with no type error.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_PasteMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_SolderMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetState_PasteMaskManualExpansion([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetState_PasteMaskExpansionMode([In] RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetState_SolderMaskManualExpansion([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetState_SolderMaskExpansionMode([In] RT_PCB.TMaskExpansionMode argValue);
		/// <summary>
		/// Enabled is exposed seven ways, a plain form, a Direct form and five v-prefixed forms,
		/// each as a single-byte flag with its own getter and setter; the getters are grouped
		/// before the setters, and the two groups follow the same order.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_Direct([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vNet([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vPolygon([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vComponent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vCoordinate([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_Enabled_vDimension([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// DynamicDraw and DrawAsPreview use the Get_ and Set_ prefix form rather than
		/// GetProperty_, but marshal the same way, as one-byte flags.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Strings here cross as BSTRs. For a return value the callee allocates the BSTR and the
		/// caller frees it, which the .NET marshaler does after copying it into a managed string;
		/// for an [In] argument the caller allocates and frees it. A null managed string becomes a
		/// null BSTR, and a null BSTR comes back as null.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		void SetProperty_UniqueID([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Propagation delay is an R8, a 64-bit IEEE double, so fractional values cross unchanged;
		/// no unit is stated in this contract.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		/// <summary>
		/// PadOwner is exchanged as a primitive interface pointer; passing null through the setter
		/// sends a null pointer, and the getter returns null when the implementation holds none.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// TObjectId, like the other RT_PCB enums here without MarshalAs, travels as its underlying
		/// integer, so native code must use the same numbering as that enum.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The layer is a TV7_LayerWrapper struct passed by value with default struct marshaling;
		/// the same struct type is the key for every per-layer gap, width and mask member below.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The DRC error colour is a U4, a packed unsigned 32-bit value from 0 to 4,294,967,295,
		/// returned without any breakdown into channels.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// Use-percent flags are one-byte bools and the percentages themselves are R8 doubles, so a
		/// percentage of 12.5 crosses exactly while the flag alone decides, in the implementation,
		/// whether it applies.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// The selection-memory flags come back as a single U1 byte, 0 to 255, while the per-index
		/// accessors above address one flag at a time through a 32-bit index.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)]
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U1)] byte argValue);
		/// <summary>
		/// The back and forward connected primitives are separate interface-pointer slots with
		/// separate setters, so changing one link never changes the other through this interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node and the FFPGAPin value further down are raw pointer-sized integers
		/// marked SysInt; like the wrapper handles at the top, nothing about what they address is
		/// marshaled.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SysInt)]
		System.IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.SysInt)] System.IntPtr argValue);
		/// <summary>
		/// Preview colour is an unsigned 32-bit U4, while preview opacity is an R4, a 32-bit float;
		/// an opacity of 0.1 stored as a float reads back as about 0.100000001490116, so exact
		/// equality tests on it can fail.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U4)] uint argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R4)]
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R4)] float argValue);
		/// <summary>
		/// The v-prefixed group members all return group-implementation interface pointers, and
		/// each has its own setter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.SysInt)]
		System.IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.SysInt)] System.IntPtr argValue);
		/// <summary>
		/// SubPolyIndex is a signed 32-bit I4 and may be negative; the interface sets no range.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argValue);
		/// <summary>
		/// Deletion, touch and creation timestamps are all U4 values, 0 to 4,294,967,295; a counter
		/// kept in one wraps back to 0 after its maximum if incremented in 32-bit unsigned
		/// arithmetic.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U4)] uint argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U4)] uint argValue);
		/// <summary>
		/// Violations are exchanged as an abstract container interface pointer, so the setter
		/// replaces the reference the implementation keeps rather than copying items into an
		/// existing container.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
		/// <summary>
		/// The shared union and its owner are two independent slots with their own setters, so
		/// nothing in this interface keeps the two references consistent with each other.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// VNext, VPrev and VTail are read together before their setters and written through three
		/// separate calls; a null interface pointer is a valid argument to each setter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		/// <summary>
		/// The 3D data object is read-only through this interface; there is no SetProperty_3DData.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U4)] uint argValue);
		/// <summary>
		/// TKeepoutRestrictionsSet is passed by value with default marshaling in both directions;
		/// Get_KeepoutEnabled is a separate one-byte flag.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// Expression results are addressed by a signed 32-bit index. ExpressionResults_Get returns
		/// one I1 flag as its result and a second I1 flag through the out parameter, so it carries
		/// two independent bools in a single call; ExpressionResults_Clear also returns a one-byte
		/// flag.
		/// </summary>
		void ExpressionResults_Set([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Get([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argExpressionIndex, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] [Out] out bool argExpressionResult);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// Parameter lists cross as interface pointers marked [In]; the callee cannot replace the
		/// caller's list, but Export_ToParameters-style members can still write entries into the
		/// object it refers to.
		/// </summary>
		void Export_ToParameters_CustomPadShape([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Init([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		/// <summary>
		/// The modify members take only one-byte flags, except EndModify and CheckEndModify, whose
		/// System.IntPtr event-data argument is passed as a bare pointer-sized value that the
		/// marshaler neither reads nor copies.
		/// </summary>
		void BeginModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
		void EndModify([System.Runtime.InteropServices.In] System.IntPtr argEventData);
		void CancelModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		/// <summary>
		/// EndCancelModify and CheckEndOrCancelModify each take two flags in a fixed order, finish
		/// first and pop second; since both are bools, swapping the arguments compiles cleanly and
		/// changes the meaning of the call.
		/// </summary>
		void EndCancelModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckBeginModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
		void CheckCancelModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
		void CheckEndModify([In] System.IntPtr argEventData);
		/// <summary>
		/// This replicate returns a primitive interface pointer instead of the contained-object
		/// pointer that Replicate returns, using the same TCopyMode argument; the two are separate
		/// slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// Location is available both as one TCoordPointWrapper and as separate 32-bit x and y
		/// members; note the lower-case state in Getstate_x, Getstate_y, Setstate_x and Setstate_y,
		/// which native callers must match exactly when binding by name.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int Getstate_x();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int Getstate_y();
		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx);
		void Setstate_y([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy);
		/// <summary>
		/// Hit coordinates are two signed 32-bit values and the answer is a one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_StrictHitTest([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argHitX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argHitY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int ViolationCount();
		/// <summary>
		/// These bounding-rectangle variants share the four-ref-int shape of
		/// GetState_BoundingRectangle, each in its own slot; only the OnLayer form also returns a
		/// flag, and it takes the layer struct first.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface argument is an object marked Interface, which crosses as an
		/// IUnknown pointer. Import_FromUser and Import_FromUser_Execute both return TChangeScope,
		/// and PreProcess and PostProcess take no arguments, so any ordering among the four is set
		/// by callers, not by the signatures.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsHidden();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsFreePrimitive();
		/// <summary>
		/// RepositionInSpatialTree, SetState_LayersUsed and the warehouse registration members take
		/// no data beyond an optional board pointer; any effect they have lives in the implementing
		/// object.
		/// </summary>
		void RepositionInSpatialTree();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		/// <summary>
		/// Spatial-warehouse registration and its cancellation both take the board as a primitive
		/// interface pointer, while the primary-warehouse pair take no arguments.
		/// </summary>
		void On_RegisterWithSpatialWarehouse([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The coordinates collection is passed by ref as an interface pointer, so the callee
		/// receives the caller's current object and may release it and store a different one, or
		/// null, back into the caller's variable; callers must reread the variable after the call
		/// instead of keeping an earlier copy.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The InRect forms add a TCoordRectWrapper passed [In] by value, so the rectangle cannot
		/// be changed by the callee.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		/// <summary>
		/// The closest-point queries take a location as two 32-bit values and report through ref
		/// ints, with a one-byte flag as the result; the ref arguments must be assigned before the
		/// call, and a caller should check the flag before trusting what was written.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestHotSpot([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Coord([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocY, ref int argAnchorX, ref int argAnchorY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Index([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argLocY, ref int argAnchorIndex);
		/// <summary>
		/// AnchorIndexToCoord converts a 32-bit anchor index into two ref int coordinates and also
		/// returns a one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AnchorIndexToCoord([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// Both members take a parameter list as an [In] interface pointer and return a one-byte
		/// flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_FromParameters([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take the same pair of signed 32-bit
		/// integers; their names, not their signatures, distinguish them, so native code must bind
		/// them by slot.
		/// </summary>
		void FreeRotate([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy);
		void MoveByXY([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy);
		void FastMoveByXY([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy);
		void MoveToXY([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy);
		/// <summary>
		/// Rotation angles are R8 doubles. SetState_RotateAroundXY takes the centre as two 32-bit
		/// integers before the angle, so native callers must push the arguments in that order.
		/// </summary>
		void SetState_RotateBy([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R8)] double argRotationAngle);
		/// <summary>
		/// Swap-to-other-side and mirror share the same signature, a 32-bit axis and a
		/// TMirrorOperation enum, in adjacent slots.
		/// </summary>
		void SetState_SwapToOtherSide([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argx, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argy, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R8)] double argRotationAngle);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_DragTest([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argPntX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argPntY);
		/// <summary>
		/// Identifier, descriptor, detail, handle and short descriptor strings each come back as a
		/// BSTR that the caller owns once the call returns.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Identifier();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DescriptorString();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DetailString();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Handle();
		/// <summary>
		/// The mask layer arrives as a TV7_LayerWrapper struct marked [In]; the result is a
		/// one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// The versioned import and export members are listed as pairs for versions 4, 6 and 7,
		/// followed by RequiredParamterSpace, then the version-3 pair. Only
		/// Export_ToParameters_Version3 returns a one-byte flag, and all the other exports are
		/// void.
		/// </summary>
		void Import_FromParameters([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// ApplyPadTransformation takes a one-byte flag and returns a primitive interface pointer;
		/// RevertPadTransformation takes no arguments.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);
		void RevertPadTransformation();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRoom();
		/// <summary>
		/// The UseOwner getters return an object id and a locked flag, with no matching setters in
		/// this interface.
		/// </summary>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns a signed 32-bit amount for a given mask layer, and
		/// HasMaskExpansion answers with a one-byte flag for the same kind of layer argument.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		/// <summary>
		/// The touching-primitives container is passed [In], so the callee cannot replace the
		/// caller's container, but it can fill or change the object the caller supplied; the two
		/// following flags are single bytes, last-state first and vias-as-tracks second.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
		/// <summary>
		/// GetTouchedPadVia takes a container and a layer struct and returns nothing, so any result
		/// must come back through the container object.
		/// </summary>
		void GetTouchedPadVia([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		/// <summary>
		/// The calculated values are read-only here: widths, relief sizes, mask expansions and
		/// plane clearances are signed 32-bit integers, while topology and plane connect style are
		/// RT_PCB enums passed as their underlying integers.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_RoutingMinWidth();
		RT_PCB.TNetTopology GetState_Calculated_Topology();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_RoutingViaWidth();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_ReliefConductorWidth();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_ReliefEntries();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_ReliefAirGap();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_PasteMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_SolderMaskExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_PowerPlaneClearance();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_Calculated_PowerPlaneReliefExpansion();
		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// Percentage and expansion are converted in opposite directions: percentage in as an R8
		/// double and expansion out as a 32-bit int, and expansion in as an int and percentage out
		/// as a double, so a value sent through both calls in turn can come back changed if the
		/// expansion loses fractional precision.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R8)] double argMaskPercentage);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argMaskExpansion);
		/// <summary>
		/// The selection state has a property setter and a separate SetSelectedBitField slot with
		/// the same one-byte argument; they are distinct entries, and native code must call the one
		/// it means.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		void SetSelectedBitField([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// DRCError reads a flag whose setter here is named SetRealTimeDRCError; the names differ,
		/// but the getter and setter sit next to each other.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The three misc flags each have their own getter and setter and carry no meaning visible
		/// in this contract.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// Tenting, paste, fabrication test-point and assembly test-point flags come in separate
		/// Top and Bottom forms, each with its own one-byte getter and setter; tenting also has an
		/// unsided pair, IsTenting and SetIsTenting.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// IsGroup and IsSmartUnion have getters only, while IsKeepout, AllowGlobalEdit,
		/// PolygonOutline and TempLocked also have setters.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsGroup();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSmartUnion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		/// <summary>
		/// The membership flags In*, for board, polygon, component, net, coordinate, dimension and
		/// polygon unshelving, are each a separate getter and setter pair of one-byte values.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InNet();
		void SetInNet([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argB);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsElectricalPrim();
		/// <summary>
		/// IsSaveable takes the required file-format version as a TAdvPCBFileFormatVersion enum
		/// passed as its underlying integer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		/// <summary>
		/// The highlight colour is a U4 value, like the DRC error and preview colours.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U4)]
		uint GetHighLightColor();
		/// <summary>
		/// The logical net, component and polygon come back as group-implementation pointers, while
		/// GetLogicalDifferentialPair returns a primitive-implementation pointer, so callers must
		/// use different interface types for it.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// Board origin X and Y are two separate signed 32-bit reads, so they are not fetched as
		/// one pair in a single call.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetBoardOriginX();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetBoardOriginY();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		/// <summary>
		/// HandleNeeded reports through a one-byte flag; CreateHandle and DestroyHandle take no
		/// arguments and return nothing.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// SetState_Preview takes eight positional values: a one-byte enable flag, a U4 colour, an
		/// R4 opacity, two signed 32-bit integers for z and height, and three R4 scale factors.
		/// Native callers must pass them in this exact order with these widths, for example a
		/// 4-byte float for the opacity, not an 8-byte double.
		/// </summary>
		void SetState_Preview([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.U4)] uint argColor, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R4)] float argOpacity, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argZ, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argHeight, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R4)] float argSX, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R4)] float argSY, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.R4)] float argSZ);
		/// <summary>
		/// Connected nets are gathered into a container the caller supplies; the pointer is [In],
		/// so results can only come back through that object.
		/// </summary>
		void GatherConnectedNets([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// IsEqualTo and SameAs further down both compare against a primitive interface pointer and
		/// return a one-byte flag, but they are different slots and need not give the same answer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsEqualTo([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		/// <summary>
		/// Forbidden layers come back as a layer-set interface pointer, while
		/// DefaultLayerForPlacement returns a layer struct by value.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		/// <summary>
		/// The two TryReplaceLayerByKind members return a one-byte flag and take the map before the
		/// board, whereas TryReplaceLayerByLayer returns nothing and takes the board first, then a
		/// layers map of a different type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
		/// <summary>
		/// SwitchOnManualExpansionMode takes a layer struct and returns nothing.
		/// </summary>
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string HelpObjectIDStrings();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsData3DDefined();
		/// <summary>
		/// NewSharedUnion takes no arguments; NeedsToProcessSharedUnion returns a one-byte flag.
		/// </summary>
		void NewSharedUnion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive hands a procedure interface pointer to the implementation, which may
		/// call back through it; the call does not return a value.
		/// </summary>
		void ExpandPrimitive([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		/// <summary>
		/// The two scope expressions are separate BSTR properties; the caller frees the string
		/// returned by each getter, and the marshaler does this for .NET callers.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		void SetProperty_Scope2Expression([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// The rule-system rule is exchanged as an interface pointer of a data-model rule type,
		/// distinct from the IRuleImplementation type that Initialize takes.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
		void SetProperty_RSRule([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
		/// <summary>
		/// TmpPriority is a U2 property, 0 to 65535, and Priority further down also returns a U2;
		/// they are separate slots with no link stated between them.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort GetProperty_TmpPriority();
		void SetProperty_TmpPriority([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)] ushort argValue);
		/// <summary>
		/// DRCEnabled here and RuleEnabled further down are distinct one-byte properties, each with
		/// its own getter and setter.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		/// <summary>
		/// GetState_RestoringPushedState has no setter in this interface.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_RestoringPushedState();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_Comment();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DefinedByLogicalDocument();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsAdvanced();
		/// <summary>
		/// The layer kind is a TRuleLayerKind enum passed as its underlying integer.
		/// </summary>
		RT_PCB.TRuleLayerKind GetProperty_LayerKind();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_Name();
		/// <summary>
		/// PassedCount is a signed 32-bit count with its own setter, so callers can write it
		/// directly.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PassedCount();
		void SetProperty_Comment([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		void SetProperty_DefinedByLogicalDocument([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_IsAdvanced([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
		void SetProperty_Name([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		void SetProperty_PassedCount([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		/// <summary>
		/// State data is a single BSTR in both directions, with the same ownership rules as the
		/// other strings.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		/// <summary>
		/// Initialize takes another rule as an [In] interface pointer; any copying of values from
		/// it happens in the implementation.
		/// </summary>
		void Initialize([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
		/// <summary>
		/// The two scope-kind checks share one signature, a TScopeKind enum in and a one-byte flag
		/// out, in adjacent slots.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
		RT_PCB.TUnit GetDisplayUnit();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.U2)]
		ushort Priority();
		/// <summary>
		/// BeginChange takes the TRuleSet by reference, so it can write back into the caller's
		/// variable, while EndChange marks its reference [In], which limits marshaling to
		/// caller-to-callee for a non-blittable struct; one variable can therefore be filled by the
		/// first call and handed back to the second.
		/// </summary>
		void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		/// <summary>
		/// Scope1Includes and Scope2Includes test one primitive each, SubscopeMatches and
		/// CheckBinaryScope take two, and CheckUnaryScope takes one; all answer with one-byte
		/// flags.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Scope1Includes([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Scope2Includes([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SubscopeMatches([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool CheckBinaryScope([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool CheckUnaryScope([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// The collision expansion is a signed 32-bit value.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetState_CollisionExpansion();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		/// <summary>
		/// The descriptor and attribute strings that take two primitives expect them in P1, P2
		/// order, and the violation descriptor takes a generic violation interface pointer instead.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
		/// <summary>
		/// GetGridEntryValue selects an entry by a 32-bit index and takes its two primitives as
		/// RT_PCB.IPCB_Primitive pointers, unlike the numbered GetGridEntryNValue members below,
		/// which use the Datalib0 primitive type.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntryValue([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argi, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
		/// <summary>
		/// This execute member has its own name and an extra one-byte force-dialog flag, and it
		/// sits in a slot separate from Import_FromUser_Execute; both return TChangeScope and take
		/// the graphical interface as IUnknown.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In][System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface, [System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I1)] bool argForceDialog);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SameAs([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
		/// <summary>
		/// ActualCheck returns a container interface pointer; with a runtime-callable wrapper on
		/// the .NET side, that reference stays alive until the wrapper is released.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		/// <summary>
		/// ResetCache takes no arguments; anything it clears lives inside the implementation.
		/// </summary>
		void ResetCache();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetSearchKeywords();
		/// <summary>
		/// Net scope and rule kind are RT_PCB enums passed as their underlying integers in both
		/// directions.
		/// </summary>
		RT_PCB.TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(RT_PCB.TNetScope argValue);
		RT_PCB.TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
		/// <summary>
		/// The highlight parameters are written into a caller-supplied parameter list, followed by
		/// the two primitives in P1, P2 order.
		/// </summary>
		void FillHighlightParameters([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
		/// <summary>
		/// The scope evaluators have reset members without arguments and update members that take a
		/// signed 32-bit post index, one pair for each scope.
		/// </summary>
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		void UpdateScope1Evaluator([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argPostIndex);
		void UpdateScope2Evaluator([System.Runtime.InteropServices.MarshalAsAttribute(UnmanagedType.I4)] int argPostIndex);
		/// <summary>
		/// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take two primitives,
		/// so native code binding these by slot must pass arguments only to the middle four.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry1Value([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry2Value([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry3Value([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry4Value([In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In][System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetGridEntry7Value();

		/// <summary>
		/// Gap limits are per layer: each getter takes a layer struct marked [In] and returns a
		/// signed 32-bit value, and each setter takes the layer first and the value second.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferedGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		void SetProperty_MaxGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferedGap([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// The width limits mirror the gap limits exactly in shape and order: max, min and Prefered
		/// getters, then the three setters.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferedWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL);
		void SetProperty_MaxWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferedWidth([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// These whole-rule gap readers take no layer; their names say absolute and most frequent,
		/// but how they are derived is decided by the implementation, not by this contract.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxGapAbsolute();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinGapAbsolute();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferedGapMostFrequent();

		/// <summary>
		/// The Propagated setters take a single 32-bit value and no layer, unlike the per-layer
		/// setters above.
		/// </summary>
		void SetProperty_MaxGapPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinGapPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferedGapPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// Width has the same absolute and most-frequent readers as gap, in the same order.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxWidthAbsolute();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinWidthAbsolute();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferedWidthMostFrequent();

		/// <summary>
		/// The Propagated width setters also take only a value and no layer.
		/// </summary>
		void SetProperty_MaxWidthPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinWidthPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferedWidthPropagated([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// The impedance setters come here, but their getters appear much further down, after the
		/// sub-stack members; the slot order is fixed and does not follow name pairing. Impedances
		/// are R8 doubles and the profile id is a BSTR.
		/// </summary>
		void SetProperty_ImpedanceDriven([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
		void SetProperty_FavoredImpedance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		void SetProperty_MaxImpedance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		void SetProperty_MinImpedance([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argValue);
		void SetProperty_ImpedanceProfileId([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// The sub-stack gap and width getters take a layer struct followed by a BSTR sub-stack id.
		/// These members spell Preferred with a double r, unlike the per-layer Prefered members
		/// above, and callers must match each spelling exactly.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferredGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MinWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_PreferredWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);

		/// <summary>
		/// The sub-stack setters take the layer first, then the sub-stack id, then the 32-bit
		/// value; passing a null id sends a null BSTR.
		/// </summary>
		void SetProperty_MaxGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferredGapAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MaxWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_MinWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetProperty_PreferredWidthAtSubStack([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// The impedance getters return R8 doubles and the profile and filter layer-stack ids
		/// return BSTRs; MaxUncoupledLength is a signed 32-bit value.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetProperty_FavoredImpedance();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_FilterLayerStackID();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ImpedanceDriven();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)]
		string GetProperty_ImpedanceProfileId();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetProperty_MaxImpedance();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetProperty_MaxUncoupledLength();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)]
		double GetProperty_MinImpedance();
		/// <summary>
		/// The filter layer-stack id and maximum uncoupled length setters follow their getters
		/// here.
		/// </summary>
		void SetProperty_FilterLayerStackID([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
		void SetProperty_MaxUncoupledLength([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		/// <summary>
		/// Prefered widths come back as a layer-to-coordinate wrapper interface pointer, so callers
		/// get a reference to an object rather than a copied table.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_PreferedWidths();
		/// <summary>
		/// InRange takes a distance as a signed 32-bit value, a layer struct passed by value and a
		/// sub-stack id as a BSTR, and answers with a one-byte flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InRange([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argDist, RT_PCB.TV7_LayerWrapper argLayer, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSubstackID);
		/// <summary>
		/// These six Uniform checks take no arguments and only return a flag; the IsUniform members
		/// further down add a sub-stack id and an out value.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformMaxLimit();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformMinLimit();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformPreferedGap();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformMaxWidthLimit();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformMinWidthLimit();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool UniformPreferedWidth();
		/// <summary>
		/// IsValid returns a flag, and Invalidate takes a one-byte update-min-max flag.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsValid();
		void Invalidate([System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)] bool argUpdateMinMaxValues);
		/// <summary>
		/// The positive net comes before the negative net, and their uncoupled lengths come back
		/// through two ref ints in that same order; the caller must initialise both before the call
		/// and should check the one-byte result before relying on them.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetUnCoupledLengths([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Netobj_intf.INetImplementation argPositiveNet, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)] Netobj_intf.INetImplementation argNegativeNet, ref int argPosNetUncoupledLength, ref int argNegNetUncoupledLength);

		/// <summary>
		/// The AtLayerPoint getters take a layer struct and an x, y pair of signed 32-bit integers
		/// and return a 32-bit limit; there are six, max, min and Prefered for gap and then for
		/// width.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetMaxGapAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetMinGapAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetPreferedGapAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetMaxWidthAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetMinWidthAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)]
		int GetPreferedWidthAtLayerPoint([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argX, [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argY);

		/// <summary>
		/// Sub-stack ids come back as a wide-string enumerable interface pointer, and
		/// GetSubStackById returns a layer-stack interface pointer for one id, or null if the
		/// implementation returns none.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		StdTypesEnumerable_intf.IWideStringEnumerable GetSubStackIds();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.ILayerStackImplementation GetSubStackById([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSubstackID);
		/// <summary>
		/// ContainsSubstack and IsLayerDefined answer with one-byte flags; DeleteSubStackData takes
		/// the id as a BSTR and returns nothing.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ContainsSubstack([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSubstackID);
		void DeleteSubStackData([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argSubstackID);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsLayerDefined([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID);

		/// <summary>
		/// Each IsUniform member returns a one-byte flag and writes a 32-bit value through an out
		/// parameter in the same call; C# callers receive the out value whether or not the flag is
		/// set.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformMaxGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argGap);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformMinGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argGap);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformPreferredGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argGap);

		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformMaxWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argWidth);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformMinWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argWidth);
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsUniformPreferredWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [Out] out int argWidth);

		/// <summary>
		/// The SetUniform members take the sub-stack id and then the 32-bit value, and their order
		/// matches the IsUniform readers: max, min and Preferred gap, then the same for width.
		/// </summary>
		void SetUniformMaxGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetUniformMinGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetUniformPreferredGap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		void SetUniformMaxWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetUniformMinWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);
		void SetUniformPreferredWidth([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.BStr)] string argLSID, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.I4)] int argValue);

		/// <summary>
		/// GetImpedanceProfile takes no arguments, while FindImpedanceProfileForRule takes a target
		/// impedance as an R8 double; both return an impedance-profile interface pointer, which may
		/// be null.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IImpedanceProfileImplementation GetImpedanceProfile();
		[return: System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.Interface)]
		LayerObj_intf.IImpedanceProfileImplementation FindImpedanceProfileForRule([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAsAttribute(System.Runtime.InteropServices.UnmanagedType.R8)] double argImpedance);
	}
}
