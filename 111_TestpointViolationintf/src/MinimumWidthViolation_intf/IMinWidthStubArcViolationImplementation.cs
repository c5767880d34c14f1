/*
 * Declares a COM-visible interface through which unmanaged code drives a single managed object.
 * Its vtable holds the members written in this body, in the order written. The members of all the
 * base interfaces listed on the declaration are repeated inside the body, grouped by region. As a
 * result, a native caller holding this one interface pointer reaches wrapper lifecycle calls,
 * contained-object state, primitive flags and geometry, violation data and stub drawing properties
 * through one table. The attributes on each member fix the binary shape: one-byte booleans, BSTR
 * strings, interface pointers for objects and raw IntPtr values. No behavior is defined here;
 * every call goes to whichever class implements the interface.
 */
using System.Runtime.InteropServices;
using System;

using AbstractContainer_intf;
using AbstractViolation_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using HighlightManager_intf;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using PointArray_intf;
using RT_ParameterList;
using RT_PCB;

namespace MinimumWidthViolation_intf
{

	/// <summary>
	/// ComVisible exposes the interface to COM. InterfaceIsIUnknown gives it a plain vtable that
	/// starts after the three IUnknown slots, with no IDispatch and so no late binding by name. The
	/// Guid attribute fixes the IID that callers pass to QueryInterface, so changing that string
	/// stops existing native callers from obtaining the interface. .NET interop lays out only the
	/// members declared directly in an interface. The listed base interfaces therefore add no slots
	/// here; their members reach native code only through the copies below, and each copy's
	/// position sets its slot number.
	/// </summary>
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[Guid("232DF5AC-9B54-5021-9B3C-4A4AEDE31930")]
	public interface IMinWidthStubArcViolationImplementation : IMinWidthStubViolation_BaseImplementation, ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{

		// methods that operate on the underlying native c# object:
		IntPtr GetOrCreateNativeWrapper();

		/// <summary>
		/// An IntPtr crosses the boundary unchanged as a pointer-sized value. The marshaler neither
		/// adds a reference to what it addresses nor frees it, so the lifetime of that memory is
		/// entirely a matter between caller and implementation.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// No method here carries PreserveSig, so the runtime treats each native method as
		/// returning an HRESULT and moves any managed return value into a trailing out parameter. A
		/// failing HRESULT from native code is raised as an exception in managed callers. An
		/// exception thrown by a managed implementation reaches native callers as a failing HRESULT
		/// instead of unwinding across the boundary.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		/// <summary>
		/// With MarshalAs Interface, the object travels as a COM interface pointer instead of the
		/// VARIANT that the COM default would use for an object parameter. In only repeats the
		/// default direction of a by-value reference, so the caller's variable is never replaced.
		/// </summary>
		void SetManagedWrapper([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// UnmanagedType.I1 sends the bool as a single byte. Without it, the COM default would be a
		/// two-byte VARIANT_BOOL in which true is -1, which would not match a one-byte native
		/// value. The same attribute recurs on the bools throughout this interface, on parameters
		/// and returns alike.
		/// </summary>
		void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] bool argDestroyNativeWrapper);
		#region ----- ContainedObject_intf._IContainedObject -----

		/// <summary>
		/// Interface pointers returned to the caller follow the COM rule that the callee has
		/// already added a reference. The runtime wraps the pointer in a runtime callable wrapper,
		/// or unwraps it to the managed object when it came from .NET, and releases that reference
		/// when the wrapper is collected or released.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// The getter and setter for vQuadTreeNode pass the same untyped pointer-sized value. The
		/// runtime does no marshaling, reference counting or validity check on it, so a stored
		/// value is only as valid as the memory it addresses when it is read back.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] IntPtr argValue);

		/// <summary>
		/// Replicate and Replicate_IPrimitiveImplementation further down take the same copy mode
		/// but return different interface types. C# cannot overload on return type alone, so the
		/// second one carries a suffixed name and occupies its own slot.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// The target object is supplied by the caller, who keeps its own reference. The copy mode
		/// enum crosses as its underlying integer value. Nothing in the signature reports success,
		/// so a failure can only come back as a failing HRESULT that turns into an exception.
		/// </summary>
		void CopyTo([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		/// <summary>
		/// PushState takes a copy mode, while PushSelfOnly, PopState and ClearLastState take no
		/// arguments. All four are void, so a managed caller learns of a failure only through the
		/// exception produced from the returned HRESULT.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// The four ref ints carry a rectangle as separate low and high coordinates. Each is
		/// marshaled as a pointer to an int. C# requires the caller to assign all four before the
		/// call, and any the implementation does not write keep the caller's starting values.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Get_BoundingRectangle returns a rectangle wrapper by value instead of filling four
		/// references. Its layout is marshaled by default, so the type must match the native
		/// structure field for field.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// The two InitAfterCreation overloads become two separate vtable slots in declaration
		/// order. COM names must be unique, so exporting the interface to a type library renames
		/// the later overload with a numeric suffix. Native code written against that library sees
		/// the suffixed name.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
		#endregion

		#region ----- Datalib0_intf._IPrimitive -----

		/// <summary>
		/// The owner board is exchanged as an implementation interface pointer in both directions.
		/// The setter receives the reference only for the duration of the call unless the
		/// implementation keeps it, for example by storing it in a field.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// System.Guid crosses as a 16-byte structure by value. In on the setter's parameter
		/// matches the default for by-value structures, so the caller's Guid is never written back.
		/// </summary>
		Guid GetGuid();

		void SetGuid([System.Runtime.InteropServices.In] Guid argGuid);

		/// <summary>
		/// The widths differ: fields 1 and 3 take 16-bit masks and field 2 takes an 8-bit mask,
		/// matching the return types of GetBitField1, GetState_BitField2 and GetState_BitField3. A
		/// wider value needs an explicit narrowing cast, which drops the high bits; for example,
		/// 0x1FF cast to byte becomes 0xFF.
		/// </summary>
		void SetBitField1(ushort argMask);

		void SetBitField2(byte argMask);

		void SetBitField3(ushort argMask);

		/// <summary>
		/// The memory index is a plain int with no range expressed by the signature. Negative or
		/// too-large indexes can be passed, and rejecting them is left to the implementation.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// DanglingEnd1 and DanglingEnd2 each have their own getter and setter slot. The getters
		/// are declared together before the setters, so moving either pair renumbers every later
		/// slot.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The layer kind map is exchanged as an interface pointer, so the getter hands back a live
		/// object rather than a copy, and changes made through it affect that object.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// GetBitField1 lacks the GetState_ prefix its two siblings carry. Interop binds by slot
		/// position, not by name, so only managed callers depend on the spelling.
		/// </summary>
		ushort GetBitField1();

		byte GetState_BitField2();

		ushort GetState_BitField3();

		int GetState_IndexForSave();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		/// <summary>
		/// The unique ID is a 32-bit unsigned value. Assigning it to an int needs an explicit cast,
		/// and values above 2147483647 then become negative.
		/// </summary>
		uint GetState_LocalUniqueID();

		ushort GetState_vIndex();

		ushort GetState_vTag();

		/// <summary>
		/// In on a by-value int adds nothing to the default marshaling direction. The setters that
		/// carry it and those that omit it behave the same at the boundary.
		/// </summary>
		void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);

		void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);

		void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);

		void SetState_InDRCCheck([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The Direct getters and setters for paste and solder mask modes and manual expansions are
		/// separate slots from the GetState_/SetState_ members declared further down with similar
		/// names. The signatures do not link the two sets, so each must be called by the slot the
		/// caller intends.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);

		/// <summary>
		/// The data-model primitive comes from the PCBDataModel.Interfaces.Primitive namespace. It
		/// is returned as an interface pointer that the caller's wrapper holds a reference on.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IPCBDM_Primitive GetProperty_DMPrimitive();

		int GetState_PasteMaskExpansion();

		int GetState_PasteMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

		int GetState_SolderMaskExpansion();

		int GetState_SolderMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		/// <summary>
		/// These six setters omit In, unlike the Direct setters above. For by-value ints and enums
		/// that makes no difference to marshaling.
		/// </summary>
		void SetState_PasteMaskExpansion(int argValue);

		void SetState_PasteMaskManualExpansion(int argValue);

		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

		void SetState_SolderMaskExpansion(int argValue);

		void SetState_SolderMaskManualExpansion(int argValue);

		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		#endregion

		#region ----- RT_DataModel._IPCB_Primitive -----

		/// <summary>
		/// Seven getters for Enabled and its six suffixed variants come first, followed by seven
		/// setters in the same order. Every one of the fourteen moves its bool as a single byte.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();

		void SetProperty_Enabled([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Get_DynamicDraw and Set_DynamicDraw use a Get_/Set_ prefix rather than
		/// GetProperty_/SetProperty_. The slot order, not the name, is what native callers depend
		/// on.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		void Set_DynamicDraw([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// For a returned BSTR, the implementation allocates the string. The marshaler copies it
		/// into a managed string and frees the BSTR, so a native implementation must hand over a
		/// fresh allocation it no longer owns.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// <summary>
		/// For an In BSTR, the marshaler allocates a temporary BSTR for the call and frees it
		/// afterwards. A native implementation that keeps the text must copy it. A null managed
		/// string arrives as a null BSTR, which COM convention treats as an empty string.
		/// </summary>
		void SetProperty_UniqueID([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Propagation delay is a double on both sides, passed by value with no conversion. No unit
		/// is expressed in the signature.
		/// </summary>
		double GetState_PropagationDelay();

		void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// The pad owner getter and setter exchange the same implementation interface type used for
		/// the owner board, so any object implementing it can be passed.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
		#endregion

		#region ----- RT_PCBCOMIntf._PCB_Primitive -----

		RT_PCB.TObjectId GetInstance_ObjectID();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		/// <summary>
		/// SetQueuedForRedraw omits In, unlike most setters here. For a by-value bool that makes no
		/// difference, and the value still crosses as one byte.
		/// </summary>
		void SetQueuedForRedraw([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The layer wrapper is passed and returned by value without a MarshalAs attribute. Its
		/// managed layout therefore has to match the native one exactly.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetIsModified();

		/// <summary>
		/// The DRC error color is an unsigned 32-bit value passed through unchanged. How its bytes
		/// are split into channels is not expressed here.
		/// </summary>
		uint GetDRCErrorColor();

		RT_PCB.TDRCState GetDRCState();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();

		void SetState_PasteMaskEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();

		void SetState_PasteMaskManualEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();

		void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The percentage is a double with no range enforced by the signature. Negative or very
		/// large values reach the implementation as given.
		/// </summary>
		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The selection memory flags fit in one byte, so at most eight bits can be read or written
		/// through this pair.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(byte argValue);

		/// <summary>
		/// The back and forward connected primitives each have a getter and setter exchanging
		/// interface pointers. Passing null is expressible at the boundary, and whether it is
		/// accepted is up to the implementation.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The connective node and, further down, the FFPGAPin value are raw IntPtr slots. The
		/// marshaler gives them no type or lifetime, and IntPtr.Zero is passed as a null pointer.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		/// <summary>
		/// The preview color is an unsigned 32-bit value and the preview opacity a 32-bit float.
		/// Both pass by value with no range check at the boundary.
		/// </summary>
		uint GetOperState_PreviewColor();

		void SetOperState_PreviewColor(uint argValue);

		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		/// <summary>
		/// Five getter and setter pairs, for vPolygon, vComponent, vCoordinate, vDimension and
		/// vLibComponent, exchange group interface pointers. vNet has its own pair further down,
		/// after the VNext and VPrev block.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		/// <summary>
		/// The sub-poly index is a signed int, so negative values can be passed and returned.
		/// </summary>
		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		/// <summary>
		/// The deletion, touch and creation values are unsigned 32-bit. Differences between them
		/// must be computed unsigned or after widening. For example, 5 minus 10 in unchecked uint
		/// arithmetic wraps to 4294967291 rather than -5.
		/// </summary>
		uint GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(uint argValue);

		uint GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(uint argValue);

		/// <summary>
		/// The violations container is exchanged as an interface pointer, so edits made through a
		/// returned container reach the object the implementation holds.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

		/// <summary>
		/// The shared union and its owner each have a getter and setter exchanging interface
		/// pointers. The union uses the RT_PCB interface type, while the owner uses the primitive
		/// implementation type.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The VNext, VPrev and VTail getters are followed by GetProperty_3DData and only then by
		/// the three setters. Slot numbers follow this exact order, so regrouping these lines would
		/// break native callers.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		/// <summary>
		/// The 3D data comes back as an I3DDataImplementation interface pointer from the
		/// AdditionalPrimitive3DInformation_intf namespace.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		uint GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(uint argValue);

		/// <summary>
		/// The keepout restriction set is passed by value without a MarshalAs attribute, so its
		/// managed and native layouts must agree.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// The expression index is a plain int with no range in the signature, and its result flag
		/// crosses as one byte.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);

		/// <summary>
		/// Two booleans come back: the return value and the out argument, each marshaled as one
		/// byte. With out, the managed caller need not initialise argExpressionResult, and a
		/// managed implementation must assign it before returning.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] out bool argExpressionResult);

		/// <summary>
		/// ExpressionResults_Clear takes nothing and reports a single bool, the only result
		/// available to the caller apart from a failing HRESULT.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		/// <summary>
		/// The parameter list is passed as an In interface pointer. In stops the reference itself
		/// being replaced, but the callee can still read from or write to the list object it refers
		/// to.
		/// </summary>
		void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
		#endregion

		#region ----- RT_PCBCOMIntf_IPCB_Primitive -----

		/// <summary>
		/// Init takes a data-model primitive, while Init_IViolationImplementation further down
		/// takes nothing. They are distinct slots, so a native caller picks one by position.
		/// </summary>
		void Init([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// BeginModify and CheckBeginModify take one flag each, and CancelModify and
		/// CheckCancelModify take another. EndCancelModify and CheckEndOrCancelModify take two
		/// flags, whose positions matter because both are bool.
		/// </summary>
		void BeginModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);

		/// <summary>
		/// The event data is an untyped pointer. IntPtr.Zero arrives as a null pointer, and nothing
		/// in the signature says whether null is accepted.
		/// </summary>
		void EndModify([System.Runtime.InteropServices.In] IntPtr argEventData);

		void CancelModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);

		void EndCancelModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);

		void CheckBeginModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPushState);

		void CheckCancelModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndOrCancelModify([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndModify([System.Runtime.InteropServices.In] IntPtr argEventData);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// The viewable object ID is returned by value without a MarshalAs attribute, so its layout
		/// must match on both sides.
		/// </summary>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		/// <summary>
		/// The location is available both as one point wrapper and as separate x and y ints. Each
		/// form has its own setter slot, so a caller may update both coordinates together or one at
		/// a time.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetState_Location();

		int Getstate_x();

		int Getstate_y();

		void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		/// <summary>
		/// The hit test takes the point as two ints by value and returns one byte-sized bool; no
		/// tolerance is passed.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		/// <summary>
		/// These four variants share the four-ref shape of GetState_BoundingRectangle. Each
		/// coordinate must be assigned before the call, and any left unwritten keeps the caller's
		/// starting value.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Unlike the four-ref variants above, this one also returns a bool alongside the
		/// coordinates it may write. Because they are ref, any coordinate the implementation does
		/// not assign keeps the value the caller supplied.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// Import_FromUser and Import_FromUser_Execute take the graphical interface as a plain
		/// object marshaled as an interface pointer and return a change scope enum. The PreProcess
		/// and PostProcess slots take nothing and return nothing.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);

		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] object argGraphicalInterface);

		void Import_FromUser_PostProcess();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsHidden();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsFreePrimitive();

		void RepositionInSpatialTree();

		/// <summary>
		/// SetState_XSizeYSize takes no input yet returns a bool, so its outcome reaches the caller
		/// only through that byte.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool SetState_XSizeYSize();

		void SetState_LayersUsed();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsRedundent();

		/// <summary>
		/// Primary warehouse registration and its cancellation take no argument, while the spatial
		/// pair each receive the board as an interface pointer.
		/// </summary>
		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration();

		void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// Ref on an interface parameter marshals as a pointer to an interface pointer. The
		/// implementation may therefore fill the caller's object or replace it with another, and a
		/// null passed in may come back non-null. The Fill variants below share this shape, and
		/// those ending in InRect add a rectangle passed by value.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The location goes in by value, and the result comes back through two refs plus a bool
		/// return. The refs must be initialised before the call and keep their values if not
		/// written.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

		/// <summary>
		/// ClosestAnchor_Index reports an int index through its ref, while AnchorIndexToCoord takes
		/// such an index and reports x and y through two refs. Each returns its own bool.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

		/// <summary>
		/// These six actions take no arguments and return nothing. Any failure reaches a managed
		/// caller only as an exception raised from the HRESULT.
		/// </summary>
		void HighLight();

		void ConnectivelyInValidate();

		void HideNetConnects();

		void ShowNetConnects();

		void HideNetJumpers();

		void ShowNetJumpers();

		/// <summary>
		/// Both methods take a parameter list as an In interface pointer and report one byte-sized
		/// bool.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool SetState_FromParameters([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY each take two ints by value. Only the
		/// method chosen, not any flag, tells them apart at the boundary.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		/// <summary>
		/// Rotation angles are doubles. SetState_RotateAroundXY takes the pivot as two ints before
		/// the angle, so the argument order is x, y, angle.
		/// </summary>
		void SetState_RotateBy(double argRotationAngle);

		/// <summary>
		/// The swap and mirror setters take an int axis plus a mirror operation enum, with no range
		/// on the axis expressed by the signature.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_SwapLayerPairs();

		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);

		/// <summary>
		/// Each of these string getters returns a BSTR that the marshaler converts to a managed
		/// string and then frees.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_Identifier();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_DescriptorString();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_DetailString();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_Handle();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);

		void ResetIndex();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();

		/// <summary>
		/// The import and export pairs for versions 4, 6 and 7 are void, while the version 3 export
		/// returns a bool. RequiredParamterSpace sits between them, so its slot lies between the
		/// version 7 and version 3 pairs.
		/// </summary>
		void Import_FromParameters([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		void Import_FromParameters_Version3([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The flag is marshaled as one byte even without In, and the result comes back as a
		/// primitive implementation interface pointer. RevertPadTransformation takes nothing.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);

		void RevertPadTransformation();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsRoom();

		/// <summary>
		/// The object ID and the locked flag come from the methods ending in UseOwner, each a
		/// separate slot from the plain object ID and lock-related members elsewhere.
		/// </summary>
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();

		/// <summary>
		/// MaskExpansion returns an int and HasMaskExpansion a bool for the same layer wrapper
		/// argument. Both pass the wrapper by value.
		/// </summary>
		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		void NormalizeComponentRotation();

		void RemoveFromGraphicalView();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();

		/// <summary>
		/// The container is an In interface pointer, but In controls only whether the reference
		/// itself is copied back. The callee can still add to or remove from the container, so the
		/// caller sees those edits. Two byte-sized flags follow in a fixed order.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argTreatViasAsTracks);

		/// <summary>
		/// The container is passed in and the layer wrapper by value, and there is no return. Any
		/// output can only be visible through changes to the container object.
		/// </summary>
		void GetTouchedPadVia([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The calculated values are ints or enums returned by value. None take arguments, so they
		/// depend only on the object's own state.
		/// </summary>
		int GetState_Calculated_RoutingMinWidth();

		RT_PCB.TNetTopology GetState_Calculated_Topology();

		int GetState_Calculated_RoutingViaWidth();

		int GetState_Calculated_ReliefConductorWidth();

		int GetState_Calculated_ReliefEntries();

		int GetState_Calculated_ReliefAirGap();

		int GetState_Calculated_PasteMaskExpansion();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();

		int GetState_Calculated_SolderMaskExpansion();

		int GetState_Calculated_PowerPlaneClearance();

		int GetState_Calculated_PowerPlaneReliefExpansion();

		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// <summary>
		/// One method maps a double percentage to an int for a given layer, and the other maps an
		/// int to a double for the same kind of layer argument. Any fractional part is lost in the
		/// int result.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		#endregion

		#region ----- RT_PCBCOMIntf._PCB_Prim -----

		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField both take a single bool named argB but
		/// occupy distinct slots, so a native caller chooses between them by position.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		void SetSelectedBitField([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool PrimUsed();

		void SetPrimUsed([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// DRCError reads a flag whose setter is named SetRealTimeDRCError. The two names differ
		/// but sit next to each other in the vtable.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool DRCError();

		void SetRealTimeDRCError([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// The three MiscFlag pairs each read and write one byte-sized bool. Their numbering is
		/// part of the name only, not an argument.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool MiscFlag1();

		void SetMiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool MiscFlag2();

		void SetMiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool MiscFlag3();

		void SetMiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool EnableDraw();

		void SetEnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool Moveable();

		void SetMoveable([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetUserRouted();

		void SetUserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool TearDrop();

		void SetTearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// Tenting has a combined pair followed by separate Top and Bottom pairs, each with its own
		/// getter and setter slot.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTenting();

		void SetIsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTenting_Top();

		void SetIsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTenting_Bottom();

		void SetIsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();

		void SetIsPasteEnabled_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();

		void SetIsPasteEnabled_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		/// <summary>
		/// The fabrication and assembly test point flags each come as Top and Bottom getter and
		/// setter pairs. Every one is a separate byte-sized bool slot.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTestPoint_Top();

		void SetIsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();

		void SetIsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();

		void SetIsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();

		void SetIsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsGroup();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsKeepout();

		void SetIsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsSmartUnion();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool AllowGlobalEdit();

		void SetAllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool PolygonOutline();

		void SetPolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool TempLocked();

		void SetTempLocked([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InBoard();

		void SetInBoard([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InPolygon();

		void SetInPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InComponent();

		void SetInComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InNet();

		void SetInNet([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InCoordinate();

		void SetInCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InDimension();

		void SetInDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InPolygonUnshelving();

		void SetInPolygonUnshelving([MarshalAsAttribute(UnmanagedType.I1)] bool argB);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsElectricalPrim();

		/// <summary>
		/// The required file format version is an enum passed by value. The answer is a single
		/// byte-sized bool.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		uint GetHighLightColor();

		/// <summary>
		/// The logical net, component and polygon come back as group interface pointers, while the
		/// logical differential pair comes back as a primitive interface pointer.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		/// <summary>
		/// The board origin is read as two separate ints, and there is no matching setter in this
		/// interface.
		/// </summary>
		int GetBoardOriginX();

		int GetBoardOriginY();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool DrawUsingViolationColor();

		/// <summary>
		/// HandleNeeded reports a bool, while CreateHandle and DestroyHandle take and return
		/// nothing.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// All eight arguments are positional. The two ints and the three trailing floats sit next
		/// to same-typed neighbours, so swapping two of them still compiles. Only the first
		/// argument is a one-byte bool; the color travels as an unsigned 32-bit value and the
		/// opacity as a float.
		/// </summary>
		void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		/// <summary>
		/// The net list container is filled through the object behind the interface pointer, since
		/// the method itself returns nothing.
		/// </summary>
		void GatherConnectedNets([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsEqualTo([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last
		/// and return a bool. TryReplaceLayerByLayer is void and takes the board before the map,
		/// the reverse order.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void TryReplaceLayerByLayer([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// DMGeometricPrimitive returns an interface from the
		/// PCBDataModel.Interfaces.GeometricPrimitive namespace, distinct from the primitive type
		/// returned by GetProperty_DMPrimitive.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();

		void SetKeepoutIfPrimOnKeepOutLayer();

		/// <summary>
		/// HelpObjectIDStrings returns a single BSTR that the marshaler converts and frees,
		/// whatever text it holds.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string HelpObjectIDStrings();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsData3DDefined();

		void NewSharedUnion();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();

		/// <summary>
		/// The processing callback is passed as an IProcPrimitive interface pointer, so the
		/// implementation calls back into whatever object the caller supplies.
		/// </summary>
		void ExpandPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		/// <summary>
		/// The rule is exchanged as a primitive implementation pointer, while its kind comes back
		/// separately as an enum value.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetRule();

		void SetRule([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);

		RT_PCB.TRuleKind GetRuleKind();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetProperty_Name();

		void SetProperty_Name([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);

		void DoCrossProbe();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsCustomDrawViolation();

		/// <summary>
		/// This slot takes a highlight manager and a one-byte masking flag. The parameterless
		/// HighLight earlier and DoHighlight later are each separate slots.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.I1)] bool argMasking);

		void MakeViolationLayerCurrent();

		/// <summary>
		/// The rule set travels by reference. In asks the marshaler to copy it to the callee
		/// without copying it back, so callers should not rely on receiving changes through it.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleKindSet);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

		/// <summary>
		/// The related primitive goes in and a primitive comes back as an interface pointer; a null
		/// result is expressible at the boundary.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

		void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void UnlinkPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void LinkToPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void FillHighlightParameters([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The rule and two primitives are passed in that order, all as the same interface type. A
		/// swapped argument therefore compiles without complaint.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

		/// <summary>
		/// The Primitive1 and Primitive2 getters and setters are distinct from the
		/// GetState_Primitive1, GetState_Primitive2 and ReplacePrimitive members further down, and
		/// each has its own slot.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

		void SetPrimitive1([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

		void SetPrimitive2([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

		/// <summary>
		/// The custom rect getter and setter are split by GetInvolvedPrims between them. Moving any
		/// of the three changes the slots of the others.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetCustomRect();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

		void SetCustomRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// The waiveable and waived flags are read-only here, while the waived info object has both
		/// a getter and a setter exchanging interface pointers.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetIsWaiveable();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool GetIsWaived();

		uint GetViolationColor();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

		void SetWaivedInfo([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

		/// <summary>
		/// The description setter is declared before its getter. The string goes in as a temporary
		/// BSTR and comes back as a BSTR that the marshaler frees.
		/// </summary>
		void SetState_Description([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.BStr)] string argValue);

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_Description();

		/// <summary>
		/// The two sub-poly index getters come before their setters, all using plain signed ints.
		/// </summary>
		int GetSubPolyIndex1();

		int GetSubPolyIndex2();

		void SetSubPolyIndex1(int argValue);

		void SetSubPolyIndex2(int argValue);

		void Init_IViolationImplementation();

		void UpdateDisplayForAssociatedPrimitives();

		/// <summary>
		/// Unlike UpdateDisplayForAssociatedPrimitives, this variant receives the two primitives
		/// explicitly as interface pointers.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitivesWithParams([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsViolationUnary();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetState_SpecificDetailsString();

		void DoHighlight();

		/// <summary>
		/// Both description helpers take a primitive and return a BSTR, and neither changes the
		/// primitive passed in.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetPrimitiveDescription([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetPrimitiveKindDescription([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void RemovePrimitiveFromViolation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsValid();

		/// <summary>
		/// The comparison partner is typed as the GenericViolation_intf violation interface, so any
		/// object implementing it can be passed.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsTheSameViolation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

		void ReplacePrimitive1([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void ReplacePrimitive2([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		void AddInvolvedPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAsAttribute(UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// GetBoundingRect and SetBoundingRect pass a rectangle wrapper by value. They are separate
		/// slots from Get_BoundingRectangle and the four-ref rectangle getters.
		/// </summary>
		RT_PCB.TCoordRectWrapper GetBoundingRect();

		void SetBoundingRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);

		/// <summary>
		/// The circle radius is a signed int, so negative values are expressible at the boundary.
		/// </summary>
		int GetProperty_CircleRadius();

		/// <summary>
		/// GetProperty_Location and SetProperty_Location are separate slots from GetState_Location
		/// and SetState_Location earlier in the table.
		/// </summary>
		RT_PCB.TCoordPointWrapper GetProperty_Location();

		void SetProperty_CircleRadius([System.Runtime.InteropServices.In] int argValue);

		void SetProperty_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argValue);
		#endregion

		#region ----- MinimumWidthViolation_intf._IMinWidthStubViolation_BaseImplementation -----

		/// <summary>
		/// Six arguments in fixed order: rule, two primitives, the layer wrapper by value, a helper
		/// primitive, and a string marshaled as a temporary BSTR. A null string arrives as a null
		/// BSTR.
		/// </summary>
		void InitAfterCreation_IMinWidthStubViolation_BaseImplementation([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TV7_LayerWrapper argViolLayer, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argHelperPrim, [System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.BStr)] string argLSID);

		/// <summary>
		/// The arrow lines are returned as TCoordLine without a MarshalAs attribute, so that type's
		/// layout must match the native one. The V lines come back as IPointArray interface
		/// pointers whose reference the caller's wrapper owns.
		/// </summary>
		RT_PCB.TCoordLine GetProperty_1StArrowLine();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IPointArray GetProperty_1StVLine();

		RT_PCB.TCoordLine GetProperty_2NdArrowLine();

		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		IPointArray GetProperty_2NdVLine();

		/// <summary>
		/// The helper primitive's getter appears here, but its setter is declared near the end of
		/// the region. Their slots are therefore not adjacent.
		/// </summary>
		[return: MarshalAsAttribute(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetProperty_LSID();

		RT_PCB.TCoordPointWrapper GetProperty_MidPoint();

		/// <summary>
		/// The text angle is a double, the height an int and the location a point wrapper. The
		/// violation text comes back as a BSTR that the marshaler converts and frees.
		/// </summary>
		double GetProperty_TextAngle();

		int GetProperty_TextHeight();

		RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

		[return: MarshalAsAttribute(UnmanagedType.BStr)]
		string GetProperty_ViolationText();

		void SetProperty_HelperPrim([System.Runtime.InteropServices.In] [MarshalAsAttribute(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// SetProperty_MidPoint holds the last slot. Members added after it leave every earlier
		/// slot number unchanged, whereas inserting a member anywhere above shifts all later slots
		/// for native callers built against the current layout.
		/// </summary>
		void SetProperty_MidPoint([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argValue);
		#endregion
	}
}
