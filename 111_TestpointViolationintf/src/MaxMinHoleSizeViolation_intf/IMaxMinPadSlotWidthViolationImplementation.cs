#pragma warning disable 108

namespace MaxMinHoleSizeViolation_intf
{
	/// <summary>
	/// ComVisible(true) exposes the interface to COM even when the assembly is marked
	/// ComVisible(false); without it, COM callable wrappers and type library export would leave
	/// this interface out.
	/// </summary>
	[global::System.Runtime.InteropServices.ComVisible(true)]
	[global::System.Runtime.InteropServices.InterfaceTypeAttribute(global::System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
	[global::System.Runtime.InteropServices.GuidAttribute("297235c6-bba0-53b5-bc89-35aabc8882f4")]
	public interface IMaxMinPadSlotWidthViolationImplementation : global::MaxMinHoleSizeViolation_intf.IMaxMinHoleSizeViolationImplementation, global::ClearanceViolation_intf.IClearanceViolationImplementation, global::BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, global::BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, global::GenericViolation_intf.IViolationImplementation, global::AbstractViolation_intf.IAbstractViolationImplementation, global::Datalib0_intf.IPrimitiveImplementation, global::ContainedObject_intf.IContainedObjectImplementation, global::BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// Slot 3. IntPtr is a raw pointer-sized integer (8 bytes in a 64-bit process, 4 in a
		/// 32-bit one), so interop adds no reference counting and no lifetime tracking to the value
		/// returned.
		/// </summary>
		global::System.IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// Slot 4. The value crosses as a plain IntPtr, so interop does not AddRef the pointee.
		/// Keeping it alive for as long as it is stored is left to the code on each side.
		/// </summary>
		void SetNativeWrapper(global::System.IntPtr @argValue);
		/// <summary>
		/// Slot 5. For System.Object, UnmanagedType.Interface marshals the same way as
		/// UnmanagedType.IUnknown, so native code receives an IUnknown pointer. Because PreserveSig
		/// is not set, the native method returns an HRESULT, and this object travels in a trailing
		/// [out, retval] parameter.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::System.Object GetOrCreateManagedWrapper();
		/// <summary>
		/// Slot 6. InAttribute together with Interface sends the pointer in one direction only: the
		/// callee can call the object, but cannot swap which object the caller's reference points
		/// to.
		/// </summary>
		void SetManagedWrapper([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Object @argValue);
		/// <summary>
		/// Slot 7. Without MarshalAs, a bool on a COM interface method would cross as a two-byte
		/// VARIANT_BOOL where true is -1. UnmanagedType.I1 forces a single byte, so the native
		/// declaration must use a one-byte boolean: 0 reads as false and any nonzero byte as true.
		/// Every bool marked I1 in this interface follows the same rule.
		/// </summary>
		void DoDispose([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDestroyNativeWrapper);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// Slot 9. The getter and the setter that follows exchange the value as a bare IntPtr, so
		/// the native pointer keeps whatever meaning and ownership the implementation gives it.
		/// </summary>
		global::System.IntPtr GetProperty_vQuadTreeNode();
		/// <summary>
		/// Slot 10. On a blittable by-value parameter such as IntPtr, InAttribute names the default
		/// direction and does not change how the value is marshaled. The same holds for the Int32,
		/// UInt16, Double and Guid setters below.
		/// </summary>
		void SetProperty_vQuadTreeNode([global::System.Runtime.InteropServices.InAttribute] global::System.IntPtr @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::ContainedObject_intf.IContainedObjectImplementation Replicate(global::RT_PCB.TCopyMode @argCopyMode);
		/// <summary>
		/// Slot 12. The target comes first and the copy mode second. The target pointer is passed
		/// in only, so the callee can act on that object but cannot replace the caller's reference.
		/// </summary>
		void CopyTo([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::ContainedObject_intf.IContainedObjectImplementation @argP, global::RT_PCB.TCopyMode @argCopyMode);
		/// <summary>
		/// Slot 13. Void methods still return an HRESULT natively because PreserveSig is not set.
		/// An exception thrown by a managed implementation becomes a failing HRESULT for a native
		/// caller; for example, an ArgumentException arrives as E_INVALIDARG. A failing HRESULT
		/// from a native implementation is rethrown as an exception in managed callers.
		/// </summary>
		void PushSelfOnly();
		/// <summary>
		/// Slot 14. The single copy-mode argument is passed by value, in the same way as for
		/// Replicate and CopyTo above.
		/// </summary>
		void PushState(global::RT_PCB.TCopyMode @argCopyMode);
		/// <summary>
		/// Slot 15. This method takes no argument and returns nothing, so the HRESULT described
		/// above is the only result a native caller can check.
		/// </summary>
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Slot 17. Each ref Int32 crosses as a pointer to a 32-bit integer, so values the callee
		/// writes become visible to the caller. C# requires all four variables to be assigned
		/// before the call, for example int lowX = 0, lowY = 0, highX = 0, highY = 0. The order is
		/// LowX, LowY, HighX, HighY, and swapping two of them still compiles because all four have
		/// the same type.
		/// </summary>
		void GetState_BoundingRectangle(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		/// <summary>
		/// Slot 18. This returns the rectangle as one struct value instead of four ref integers.
		/// The native shape depends on the layout of TCoordRectWrapper.
		/// </summary>
		global::RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		/// <summary>
		/// Slots 19 and 20 hold the two InitAfterCreation overloads, the parameterless one first.
		/// Each overload takes its own slot. Type library export gives the second one a decorated
		/// name (InitAfterCreation_2), so native code generated from a type library sees two
		/// different names.
		/// </summary>
		void InitAfterCreation();
		/// <summary>
		/// Slot 20. The data-model primitive is passed in only, as an interface pointer.
		/// </summary>
		void InitAfterCreation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive @argDMPrimitive);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		/// <summary>
		/// System.Guid is a blittable 16-byte struct, so it crosses by value exactly as laid out,
		/// and SetGuid takes it the same way.
		/// </summary>
		global::System.Guid GetGuid();
		void SetGuid([global::System.Runtime.InteropServices.InAttribute] global::System.Guid @argGuid);
		/// <summary>
		/// Each mask width matches its reader further down: SetBitField1 and SetBitField3 take
		/// UInt16 (0 to 65535), while SetBitField2 takes Byte (0 to 255). A value such as 300 needs
		/// an explicit cast to fit SetBitField2, and the cast keeps only the low 8 bits, giving 44.
		/// </summary>
		void SetBitField1(global::System.UInt16 @argMask);
		void SetBitField2(global::System.Byte @argMask);
		void SetBitField3(global::System.UInt16 @argMask);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(global::System.Int32 @argMemoryIndex);
		/// <summary>
		/// The index comes first and the flag second. No InAttribute is given here, but by-value
		/// arguments are passed in only by default, so the call behaves like the other setters.
		/// </summary>
		void SetProperty_InSelectionMemory(global::System.Int32 @argMemoryIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		/// <summary>
		/// Getter and setter are adjacent here, but that adjacency is only declaration order. Each
		/// one is a separate slot, and the native declaration must list them in exactly this
		/// sequence.
		/// </summary>
		void SetProperty_IsPreRoute([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_DanglingEnd2([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap @argValue);
		/// <summary>
		/// These readers return the same widths that SetBitField1 to SetBitField3 accept: UInt16,
		/// Byte, UInt16. GetBitField1 lacks the GetState_ prefix that the other two carry, so a
		/// search by prefix misses it.
		/// </summary>
		global::System.UInt16 GetBitField1();
		global::System.Byte GetState_BitField2();
		global::System.UInt16 GetState_BitField3();
		/// <summary>
		/// The index is a signed Int32, while the vIndex and vTag values below are UInt16 and
		/// limited to 0 to 65535.
		/// </summary>
		global::System.Int32 GetState_IndexForSave();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// LocalUniqueID is returned as an unsigned 32-bit value, and this interface declares no
		/// setter for it.
		/// </summary>
		global::System.UInt32 GetState_LocalUniqueID();
		global::System.UInt16 GetState_vIndex();
		global::System.UInt16 GetState_vTag();
		void SetState_IndexForSave([global::System.Runtime.InteropServices.InAttribute] global::System.Int32 @argValue);
		/// <summary>
		/// UInt16 setters reject negative or larger-than-65535 literals at compile time. Wider
		/// variables need an explicit cast, which keeps only the low 16 bits.
		/// </summary>
		void SetState_vIndex([global::System.Runtime.InteropServices.InAttribute] global::System.UInt16 @argValue);
		void SetState_vTag([global::System.Runtime.InteropServices.InAttribute] global::System.UInt16 @argValue);
		void SetState_InDRCCheck([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMaskExpansionMode @argValue);
		global::System.Int32 GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute] global::System.Int32 @argValue);
		global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMaskExpansionMode @argValue);
		global::System.Int32 GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([global::System.Runtime.InteropServices.InAttribute] global::System.Int32 @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		/// <summary>
		/// The six getters come first, then the six matching setters. The setters carry no
		/// InAttribute, which makes no difference for by-value Int32 and mode arguments.
		/// </summary>
		global::System.Int32 GetState_PasteMaskExpansion();
		global::System.Int32 GetState_PasteMaskManualExpansion();
		global::RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		global::System.Int32 GetState_SolderMaskExpansion();
		global::System.Int32 GetState_SolderMaskManualExpansion();
		global::RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		void SetState_PasteMaskExpansion(global::System.Int32 @argValue);
		void SetState_PasteMaskManualExpansion(global::System.Int32 @argValue);
		void SetState_PasteMaskExpansionMode(global::RT_PCB.TMaskExpansionMode @argValue);
		void SetState_SolderMaskExpansion(global::System.Int32 @argValue);
		void SetState_SolderMaskManualExpansion(global::System.Int32 @argValue);
		void SetState_SolderMaskExpansionMode(global::RT_PCB.TMaskExpansionMode @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_Direct();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vNet();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vPolygon();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vComponent();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vCoordinate();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Enabled_vDimension();
		void SetProperty_Enabled([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_Direct([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_vNet([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_vPolygon([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_vComponent([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_vCoordinate([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_Enabled_vDimension([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetProperty_UniqueID();
		/// <summary>
		/// The setter takes a BSTR that is passed in only, so changes the callee makes to its copy
		/// are not seen by the caller.
		/// </summary>
		void SetProperty_UniqueID([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		/// <summary>
		/// The delay is an 8-byte Double passed by value, and no range is stated in the signature.
		/// </summary>
		global::System.Double GetState_PropagationDelay();
		void SetState_PropagationDelay([global::System.Runtime.InteropServices.InAttribute] global::System.Double @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		/// <summary>
		/// TObjectId is returned by value; the native shape depends on how that type is declared.
		/// </summary>
		global::RT_PCB.TObjectId GetInstance_ObjectID();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		void SetQueuedForRedraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		global::RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(global::RT_PCB.TV7_LayerWrapper @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The colour is a raw UInt32, and this interface does not define how its bits are split
		/// into channels.
		/// </summary>
		global::System.UInt32 GetDRCErrorColor();
		/// <summary>
		/// TDRCState is returned by value, next to the colour getter, but from a separate slot.
		/// </summary>
		global::RT_PCB.TDRCState GetDRCState();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		/// <summary>
		/// The percentage is a Double with no range in the signature. Whether 0 to 100, 0 to 1 or
		/// other values are accepted is left to the implementation.
		/// </summary>
		global::System.Double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([global::System.Runtime.InteropServices.InAttribute] global::System.Double @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		global::System.Double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([global::System.Runtime.InteropServices.InAttribute] global::System.Double @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		/// <summary>
		/// Eight flag bits fit in the Byte, so values above 255 cannot be passed without an
		/// explicit truncating cast.
		/// </summary>
		global::System.Byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(global::System.Byte @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		/// <summary>
		/// ConnectiveNode crosses as a raw IntPtr in both directions, without reference counting.
		/// </summary>
		global::System.IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(global::System.IntPtr @argValue);
		/// <summary>
		/// The preview colour is a UInt32 and the opacity a 4-byte Single. These are the same types
		/// that SetState_Preview takes for its colour and opacity arguments.
		/// </summary>
		global::System.UInt32 GetOperState_PreviewColor();
		void SetOperState_PreviewColor(global::System.UInt32 @argValue);
		global::System.Single GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(global::System.Single @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		/// <summary>
		/// FFPGAPin is another raw IntPtr pair, so the pointee's lifetime is not managed by
		/// interop.
		/// </summary>
		global::System.IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(global::System.IntPtr @argValue);
		/// <summary>
		/// This SubPolyIndex is separate from GetSubPolyIndex1 and GetSubPolyIndex2 declared
		/// further down; each has its own slot.
		/// </summary>
		global::System.Int32 GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(global::System.Int32 @argValue);
		/// <summary>
		/// The timestamps are unsigned 32-bit values ranging from 0 to 4,294,967,295, and each has
		/// a getter and a setter.
		/// </summary>
		global::System.UInt32 GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(global::System.UInt32 @argValue);
		global::System.UInt32 GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(global::System.UInt32 @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_SharedUnion @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		void SetProperty_VPrev([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		void SetProperty_VTail([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IGroupImplementation @argValue);
		/// <summary>
		/// UnionIndex and CreationTimestamp use Int32 and UInt32 by value, in the same way as the
		/// other OperState pairs.
		/// </summary>
		global::System.Int32 GetOperState_UnionIndex();
		void SetOperState_UnionIndex(global::System.Int32 @argValue);
		global::System.UInt32 GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(global::System.UInt32 @argValue);
		/// <summary>
		/// The restrictions set is passed by value; its native shape depends on how
		/// TKeepoutRestrictionsSet is declared.
		/// </summary>
		global::RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TKeepoutRestrictionsSet @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression index is an Int32, and the signature sets no range for it. The result
		/// crosses as one byte.
		/// </summary>
		void ExpressionResults_Set(global::System.Int32 @argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argExpressionResult);
		/// <summary>
		/// This reports two separate one-byte booleans: the method's return value and the out
		/// parameter. Because the parameter is out, the caller need not initialize it, C# requires
		/// a managed implementation to assign it before returning, and only the callee's value is
		/// marshaled back.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Get(global::System.Int32 @argExpressionIndex, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] out bool @argExpressionResult);
		/// <summary>
		/// Clear returns a bool of its own instead of void, so native callers read it from the
		/// [out, retval] slot after the HRESULT.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The custom pad shape export and import each take an input-only parameter-list pointer.
		/// The callee works on that list object, not on a copy of the caller's reference.
		/// </summary>
		void Export_ToParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Import_FromParameters_CustomPadShape([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Init([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive @argDMPrimitive);
		/// <summary>
		/// BeginModify, EndModify, CancelModify and EndCancelModify and their Check variants take
		/// one-byte flags or a raw event-data pointer. The interface itself enforces no call order
		/// between them.
		/// </summary>
		void BeginModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPushState);
		/// <summary>
		/// The event data is a bare IntPtr, so the marshaler neither reads nor frees what it points
		/// to.
		/// </summary>
		void EndModify([global::System.Runtime.InteropServices.InAttribute] global::System.IntPtr @argEventData);
		void CancelModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPopState);
		/// <summary>
		/// Both arguments are bools, so swapping them at a call site compiles without complaint.
		/// The same is true of CheckEndOrCancelModify below.
		/// </summary>
		void EndCancelModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoFinishModify, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPopState);
		void CheckBeginModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPushState);
		void CheckCancelModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPopState);
		void CheckEndOrCancelModify([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argIsFinishModify, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argDoPopState);
		void CheckEndModify([global::System.Runtime.InteropServices.InAttribute] global::System.IntPtr @argEventData);
		/// <summary>
		/// This is the IPrimitiveImplementation-returning counterpart of Replicate. It has a
		/// distinct name because return type alone cannot overload in C#.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(global::RT_PCB.TCopyMode @argCopyMode);
		/// <summary>
		/// TViewableObjectID is returned by value, and this interface declares no setter for it.
		/// </summary>
		global::RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		/// <summary>
		/// The location can be read as a TCoordPointWrapper or as separate x and y integers. The
		/// names Getstate_x and Getstate_y use a lowercase s, so a case-sensitive search for
		/// GetState_ misses them.
		/// </summary>
		global::RT_PCB.TCoordPointWrapper GetState_Location();
		global::System.Int32 Getstate_x();
		global::System.Int32 Getstate_y();
		/// <summary>
		/// Setting the location as a struct and setting x or y alone are separate slots. Nothing in
		/// the signatures ties them together.
		/// </summary>
		void SetState_Location([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper @argLocation);
		void Setstate_x(global::System.Int32 @argx);
		void Setstate_y(global::System.Int32 @argy);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_StrictHitTest(global::System.Int32 @argHitX, global::System.Int32 @argHitY);
		/// <summary>
		/// ViolationCount returns a signed Int32, so the declared type alone does not exclude
		/// negative values.
		/// </summary>
		global::System.Int32 ViolationCount();
		/// <summary>
		/// Each bounding-rectangle variant uses the same four ref Int32 outputs in LowX, LowY,
		/// HighX, HighY order, so the caller must assign all four first.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		void GetState_BoundingRectangleForSelection(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		void GetState_BoundingRectangleChildren(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		void GetState_BoundingRectangleForPainting(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		/// <summary>
		/// Unlike the other rectangle methods, this one also returns a one-byte bool and takes the
		/// layer first. The rectangle values and the bool are separate outputs.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(global::RT_PCB.TV7_LayerWrapper @argL, ref global::System.Int32 @argLowX, ref global::System.Int32 @argLowY, ref global::System.Int32 @argHighX, ref global::System.Int32 @argHighY);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface arrives as an untyped IUnknown pointer, so the compiler does not
		/// check which object is passed.
		/// </summary>
		global::RT_PCB.TChangeScope Import_FromUser([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Object @argGraphicalInterface);
		void Import_FromUser_PreProcess();
		/// <summary>
		/// Import_FromUser_Execute has the same parameter and return types as Import_FromUser but
		/// occupies a separate slot. PreProcess and PostProcess around it take no arguments.
		/// </summary>
		global::RT_PCB.TChangeScope Import_FromUser_Execute([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::System.Object @argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsHidden();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		/// <summary>
		/// Spatial registration and cancellation take the board as an input-only
		/// IPrimitiveImplementation, while the primary-warehouse pair takes nothing.
		/// </summary>
		void On_RegisterWithSpatialWarehouse([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard);
		void On_CancelSpatialWarehouseRegistration([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard);
		/// <summary>
		/// The collection is passed as ref to an interface pointer, a pointer to a pointer, so the
		/// callee may leave the caller's variable pointing to a different object after the call.
		/// The returned bool is separate from that reference.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation @argCoordinates);
		/// <summary>
		/// The rectangle variant adds an input-only TCoordRectWrapper after the ref collection.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation @argCoordinates, [global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper @argRect);
		/// <summary>
		/// The anchor variants repeat the same ref-collection pattern, so after the call the
		/// caller's variable may refer to a different object.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation @argCoordinates);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation @argCoordinates, [global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper @argRect);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] ref global::Coordinates_intf.ICoordinatesImplementation @argCoordinates);
		/// <summary>
		/// The probe point comes first as two values by value, followed by two ref outputs for the
		/// hotspot. The caller must assign both outputs first, and the returned bool is a separate
		/// result.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestHotSpot(global::System.Int32 @argLocX, global::System.Int32 @argLocY, ref global::System.Int32 @argHotSpotX, ref global::System.Int32 @argHotSpotY);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Coord(global::System.Int32 @argLocX, global::System.Int32 @argLocY, ref global::System.Int32 @argAnchorX, ref global::System.Int32 @argAnchorY);
		/// <summary>
		/// ClosestAnchor_Index writes a single ref Int32 index instead of two coordinates.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool ClosestAnchor_Index(global::System.Int32 @argLocX, global::System.Int32 @argLocY, ref global::System.Int32 @argAnchorIndex);
		/// <summary>
		/// AnchorIndexToCoord takes the index by value and writes two ref Int32 coordinates. No
		/// index range is stated.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AnchorIndexToCoord(global::System.Int32 @argAnchorIndex, ref global::System.Int32 @argAnchorX, ref global::System.Int32 @argAnchorY);
		/// <summary>
		/// The display-related methods down to ShowNetJumpers take no arguments, so the HRESULT is
		/// their only result.
		/// </summary>
		void HighLight();
		void ConnectivelyInValidate();
		void HideNetConnects();
		void ShowNetConnects();
		void HideNetJumpers();
		void ShowNetJumpers();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool SetState_FromParameters([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrepareForParametricPlacement([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		/// <summary>
		/// FreeRotate takes two Int32 values and no angle, unlike SetState_RotateBy, which takes a
		/// Double angle.
		/// </summary>
		void FreeRotate(global::System.Int32 @argx, global::System.Int32 @argy);
		/// <summary>
		/// MoveByXY, FastMoveByXY and MoveToXY share the same two-Int32 signature, so calling one
		/// in place of another compiles without complaint.
		/// </summary>
		void MoveByXY(global::System.Int32 @argx, global::System.Int32 @argy);
		void FastMoveByXY(global::System.Int32 @argx, global::System.Int32 @argy);
		void MoveToXY(global::System.Int32 @argx, global::System.Int32 @argy);
		void SetState_RotateBy(global::System.Double @argRotationAngle);
		/// <summary>
		/// SetState_SwapToOtherSide and SetState_Mirror share the same axis and mirror-operation
		/// signature, so calling one in place of the other compiles without complaint.
		/// </summary>
		void SetState_SwapToOtherSide(global::System.Int32 @argAxis, global::RT_PCB.TMirrorOperation @argMirrorOperation);
		void SetState_Mirror(global::System.Int32 @argAxis, global::RT_PCB.TMirrorOperation @argMirrorOperation);
		void SetState_SwapLayerPairs();
		/// <summary>
		/// The rotation centre comes first as two Int32 values and the Double angle last.
		/// </summary>
		void SetState_RotateAroundXY(global::System.Int32 @argx, global::System.Int32 @argy, global::System.Double @argRotationAngle);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_DragTest(global::System.Int32 @argPntX, global::System.Int32 @argPntY);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_Identifier();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_DescriptorString();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_DetailString();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_Handle();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MaskIsDefinedOnLayer([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TV7_LayerWrapper @argLayer);
		void ResetIndex();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_ShortDescriptorString();
		/// <summary>
		/// The parameter-list import and export methods come in pairs for unversioned, Version4,
		/// Version6 and Version7. The Version3 pair comes after RequiredParamterSpace, and that
		/// placement must stay.
		/// </summary>
		void Import_FromParameters([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Export_ToParameters([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Import_FromParameters_Version4([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Export_ToParameters_Version4([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Import_FromParameters_Version6([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Export_ToParameters_Version6([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Import_FromParameters_Version7([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		void Export_ToParameters_Version7([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		/// <summary>
		/// RequiredParamterSpace is spelled as declared and returns a plain Int32.
		/// </summary>
		global::System.Int32 RequiredParamterSpace();
		void Import_FromParameters_Version3([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Export_ToParameters_Version3([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argAplyExtendData);
		void RevertPadTransformation();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsRoom();
		/// <summary>
		/// The UseOwner getters return a TObjectId by value and a one-byte bool respectively.
		/// </summary>
		global::RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// MaskExpansion returns an Int32 per layer, and HasMaskExpansion answers a separate bool
		/// for the same layer argument.
		/// </summary>
		global::System.Int32 MaskExpansion(global::RT_PCB.TV7_LayerWrapper @argMaskLayer);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasMaskExpansion(global::RT_PCB.TV7_LayerWrapper @argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		/// <summary>
		/// Paste and solder expansion presence are two parameterless bool queries, separate from
		/// the per-layer HasMaskExpansion.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetTouchingTracksArcs([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation @argTouchingPrims, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argIsLastState, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argTreatViasAsTracks);
		/// <summary>
		/// Here the container comes first and the layer second, the layer passed by value.
		/// </summary>
		void GetTouchedPadVia([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation @argNonNetPrimsToCheck, global::RT_PCB.TV7_LayerWrapper @argLayer);
		/// <summary>
		/// SetState_Board takes an input-only IPrimitiveImplementation, separate from
		/// SetInstance_OwnerBoard above.
		/// </summary>
		void SetState_Board([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard);
		/// <summary>
		/// The Calculated getters take no arguments and return Int32 values, except Topology,
		/// PasteMaskEnabled and PowerPlaneConnectStyle, which return their own types.
		/// </summary>
		global::System.Int32 GetState_Calculated_RoutingMinWidth();
		global::RT_PCB.TNetTopology GetState_Calculated_Topology();
		global::System.Int32 GetState_Calculated_RoutingViaWidth();
		global::System.Int32 GetState_Calculated_ReliefConductorWidth();
		global::System.Int32 GetState_Calculated_ReliefEntries();
		global::System.Int32 GetState_Calculated_ReliefAirGap();
		global::System.Int32 GetState_Calculated_PasteMaskExpansion();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();
		global::System.Int32 GetState_Calculated_SolderMaskExpansion();
		global::System.Int32 GetState_Calculated_PowerPlaneClearance();
		global::System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
		global::RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
		/// <summary>
		/// The two conversions go Double to Int32 and Int32 to Double on a given layer. An Int32
		/// holds far fewer values than a Double, so converting a percentage to an expansion and
		/// back cannot give every starting percentage back exactly.
		/// </summary>
		global::System.Int32 GetState_MaskExpansionFromPercentageOnLayer(global::RT_PCB.TV7_LayerWrapper @argLayer, global::System.Double @argMaskPercentage);
		global::System.Double GetState_MaskPercentageFromExpansionOnLayer(global::RT_PCB.TV7_LayerWrapper @argLayer, global::System.Int32 @argMaskExpansion);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_Selected();
		void SetProperty_Selected([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		void SetSelectedBitField([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		/// <summary>
		/// MiscFlag1 to MiscFlag3 are three independent boolean slots. Nothing in the interface
		/// ties them together.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsGroup();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSmartUnion();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InNet();
		void SetInNet([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argB);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsElectricalPrim();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSaveable(global::RT_PCB.TAdvPCBFileFormatVersion @argRequiredVersion);
		/// <summary>
		/// The highlight colour is a raw UInt32, in the same way as the DRC error and violation
		/// colours.
		/// </summary>
		global::System.UInt32 GetHighLightColor();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalNet();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalComponent();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IGroupImplementation GetLogicalPolygon();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
		/// <summary>
		/// The board origin coordinates come back as two separate Int32 values.
		/// </summary>
		global::System.Int32 GetBoardOriginX();
		global::System.Int32 GetBoardOriginY();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool DrawUsingViolationColor();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HandleNeeded();
		void CreateHandle();
		void DestroyHandle();
		/// <summary>
		/// ResetUniqueIds and ResetGuids take no arguments and return nothing beyond the HRESULT.
		/// </summary>
		void ResetUniqueIds();
		void ResetGuids();
		/// <summary>
		/// The eight arguments are positional: a one-byte enable flag, a UInt32 colour, a Single
		/// opacity, two Int32 values and three Singles. The three trailing Singles, or the two
		/// Int32s, can be swapped at a call site without a compile error.
		/// </summary>
		void SetState_Preview([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argEnable, global::System.UInt32 @argColor, global::System.Single @argOpacity, global::System.Int32 @argZ, global::System.Int32 @argHeight, global::System.Single @argSX, global::System.Single @argSY, global::System.Single @argSZ);
		/// <summary>
		/// The net list container is passed in only, so the callee cannot replace the caller's
		/// reference.
		/// </summary>
		void GatherConnectedNets([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::AbstractContainer_intf.IContainerImplementation @argNetList);
		/// <summary>
		/// The three Swap methods take no arguments, so the HRESULT is their only result.
		/// </summary>
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsEqualTo([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		/// <summary>
		/// DefaultLayerForPlacement returns the layer wrapper by value.
		/// </summary>
		global::RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKind([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap @argLayerMap, global::RT_PCB.TMechanicalLayerKind @argKind, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IMechanicalLayerKindMap @argLayerMap, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard);
		/// <summary>
		/// TryReplaceLayerByLayer takes the board first and the map second, the reverse of the two
		/// methods above, and returns void.
		/// </summary>
		void TryReplaceLayerByLayer([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argBoard, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.ILayersMap @argLayerMap);
		/// <summary>
		/// The layer is passed by value and nothing is returned beyond the HRESULT.
		/// </summary>
		void SwitchOnManualExpansionMode(global::RT_PCB.TV7_LayerWrapper @argLayer);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool InKeepoutRestriction(global::RT_PCB.TKeepoutRestrictionsSet @argKeepoutRestrictionsSet);
		/// <summary>
		/// ApplyPadSpecificProperties takes the pad as an input-only IPrimitiveImplementation, so
		/// any primitive type compiles here.
		/// </summary>
		void ApplyPadSpecificProperties([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPad);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsSplitPlaneRegion();
		void SetKeepoutIfPrimOnKeepOutLayer();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String HelpObjectIDStrings();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsData3DDefined();
		void NewSharedUnion();
		/// <summary>
		/// NewSharedUnion takes no arguments. NeedsToProcessSharedUnion is a separate one-byte
		/// query.
		/// </summary>
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();
		/// <summary>
		/// ExpandPrimitive takes an IProcPrimitive pointer that is passed in only.
		/// </summary>
		void ExpandPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IProcPrimitive @argProc);
		/// <summary>
		/// HandleBeforeClear and HandleClear take no arguments. The interface imposes no order
		/// between them.
		/// </summary>
		void HandleBeforeClear();
		void HandleClear();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetRule();
		void SetRule([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRule);
		global::RT_PCB.TRuleKind GetRuleKind();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetProperty_Name();
		void SetProperty_Name([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String @argValue);
		/// <summary>
		/// DoCrossProbe takes no arguments, so the HRESULT is its only result.
		/// </summary>
		void DoCrossProbe();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsCustomDrawViolation();
		/// <summary>
		/// The highlight manager is passed in only, and the masking flag crosses as one byte. The
		/// suffix keeps this method apart from the parameterless HighLight and DoHighlight.
		/// </summary>
		void Highlight_IAbstractViolationImplementation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::HighlightManager_intf.IGroupHighlightManagerImplementation @argHighlightManager, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argMasking);
		/// <summary>
		/// MakeViolationLayerCurrent takes no arguments.
		/// </summary>
		void MakeViolationLayerCurrent();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsForAnyRuleKindInSet([global::System.Runtime.InteropServices.InAttribute] ref global::RT_PCB.TRuleSet @argRuleKindSet);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsForRuleKind(global::RT_PCB.TRuleKind @argRuleKind);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRelatedPRimitive);
		/// <summary>
		/// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive share one
		/// signature, so calling one in place of another compiles without complaint.
		/// </summary>
		void ClearAndRemoveLinkFromRelatedPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		void UnlinkPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		void LinkToPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		/// <summary>
		/// The parameter list is passed in only, so the callee works on that list object.
		/// </summary>
		void FillHighlightParameters([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_ParameterList.IParameterList @argParameters);
		/// <summary>
		/// The rule comes first, then two primitives of the same type. Swapping argP1 and argP2
		/// compiles without complaint.
		/// </summary>
		void InitAfterCreation_IViolationImplementation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRule, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argP1, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argP2);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
		/// <summary>
		/// SetPrimitive1 and SetPrimitive2 take any IPrimitiveImplementation, and the compiler does
		/// not stop one primitive being set as both.
		/// </summary>
		void SetPrimitive1([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim);
		void SetPrimitive2([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim);
		/// <summary>
		/// GetCustomRect and SetCustomRect are split by GetInvolvedPrims. That order must be
		/// matched slot for slot.
		/// </summary>
		global::RT_PCB.TCoordRectWrapper GetCustomRect();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
		void SetCustomRect([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsWaiveable();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetIsWaived();
		/// <summary>
		/// The violation colour is a raw UInt32 with no channel layout stated here.
		/// </summary>
		global::System.UInt32 GetViolationColor();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
		void SetWaivedInfo([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::RT_PCB.IPCB_WaivedViolationInfo @argInfo);
		/// <summary>
		/// The description setter is declared before its getter. Both use BSTR.
		/// </summary>
		void SetState_Description([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_Description();
		/// <summary>
		/// The two sub-polygon indexes are plain Int32 values with no range stated.
		/// </summary>
		global::System.Int32 GetSubPolyIndex1();
		global::System.Int32 GetSubPolyIndex2();
		void SetSubPolyIndex1(global::System.Int32 @argValue);
		void SetSubPolyIndex2(global::System.Int32 @argValue);
		/// <summary>
		/// Init_IViolationImplementation takes no arguments, unlike Init, which takes a data-model
		/// primitive.
		/// </summary>
		void Init_IViolationImplementation();
		/// <summary>
		/// The parameterless update and the WithParams variant taking two primitives are separate
		/// slots.
		/// </summary>
		void UpdateDisplayForAssociatedPrimitives();
		void UpdateDisplayForAssociatedPrimitivesWithParams([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive1, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive2);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsViolationUnary();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetState_SpecificDetailsString();
		/// <summary>
		/// DoHighlight takes no arguments.
		/// </summary>
		void DoHighlight();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetPrimitiveDescription([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetPrimitiveKindDescription([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		/// <summary>
		/// RemovePrimitiveFromViolation takes the primitive as input only.
		/// </summary>
		void RemovePrimitiveFromViolation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsValid();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsTheSameViolation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::GenericViolation_intf.IViolationImplementation @argViolation);
		/// <summary>
		/// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive share a signature, so
		/// calling one in place of another compiles without complaint.
		/// </summary>
		void ReplacePrimitive1([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		void ReplacePrimitive2([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		void AddInvolvedPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool IsDirectlyConnectedPrimitive([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrimitive);
		/// <summary>
		/// GetBoundingRect and SetBoundingRect exchange a TCoordRectWrapper. They are separate from
		/// Get_BoundingRectangle and the ref-based rectangle methods above.
		/// </summary>
		global::RT_PCB.TCoordRectWrapper GetBoundingRect();
		void SetBoundingRect([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordRectWrapper @argValue);
		/// <summary>
		/// The circle radius is an Int32. GetProperty_Location comes before both setters and is
		/// separate from GetState_Location.
		/// </summary>
		global::System.Int32 GetProperty_CircleRadius();
		global::RT_PCB.TCoordPointWrapper GetProperty_Location();
		void SetProperty_CircleRadius([global::System.Runtime.InteropServices.InAttribute] global::System.Int32 @argValue);
		void SetProperty_Location([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper @argValue);
		/// <summary>
		/// The two clearance initialisers differ only by the Int32 gap inserted after the second
		/// primitive, and each takes its own adjacent slot. Because an Int32 and a
		/// TCoordPointWrapper are different types, an argument list meant for one overload does not
		/// silently bind to the other.
		/// </summary>
		void InitAfterCreation_IClearanceViolationImplementation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRule, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim1, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim2, global::RT_PCB.TCoordPointWrapper @argViolPt1, global::RT_PCB.TCoordPointWrapper @argViolPt2, global::RT_PCB.TV7_LayerWrapper @argViolLayer, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argIsHoleClearanceViolation);
		/// <summary>
		/// Type library export would give this second overload a decorated name. The trailing
		/// one-byte flag sits last in both overloads.
		/// </summary>
		void InitAfterCreation_IClearanceViolationImplementation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRule, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim1, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim2, global::System.Int32 @argGap, global::RT_PCB.TCoordPointWrapper @argViolPt1, global::RT_PCB.TCoordPointWrapper @argViolPt2, global::RT_PCB.TV7_LayerWrapper @argViolLayer, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argIsHoleClearanceViolation);
		/// <summary>
		/// The arrow lines come back as TCoordLine values, while the matching VLine getters return
		/// IPointArray interface pointers; the getters alternate in that order.
		/// </summary>
		global::RT_PCB.TCoordLine GetProperty_1StArrowLine();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::PointArray_intf.IPointArray GetProperty_1StVLine();
		global::RT_PCB.TCoordLine GetProperty_2NdArrowLine();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
		global::PointArray_intf.IPointArray GetProperty_2NdVLine();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsSameNet();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsShort();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetProperty_ItemName1();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetProperty_ItemName2();
		/// <summary>
		/// The item types and rule value are read by value. Their setters follow the ViolationText
		/// getter.
		/// </summary>
		global::RT_PCB.TMatrixItemType GetProperty_ItemType1();
		global::RT_PCB.TMatrixItemType GetProperty_ItemType2();
		global::System.Int32 GetProperty_RuleValue();
		/// <summary>
		/// The text angle is a Double and the text location a TCoordPointWrapper, both returned by
		/// value.
		/// </summary>
		global::System.Double GetProperty_TextAngle();
		global::RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_ValueIsIntit();
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
		global::System.String GetProperty_ViolationText();
		/// <summary>
		/// The IsHoleClearanceViolation setter comes well before its getter, and the ViolationPt
		/// setters sit between them. That order must be matched slot for slot.
		/// </summary>
		void SetProperty_IsHoleClearanceViolation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_IsSameNet([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		void SetProperty_ItemName1([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String @argValue);
		void SetProperty_ItemName2([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] global::System.String @argValue);
		void SetProperty_ItemType1([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMatrixItemType @argValue);
		void SetProperty_ItemType2([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TMatrixItemType @argValue);
		/// <summary>
		/// The rule value is a signed Int32 set by value.
		/// </summary>
		void SetProperty_RuleValue([global::System.Runtime.InteropServices.InAttribute] global::System.Int32 @argValue);
		/// <summary>
		/// SetProperty_ViolationPt1 and SetProperty_ViolationPt2 take the same type, so swapping
		/// them compiles without complaint.
		/// </summary>
		void SetProperty_ViolationPt1([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper @argValue);
		void SetProperty_ViolationPt2([global::System.Runtime.InteropServices.InAttribute] global::RT_PCB.TCoordPointWrapper @argValue);
		[return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)]
		bool GetProperty_IsHoleClearanceViolation();
		/// <summary>
		/// The violation points come back by value, in the same Pt1-then-Pt2 order as the setters.
		/// </summary>
		global::RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
		global::RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
		void SetProperty_ValueIsIntit([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.I1)] bool @argValue);
		/// <summary>
		/// The gap and the text height are Int32 values, while GetState_ActualClearance returns a
		/// Double, so comparing them in managed code needs a conversion.
		/// </summary>
		global::System.Int32 GetProperty_Gap();
		global::System.Int32 GetProperty_TextHeight();
		global::System.Double GetState_ActualClearance();
		/// <summary>
		/// This is the last member and holds the highest slot. Members appended after it leave
		/// every existing slot in place, though native code must still declare them in the same
		/// order to use them.
		/// </summary>
		void InitAfterCreation_IMaxMinHoleSizeViolationImplementation([global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argRule, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim1, [global::System.Runtime.InteropServices.InAttribute][global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Datalib0_intf.IPrimitiveImplementation @argPrim2, global::RT_PCB.TV7_LayerWrapper @argLayer);
	}
}
