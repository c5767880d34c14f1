/*
 * Declares the binary COM contract through which native and managed code call one rule object,
 * with no behaviour of its own. Every call goes through a single vtable: the three IUnknown slots
 * come first, then each member below in the order written, so the position of a member matters as
 * much as its signature. The marshaling rules are the same throughout. Flags travel as one byte,
 * text as BSTR, objects as interface pointers, native handles and nodes as raw IntPtr values, and
 * value-type wrappers and enums by value. Because no member carries PreserveSig, each native
 * method returns an HRESULT, and a failing HRESULT reaches managed callers as an exception.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_AcuteAngle_intf {
	/// <summary>
	/// ComVisible(true) exposes this interface to COM even when the assembly-level default hides
	/// its types, so type library export and COM-callable wrappers include it.
	/// </summary>
	[ComVisible(true)]
	[Guid("8f42ebae-1ada-5323-ba3c-1902170fdf56")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IAcuteAngleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation {
		/// <summary>
		/// As the first declared member this occupies vtable slot 3, right after QueryInterface,
		/// AddRef and Release. The IntPtr is a pointer-sized integer, four bytes in a 32-bit
		/// process and eight in a 64-bit one, and the runtime neither reference-counts nor frees
		/// it.
		/// </summary>
		System.IntPtr GetOrCreateNativeWrapper();
		/// <summary>
		/// Without PreserveSig the native form of even a void method returns an HRESULT. A failing
		/// HRESULT is thrown as an exception on the managed side, and a managed implementation that
		/// throws hands the caller a failing HRESULT. This is slot 4.
		/// </summary>
		void SetNativeWrapper([In]System.IntPtr argValue);
		/// <summary>
		/// For a parameter or return of type object, UnmanagedType.Interface behaves like IUnknown.
		/// The caller receives an IUnknown pointer, a null pointer comes back as null, and anything
		/// else is wrapped or unwrapped by the runtime.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();
		/// <summary>
		/// Passing a managed object here hands native code a COM-callable wrapper for it. The
		/// callee holds that wrapper, not a copy, so later changes to the object are visible
		/// through it.
		/// </summary>
		void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In]object argValue);
		/// <summary>
		/// UnmanagedType.I1 sends the flag as a single byte: 1 for true, 0 for false, and any
		/// nonzero byte reads back as true. Without it COM interop would default to a two-byte
		/// VARIANT_BOOL whose true is -1, and the native side would read the wrong width.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1), In]bool argDestroyNativeWrapper);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
		/// <summary>
		/// The vQuadTreeNode value is carried as a raw IntPtr, so the interop layer does nothing to
		/// keep whatever it addresses alive. Its validity depends entirely on the code that
		/// produced it.
		/// </summary>
		System.IntPtr GetProperty_vQuadTreeNode();
		void SetProperty_vQuadTreeNode([In]System.IntPtr argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate([In]RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// argP crosses as an interface pointer to a live object, not a snapshot, so whatever the
		/// callee does to it acts on the caller's instance.
		/// </summary>
		void CopyTo([MarshalAs(UnmanagedType.Interface), In]ContainedObject_intf.IContainedObjectImplementation argP, [In]RT_PCB.TCopyMode argCopyMode);
		void PushSelfOnly();
		void PushState([In]RT_PCB.TCopyMode argCopyMode);
		void PopState();
		void ClearLastState();
		/// <summary>
		/// Each ref int is passed as a pointer to a 32-bit integer. Because int is blittable, the
		/// callee writes straight into the caller's variables with no copy-back step. C# requires
		/// the caller to assign all four before the call, and the callee can see those starting
		/// values.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		/// <summary>
		/// The wrapper struct is returned by value, so its field layout is part of this contract.
		/// Under HRESULT rewriting it travels back through a hidden out pointer rather than as a
		/// real return value.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
		void InitAfterCreation();
		/// <summary>
		/// This overload occupies its own slot directly after the parameterless InitAfterCreation.
		/// COM has no overloading, so a type library exported from this interface renames one of
		/// the two, typically with a numeric suffix such as InitAfterCreation_2.
		/// </summary>
		void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
		void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// System.Guid is a 16-byte blittable struct. Under HRESULT rewriting it is written into a
		/// caller-supplied buffer rather than returned in registers.
		/// </summary>
		System.Guid GetGuid();
		void SetGuid([In]System.Guid argGuid);
		/// <summary>
		/// The three mask setters take ushort, byte and ushort widths. A wider value must be
		/// narrowed by the caller, and the high bits are lost at the cast: unchecked((ushort)65537)
		/// is 1.
		/// </summary>
		void SetBitField1([In]ushort argMask);
		void SetBitField2([In]byte argMask);
		void SetBitField3([In]ushort argMask);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory([In]int argMemoryIndex);
		void SetProperty_InSelectionMemory([In]int argMemoryIndex, [MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();
		void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();
		void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();
		void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();
		void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();
		void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In]bool argValue);
		/// <summary>
		/// The layer-kind map crosses as an interface pointer in both directions. Getter and setter
		/// exchange references to the same object rather than copies.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
		void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In]RT_PCB.IMechanicalLayerKindMap argValue);
		/// <summary>
		/// These getters return the same widths as the three mask setters above. Their inconsistent
		/// names (GetBitField1 versus GetState_BitField2) do not matter to native callers, which
		/// bind by slot position and signature only.
		/// </summary>
		ushort GetBitField1();
		byte GetState_BitField2();
		ushort GetState_BitField3();
		int GetState_IndexForSave();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();
		/// <summary>
		/// uint keeps the full unsigned 32-bit range. A value above int.MaxValue, such as
		/// 3000000000, comes back intact instead of as a negative number.
		/// </summary>
		uint GetState_LocalUniqueID();
		ushort GetState_vIndex();
		ushort GetState_vTag();
		void SetState_IndexForSave([In]int argValue);
		void SetState_vIndex([In]ushort argValue);
		void SetState_vTag([In]ushort argValue);
		void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In]bool argValue);
		/// <summary>
		/// The Direct getters and setters here are separate slots from the similarly named mask
		/// accessors further down. Each pair binds independently, and the declaration says nothing
		/// about how their values relate.
		/// </summary>
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
		void SetState_PasteMaskExpansionModeDirect([In]RT_PCB.TMaskExpansionMode argValue);
		int GetState_PasteMaskManualExpansionDirect();
		void SetState_PasteMaskManualExpansionDirect([In]int argValue);
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
		void SetState_SolderMaskExpansionModeDirect([In]RT_PCB.TMaskExpansionMode argValue);
		int GetState_SolderMaskManualExpansionDirect();
		void SetState_SolderMaskManualExpansionDirect([In]int argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
		int GetState_PasteMaskExpansion();
		int GetState_PasteMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
		int GetState_SolderMaskExpansion();
		int GetState_SolderMaskManualExpansion();
		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
		/// <summary>
		/// These setters omit [In], but for by-value parameters [In] is already the default. They
		/// therefore marshal exactly like the [In]-marked setters above.
		/// </summary>
		void SetState_PasteMaskExpansion(int argValue);
		void SetState_PasteMaskManualExpansion(int argValue);
		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
		void SetState_SolderMaskExpansion(int argValue);
		void SetState_SolderMaskManualExpansion(int argValue);
		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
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
		void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();
		void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In]bool argValue);
		/// <summary>
		/// A returned BSTR is allocated by the callee. The marshaler copies it into a managed
		/// string and then frees it with SysFreeString, and a null BSTR becomes a null string.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();
		/// <summary>
		/// For a BSTR argument the marshaler allocates a temporary BSTR and frees it when the call
		/// returns. A native callee that keeps the text must copy it before returning.
		/// </summary>
		void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In]string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();
		void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In]bool argValue);
		/// <summary>
		/// double crosses as an eight-byte IEEE value with no conversion.
		/// </summary>
		double GetState_PropagationDelay();
		void SetState_PropagationDelay([In]double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
		void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The object ID enum is returned as its underlying integer, so the two sides must agree on
		/// its numbering.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();
		/// <summary>
		/// No [In] here, which is the default anyway for a by-value parameter. The I1 attribute
		/// still fixes the flag at one byte.
		/// </summary>
		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]bool argValue);
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();
		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();
		/// <summary>
		/// The colour is an opaque 32-bit unsigned value; the declaration gives no channel layout.
		/// </summary>
		uint GetDRCErrorColor();
		RT_PCB.TDRCState GetDRCState();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskEnabled();
		void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualEnabled();
		void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]bool argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskUsePercent();
		void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In]bool argValue);
		/// <summary>
		/// The percentage is a double passed by value, and the declaration states no range.
		/// </summary>
		double GetState_PasteMaskPercent();
		void SetState_PasteMaskPercent([In]double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();
		void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In]bool argValue);
		double GetState_PasteMaskManualPercent();
		void SetState_PasteMaskManualPercent([In]double argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();
		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]bool argValue);
		/// <summary>
		/// The selection-memory flags fit in one byte, so eight bits are the most this pair can
		/// carry.
		/// </summary>
		byte GetOperState_SelectionMemoryFlags();
		void SetOperState_SelectionMemoryFlags(byte argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
		void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
		void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		/// <summary>
		/// The connective node is a raw pointer-sized value with no ownership tracking by the
		/// runtime.
		/// </summary>
		System.IntPtr GetOperState_ConnectiveNode();
		void SetOperState_ConnectiveNode(System.IntPtr argValue);
		uint GetOperState_PreviewColor();
		void SetOperState_PreviewColor(uint argValue);
		/// <summary>
		/// Opacity is a four-byte single-precision float, distinct from the eight-byte doubles used
		/// elsewhere in this contract.
		/// </summary>
		float GetOperState_PreviewOpacity();
		void SetOperState_PreviewOpacity(float argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
		void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();
		void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
		void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();
		void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
		void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		System.IntPtr GetOperState_FFPGAPin();
		void SetOperState_FFPGAPin(System.IntPtr argValue);
		int GetOperState_SubPolyIndex();
		void SetOperState_SubPolyIndex(int argValue);
		/// <summary>
		/// The timestamps are opaque 32-bit unsigned values. The declaration fixes only their
		/// width.
		/// </summary>
		uint GetOperState_DeletionTimestamp();
		void SetOperState_DeletionTimestamp(uint argValue);
		uint GetOperState_TouchTimestamp();
		void SetOperState_TouchTimestamp(uint argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
		void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In]AbstractContainer_intf.IContainerImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
		void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_SharedUnion argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
		void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
		void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();
		void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IGroupImplementation argValue);
		int GetOperState_UnionIndex();
		void SetOperState_UnionIndex(int argValue);
		uint GetOperState_CreationTimestamp();
		void SetOperState_CreationTimestamp(uint argValue);
		RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
		void SetProperty_KeepoutRestrictions([In]RT_PCB.TKeepoutRestrictionsSet argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();
		/// <summary>
		/// The expression index is a plain int and the result a one-byte flag. The declaration sets
		/// no bound on the index.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1), Out()]out bool argExpressionResult);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();
		void SwapLayerPairsForCustomMaskLayers();
		/// <summary>
		/// The parameter list is passed as an interface pointer to the caller's object, not copied.
		/// Entries the callee reads or writes are those of the caller's list.
		/// </summary>
		void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Init([MarshalAs(UnmanagedType.Interface), In]PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
		void BeginModify([MarshalAs(UnmanagedType.I1), In]bool argDoPushState);
		/// <summary>
		/// The event data is a raw IntPtr, passed unchanged with no marshaling of whatever it
		/// addresses.
		/// </summary>
		void EndModify([In]System.IntPtr argEventData);
		void CancelModify([MarshalAs(UnmanagedType.I1), In]bool argDoPopState);
		/// <summary>
		/// Both flags are positional bools of the same type, so swapping the two arguments compiles
		/// without error while changing meaning.
		/// </summary>
		void EndCancelModify([MarshalAs(UnmanagedType.I1), In]bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In]bool argDoPopState);
		void CheckBeginModify([MarshalAs(UnmanagedType.I1), In]bool argDoPushState);
		void CheckCancelModify([MarshalAs(UnmanagedType.I1), In]bool argDoPopState);
		void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In]bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In]bool argDoPopState);
		void CheckEndModify([In]System.IntPtr argEventData);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([In]RT_PCB.TCopyMode argCopyMode);
		/// <summary>
		/// The viewable-object ID is an RT_PCB enum returned by value.
		/// </summary>
		RT_PCB.TViewableObjectID GetState_ViewableObjectID();
		void SetState_Default();
		RT_PCB.TCoordPointWrapper GetState_Location();
		/// <summary>
		/// Getstate_x and Getstate_y use a lowercase s unlike their neighbours. Callers bind by
		/// slot, so the spelling matters only to managed code that names them.
		/// </summary>
		int Getstate_x();
		int Getstate_y();
		void SetState_Location([In]RT_PCB.TCoordPointWrapper argLocation);
		void Setstate_x([In]int argx);
		void Setstate_y([In]int argy);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);
		int ViolationCount();
		/// <summary>
		/// The same four-pointer pattern as GetState_BoundingRectangle applies to each of these
		/// variants: callee writes land directly in the caller's variables.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer([In]RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();
		/// <summary>
		/// The graphical interface argument is typed object and marshaled as a bare IUnknown
		/// pointer. The callee must QueryInterface for whatever interface it needs.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In]object argGraphicalInterface);
		void Import_FromUser_PreProcess();
		RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In]object argGraphicalInterface);
		void Import_FromUser_PostProcess();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();
		void RepositionInSpatialTree();
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();
		void SetState_LayersUsed();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();
		void On_RegisterWithPrimaryWarehouse();
		void On_CancelPrimaryWarehouseRegistration();
		void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard);
		void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface), In, Out]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface), In, Out]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface), In, Out]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface), In, Out]ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]RT_PCB.TCoordRectWrapper argRect);
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface), In, Out]ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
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
		bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// Coordinates are 32-bit ints throughout these movement members, and the rotation angles
		/// are doubles. The declaration states no units for either.
		/// </summary>
		void FreeRotate(int argx, int argy);
		void MoveByXY(int argx, int argy);
		void FastMoveByXY(int argx, int argy);
		void MoveToXY(int argx, int argy);
		void SetState_RotateBy(double argRotationAngle);
		/// <summary>
		/// The axis is a plain int and the mirror operation an enum, both passed by value.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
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
		bool MaskIsDefinedOnLayer([In]RT_PCB.TV7_LayerWrapper argLayer);
		void ResetIndex();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ShortDescriptorString();
		/// <summary>
		/// Each Import/Export pair takes the same list type. Export_ToParameters_Version3 alone
		/// returns a bool while the others return nothing, so an implementer must match each
		/// signature exactly.
		/// </summary>
		void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		/// <summary>
		/// The member name is used here as it stands; it returns a single 32-bit int.
		/// </summary>
		int RequiredParamterSpace();
		void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters);
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]bool argAplyExtendData);
		void RevertPadTransformation();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRoom();
		RT_PCB.TObjectId GetState_ObjectIdUseOwner();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_LockedUseOwner();
		/// <summary>
		/// Mask expansion takes the layer wrapper by value and returns an int. HasMaskExpansion
		/// below has a separate slot with the same argument.
		/// </summary>
		int MaskExpansion([In]RT_PCB.TV7_LayerWrapper argMaskLayer);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasMaskExpansion([In]RT_PCB.TV7_LayerWrapper argMaskLayer);
		void NormalizeComponentRotation();
		void RemoveFromGraphicalView();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasPasteMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasSolderMaskExpansion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In]AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In]bool argIsLastState, [MarshalAs(UnmanagedType.I1), In]bool argTreatViasAsTracks);
		void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In]AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
		void SetState_Board([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard);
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
		/// These two take a layer by value together with a double and an int respectively. The
		/// declaration does not say whether they are inverses.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();
		/// <summary>
		/// SetProperty_Selected and SetSelectedBitField are separate slots with identical
		/// signatures. Native callers reach one or the other purely by position.
		/// </summary>
		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]bool argB);
		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimUsed();
		void SetPrimUsed([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool DRCError();
		void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag1();
		void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag2();
		void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool MiscFlag3();
		void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool EnableDraw();
		void SetEnableDraw([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Moveable();
		void SetMoveable([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetUserRouted();
		void SetUserRouted([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TearDrop();
		void SetTearDrop([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting();
		void SetIsTenting([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Top();
		void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTenting_Bottom();
		void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Top();
		void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPasteEnabled_Bottom();
		void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Top();
		void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsTestPoint_Bottom();
		void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Top();
		void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsAssyTestPoint_Bottom();
		void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsGroup();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsKeepout();
		void SetIsKeepout([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSmartUnion();
		[return: MarshalAs(UnmanagedType.I1)]
		bool AllowGlobalEdit();
		void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PolygonOutline();
		void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TempLocked();
		void SetTempLocked([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InBoard();
		void SetInBoard([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygon();
		void SetInPolygon([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InComponent();
		void SetInComponent([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InNet();
		void SetInNet([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InCoordinate();
		void SetInCoordinate([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InDimension();
		void SetInDimension([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool InPolygonUnshelving();
		void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]bool argB);
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsElectricalPrim();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
		uint GetHighLightColor();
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
		/// All eight preview arguments are positional. Same-typed neighbours can be swapped without
		/// a compile error: exchanging argZ with argHeight, or argSX with argSY, still builds. The
		/// colour travels as a 32-bit uint and opacity and scales as four-byte floats.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)]bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
		void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In]AbstractContainer_intf.IContainerImplementation argNetList);
		void SwapAssemblyTestPoint();
		void SwapFabricationTestPoint();
		void SwapTenting();
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();
		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In]RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard);
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In]RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard);
		void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In]RT_PCB.ILayersMap argLayerMap);
		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
		void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argPad);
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
		/// The proc argument is a Datalib0_intf.IProcPrimitive interface pointer, so the callee
		/// calls back into the caller's object through it.
		/// </summary>
		void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IProcPrimitive argProc);
		void HandleBeforeClear();
		void HandleClear();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope1Expression();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Scope2Expression();
		void SetProperty_Scope1Expression([MarshalAs(UnmanagedType.BStr), In]string argValue);
		void SetProperty_Scope2Expression([MarshalAs(UnmanagedType.BStr), In]string argValue);
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
		/// <summary>
		/// The rule-system rule is exchanged as an interface pointer from PCBRuleSystem, not
		/// copied.
		/// </summary>
		void SetProperty_RSRule([MarshalAs(UnmanagedType.Interface), In]PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
		/// <summary>
		/// The temporary priority is a 16-bit unsigned value. Priority() further down returns the
		/// same width from its own separate slot.
		/// </summary>
		ushort GetProperty_TmpPriority();
		void SetProperty_TmpPriority([In]ushort argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DRCEnabled();
		void SetProperty_DRCEnabled([MarshalAs(UnmanagedType.I1), In]bool argValue);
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
		int GetProperty_PassedCount();
		void SetProperty_Comment([MarshalAs(UnmanagedType.BStr), In]string argValue);
		void SetProperty_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_IsAdvanced([MarshalAs(UnmanagedType.I1), In]bool argValue);
		void SetProperty_LayerKind([In]RT_PCB.TRuleLayerKind argValue);
		void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In]string argValue);
		void SetProperty_PassedCount([In]int argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_Data();
		void SetState_Data([MarshalAs(UnmanagedType.BStr), In]string argValue);
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_RuleEnabled();
		void SetProperty_RuleEnabled([MarshalAs(UnmanagedType.I1), In]bool argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetId();
		void SetProperty_CustomRuleSetId([MarshalAs(UnmanagedType.BStr), In]string argValue);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_CustomRuleSetName_ImportExport();
		void SetProperty_CustomRuleSetName_ImportExport([MarshalAs(UnmanagedType.BStr), In]string argValue);
		/// <summary>
		/// The source rule is passed as an IRuleImplementation pointer, so the callee reads from
		/// the live source object.
		/// </summary>
		void Initialize([MarshalAs(UnmanagedType.Interface), In]Rule_Abstract_intf.IRuleImplementation argSourceRule);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
		[return: MarshalAs(UnmanagedType.I1)]
		bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
		RT_PCB.TUnit GetDisplayUnit();
		ushort Priority();
		/// <summary>
		/// The rule set is passed by reference, so the callee can both read and write the caller's
		/// variable.
		/// </summary>
		void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		/// <summary>
		/// [In] on this ref parameter tells the marshaler to copy the value only inward. If
		/// RT_PCB.TRuleSet is not blittable, callee changes are not copied back. If it is
		/// blittable, the pointer goes straight to the caller's storage and changes are visible
		/// anyway.
		/// </summary>
		void EndChange([In]ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetWhatsThisHelpString();
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope1Includes([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool Scope2Includes([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SubscopeMatches([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP);
		int GetState_CollisionExpansion();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DataSummaryString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_DescriptorStringEx([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ScopeDescriptorString();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface), In]GenericViolation_intf.IViolationImplementation argV);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntryValue(int argi, [MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface), In]RT_PCB.IPCB_Primitive argP2);
		/// <summary>
		/// This is a separate slot from Import_FromUser_Execute, with a different name and an extra
		/// trailing one-byte flag.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([MarshalAs(UnmanagedType.Interface), In]object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)]bool argForceDialog);
		[return: MarshalAs(UnmanagedType.I1)]
		bool SameAs([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP);
		[return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation ActualCheck([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		void ResetCache();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetSearchKeywords();
		RT_PCB.TNetScope GetProperty_NetScope();
		void SetProperty_NetScope(RT_PCB.TNetScope argValue);
		RT_PCB.TRuleKind GetProperty_RuleKind();
		void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
		/// <summary>
		/// The parameter list is filled or read through the caller's own object, and both
		/// primitives are passed as interface pointers.
		/// </summary>
		void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In]RT_ParameterList.IParameterList argParameters, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.I1)]
		bool PrimitiveIsAllowedByRule([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argPrimitive);
		void ResetScope1Evaluator();
		void ResetScope2Evaluator();
		/// <summary>
		/// The post index is a plain int, with no bound stated by the declaration.
		/// </summary>
		void UpdateScope1Evaluator(int argPostIndex);
		void UpdateScope2Evaluator(int argPostIndex);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry0Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry1Value([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry2Value([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry3Value([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry4Value([MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In]Datalib0_intf.IPrimitiveImplementation argP2);
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry5Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry6Value();
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetGridEntry7Value();
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_CheckTracksOnly();
		/// <summary>
		/// The minimum is a double. State_CheckTracksOnly is the setter for
		/// GetState_CheckTracksOnly despite lacking a Set prefix.
		/// </summary>
		double GetState_Minimum();
		void SetState_Minimum([In]double argValue);
		/// <summary>
		/// As the last declaration this holds the highest slot. New members appended after it leave
		/// every existing slot in place, while an insertion anywhere above shifts all later ones.
		/// </summary>
		void State_CheckTracksOnly([MarshalAs(UnmanagedType.I1), In]bool argValue);
	}
}
