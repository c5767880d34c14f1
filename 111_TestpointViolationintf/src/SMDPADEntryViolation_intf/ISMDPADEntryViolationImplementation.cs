#pragma warning disable CS0108, CS8981

namespace SMDPADEntryViolation_intf;

using System;
using BaseCustomDrawViolation_intf;
using GenericViolation_intf;
using AbstractViolation_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;

/// <summary>
/// ComVisible(true) exposes the interface to COM whatever the assembly-wide default is.
/// InterfaceIsIUnknown places these members straight after the three IUnknown slots, with no
/// IDispatch slots, so late-bound callers cannot reach them by name. The Guid is the interface ID
/// that QueryInterface compares against, so changing it stops existing native callers from
/// obtaining this interface.
/// </summary>
[System.Runtime.InteropServices.ComVisible(true)]
[System.Runtime.InteropServices.InterfaceType(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
[System.Runtime.InteropServices.Guid("b3b20140-20af-565c-9496-d927619f5de9")]
public interface ISMDPADEntryViolationImplementation : ICenteredCustomDrawnViolationImplementation
{
	/// <summary>
	/// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. It crosses the
	/// boundary unconverted and with no reference counting, so storing it in an Int32 would cut
	/// 64-bit pointers in half.
	/// </summary>
	nint GetOrCreateNativeWrapper();
	/// <summary>
	/// The value is taken as a raw pointer, and the marshaler neither adds a reference nor releases
	/// one. Any lifetime rule for what it points at therefore has to be kept by the two sides
	/// themselves.
	/// </summary>
	void SetNativeWrapper(nint argValue);
	/// <summary>
	/// An object marshaled as Interface travels as an IUnknown pointer. If that pointer wraps a
	/// managed object, the runtime hands back the managed object itself; otherwise the caller gets
	/// a runtime callable wrapper. A null pointer comes back as null.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	object GetOrCreateManagedWrapper();
	/// <summary>
	/// Because of [In], the IUnknown pointer only flows from caller to callee. The marshaler does
	/// the AddRef and Release needed for the call itself, and anything kept beyond the call is up
	/// to the callee.
	/// </summary>
	void SetManagedWrapper([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);
	/// <summary>
	/// UnmanagedType.I1 sends the flag as one byte: true as 1 and false as 0. Without it, a bool on
	/// a COM interface method defaults to a two-byte VARIANT_BOOL with -1 for true, which would no
	/// longer match a byte-wide native parameter. The same applies to every I1 in this interface.
	/// </summary>
	void DoDispose([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

	/// <summary>
	/// The result comes back as an interface pointer, so a null pointer from the native side
	/// surfaces as a null reference. Callers should therefore check for null before using it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IContainedObjectImplementation GetProperty_LastState();
	/// <summary>
	/// This getter and the following setter carry the same nint value both ways. A value set here
	/// comes back unchanged only as long as nothing else writes it between the two calls.
	/// </summary>
	nint GetProperty_vQuadTreeNode();
	void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] nint argValue);

	/// <summary>
	/// The TCopyMode enum crosses as its underlying integer, and the result is a new interface
	/// pointer. Replicate_IPrimitiveImplementation takes the same kind of argument but occupies its
	/// own later slot with a different return type.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// The target comes first and the copy mode second. Because the target is [In], the pointer
	/// itself cannot be replaced by the callee, although the object it refers to can be changed
	/// through it.
	/// </summary>
	void CopyTo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
	/// <summary>
	/// None of PushSelfOnly, PushState, PopState or ClearLastState returns a value, so the call
	/// itself gives no sign of whether anything was saved or restored. Only PushState takes a copy
	/// mode; the other three take no argument at all.
	/// </summary>
	void PushSelfOnly();
	void PushState(RT_PCB.TCopyMode argCopyMode);
	void PopState();
	void ClearLastState();
	/// <summary>
	/// The four ref parameters travel as pointers to 32-bit integers. C# requires each to be
	/// assigned before the call, and whatever the callee writes is visible to the caller
	/// afterwards. A coordinate the callee leaves untouched keeps the caller's own value.
	/// </summary>
	void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

	/// <summary>
	/// The two InitAfterCreation overloads are two separate vtable slots in this order. C# chooses
	/// between them by argument, but native code chooses by slot position, so inserting a member
	/// between them shifts every later slot.
	/// </summary>
	void InitAfterCreation();
	/// <summary>
	/// The data-model primitive is passed as an [In] interface pointer, so the callee receives a
	/// reference to the caller's object rather than a copy of it.
	/// </summary>
	void InitAfterCreation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetInstance_OwnerBoard();
	void SetInstance_OwnerBoard([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	/// <summary>
	/// System.Guid crosses by value as a 16-byte structure. A returned Guid is the caller's own
	/// copy, and changing it has no effect on the object.
	/// </summary>
	System.Guid GetGuid();
	void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);
	/// <summary>
	/// The three bit-field setters take different widths: ushort, byte and ushort. The matching
	/// getters GetBitField1, GetState_BitField2 and GetState_BitField3 return the same widths. A
	/// wider value must be cast to fit, so 0x1FF passed to SetBitField2 arrives as 0xFF.
	/// </summary>
	void SetBitField1(ushort argMask);
	void SetBitField2(byte argMask);
	void SetBitField3(ushort argMask);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
	void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_IsPreRoute();
	void SetProperty_IsPreRoute([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Both end getters are declared before both end setters. The slot order is get1, get2, set1,
	/// set2, and native callers depend on that order rather than on any pairing of getters with
	/// setters.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_DanglingEnd2();
	void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowDashedDraw();
	void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_ForceHollowHatchedDraw();
	void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_WasInBoard();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_InBackground();
	void SetProperty_InBackground([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The layer-kind map crosses as an interface pointer in both directions. A caller that stores
	/// the returned map holds a reference to the same object rather than to a snapshot.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
	void SetState_LayerKindMap([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
	/// <summary>
	/// GetBitField1 returns UInt16 while the next two return byte and ushort. UInt16 and ushort are
	/// the same type, so the naming difference changes nothing at the boundary.
	/// </summary>
	UInt16 GetBitField1();
	byte GetState_BitField2();
	ushort GetState_BitField3();
	/// <summary>
	/// IndexForSave is an Int32, while vIndex and vTag are 16-bit and hold only 0 to 65535. A value
	/// such as 70000 has to be narrowed by the caller before it can be passed to those setters.
	/// </summary>
	Int32 GetState_IndexForSave();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_InDRCCheck();
	/// <summary>
	/// LocalUniqueID has a getter only, so this contract gives callers no way to assign it.
	/// </summary>
	uint GetState_LocalUniqueID();
	ushort GetState_vIndex();
	ushort GetState_vTag();
	void SetState_IndexForSave([System.Runtime.InteropServices.In] Int32 argValue);
	void SetState_vIndex([System.Runtime.InteropServices.In] UInt16 argValue);
	void SetState_vTag([System.Runtime.InteropServices.In] UInt16 argValue);
	/// <summary>
	/// The InDRCCheck setter comes after the vTag setter rather than next to its getter. The slot
	/// order here must be kept exactly as written.
	/// </summary>
	void SetState_InDRCCheck([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The Direct mask members pair an enum mode with an Int32 amount for both the paste mask and
	/// the solder mask. Their setters mark the value [In], which for a by-value enum or integer
	/// does not change how it is marshaled.
	/// </summary>
	RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
	void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	Int32 GetState_PasteMaskManualExpansionDirect();
	void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] Int32 argValue);
	RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
	void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);
	Int32 GetState_SolderMaskManualExpansionDirect();
	void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] Int32 argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
	/// <summary>
	/// This second block of mask accessors repeats expansion, manual expansion and mode without the
	/// Direct suffix. It declares all six getters first and then all six setters. The setters here
	/// lack [In], which makes no difference for by-value integers and enums.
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
	/// Enabled has a plain form, a Direct form and five forms with a v prefix, each returning an I1
	/// flag. The seven getters come first and the seven matching setters follow in the same order.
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
	/// <summary>
	/// Each of the seven setters takes a single byte-wide flag. Passing the same value to several
	/// of them is seven separate calls with no grouping or atomicity implied by this contract.
	/// </summary>
	void SetProperty_Enabled([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DynamicDraw();
	void Set_DynamicDraw([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The identifier returns as a BSTR. The marshaler copies it into a managed string and frees
	/// the native buffer, so the caller owns nothing native afterwards. A null BSTR arrives as
	/// null, and because BSTRs are length-prefixed, embedded nulls survive the trip.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_UniqueID();
	/// <summary>
	/// The managed string is copied into a fresh BSTR for the call and freed after it returns. A
	/// callee that wants to keep the text therefore has to copy it.
	/// </summary>
	void SetProperty_UniqueID([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_DrawAsPreview();
	void Set_DrawAsPreview([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The delay crosses as an 8-byte IEEE double both ways, with no unit conversion at the
	/// boundary.
	/// </summary>
	double GetState_PropagationDelay();
	void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_IsEmbeddedComponentCavity();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_PadOwner();
	void SetState_PadOwner([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	RT_PCB.TObjectId GetInstance_ObjectID();
	/// <summary>
	/// The redraw flag setter has no [In] attribute, but a by-value byte is marshaled inward only
	/// in any case.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetQueuedForRedraw();
	void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	RT_PCB.TV7_LayerWrapper GetInstance_Layer();
	void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsModified();
	/// <summary>
	/// The colour is an opaque 32-bit unsigned value. Nothing here fixes its channel layout, so
	/// callers should pass it through unchanged.
	/// </summary>
	uint GetDRCErrorColor();
	RT_PCB.TDRCState GetDRCState();
	/// <summary>
	/// The paste-mask getters and setters are interleaved as get, set pairs. These pairs mix flags
	/// with doubles for the percentages.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskEnabled();
	void SetState_PasteMaskEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualEnabled();
	void SetState_PasteMaskManualEnabled([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskUsePercent();
	void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// Percentages cross as 8-byte doubles. Nothing in this contract bounds them to 0..100 or
	/// rejects negative values.
	/// </summary>
	double GetState_PasteMaskPercent();
	void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_PasteMaskManualUsePercent();
	void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	double GetState_PasteMaskManualPercent();
	void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);
	/// <summary>
	/// The operational-state accessors below hold modifying status, selection flags, connected
	/// primitives, nodes, preview values, groups and timestamps. Their setters mostly take values
	/// without [In], which changes nothing for by-value scalars.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetOperState_IsModifying();
	void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
	/// <summary>
	/// The selection flags travel as a single byte. That is 8 bits, compared with the Int32 index
	/// taken by GetProperty_InSelectionMemory.
	/// </summary>
	byte GetOperState_SelectionMemoryFlags();
	void SetOperState_SelectionMemoryFlags(byte argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_BackConnectedPrim();
	void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
	void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	/// <summary>
	/// The connective node is another raw nint. As with the wrapper pointers above, no ownership or
	/// reference counting is attached to it at the boundary.
	/// </summary>
	nint GetOperState_ConnectiveNode();
	void SetOperState_ConnectiveNode(nint argValue);
	/// <summary>
	/// Preview colour is a 32-bit unsigned value and opacity a 4-byte float. SetState_Preview later
	/// sets both together with depth, height and three scale floats.
	/// </summary>
	uint GetOperState_PreviewColor();
	void SetOperState_PreviewColor(uint argValue);
	float GetOperState_PreviewOpacity();
	void SetOperState_PreviewOpacity(float argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vPolygon();
	void SetOperState_vPolygon([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vComponent();
	void SetOperState_vComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vCoordinate();
	void SetOperState_vCoordinate([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vDimension();
	void SetOperState_vDimension([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vLibComponent();
	void SetOperState_vLibComponent([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	/// <summary>
	/// FFPGAPin is held as a raw nint, and its spelling is used exactly as declared.
	/// </summary>
	nint GetOperState_FFPGAPin();
	void SetOperState_FFPGAPin(nint argValue);
	Int32 GetOperState_SubPolyIndex();
	void SetOperState_SubPolyIndex(Int32 argValue);
	/// <summary>
	/// Both timestamps are uint, so they range from 0 to 4294967295. Subtracting a later value from
	/// an earlier one in uint arithmetic wraps instead of going negative.
	/// </summary>
	uint GetOperState_DeletionTimestamp();
	void SetOperState_DeletionTimestamp(uint argValue);
	uint GetOperState_TouchTimestamp();
	void SetOperState_TouchTimestamp(uint argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
	void SetOperState_Violations([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
	void SetOperState_vSharedUnion([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetOperState_SharedUnionOwner();
	void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	/// <summary>
	/// The slot order is the VNext, VPrev and VTail getters, then the 3D data getter, then the
	/// three setters. Moving the 3D getter next to its neighbours would shift every slot after it.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VNext();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VPrev();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetProperty_VTail();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
	void SetProperty_VNext([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	void SetProperty_VPrev([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	void SetProperty_VTail([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetOperState_vNet();
	void SetOperState_vNet([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation argValue);
	/// <summary>
	/// UnionIndex is an Int32 pair. The creation timestamp below repeats the uint range of the
	/// other timestamps.
	/// </summary>
	Int32 GetOperState_UnionIndex();
	void SetOperState_UnionIndex(Int32 argValue);
	uint GetOperState_CreationTimestamp();
	void SetOperState_CreationTimestamp(uint argValue);
	/// <summary>
	/// The restrictions set crosses by value. The caller's set is not changed by the setter, and
	/// the getter hands back a separate value.
	/// </summary>
	RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
	void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Get_KeepoutEnabled();
	/// <summary>
	/// The expression index comes first and the result flag second. The getter below returns its
	/// own flag in addition to the out value.
	/// </summary>
	void ExpressionResults_Set(Int32 argExpressionIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
	/// <summary>
	/// [Out] means nothing is copied inward for argExpressionResult, and the callee's byte is
	/// copied back on return. The returned flag and the out value are two separate results, so a
	/// caller should check the return before using the out value.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Get(Int32 argExpressionIndex, [System.Runtime.InteropServices.Out][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ExpressionResults_Clear();
	void SwapLayerPairsForCustomMaskLayers();
	/// <summary>
	/// The custom pad shape export and import both take the same parameter-list interface by [In]
	/// pointer. The list object is shared with the callee rather than copied.
	/// </summary>
	void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Init([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
	/// <summary>
	/// Each modify call carries its own flag: push on begin, pop on cancel, and finish plus pop on
	/// EndCancelModify. A push requested here is not popped unless a later call asks for it.
	/// </summary>
	void BeginModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	/// <summary>
	/// EndModify takes its event data as a raw nint, so the pointer's meaning and lifetime are not
	/// described by this signature.
	/// </summary>
	void EndModify([System.Runtime.InteropServices.In] nint argEventData);
	void CancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void EndCancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	/// <summary>
	/// The Check variants repeat the same parameter shapes as BeginModify, CancelModify,
	/// EndCancelModify and EndModify, in a different order. CheckEndOrCancelModify names its first
	/// flag argIsFinishModify where EndCancelModify uses argDoFinishModify.
	/// </summary>
	void CheckBeginModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);
	void CheckCancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void CheckEndOrCancelModify([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);
	void CheckEndModify([System.Runtime.InteropServices.In] nint argEventData);
	/// <summary>
	/// This member takes the same copy mode as Replicate but returns an IPrimitiveImplementation.
	/// Because it has its own slot, the two cannot be swapped without changing the vtable.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
	RT_PCB.TViewableObjectID GetState_ViewableObjectID();
	void SetState_Default();
	/// <summary>
	/// The location is available both as a point wrapper and as separate x and y integers, with the
	/// lowercase-s names Getstate_x and Setstate_x used exactly as declared.
	/// </summary>
	RT_PCB.TCoordPointWrapper GetState_Location();
	int Getstate_x();
	int Getstate_y();
	/// <summary>
	/// SetState_Location takes its point as [In], while Setstate_x and Setstate_y each change one
	/// coordinate. A caller that wants to move both coordinates through these two setters makes two
	/// calls.
	/// </summary>
	void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);
	void Setstate_x([System.Runtime.InteropServices.In] Int32 argx);
	void Setstate_y([System.Runtime.InteropServices.In] Int32 argy);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
	Int32 ViolationCount();
	/// <summary>
	/// These bounding-rectangle variants share the ref layout of GetState_BoundingRectangle. None
	/// of them returns a status, so a caller cannot tell from the call whether all four values were
	/// written.
	/// </summary>
	void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	/// <summary>
	/// Only this variant returns a flag, and it takes the layer first. When it returns false, any
	/// coordinate the callee did not write still holds what the caller passed in.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ObjectIDString();
	/// <summary>
	/// Import_FromUser takes the graphical interface as an object marshaled to IUnknown. It is
	/// followed by separate PreProcess, Execute and PostProcess slots, where Execute takes the same
	/// argument and returns the same TChangeScope.
	/// </summary>
	RT_PCB.TChangeScope Import_FromUser([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PreProcess();
	RT_PCB.TChangeScope Import_FromUser_Execute([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);
	void Import_FromUser_PostProcess();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsHidden();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsFreePrimitive();
	/// <summary>
	/// The calls in this group take no arguments, or only a board pointer. Their results, where any
	/// are declared, are single byte flags.
	/// </summary>
	void RepositionInSpatialTree();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_XSizeYSize();
	void SetState_LayersUsed();
	/// <summary>
	/// IsRedundent is spelled this way in the contract, and native callers do not see the name at
	/// all, only the slot.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRedundent();
	/// <summary>
	/// The two primary-warehouse calls take no arguments, while the two spatial-warehouse calls
	/// each take the board as an [In] interface pointer.
	/// </summary>
	void On_RegisterWithPrimaryWarehouse();
	void On_CancelPrimaryWarehouseRegistration();
	void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	/// <summary>
	/// The collection is passed by ref, so the native side receives a pointer to the caller's
	/// interface pointer and can store a different object there. Callers should use their variable
	/// after the call rather than an earlier saved copy.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
	/// <summary>
	/// The rect overload adds an [In] rectangle after the ref collection. The same ref rule applies
	/// to the anchor and hotspot variants that follow.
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
	/// The location is passed by value, and the result coordinates come back through ref. The flag
	/// tells whether an answer was produced, and when it is false the ref values still hold what
	/// the caller passed in.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
	/// <summary>
	/// ClosestAnchor_Index returns an index rather than coordinates. AnchorIndexToCoord converts in
	/// the other direction and follows the same flag-plus-ref pattern.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
	/// <summary>
	/// These six commands take nothing and return nothing, so any effect they have is visible only
	/// through other members.
	/// </summary>
	void HighLight();
	void ConnectivelyInValidate();
	void HideNetConnects();
	void ShowNetConnects();
	void HideNetJumpers();
	void ShowNetJumpers();
	/// <summary>
	/// Both parameter-list methods take the list by [In] pointer and return a one-byte flag.
	/// Callers should check that flag rather than assume the list was accepted.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool SetState_FromParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrepareForParametricPlacement([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Moves and rotations take Int32 coordinates. Angles cross as 8-byte doubles with no unit
	/// stated here. Mirror and SwapToOtherSide take an Int32 axis plus a TMirrorOperation enum,
	/// which crosses as its underlying integer.
	/// </summary>
	void FreeRotate(Int32 argx, Int32 argy);
	void MoveByXY(Int32 argx, Int32 argy);
	void FastMoveByXY(Int32 argx, Int32 argy);
	void MoveToXY(Int32 argx, Int32 argy);
	void SetState_RotateBy(double argRotationAngle);
	void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
	void SetState_SwapLayerPairs();
	/// <summary>
	/// The rotation centre comes first as x and y, then the angle. For example, rotating about
	/// (100, 200) by 90 passes 100, 200, 90.0 in that order.
	/// </summary>
	void SetState_RotateAroundXY(Int32 argx, Int32 argy, double argRotationAngle);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
	/// <summary>
	/// Every descriptive text in this block returns as a BSTR, which the marshaler converts and
	/// frees. The caller receives an ordinary managed string or null.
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
	/// The layer wrapper is passed by value with [In], and the answer is a one-byte flag.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);
	void ResetIndex();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_ShortDescriptorString();
	/// <summary>
	/// The versioned import and export pairs are declared for versions 4, 6 and 7, followed by the
	/// space query, and version 3 comes last. That order is fixed in the vtable.
	/// </summary>
	void Import_FromParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version4([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version4([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version6([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version6([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Import_FromParameters_Version7([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	void Export_ToParameters_Version7([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// RequiredParamterSpace is spelled this way and returns an Int32.
	/// </summary>
	Int32 RequiredParamterSpace();
	void Import_FromParameters_Version3([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// Of the versioned members, only the version 3 export returns a flag; the others return
	/// nothing.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool Export_ToParameters_Version3([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
	/// <summary>
	/// ApplyPadTransformation takes a byte-wide flag named argAplyExtendData as spelled and returns
	/// a primitive pointer. RevertPadTransformation takes nothing, so any state it needs to undo
	/// must be held by the object itself.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
	void RevertPadTransformation();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsRoom();
	RT_PCB.TObjectId GetState_ObjectIdUseOwner();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_LockedUseOwner();
	/// <summary>
	/// MaskExpansion returns an Int32 for a given mask layer, and HasMaskExpansion answers a flag
	/// for the same layer argument.
	/// </summary>
	Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
	void NormalizeComponentRotation();
	void RemoveFromGraphicalView();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasPasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasSolderMaskExpansion();
	/// <summary>
	/// The touching-primitives container is passed [In], so the pointer cannot be replaced, though
	/// the container object can be changed through it. The two flags follow it as separate bytes.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetTouchingTracksArcs([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);
	/// <summary>
	/// GetTouchedPadVia takes its container first and the layer second, and returns nothing.
	/// </summary>
	void GetTouchedPadVia([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
	void SetState_Board([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	/// <summary>
	/// The calculated getters use int and Int32 side by side. These are the same 32-bit type, so
	/// they marshal identically.
	/// </summary>
	int GetState_Calculated_RoutingMinWidth();
	RT_PCB.TNetTopology GetState_Calculated_Topology();
	int GetState_Calculated_RoutingViaWidth();
	int GetState_Calculated_ReliefConductorWidth();
	int GetState_Calculated_ReliefEntries();
	int GetState_Calculated_ReliefAirGap();
	Int32 GetState_Calculated_PasteMaskExpansion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetState_Calculated_PasteMaskEnabled();
	Int32 GetState_Calculated_SolderMaskExpansion();
	Int32 GetState_Calculated_PowerPlaneClearance();
	Int32 GetState_Calculated_PowerPlaneReliefExpansion();
	RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
	/// <summary>
	/// Both conversions take the layer first. One maps a double percentage to an int expansion, and
	/// the other maps an Int32 expansion back to a double. Rounding in the first means a round trip
	/// need not return the same percentage.
	/// </summary>
	int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
	double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetProperty_Selected();
	/// <summary>
	/// SetProperty_Selected and SetSelectedBitField are separate slots taking the same single flag.
	/// </summary>
	void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DisplayOnHiddenLayers();
	/// <summary>
	/// From here on most members come as a one-byte flag getter followed by its setter taking argB.
	/// Keeping each pair adjacent preserves the slot numbering that native callers expect.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PrimUsed();
	void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DRCError();
	void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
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
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTenting();
	void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	/// <summary>
	/// Tenting, paste and test-point flags each come in Top and Bottom variants with separate
	/// setters. Changing one side is a single call that leaves the other side's flag to its own
	/// setter.
	/// </summary>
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
	/// IsGroup and IsSmartUnion have no setter, while IsKeepout does, so callers cannot change the
	/// first two through this contract.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsGroup();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsKeepout();
	void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSmartUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool AllowGlobalEdit();
	void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool PolygonOutline();
	void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TempLocked();
	void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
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
	/// The file-format version enum crosses as its underlying integer, and the answer is a single
	/// byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
	uint GetHighLightColor();
	/// <summary>
	/// The four logical lookups return interface pointers that can be null. Three return groups and
	/// the differential pair returns a primitive.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetLogicalNet();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetLogicalComponent();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IGroupImplementation GetLogicalPolygon();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetLogicalDifferentialPair();
	/// <summary>
	/// The board origin is returned as two separate Int32 calls rather than as one point.
	/// </summary>
	Int32 GetBoardOriginX();
	Int32 GetBoardOriginY();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool DrawUsingViolationColor();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HandleNeeded();
	void CreateHandle();
	void DestroyHandle();
	void ResetUniqueIds();
	void ResetGuids();
	/// <summary>
	/// The eight preview arguments are, in order, a flag, a uint colour, a float opacity, two Int32
	/// values and three float scale factors. Native code reads them by position, so swapping two of
	/// the floats in a call would go unnoticed by the marshaler.
	/// </summary>
	void SetState_Preview([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, Int32 argZ, Int32 argHeight, float argSX, float argSY, float argSZ);
	/// <summary>
	/// The net list container is [In]; the callee may add to it but cannot replace it.
	/// </summary>
	void GatherConnectedNets([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
	void SwapAssemblyTestPoint();
	void SwapFabricationTestPoint();
	void SwapTenting();
	/// <summary>
	/// The other primitive is passed by [In] pointer, and the comparison result comes back as one
	/// byte.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsEqualTo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool HasOwnPropertiesDialog();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_LayerSet GetForbiddenLayers();
	RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
	/// <summary>
	/// TryReplaceLayerByKind and TryReplaceLayerByKindMap take the map first and the board last and
	/// return a flag. TryReplaceLayerByLayer takes the board first and returns nothing, so argument
	/// order differs between the three.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKind([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
	void TryReplaceLayerByLayer([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
	/// <summary>
	/// SwitchOnManualExpansionMode takes only a layer wrapper by value, with no flag or amount.
	/// </summary>
	void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
	/// <summary>
	/// The geometric data-model primitive is returned as an interface pointer, separate from
	/// GetProperty_DMPrimitive, which returns the general primitive interface.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
	void ApplyPadSpecificProperties([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPad);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsSplitPlaneRegion();
	void SetKeepoutIfPrimOnKeepOutLayer();
	/// <summary>
	/// HelpObjectIDStrings returns one BSTR, converted to a single managed string rather than a
	/// list.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string HelpObjectIDStrings();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsData3DDefined();
	void NewSharedUnion();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool NeedsToProcessSharedUnion();
	/// <summary>
	/// ExpandPrimitive takes an IProcPrimitive by [In] pointer, the only use of that type in this
	/// interface.
	/// </summary>
	void ExpandPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IProcPrimitive argProc);
	void HandleBeforeClear();
	void HandleClear();
	/// <summary>
	/// The rule is held as an IPrimitiveImplementation pointer. GetRuleKind returns an enum that
	/// crosses as its underlying integer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetRule();
	void SetRule([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argRule);
	RT_PCB.TRuleKind GetRuleKind();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetProperty_Name();
	void SetProperty_Name([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	void DoCrossProbe();
	/// <summary>
	/// The violation-specific block that follows adds rule-kind tests, primitive links and
	/// highlight calls on top of the primitive members above.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsCustomDrawViolation();
	/// <summary>
	/// The highlight manager pointer comes first and the masking flag second.
	/// </summary>
	void Highlight_IAbstractViolationImplementation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argMasking);
	void MakeViolationLayerCurrent();
	/// <summary>
	/// The rule set is passed by reference to avoid copying it, and [In] asks the marshaler to copy
	/// only inward. Callers should therefore not rely on seeing any change the callee makes to the
	/// set.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsForAnyRuleKindInSet([System.Runtime.InteropServices.In] ref RT_PCB.TRuleSet argRuleKindSet);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetOriginalPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
	/// <summary>
	/// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take one
	/// [In] primitive pointer and return nothing.
	/// </summary>
	void ClearAndRemoveLinkFromRelatedPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void UnlinkPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void LinkToPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void FillHighlightParameters([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

	/// <summary>
	/// This setup call takes the rule followed by two primitives. The last member of the interface
	/// takes the same three first and then adds a centre, a radius and a layer.
	/// </summary>
	void InitAfterCreation_IViolationImplementation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argP2);
	/// <summary>
	/// The two primitive slots have separate getters and setters. GetState_Primitive1 and
	/// GetState_Primitive2 appear again further down as distinct slots.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetPrimitive1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetPrimitive2();
	void SetPrimitive1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
	void SetPrimitive2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
	/// <summary>
	/// The custom rectangle getter and setter are split by GetInvolvedPrims, which sits between
	/// them in the vtable.
	/// </summary>
	RT_PCB.TCoordRectWrapper GetCustomRect();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
	void SetCustomRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);
	/// <summary>
	/// Waiver state is read as two flags and an info interface. Only the info has a setter here, so
	/// waivability cannot be changed through this contract.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsWaiveable();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool GetIsWaived();
	uint GetViolationColor();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
	void SetWaivedInfo([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
	/// <summary>
	/// The description setter is declared before its getter, and both carry BSTR text.
	/// </summary>
	void SetState_Description([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_Description();
	/// <summary>
	/// The two sub-polygon indices are plain Int32 values with no range stated. Their getters come
	/// first and the setters after.
	/// </summary>
	Int32 GetSubPolyIndex1();
	Int32 GetSubPolyIndex2();
	void SetSubPolyIndex1(Int32 argValue);
	void SetSubPolyIndex2(Int32 argValue);
	void Init_IViolationImplementation();
	void UpdateDisplayForAssociatedPrimitives();
	/// <summary>
	/// The two primitives are passed explicitly as [In] pointers, while the parameterless overload
	/// above takes none.
	/// </summary>
	void UpdateDisplayForAssociatedPrimitivesWithParams([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsViolationUnary();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetState_SpecificDetailsString();
	void DoHighlight();
	/// <summary>
	/// Both description members take a primitive and return a BSTR that becomes a managed string.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetPrimitiveDescription([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
	string GetPrimitiveKindDescription([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void RemovePrimitiveFromViolation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_Primitive1();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
	IPrimitiveImplementation GetState_Primitive2();
	/// <summary>
	/// IsValid and IsTheSameViolation both return one-byte flags. The second takes another
	/// violation interface by [In] pointer.
	/// </summary>
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsValid();
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsTheSameViolation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IViolationImplementation argViolation);
	/// <summary>
	/// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one [In] primitive
	/// and return nothing.
	/// </summary>
	void ReplacePrimitive1([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void ReplacePrimitive2([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	void AddInvolvedPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
	bool IsDirectlyConnectedPrimitive([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
	/// <summary>
	/// The bounding rectangle getter and setter take the rect wrapper by value, the setter with
	/// [In].
	/// </summary>
	RT_PCB.TCoordRectWrapper GetBoundingRect();
	void SetBoundingRect([System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argValue);

	/// <summary>
	/// The radius is an int read and an Int32 written, which is the same 32-bit type. The location
	/// pair uses the point wrapper, and the setter marks its argument [In].
	/// </summary>
	int GetProperty_CircleRadius();
	RT_PCB.TCoordPointWrapper GetProperty_Location();
	void SetProperty_CircleRadius([System.Runtime.InteropServices.In] Int32 argValue);
	void SetProperty_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argValue);
	/// <summary>
	/// The six arguments are rule, first primitive, second primitive, centre point, Int32 radius
	/// and layer, in that order. The first three match InitAfterCreation_IViolationImplementation,
	/// and the last three give the centre, radius and layer that the getters above return.
	/// </summary>
	void InitAfterCreation_ISMDPADEntryViolationImplementation([System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argRule, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [System.Runtime.InteropServices.In][System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argCentre, Int32 argRadius, RT_PCB.TV7_LayerWrapper argViolLayer);
}
