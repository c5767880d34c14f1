/*
 * Declares a COM-visible, IUnknown-only interface of 515 methods that native code calls by slot,
 * with the marshaling of each argument and result fixed by attributes. Slots 0 to 2 belong to
 * IUnknown's QueryInterface, AddRef and Release, and each method below takes the next slot in
 * source order, so the first sits at slot 3 and the last at slot 517. Booleans cross as single
 * bytes, strings as BSTRs, object references as COM interface pointers, and native addresses as
 * IntPtr. The using directives only bring parameter and return types into scope. The base
 * interfaces add no slots to this vtable, so every member the native side reaches through this
 * interface must be declared in this body.
 */
using System;
using System.Runtime.InteropServices;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using Arcobj_intf;
using PrimitiveEnumCallBack_intf;
using RectObj_intf;
using RT_ParameterList;
using RT_PCB;
using SmartUnionObject_intf;
using Textobj_intf;
using Trackobj_intf;
using TSelectedObjectsClass_intf;
namespace MetaDataSmartUnion_intf{
	/// <summary>
	/// The interface identifier that QueryInterface matches against. Native code that asks for this
	/// exact value receives this vtable, so changing the GUID makes every existing lookup by the
	/// old value fail with no interface returned.
	/// </summary>
	[Guid("921332D4-1530-57CE-977B-1E581B3890A3")]
	[ComVisible(true)]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOLEMetaDataObjectImplementation : ISmartUnionObjectImplementation, IRectangularPrimitiveImplementation, IKeepoutPrimitiveImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
	{
		/// <summary>
		/// Slot 3. Because PreserveSig is not set, each method natively returns an HRESULT and
		/// passes its declared result through a trailing out-pointer, for example HRESULT
		/// GetOrCreateNativeWrapper(void** result); a failing HRESULT becomes a managed exception.
		/// The IntPtr is a raw address that the marshaler neither reference-counts nor tracks.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();	// CLASS: @IntPtr@
		/// <summary>
		/// Slot 4. The address crosses as a plain machine-word value. IntPtr.Zero sends a null
		/// address, and nothing in the signature rejects it.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);	// CLASS: @IntPtr@
		/// <summary>
		/// Slot 5. UnmanagedType.Interface on an object result behaves like UnmanagedType.IUnknown.
		/// A native pointer comes back wrapped in a runtime-callable wrapper, or as the original
		/// object when it was managed, and a null pointer comes back as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] object GetOrCreateManagedWrapper();	// CLASS: @Object@
		/// <summary>
		/// The [In] interface pointer travels one way. If the callee replaced its copy of the
		/// reference, the caller would not see it, but calls the callee makes through the pointer
		/// act on the caller's object.
		/// </summary>
		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);	// CLASS: @Object@
		/// <summary>
		/// UnmanagedType.I1 sends the flag as one byte: 1 for true and 0 for false when marshaled
		/// from managed code. Without it, a bool in a COM signature would default to a two-byte
		/// VARIANT_BOOL, so removing the attribute changes the native argument width.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);	// CLASS: @Boolean@
		/// <summary>
		/// The result is typed as IContainedObjectImplementation rather than this interface. A
		/// caller that needs members declared here must cast, which queries the underlying object
		/// for this interface's IID.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation GetProperty_LastState();	// CLASS: @Object@
		/// <summary>
		/// Slots 9 and 10 use the same IntPtr type, so a value read here can be passed back to the
		/// setter unchanged. Managed code can read the memory behind it only through unsafe code or
		/// Marshal calls.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();	// CLASS: @IntPtr@
		void SetProperty_vQuadTreeNode([In] IntPtr argValue);	// CLASS: @IntPtr@
		/// <summary>
		/// TCopyMode crosses as its underlying integer value. Renumbering the enum's members
		/// changes what native code receives, even though the managed source still compiles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation Replicate(TCopyMode argCopyMode);	// CLASS: TCopyMode
		/// <summary>
		/// argP is the destination and is passed [In]. Any copying acts on the object behind the
		/// pointer, because the reference itself is not marshaled back.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);	// CLASS: @Object@;TCopyMode
		/// <summary>
		/// Although this and the three following methods are void, each still returns an HRESULT
		/// natively. A failure surfaces as an exception thrown at the managed call site rather than
		/// as a return value.
		/// </summary>
		void PushSelfOnly();
		void PushState(TCopyMode argCopyMode);	// CLASS: TCopyMode
		void PopState();
		void ClearLastState();
		/// <summary>
		/// The four ref ints cross as int pointers: the caller's values go in and the callee's
		/// writes come back. Initialize all four, for example to 0, since nothing in the signature
		/// makes the callee write each one. Order is positional only, so swapping the low and high
		/// arguments at a call site compiles and swaps the corners.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The struct is returned by value through the hidden result pointer. TCoordRectWrapper's
		/// managed layout is what gets copied, so its field order and sizes decide what the native
		/// side reads.
		/// </summary>
		TCoordRectWrapper Get_BoundingRectangle();	// CLASS: TCoordRectWrapper
		/// <summary>
		/// The two InitAfterCreation overloads take slots 19 and 20 in declaration order. Native
		/// code tells them apart only by slot, and type library export names the second with a
		/// numeric suffix, so swapping these lines swaps which body native calls reach.
		/// </summary>
		void InitAfterCreation();
		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);	// CLASS: @Object@
		/// <summary>
		/// Getter and setter carry the same interface type. A value read here can be written back
		/// unchanged, and a null reference crosses as a null pointer in either direction.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetInstance_OwnerBoard();	// CLASS: @Object@
		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		/// <summary>
		/// The Guid is a 16-byte struct returned through the hidden result pointer. It is separate
		/// from the interface identifier on the attribute above.
		/// </summary>
		Guid GetGuid();
		void SetGuid([In] Guid argGuid);
		/// <summary>
		/// The masks differ in width: fields 1 and 3 take 16-bit values (0 to 65535) and field 2
		/// takes an 8-bit value (0 to 255), matching the getters further down. A wider value needs
		/// an explicit cast that drops its high bits, so (byte)0x1FF arrives as 0xFF.
		/// </summary>
		void SetBitField1(ushort argMask);	// CLASS: @word@
		void SetBitField2(byte argMask);	// CLASS: @byte@
		void SetBitField3(ushort argMask);	// CLASS: @word@
		/// <summary>
		/// argMemoryIndex is a plain int with no range fixed by the signature. Getter and setter
		/// put the index first, followed by the one-byte flag in the setter.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InSelectionMemory(int argMemoryIndex);	// CLASS: @LongBool@;@int@
		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @int@;@LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_IsPreRoute();	// CLASS: @LongBool@
		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd1();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_DanglingEnd2();	// CLASS: @LongBool@
		void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();	// CLASS: @LongBool@
		void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();	// CLASS: @LongBool@
		void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_WasInBoard();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_InBackground();	// CLASS: @LongBool@
		void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// The map crosses as an interface pointer in both directions, so a map passed to the
		/// setter is shared with the callee rather than copied by the marshaler.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap GetState_LayerKindMap();	// CLASS: IMechanicalLayerKindMap
		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);	// CLASS: IMechanicalLayerKindMap
		/// <summary>
		/// These getters pair with SetBitField1 to SetBitField3 above, and the widths must agree:
		/// 16, 8 and 16 bits. The getter names are inconsistent (GetBitField1 against
		/// GetState_BitField2), so search by both forms.
		/// </summary>
		ushort GetBitField1();	// CLASS: @word@
		byte GetState_BitField2();	// CLASS: @byte@
		ushort GetState_BitField3();	// CLASS: @word@
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_InDRCCheck();	// CLASS: @LongBool@
		/// <summary>
		/// A 32-bit unsigned value from 0 to 4294967295. Storing it in an int turns values above
		/// 2147483647 negative, for example 4294967295 becomes -1 under an unchecked cast.
		/// </summary>
		uint GetState_LocalUniqueID();	// CLASS: @DWORD@
		/// <summary>
		/// vIndex and vTag are 16-bit unsigned (0 to 65535); the setters on the next lines take the
		/// same width. Widening to int is lossless, but narrowing back needs a cast.
		/// </summary>
		ushort GetState_vIndex();	// CLASS: @word@
		ushort GetState_vTag();	// CLASS: @word@
		void SetState_IndexForSave([In] int argValue);
		void SetState_vIndex([In] ushort argValue);	// CLASS: @word@
		void SetState_vTag([In] ushort argValue);	// CLASS: @word@
		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// The Direct and non-Direct accessors of the paste and solder mask settings have identical
		/// types. The compiler cannot catch a call to the wrong one of a pair, so choose by name
		/// with care.
		/// </summary>
		TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();	// CLASS: TMaskExpansionMode
		void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);	// CLASS: TMaskExpansionMode
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In] int argValue);
		TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();	// CLASS: TMaskExpansionMode
		void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);	// CLASS: TMaskExpansionMode
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In] int argValue);
		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();	// CLASS: @Object@
		/// <summary>
		/// These non-Direct getters and setters repeat the Direct members' types. The setters here
		/// omit [In], which changes nothing for by-value int and enum arguments.
		/// </summary>
		int GetState_PasteMaskExpansion();
		int GetState_PasteMaskManualExpansion();
		TMaskExpansionMode GetState_PasteMaskExpansionMode();	// CLASS: TMaskExpansionMode
		int GetState_SolderMaskExpansion();
		int GetState_SolderMaskManualExpansion();
		TMaskExpansionMode GetState_SolderMaskExpansionMode();	// CLASS: TMaskExpansionMode
		void SetState_PasteMaskExpansion(int argValue);
		void SetState_PasteMaskManualExpansion(int argValue);
		void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);	// CLASS: TMaskExpansionMode
		void SetState_SolderMaskExpansion(int argValue);
		void SetState_SolderMaskManualExpansion(int argValue);
		void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);	// CLASS: TMaskExpansionMode
		/// <summary>
		/// The seven Enabled getters and their seven setters each move one byte. The getters come
		/// first as a block and the setters second, so the slot of a getter and its setter differ
		/// by seven.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_Direct();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vNet();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();	// CLASS: @LongBool@
		void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// DynamicDraw and DrawAsPreview use Get_/Set_ prefixes rather than GetProperty_. They
		/// still pass one-byte booleans like the other flag accessors.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DynamicDraw();	// CLASS: @LongBool@
		void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// The callee allocates the returned BSTR. The marshaler copies it into a managed string
		/// and frees the native one, and a null BSTR becomes a null string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_UniqueID();	// CLASS: String
		/// <summary>
		/// For the [In] string the marshaler allocates a temporary BSTR for the duration of the
		/// call and frees it afterward. A callee that keeps the value must copy it.
		/// </summary>
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);	// CLASS: String
		[return: MarshalAs(UnmanagedType.I1)] bool Get_DrawAsPreview();	// CLASS: @LongBool@
		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// An 8-byte double in both directions, so no precision is lost across the call.
		/// </summary>
		double GetState_PropagationDelay();	// CLASS: @double@
		void SetState_PropagationDelay([In] double argValue);	// CLASS: @double@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetState_PadOwner();	// CLASS: @Object@
		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		/// <summary>
		/// TObjectId crosses as its underlying integer, so its numeric values must agree with
		/// whatever the native side expects.
		/// </summary>
		TObjectId GetInstance_ObjectID();	// CLASS: TObjectId
		[return: MarshalAs(UnmanagedType.I1)] bool GetQueuedForRedraw();	// CLASS: @LongBool@
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// TV7_LayerWrapper is passed and returned by value, so the caller and callee each hold
		/// their own copy of the struct after the call.
		/// </summary>
		TV7_LayerWrapper GetInstance_Layer();	// CLASS: TV7_LayerWrapper
		void SetInstance_Layer(TV7_LayerWrapper argValue);	// CLASS: TV7_LayerWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool GetIsModified();	// CLASS: @LongBool@
		/// <summary>
		/// The color is a 32-bit unsigned value. Its channel order is not fixed by the signature.
		/// </summary>
		uint GetDRCErrorColor();	// CLASS: @TColor@
		TDRCState GetDRCState();	// CLASS: TDRCState
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskEnabled();	// CLASS: @LongBool@
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();	// CLASS: @LongBool@
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();	// CLASS: @LongBool@
		void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// Percent values are doubles, while the expansion values above are ints. Mixing a percent
		/// into an expansion setter needs a conversion that drops the fraction.
		/// </summary>
		double GetState_PasteMaskPercent();	// CLASS: @double@
		void SetState_PasteMaskPercent([In] double argValue);	// CLASS: @double@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();	// CLASS: @LongBool@
		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		double GetState_PasteMaskManualPercent();	// CLASS: @double@
		void SetState_PasteMaskManualPercent([In] double argValue);	// CLASS: @double@
		[return: MarshalAs(UnmanagedType.I1)] bool GetOperState_IsModifying();	// CLASS: @LongBool@
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// Selection memory flags fit in one byte, so at most 8 flags, 0 to 255.
		/// GetProperty_InSelectionMemory above takes an int index instead.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();	// CLASS: @byte@
		void SetOperState_SelectionMemoryFlags(byte argValue);	// CLASS: @byte@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_BackConnectedPrim();	// CLASS: @Object@
		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_ForwardConnectedPrim();	// CLASS: @Object@
		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		/// <summary>
		/// Another opaque native address. The marshaler copies the value and never frees, locks or
		/// validates the memory behind it.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();	// CLASS: @IntPtr@
		void SetOperState_ConnectiveNode(IntPtr argValue);	// CLASS: @IntPtr@
		/// <summary>
		/// The preview color is a 32-bit unsigned integer and the opacity a 4-byte float.
		/// SetState_Preview further down sets both in one call, along with its other arguments.
		/// </summary>
		uint GetOperState_PreviewColor();	// CLASS: @TColor@
		void SetOperState_PreviewColor(uint argValue);	// CLASS: @TColor@
		float GetOperState_PreviewOpacity();	// CLASS: @single@
		void SetOperState_PreviewOpacity(float argValue);	// CLASS: @single@
		/// <summary>
		/// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors all use
		/// IGroupImplementation. A group of the wrong kind passed to any setter still compiles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vPolygon();	// CLASS: @Object@
		void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vComponent();	// CLASS: @Object@
		void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vCoordinate();	// CLASS: @Object@
		void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vDimension();	// CLASS: @Object@
		void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vLibComponent();	// CLASS: @Object@
		void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		IntPtr GetOperState_FFPGAPin();	// CLASS: @IntPtr@
		void SetOperState_FFPGAPin(IntPtr argValue);	// CLASS: @IntPtr@
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// Timestamps are 32-bit unsigned. An unchecked subtraction still gives the right gap after
		/// wraparound, for example 5 - 4294967290 = 11, while comparing them with &lt; does not.
		/// </summary>
		uint GetOperState_DeletionTimestamp();	// CLASS: @DWORD@
		void SetOperState_DeletionTimestamp(uint argValue);	// CLASS: @DWORD@
		uint GetOperState_TouchTimestamp();	// CLASS: @DWORD@
		void SetOperState_TouchTimestamp(uint argValue);	// CLASS: @DWORD@
		/// <summary>
		/// The violations container crosses as an interface pointer. Changes made through it act on
		/// the shared native container, not on a marshaled copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IContainerImplementation GetOperState_Violations();	// CLASS: IContainerImplementation
		void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);	// CLASS: IContainerImplementation
		[return: MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion GetOperState_vSharedUnion();	// CLASS: IPCB_SharedUnion
		void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);	// CLASS: IPCB_SharedUnion
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_SharedUnionOwner();	// CLASS: @Object@
		void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		/// <summary>
		/// The VNext, VPrev and VTail getters come first, GetProperty_3DData sits between them and
		/// the setters, and the setters follow. Keep this interleaved order, because the slot
		/// positions depend on it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VNext();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VPrev();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VTail();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] I3DDataImplementation GetProperty_3DData();	// CLASS: @Object@
		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);	// CLASS: @Object@
		/// <summary>
		/// GetOperState_vNet and its setter sit apart from the other group accessors. Adding its
		/// neighbours together elsewhere would not move these slots, but moving these lines would.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetOperState_vNet();	// CLASS: @Object@
		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);	// CLASS: @Object@
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();	// CLASS: @DWORD@
		void SetOperState_CreationTimestamp(uint argValue);	// CLASS: @DWORD@
		/// <summary>
		/// TKeepoutRestrictionsSet is passed by value, so the setter receives a copy of the set
		/// value itself.
		/// </summary>
		TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();	// CLASS: TKeepoutRestrictionsSet
		void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);	// CLASS: TKeepoutRestrictionsSet
		[return: MarshalAs(UnmanagedType.I1)] bool Get_KeepoutEnabled();	// CLASS: @LongBool@
		/// <summary>
		/// The index is a plain int. The setter takes the result as a one-byte boolean after the
		/// index.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);	// CLASS: @TExpressionScriptIndex@;@LongBool@
		/// <summary>
		/// Two separate one-byte booleans come back: the method's return value and
		/// argExpressionResult through an out pointer. The marshaler reads nothing from the
		/// caller's variable before the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);	// CLASS: @TExpressionScriptIndex@;@LongBool@
		/// <summary>
		/// Returns a one-byte boolean, although the name suggests a command. Check the result
		/// rather than ignoring it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ExpressionResults_Clear();	// CLASS: @LongBool@
		void SwapLayerPairsForCustomMaskLayers();
		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// Init and the second InitAfterCreation overload take the same IPCBDM_Primitive argument.
		/// They are separate slots, so a native caller picks one or the other by position.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);	// CLASS: @Object@
		/// <summary>
		/// BeginModify, EndModify, CancelModify and EndCancelModify share these boolean flags, each
		/// one byte wide. argEventData on EndModify is an opaque address, and IntPtr.Zero sends a
		/// null pointer.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);	// CLASS: @LongBool@
		void EndModify([In] IntPtr argEventData);	// CLASS: @IntPtr@
		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);	// CLASS: @LongBool@
		/// <summary>
		/// The two flags are adjacent booleans of the same type, so swapping them at a call site
		/// compiles silently and changes behaviour. CheckEndOrCancelModify below has the same
		/// hazard.
		/// </summary>
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);	// CLASS: @LongBool@;@LongBool@
		/// <summary>
		/// The Check variants repeat the plain variants' argument lists exactly. The compiler
		/// cannot flag a call to a Check method where the plain one was meant, or the reverse.
		/// </summary>
		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);	// CLASS: @LongBool@
		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);	// CLASS: @LongBool@;@LongBool@
		void CheckEndModify([In] IntPtr argEventData);	// CLASS: @IntPtr@
		/// <summary>
		/// Like Replicate above, but the result is typed as IPrimitiveImplementation. Both take the
		/// same TCopyMode and occupy separate slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);	// CLASS: TCopyMode
		TViewableObjectID GetState_ViewableObjectID();	// CLASS: TViewableObjectID
		void SetState_Default();
		/// <summary>
		/// The location is available both as one struct and as separate x and y ints. Getstate_x
		/// and Setstate_x use a lowercase s, and callers must match that spelling.
		/// </summary>
		TCoordPointWrapper GetState_Location();	// CLASS: TCoordPointWrapper
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In] TCoordPointWrapper argLocation);	// CLASS: TCoordPointWrapper
		void Setstate_x(int argx);
		void Setstate_y(int argy);
		/// <summary>
		/// The two hit coordinates are passed by value. The one-byte result is the only output.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_StrictHitTest(int argHitX, int argHitY);	// CLASS: @LongBool@;@Integer@;@Integer@
		int ViolationCount();
		/// <summary>
		/// Each bounding-rectangle variant writes four ref ints in the order low X, low Y, high X,
		/// high Y. Initialize the variables, since the signature makes no promise that all four are
		/// written.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The layer is passed by value ahead of the four ref coordinates. Read the one-byte result
		/// together with them, since the signature lets the callee leave the coordinates as passed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);	// CLASS: TV7_LayerWrapper;@Integer@;@Integer@;@Integer@;@Integer@
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ObjectIDString();	// CLASS: string
		/// <summary>
		/// argGraphicalInterface is an object marshaled as IUnknown. Import_FromUser and
		/// Import_FromUser_Execute share this signature and return TChangeScope, while PreProcess
		/// and PostProcess take nothing.
		/// </summary>
		TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);	// CLASS: TChangeScope;@Object@
		void Import_FromUser_PreProcess();
		TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);	// CLASS: TChangeScope;@Object@
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)] bool IsHidden();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsFreePrimitive();	// CLASS: @LongBool@
		void RepositionInSpatialTree();
		/// <summary>
		/// Despite the SetState_ prefix, this returns a one-byte boolean, so a caller can check its
		/// result.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool SetState_XSizeYSize();	// CLASS: @Boolean@
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)] bool IsRedundent();	// CLASS: @LongBool@
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		/// <summary>
		/// Registering and cancelling spatial registration both take the board as an interface
		/// pointer. The primary-warehouse pair above takes no arguments.
		/// </summary>
		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		/// <summary>
		/// A ref interface argument crosses as a pointer to an interface pointer. The callee may
		/// replace the caller's reference, so the variable can hold a different object after the
		/// call, and it must be a variable, possibly null, rather than an expression.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);	// CLASS: @Object@
		/// <summary>
		/// The rectangle is passed [In] by value after the ref collection. The same order holds for
		/// the anchor variant below.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);	// CLASS: @Object@;TCoordRectWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);	// CLASS: @Object@;TCoordRectWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);	// CLASS: @Object@
		/// <summary>
		/// The query point goes in by value and the result comes out through the two ref ints. The
		/// one-byte return reports alongside them, and the index variant below returns one ref int
		/// instead of two.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);	// CLASS: @Boolean@
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);	// CLASS: @Boolean@
		[return: MarshalAs(UnmanagedType.I1)] bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);	// CLASS: @LongBool@
		/// <summary>
		/// The index is passed by value. The coordinates come back through ref ints, so initialize
		/// them before the call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);	// CLASS: @Boolean@
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		/// <summary>
		/// SetState_FromParameters and PrepareForParametricPlacement return one-byte booleans. The
		/// Import_ and Export_ methods further down return nothing, except
		/// Export_ToParameters_Version3.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two ints. Only the names
		/// separate a relative move from an absolute one, so the compiler cannot catch a swapped
		/// call.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		/// <summary>
		/// The angle is an 8-byte double. The signature fixes no unit or range, so a value such as
		/// 450 crosses unchanged.
		/// </summary>
		void SetState_RotateBy(double argRotationAngle);	// CLASS: @Double@
		/// <summary>
		/// argAxis is an int and TMirrorOperation an enum passed as its integer. SetState_Mirror on
		/// the next line has the identical signature.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);	// CLASS: TMirrorOperation
		void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);	// CLASS: TMirrorOperation
		void SetState_SwapLayerPairs();
		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);	// CLASS: @Double@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_DragTest(int argPntX, int argPntY);	// CLASS: @LongBool@;@Integer@;@Integer@
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Identifier();	// CLASS: string
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DescriptorString();	// CLASS: string
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_DetailString();	// CLASS: string
		/// <summary>
		/// Returns a BSTR like the other string getters. The marshaler frees the native string
		/// after copying it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_Handle();	// CLASS: HString
		[return: MarshalAs(UnmanagedType.I1)] bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);	// CLASS: TV7_LayerWrapper
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)] string GetState_ShortDescriptorString();	// CLASS: string
		/// <summary>
		/// Each parameter-list overload takes the list as an interface pointer. Writes the callee
		/// makes to the list are visible to the caller, since both hold the same object.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// The name is spelled as declared here, and callers must use the same spelling.
		/// </summary>
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// Unlike the other Export_ToParameters methods, this one returns a one-byte boolean. Its
		/// import partner on the line above returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// The flag name is spelled as declared. The result is a new interface reference that may
		/// be null, as far as the signature shows.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);	// CLASS: @LongBool@
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)] bool IsRoom();	// CLASS: @LongBool@
		TObjectId GetState_ObjectIdUseOwner();	// CLASS: TObjectId
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_LockedUseOwner();	// CLASS: @LongBool@
		/// <summary>
		/// Both mask queries take the layer by value. One returns an int amount and the other a
		/// one-byte boolean, so a caller can test for an expansion before asking for it.
		/// </summary>
		int MaskExpansion(TV7_LayerWrapper argMaskLayer);	// CLASS: TV7_LayerWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);	// CLASS: TV7_LayerWrapper
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)] bool HasPasteMaskExpansion();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool HasSolderMaskExpansion();	// CLASS: @LongBool@
		/// <summary>
		/// [In] on argTouchingPrims only stops the reference itself from being replaced. Calls the
		/// callee makes on the container act on the caller's object, which is how a container
		/// argument can be filled. The two trailing booleans are adjacent and easy to swap.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);	// CLASS: @Object@;@LongBool@;@LongBool@
		/// <summary>
		/// The container comes first and the layer second, the reverse of MaskExpansion's
		/// single-layer argument.
		/// </summary>
		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);	// CLASS: @Object@;TV7_LayerWrapper
		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		/// <summary>
		/// The Calculated getters take no arguments and return ints, a TNetTopology or a
		/// TPlaneConnectStyle, each enum crossing as its integer.
		/// </summary>
		int GetState_Calculated_RoutingMinWidth();
		TNetTopology GetState_Calculated_Topology();	// CLASS: TNetTopology
		int GetState_Calculated_RoutingViaWidth();
		int GetState_Calculated_ReliefConductorWidth();
		int GetState_Calculated_ReliefEntries();
		int GetState_Calculated_ReliefAirGap();
		int GetState_Calculated_PasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();	// CLASS: @LongBool@
		int GetState_Calculated_SolderMaskExpansion();
		int GetState_Calculated_PowerPlaneClearance();
		int GetState_Calculated_PowerPlaneReliefExpansion();
		TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();	// CLASS: TPlaneConnectStyle
		/// <summary>
		/// These two convert in opposite directions: a double percentage in gives an int out, and
		/// an int expansion in gives a double out. The int result cannot carry a fraction, so a
		/// round trip need not return the starting percentage.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);	// CLASS: TV7_LayerWrapper;@double@
		double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);	// CLASS: TV7_LayerWrapper
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField take the same single boolean, so only the
		/// name says which one a caller reaches.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Selected();	// CLASS: @LongBool@
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool DisplayOnHiddenLayers();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool PrimUsed();	// CLASS: @LongBool@
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool DRCError();	// CLASS: @LongBool@
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		/// <summary>
		/// Three independent one-byte flag pairs with no meaning fixed by their signatures.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag1();	// CLASS: @LongBool@
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag2();	// CLASS: @LongBool@
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool MiscFlag3();	// CLASS: @LongBool@
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool EnableDraw();	// CLASS: @LongBool@
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool Moveable();	// CLASS: @LongBool@
		void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetUserRouted();	// CLASS: @LongBool@
		void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool TearDrop();	// CLASS: @LongBool@
		void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting();	// CLASS: @LongBool@
		void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		/// <summary>
		/// The tenting, paste, test-point and assembly test-point flags each have separate top and
		/// bottom pairs. A call aimed at the wrong side compiles unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Top();	// CLASS: @LongBool@
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsTenting_Bottom();	// CLASS: @LongBool@
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Top();	// CLASS: @LongBool@
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsPasteEnabled_Bottom();	// CLASS: @LongBool@
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Top();	// CLASS: @LongBool@
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsTestPoint_Bottom();	// CLASS: @LongBool@
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Top();	// CLASS: @LongBool@
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();	// CLASS: @LongBool@
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsGroup();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsKeepout();	// CLASS: @LongBool@
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsSmartUnion();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool AllowGlobalEdit();	// CLASS: @LongBool@
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool PolygonOutline();	// CLASS: @LongBool@
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool TempLocked();	// CLASS: @LongBool@
		void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InBoard();	// CLASS: @LongBool@
		void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InPolygon();	// CLASS: @LongBool@
		void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InComponent();	// CLASS: @LongBool@
		void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InNet();	// CLASS: @LongBool@
		void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InCoordinate();	// CLASS: @LongBool@
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InDimension();	// CLASS: @LongBool@
		void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool InPolygonUnshelving();	// CLASS: @LongBool@
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool IsElectricalPrim();	// CLASS: @LongBool@
		/// <summary>
		/// TAdvPCBFileFormatVersion crosses as its integer. A caller passing a cast number not
		/// defined in the enum still compiles.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);	// CLASS: TAdvPCBFileFormatVersion
		uint GetHighLightColor();	// CLASS: @TColor@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetLogicalNet();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetLogicalComponent();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IGroupImplementation GetLogicalPolygon();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetLogicalDifferentialPair();	// CLASS: @Object@
		/// <summary>
		/// The origin comes back as two separate ints, not as a TCoordPointWrapper like the
		/// location getters above.
		/// </summary>
		int GetBoardOriginX();
		int GetBoardOriginY();
		[return: MarshalAs(UnmanagedType.I1)] bool DrawUsingViolationColor();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool HandleNeeded();	// CLASS: @LongBool@
		void CreateHandle();
		void DestroyHandle();
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// Eight positional arguments: bool, uint, float, int, int, and three floats. Swapping argZ
		/// and argHeight, or any two of argSX, argSY and argSZ, compiles silently and changes what
		/// the callee receives.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);	// CLASS: @LongBool@;@TColor@;@single@;@integer@;@integer@;@single@;@single@;@single@
		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);	// CLASS: @Object@
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		/// <summary>
		/// The argument is an interface pointer, so comparing an object with itself passes the same
		/// pointer in twice.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool HasOwnPropertiesDialog();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet GetForbiddenLayers();	// CLASS: IPCB_LayerSet
		TV7_LayerWrapper DefaultLayerForPlacement();	// CLASS: TV7_LayerWrapper
		/// <summary>
		/// The kind variant puts the board last after the map and kind. TryReplaceLayerByLayer
		/// below puts the board first and the map second, so the argument order differs within the
		/// trio.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: IMechanicalLayerKindMap;TMechanicalLayerKind;@Object@
		[return: MarshalAs(UnmanagedType.I1)] bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: IMechanicalLayerKindMap;@Object@
		void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);	// CLASS: @Object@;ILayersMap
		void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);	// CLASS: TV7_LayerWrapper
		/// <summary>
		/// The return type is fully qualified because the PCBDataModel namespace is not imported by
		/// the using directives.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);	// CLASS: TKeepoutRestrictionsSet
		void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool IsSplitPlaneRegion();	// CLASS: @LongBool@
		void SetKeepoutIfPrimOnKeepOutLayer();
		/// <summary>
		/// Returns a BSTR. The marshaler frees the native copy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string HelpObjectIDStrings();	// CLASS: HString
		[return: MarshalAs(UnmanagedType.I1)] bool IsData3DDefined();	// CLASS: @LongBool@
		void NewSharedUnion();
		[return: MarshalAs(UnmanagedType.I1)] bool NeedsToProcessSharedUnion();	// CLASS: @LongBool@
		/// <summary>
		/// argProc is an interface pointer. A managed object passed here reaches native code
		/// through a COM-callable wrapper.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);	// CLASS: @Object@
		void HandleBeforeClear();
		void HandleClear();
		void Import_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		void Export_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);	// CLASS: @Object@
		/// <summary>
		/// Both conversions return one-byte booleans, so a caller can see whether the conversion
		/// happened.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool ConvertToKeepoutPrim();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool ConvertKeepoutToPrim();	// CLASS: @LongBool@
		void SetKeepoutPrimDefaultValues([In] TKeepoutRestrictionsSet argRestrictions);	// CLASS: TKeepoutRestrictionsSet
		[return: MarshalAs(UnmanagedType.I1)] bool IsPrimitiveInKeepoutRestriction([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		/// <summary>
		/// Each corner coordinate has its own getter and setter slot, so changing a rectangle
		/// through these takes four calls. SetState_NativeRectangle below sets all four in one
		/// call.
		/// </summary>
		int GetProperty_X1();
		void SetProperty_X1([In] int argValue);
		int GetProperty_X2();
		void SetProperty_X2([In] int argValue);
		int GetProperty_Y1();
		void SetProperty_Y1([In] int argValue);
		int GetProperty_Y2();
		void SetProperty_Y2([In] int argValue);
		/// <summary>
		/// Area and rotation are doubles with setters, while RectHeight and RectWidth below are
		/// read-only ints here.
		/// </summary>
		double GetProperty_Area();	// CLASS: @Double@
		void SetProperty_Area([In] double argValue);	// CLASS: @Double@
		double GetProperty_Rotation();	// CLASS: @Double@
		void SetProperty_Rotation([In] double argValue);	// CLASS: @Double@
		int GetProperty_RectHeight();
		int GetProperty_RectWidth();
		/// <summary>
		/// The setter takes the four values by value, and the getter on the next line returns them
		/// through ref ints in the same low X, low Y, high X, high Y order.
		/// </summary>
		void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);
		void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		TSmartUnionObjectType GetProperty_UnionType();	// CLASS: TSmartUnionObjectType
		void SetProperty_UnionType([In] TSmartUnionObjectType argValue);	// CLASS: TSmartUnionObjectType
		/// <summary>
		/// The size is carried in a point struct, so its two fields hold width and height rather
		/// than a position.
		/// </summary>
		TCoordPointWrapper GetProperty_Size();	// CLASS: TCoordPointWrapper
		void SetProperty_Size([In] TCoordPointWrapper argValue);	// CLASS: TCoordPointWrapper
		[return: MarshalAs(UnmanagedType.Interface)] IContainerImplementation GetProperty_Primitives();	// CLASS: IContainerImplementation
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ShowUnionShape();	// CLASS: @LongBool@
		void SetProperty_ShowUnionShape([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// The alignment getter has no setter beside it. SetState_Alignment further down is its
		/// setter, with a different prefix.
		/// </summary>
		TSmartUnionAlignmentType GetProperty_Alignment();	// CLASS: TSmartUnionAlignmentType
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_ExpansionEnabled();	// CLASS: @LongBool@
		void SetProperty_ExpansionEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_RotationHandleEnabled();	// CLASS: @LongBool@
		void SetProperty_RotationHandleEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_UseMiddleHandles();	// CLASS: @LongBool@
		void SetProperty_UseMiddleHandles([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		/// <summary>
		/// The offset is a plain int in both directions, with no range fixed by the signature.
		/// </summary>
		int GetProperty_RotationHandleOffset();
		void SetProperty_RotationHandleOffset([In] int argValue);
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_AutoDeregisterable();	// CLASS: @LongBool@
		void SetProperty_AutoDeregisterable([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		TCoordPointWrapper GetProperty_PlaceHolderLocation();	// CLASS: TCoordPointWrapper
		void SetProperty_PlaceHolderLocation([In] TCoordPointWrapper argValue);	// CLASS: TCoordPointWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool GetProperty_Mirror();	// CLASS: @LongBool@
		void SetProperty_Mirror([In, MarshalAs(UnmanagedType.I1)] bool argValue);	// CLASS: @LongBool@
		TCoordPointWrapper GetState_RotationCenter();	// CLASS: TCoordPointWrapper
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_SharedPrimitives();	// CLASS: @LongBool@
		void DoDraw([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		void Invalidate();
		void Refresh();
		/// <summary>
		/// Four int coordinates, then the line width, then argRelative as a one-byte boolean.
		/// Swapping the width with a coordinate compiles silently.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ITrackImplementation AddLine(int argx1, int argy1, int argx2, int argy2, int argLineWidth, [MarshalAs(UnmanagedType.I1)] bool argRelative);	// CLASS: @Object@;@Integer@;@Integer@;@Integer@;@Integer@;@Integer@;@LongBool@
		/// <summary>
		/// The angle parameter names are spelled as declared. Both angles are doubles after four
		/// ints: centre x, centre y, radius and width.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] IArcImplementation AddArc(int argCx, int argCy, int argRadius, int argLineWidth, double argngle1, double argngle2);	// CLASS: @Object@;@Integer@;@Integer@;@Integer@;@Integer@;@Double@;@Double@
		/// <summary>
		/// The three AddText overloads take slots 452 to 454. In the two point-based ones,
		/// argTextSize is a struct passed by ref, so the callee can write a size back into the
		/// caller's variable.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)] ITextImplementation AddText([In] TCoordRectWrapper argRect, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate, TTextAlignment argAlignment);	// CLASS: TCoordRectWrapper;String;@Object@;TTextAlignment
		[return: MarshalAs(UnmanagedType.Interface)] ITextImplementation AddText(int argx1, int argy1, [In, MarshalAs(UnmanagedType.BStr)] string argString, [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings, int argTextWidth, int argTextHeight, ref TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw);	// CLASS: @Object@;@Integer@;@Integer@;String;@Object@;@Integer@;@Integer@;TCoordPointWrapper;@LongBool@
		[return: MarshalAs(UnmanagedType.Interface)] ITextImplementation AddText(int argx1, int argy1, [In, MarshalAs(UnmanagedType.BStr)] string argString, [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argTextSettings, ref TCoordPointWrapper argTextSize, [MarshalAs(UnmanagedType.I1)] bool argDoNotDraw, [MarshalAs(UnmanagedType.I1)] bool argIsBold);	// CLASS: @Object@;@Integer@;@Integer@;String;@Object@;TCoordPointWrapper;@LongBool@;@LongBool@
		/// <summary>
		/// Two CalculateTextRect overloads, slots 455 and 456. Each returns the rectangle struct by
		/// value through the hidden result pointer.
		/// </summary>
		TCoordRectWrapper CalculateTextRect([In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argText);	// CLASS: TCoordRectWrapper;@Object@
		TCoordRectWrapper CalculateTextRect([In] TCoordPointWrapper argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argText, [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);	// CLASS: TCoordRectWrapper;TCoordPointWrapper;@Object@
		[return: MarshalAs(UnmanagedType.Interface)] ITextImplementation CreateText([In] TCoordPointWrapper argLocation, [In, MarshalAs(UnmanagedType.BStr)] string argValue, [In, MarshalAs(UnmanagedType.Interface)] ITextImplementation argTemplate);	// CLASS: @Object@;TCoordPointWrapper;String;@Object@
		void FreePrimitives();
		/// <summary>
		/// Group-warehouse registration and its cancellation each take one primitive pointer. The
		/// board pair below takes the board instead.
		/// </summary>
		void RegisterWithGroupWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		void CancelGroupWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);	// CLASS: @Object@
		void RegisterOnBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		void UnRegisterFromBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);	// CLASS: @Object@
		TCoordPointWrapper GetState_BasePoint();	// CLASS: TCoordPointWrapper
		[return: MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation GetState_Placeholder();	// CLASS: @Object@
		/// <summary>
		/// The two ints come before the primitive, the reverse of EnumObjects' flag-then-callback
		/// order.
		/// </summary>
		void NotifyPrimitiveMove(int argx, int argy, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		/// <summary>
		/// The lock flag crosses as one byte in both setter and getter.
		/// </summary>
		void SetState_PrimitivesLocked([MarshalAs(UnmanagedType.I1)] bool argLocked);	// CLASS: @Boolean@
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_PrimitivesLocked();	// CLASS: @LongBool@
		/// <summary>
		/// GetState_RotationHandle has three overloads, in slots 468 to 470: one returns a struct,
		/// one fills two ref ints and one fills four. GetState_RotationCenter appears both above as
		/// a struct getter and on the line below with ref ints, in separate slots.
		/// </summary>
		TCoordPointWrapper GetState_RotationHandle();	// CLASS: TCoordPointWrapper
		void GetState_RotationHandle(ref int argPntX, ref int argPntY);
		void GetState_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);
		void GetState_RotationCenter(ref int argPntX, ref int argPntY);
		/// <summary>
		/// The input string is marshaled as a temporary BSTR that is freed after the call.
		/// </summary>
		void FromString([In, MarshalAs(UnmanagedType.BStr)] string argStr);	// CLASS: string
		void UpdateDynamicDrawPrimitives();
		void MoveByPlaceHolder();
		void UpdateBoundingRect();
		[return: MarshalAs(UnmanagedType.I1)] bool GetState_Valid();	// CLASS: @Boolean@
		void SetState_Alignment([In] TSmartUnionAlignmentType argValue);	// CLASS: TSmartUnionAlignmentType
		int GetState_MaxHeight();
		/// <summary>
		/// TEditingAction crosses as its integer value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool IsAccessible(TEditingAction argAction);	// CLASS: TEditingAction
		[return: MarshalAs(UnmanagedType.I1)] bool IsClearAllowedFor([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool IsRigid();	// CLASS: @Boolean@
		/// <summary>
		/// Owns and IsClearAllowedFor each take one primitive pointer and return a one-byte
		/// boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool Owns([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		void RebuildAfterLoad();
		/// <summary>
		/// argCallback is an interface pointer. A managed callback must implement
		/// IPrimitiveEnumCallBack and reaches the callee through a COM-callable wrapper. The
		/// leading flag is one byte.
		/// </summary>
		void EnumObjects([MarshalAs(UnmanagedType.I1)] bool argAddSmartUnions, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveEnumCallBack argCallback);	// CLASS: @Boolean@;IPrimitiveEnumCallBack
		void DeleteObjectsFromUnion();
		void CollectObjectsToUnionFromBoard();
		[return: MarshalAs(UnmanagedType.I1)] bool AllowSelectPrimsInUnion();	// CLASS: @Boolean@
		/// <summary>
		/// The method name is spelled as declared. argResetUnion crosses as one byte.
		/// </summary>
		void ExplodeToPrimtives([MarshalAs(UnmanagedType.I1)] bool argResetUnion);	// CLASS: @Boolean@
		/// <summary>
		/// The two PlaceInSelection overloads differ only in interface type, so C# chooses by the
		/// argument's static type. A bare null argument is ambiguous and will not compile without a
		/// cast.
		/// </summary>
		void PlaceInSelection([In, MarshalAs(UnmanagedType.Interface)] ISelectedObjectsImplementation argSelectionGroup);	// CLASS: @Object@
		void PlaceInSelection([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);	// CLASS: @Object@
		void RemoveFromSelection([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argSelectionGroup);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool IsPrimitiveValidForUnion([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
		[return: MarshalAs(UnmanagedType.I1)] bool EditingHandlesEnabled();	// CLASS: @LongBool@
		/// <summary>
		/// The setters come before the getters, and Height comes before Width among the getters.
		/// Keep this order, because the slots depend on it.
		/// </summary>
		void SetProperty_Width([In] int argValue);
		void SetProperty_Height([In] int argValue);
		int GetProperty_Height();
		int GetProperty_Width();
		/// <summary>
		/// EMF and OLE data cross as BSTRs. A BSTR carries its length, so characters with code 0
		/// inside the value survive in both directions.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_EMFData();	// CLASS: string
		void SetProperty_EMFData([In, MarshalAs(UnmanagedType.BStr)] string argValue);	// CLASS: string
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_OLEData();	// CLASS: string
		void SetProperty_OLEData([In, MarshalAs(UnmanagedType.BStr)] string argValue);	// CLASS: string
		/// <summary>
		/// OrigXSize, OrigYSize and OLEHash are plain ints in both directions.
		/// </summary>
		int GetProperty_OrigXSize();
		void SetProperty_OrigXSize([In] int argValue);
		int GetProperty_OrigYSize();
		void SetProperty_OrigYSize([In] int argValue);
		int GetProperty_OLEHash();
		void SetProperty_OLEHash([In] int argValue);
		/// <summary>
		/// The setter's parameter is named argNewValue, unlike the argValue used by the other
		/// setters here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)] string GetProperty_DataBlob();	// CLASS: string
		void SetProperty_DataBlob([In, MarshalAs(UnmanagedType.BStr)] string argNewValue);	// CLASS: string
		/// <summary>
		/// Returns a one-byte boolean. The method name is spelled as declared.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool PastFromClipboard();	// CLASS: @Boolean@
		/// <summary>
		/// The file name crosses as a temporary BSTR, and the one-byte result is the only output.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool LoadFromFile([In, MarshalAs(UnmanagedType.BStr)] string argFileName);	// CLASS: @Boolean@;FileName
		/// <summary>
		/// The method name is spelled as declared. It takes no arguments and returns a one-byte
		/// boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool FillCashFromWMF();	// CLASS: @LongBool@
		[return: MarshalAs(UnmanagedType.I1)] bool ShowOLEEditor();	// CLASS: @Boolean@
		/// <summary>
		/// argNeedSave crosses as one byte, and the result is another one-byte boolean.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)] bool CloseOLEEditor([MarshalAs(UnmanagedType.I1)] bool argNeedSave);	// CLASS: @LongBool@
		void RebuildAfterUpdate();
		void ClearCachePrimitives();
		/// <summary>
		/// The last slot, 517. Members added after this line leave every existing slot where it is,
		/// whereas inserting one earlier shifts all later slots.
		/// </summary>
		void AddCachePrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);	// CLASS: @Object@
	}//IOLEMetaDataObjectImplementation
}//MetaDataSmartUnion_intf
