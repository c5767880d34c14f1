/*
 * Declares a COM interface, identified by the Guid below, that fixes in vtable order every call a
 * native or managed caller can make on this rule object. The calls fall into families: wrapper
 * linking and disposal, pushed-state copy and restore, modify brackets, geometry and bounding
 * queries, parameter import and export, flag get/set pairs, and rule scope checks with descriptor
 * and grid strings. The interface derives straight from IUnknown, and COM interop builds its
 * vtable only from the members declared in it. For that reason the members of the four base
 * interfaces are declared again here, and their position, count and signatures must match the
 * native side. Booleans cross as single bytes, strings as BSTRs, objects as interface pointers,
 * and IntPtr values as bare addresses. The marshalling attributes are therefore as much a part of
 * the binary contract as the member order.
 */
using System;
using Melnotro.Edp.Classes.DllInterfaces;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes.DllInterfaces.AdvancedDataTypes;
using Rule_UnconnectedPin_intf;

namespace Rule_UnconnectedPin_intf
{
	/// <summary>
	/// The Guid is this interface's IID: a QueryInterface or cast for it finds this vtable, so it
	/// must equal the value the native side uses. Changing the layout under the same IID would let
	/// older callers land in the wrong slots. InterfaceIsIUnknown makes the slots follow directly
	/// after QueryInterface, AddRef and Release, with no IDispatch layer, so late-bound callers
	/// that only use IDispatch cannot reach these members.
	/// </summary>
	[Guid("2fa60f8b-bc3f-5134-a76f-b147f56dc03c")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	[ComVisible(true)]
	public interface IUnConnectedPinRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
	{
		/// <summary>
		/// The returned IntPtr is a bare address: the interop layer neither reference-counts nor
		/// frees it, so the receiver must follow the native owner's lifetime rules.
		/// SetNativeWrapper below takes the same kind of value back.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// Marked Interface, so the object crosses as a COM interface pointer instead of the
		/// VARIANT that object defaults to in COM interop. The caller gets a plain object and must
		/// cast it to use any members.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// I1 makes the flag one byte, with zero meaning false and nonzero meaning true. Without
		/// the attribute, a bool in a COM interface method defaults to a two-byte VARIANT_BOOL,
		/// which would not match a one-byte native flag. Every bool parameter and return in this
		/// interface carries the same attribute for that reason.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		/// <summary>
		/// The result is typed as the base contained-object interface. A caller that wants this
		/// interface's members from it has to cast, which issues a QueryInterface for the Guid
		/// above and throws InvalidCastException if the object does not support it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// The quad-tree node crosses as an untyped pointer in both directions. The marshaller
		/// copies only the address, so nothing here keeps the pointed-to node alive.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		/// <summary>
		/// Like GetProperty_LastState, this returns the base contained-object type. The copy mode
		/// is an enum passed by value, so its numeric values must agree with the native
		/// enumeration.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// argP is an in-only interface pointer: the callee can change the object it points at, but
		/// it cannot make the caller's reference point at a different object.
		/// </summary>
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// The four ref ints are copied to the callee and back, so after the call the caller reads
		/// the low and high corners from its own variables. C# requires the variables to be
		/// assigned before they are passed as ref, so initialise them, for example to 0.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// The two InitAfterCreation overloads become two separate vtable slots in declaration
		/// order. COM has no overloading, so which one runs depends only on the slot the caller
		/// uses, not on argument types.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// System.Guid crosses as a 16-byte GUID structure by value in both the getter and the
		/// setter.
		/// </summary>
		Guid GetGuid();

		void SetGuid([In] Guid argGuid);

		/// <summary>
		/// The three setters take masks of different widths: 16, 8 and 16 bits. A value wider than
		/// the parameter type cannot be passed without an explicit narrowing cast, which drops the
		/// high bits. For example, 0x1FF cast to Byte becomes 0xFF.
		/// </summary>
		void SetBitField1(UInt16 argMask);

		void SetBitField2(Byte argMask);

		void SetBitField3(UInt16 argMask);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(int argMemoryIndex);

		void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Both DanglingEnd getters come before both setters. The slot order follows declaration,
		/// not get/set pairing, so a new accessor must be placed at the position the native vtable
		/// expects.
		/// </summary>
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

		/// <summary>
		/// WasInBoard has a getter but no setter in this interface, so through this contract the
		/// value is read-only.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

		/// <summary>
		/// The getter names do not match their setters' prefixes (GetBitField1, then
		/// GetState_BitField2 and GetState_BitField3), but their widths of 16, 8 and 16 bits pair
		/// them with SetBitField1 to SetBitField3.
		/// </summary>
		UInt16 GetBitField1();

		Byte GetState_BitField2();

		UInt16 GetState_BitField3();

		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		UInt32 GetState_LocalUniqueID();

		UInt16 GetState_vIndex();

		UInt16 GetState_vTag();

		void SetState_IndexForSave([In] int argValue);

		void SetState_vIndex([In] UInt16 argValue);

		void SetState_vTag([In] UInt16 argValue);

		void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// These Direct accessors and the plain mask-expansion accessors further down are separate
		/// slots with the same value types (TMaskExpansionMode and int). Calling one family where
		/// the other was meant still compiles, so choose by the behaviour the callee gives each
		/// slot, not by similarity of name.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([In] int argValue);

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([In] int argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		int GetState_PasteMaskExpansion();

		int GetState_PasteMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

		int GetState_SolderMaskExpansion();

		int GetState_SolderMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		/// <summary>
		/// Leaving out [In] on these setters changes nothing: ints and enums passed by value are
		/// in-only by default.
		/// </summary>
		void SetState_PasteMaskExpansion(int argValue);

		void SetState_PasteMaskManualExpansion(int argValue);

		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

		void SetState_SolderMaskExpansion(int argValue);

		void SetState_SolderMaskManualExpansion(int argValue);

		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// The seven Enabled getters are followed by seven setters in the same order: plain,
		/// Direct, vNet, vPolygon, vComponent, vCoordinate, vDimension.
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
		/// A returned BSTR is converted to a string by the marshaller, which then frees the native
		/// BSTR. The callee must therefore allocate it with the BSTR allocator and must not keep
		/// using it after returning.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// <summary>
		/// For an in-only BSTR, the marshaller allocates a temporary copy for the call and frees it
		/// afterwards. A callee that needs the text later must make its own copy.
		/// </summary>
		void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The propagation delay is an 8-byte double each way, so the full precision of a managed
		/// double is kept across the boundary.
		/// </summary>
		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// TObjectId is returned by value as an enum, so its underlying numeric values must agree
		/// on both sides of the boundary.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The layer is passed and returned as a value-type wrapper, so each call works on a copy.
		/// Changing a returned copy does not change the object until it is passed back through
		/// SetInstance_Layer.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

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

		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		/// <summary>
		/// From here, the OperState accessors come in get-then-set pairs. They mix one-byte flags,
		/// interface pointers, bare IntPtr addresses, unsigned 32-bit counters and a float.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

		Byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(Byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The connective node crosses as an untyped address with no reference counting, like the
		/// other IntPtr members. IntPtr.Zero passes through unchanged.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		UInt32 GetOperState_PreviewColor();

		void SetOperState_PreviewColor(UInt32 argValue);

		/// <summary>
		/// The opacity is a 4-byte float, so a double value stored here loses precision on the way
		/// in.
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
		/// The FFPGAPin value is another bare address: the marshaller passes its bits unchanged and
		/// does nothing about the lifetime of what it points at.
		/// </summary>
		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

		/// <summary>
		/// The timestamps are UInt32. A value such as 3000000000 is valid here but becomes
		/// -1294967296 if it is cast to int without checking, which breaks any ordering comparison
		/// made on the int.
		/// </summary>
		UInt32 GetOperState_DeletionTimestamp();

		void SetOperState_DeletionTimestamp(UInt32 argValue);

		UInt32 GetOperState_TouchTimestamp();

		void SetOperState_TouchTimestamp(UInt32 argValue);

		/// <summary>
		/// The violations container crosses as an interface pointer. Setting it hands the callee a
		/// reference to the caller's container, not a copy of its contents.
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

		/// <summary>
		/// The VNext, VPrev and VTail getters are followed by the 3DData getter, which has no
		/// setter, and only then by the three link setters. The slot order must be kept as
		/// declared.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

		UInt32 GetOperState_CreationTimestamp();

		void SetOperState_CreationTimestamp(UInt32 argValue);

		/// <summary>
		/// The keepout restrictions set crosses by value, so a getter result is a copy. Changing it
		/// has no effect until it is passed to the setter.
		/// </summary>
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// The expression index is an unchecked 32-bit int at the interop level. Any range limit is
		/// up to the callee.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

		/// <summary>
		/// Two booleans come back: the return value and argExpressionResult, each one byte. Because
		/// the parameter is out, the caller's earlier value is not passed in, and the variable
		/// holds whatever the callee assigned once the call returns.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Init takes the same data-model primitive type as the second InitAfterCreation overload
		/// but occupies its own slot. The two cannot stand in for each other at the vtable level.
		/// </summary>
		void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// BeginModify, EndModify and CancelModify are independent calls with their own one-byte
		/// flags. Nothing in this interface ties a push requested at begin to a pop requested at
		/// cancel, so the caller must keep the flags consistent itself.
		/// </summary>
		void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		/// <summary>
		/// argEventData is an untyped pointer. This contract does not say what it points to, and
		/// IntPtr.Zero is a valid value at the interop level.
		/// </summary>
		void EndModify([In] IntPtr argEventData);

		void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		/// <summary>
		/// EndCancelModify takes two one-byte flags in a fixed order. Swapping argDoFinishModify
		/// and argDoPopState still compiles, because both are bool.
		/// </summary>
		void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		/// <summary>
		/// This has the same copy-mode parameter as Replicate above but a different declared return
		/// interface and its own slot. Callers get an IPrimitiveImplementation without a cast.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		RT_PCB.TCoordPointWrapper GetState_Location();

		/// <summary>
		/// C# identifiers are case-sensitive, so Getstate_x and Getstate_y are distinct names from
		/// the GetState_ members, and the casing must be written exactly as declared.
		/// </summary>
		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		/// <summary>
		/// Each bounding-rectangle variant has the same four ref int layout as
		/// GetState_BoundingRectangle: low X, low Y, high X, high Y. Each is a separate slot.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// The bool return and the four ref values come back together. Since the ints are ref, the
		/// caller's variables hold whatever the callee left in them even when the return is false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// The graphical interface argument is an object marshalled as an interface pointer, not a
		/// VARIANT. The TChangeScope result is an enum returned by value.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		/// <summary>
		/// The pre-process, execute and post-process slots are separate calls. This interface does
		/// not enforce the order in which a caller makes them.
		/// </summary>
		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		void Import_FromUser_PostProcess();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();

		void RepositionInSpatialTree();

		/// <summary>
		/// Despite the Set prefix, this returns a one-byte bool, so the caller gets a result back
		/// from the setter slot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();

		void SetState_LayersUsed();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();

		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration();

		void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// ref on an interface pointer makes it in and out: the callee receives the caller's
		/// collection and may hand back a different object. The caller's variable can therefore
		/// refer to a new object after the call.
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
		/// The location goes in by value and the hot-spot coordinates come back through ref ints.
		/// The bool return and the ref outputs are separate results, so inspect both.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

		/// <summary>
		/// The anchor index is a ref int. It can be turned back into coordinates through
		/// AnchorIndexToCoord, which takes it by value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

		[return: MarshalAs(UnmanagedType.I1)]
		bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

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
		/// Coordinates are passed as 32-bit ints. A coordinate that does not fit in an int cannot
		/// be represented in these calls.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		/// <summary>
		/// The rotation angle is a double. This contract does not fix its unit.
		/// </summary>
		void SetState_RotateBy(double argRotationAngle);

		/// <summary>
		/// argAxis is an Int32 and the mirror operation an enum, both passed by value.
		/// SetState_Mirror uses the same pair of types, so the two slots cannot be told apart by
		/// signature.
		/// </summary>
		void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_SwapLayerPairs();

		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);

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
		/// The versioned parameter import and export slots are not contiguous. Versions 4, 6 and 7
		/// return void, while the Version3 import sits after RequiredParamterSpace and the Version3
		/// export returns a bool.
		/// </summary>
		void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		int RequiredParamterSpace();

		void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The flag is passed in by value, and the result is a primitive interface pointer that may
		/// be a different object from this one.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

		void RevertPadTransformation();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();

		RT_PCB.TObjectId GetState_ObjectIdUseOwner();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();

		int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

		void NormalizeComponentRotation();

		void RemoveFromGraphicalView();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();

		/// <summary>
		/// The container is filled by the callee through the interface pointer. The two trailing
		/// one-byte flags are positional, so argIsLastState and argTreatViasAsTracks must not be
		/// swapped.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

		void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		int GetState_Calculated_RoutingMinWidth();

		RT_PCB.TNetTopology GetState_Calculated_Topology();

		int GetState_Calculated_RoutingViaWidth();

		int GetState_Calculated_ReliefConductorWidth();

		int GetState_Calculated_ReliefEntries();

		int GetState_Calculated_ReliefAirGap();

		int GetState_Calculated_PasteMaskExpansion();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_Calculated_PasteMaskEnabled();

		int GetState_Calculated_SolderMaskExpansion();

		int GetState_Calculated_PowerPlaneClearance();

		int GetState_Calculated_PowerPlaneReliefExpansion();

		RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

		/// <summary>
		/// These two conversions are inverse in their types: one takes a double percentage and
		/// returns an int expansion, the other does the reverse. The int side cannot carry a
		/// fractional part, so a round trip through both may not return the starting percentage.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// Selected has two setters in separate slots, SetProperty_Selected and
		/// SetSelectedBitField, both taking a one-byte bool named argB.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();

		void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();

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
		/// The tenting, paste and test-point flags come in top and bottom pairs, each with its own
		/// getter and setter slot. The Swap methods further down take no arguments.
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

		/// <summary>
		/// IsGroup and IsSmartUnion have getters but no setters in this interface.
		/// </summary>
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
		/// The required file-format version is passed as an enum by value, so its numeric values
		/// must match the native definition.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		UInt32 GetHighLightColor();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		int GetBoardOriginX();

		int GetBoardOriginY();

		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();

		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// Eight positional arguments: a one-byte enable flag, a UInt32 colour, a float opacity,
		/// ints argZ and argHeight, then floats argSX, argSY and argSZ. Swapping two arguments of
		/// the same type, such as argZ and argHeight, still compiles.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// Both TryReplaceLayerByKind overloads put the board last. TryReplaceLayerByLayer puts it
		/// first and returns void instead of a bool.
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
		/// The processor is passed in as an interface pointer. Any calls the callee makes back
		/// through it happen while this call is still running.
		/// </summary>
		void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();

		void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

		/// <summary>
		/// The rule-system rule crosses as an interface pointer in both directions, so setting it
		/// shares the caller's object rather than copying it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

		void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

		/// <summary>
		/// TmpPriority and Priority both use UInt16, so a priority lies in 0 to 65535. A value such
		/// as 70000 cannot be passed without a narrowing cast, which would turn it into 4464.
		/// </summary>
		UInt16 GetProperty_TmpPriority();

		void SetProperty_TmpPriority([In] UInt16 argValue);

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
		/// PassedCount is a signed int with no range check at the interop level, so a negative
		/// value is accepted by the marshaller.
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
		/// The source rule is passed in as the base rule interface, so any rule object that
		/// supports that IID can be supplied.
		/// </summary>
		void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

		RT_PCB.TUnit GetDisplayUnit();

		UInt16 Priority();

		/// <summary>
		/// BeginChange passes the rule set by ref, so it is copied in and back out. EndChange marks
		/// the same kind of parameter [In], which tells the marshaller to copy it in only, so the
		/// caller should not rely on seeing changes that EndChange makes to argSavedOnlineDRCSet.
		/// </summary>
		void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

		void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();

		/// <summary>
		/// The unary scope checks take one primitive and the binary checks take two. The order of
		/// argP1 and argP2 is positional and both have the same type, so swapping them compiles.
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

		int GetState_CollisionExpansion();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

		/// <summary>
		/// The violation is passed as a generic violation interface pointer, and the descriptor
		/// comes back as a BSTR that the marshaller frees after converting it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

		/// <summary>
		/// GetGridEntryValue takes RT_PCB.IPCB_Primitive arguments and an int index, while
		/// GetGridEntry1Value to GetGridEntry4Value take Datalib0_intf primitives. Those are
		/// different interface types, so they cannot be passed interchangeably.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

		/// <summary>
		/// This differs from Import_FromUser_Execute only by the extra one-byte argForceDialog
		/// flag. The two are separate slots.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

		/// <summary>
		/// The check result comes back as a container interface pointer, and the two primitives go
		/// in positionally.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

		void ResetCache();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();

		/// <summary>
		/// NetScope and RuleKind are enums passed by value without [In], which is the same as
		/// in-only for value types.
		/// </summary>
		RT_PCB.TNetScope GetProperty_NetScope();

		void SetProperty_NetScope(RT_PCB.TNetScope argValue);

		RT_PCB.TRuleKind GetProperty_RuleKind();

		void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

		void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		/// <summary>
		/// The reset and update calls exist separately for scope 1 and scope 2. argPostIndex is an
		/// unchecked int, so any valid range is decided by the callee.
		/// </summary>
		void ResetScope1Evaluator();

		void ResetScope2Evaluator();

		void UpdateScope1Evaluator(int argPostIndex);

		void UpdateScope2Evaluator(int argPostIndex);

		/// <summary>
		/// Grid entries 0 and 5 to 7 take no arguments, while entries 1 to 4 take two primitives.
		/// Each returns a BSTR that the marshaller frees after converting it to a string.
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
	}
}
