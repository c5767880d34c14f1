/*
 * Declares a COM-visible contract that exposes one object's whole state and behaviour as a flat
 * list of calls. The list covers accessor pairs for flags, masks, links and spatial data; state
 * save and restore; modify bracketing; bounding and hit queries; parameter import and export; and
 * contour, hole, triangle and snap-point access. Every parameter and return carries explicit
 * marshaling: flags cross as one byte, text as BSTR, objects as interface pointers and native
 * handles as IntPtr. No member sets PreserveSig, so on the COM side each call returns an HRESULT
 * with its declared result as a trailing out value, and a failure HRESULT reaches managed callers
 * as an exception.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Edp.Classes;
using Melnotro.Pcb.DataModel.Net.Common.EditorInterfaces;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;

namespace PolyRegionObj_intf
{
    /// <summary>
    /// The fixed Guid gives the interface a stable IID, and InterfaceIsIUnknown makes it a plain
    /// vtable interface with no IDispatch. Native callers therefore bind by slot position in
    /// declaration order, and adding, removing or moving any member below shifts every later slot
    /// and breaks code built against the old layout. Interop does not fold the base interface's
    /// members into this vtable; only the members declared here occupy its slots.
    /// </summary>
    [ComVisible(true)]
    [Guid("bd9d8d9b-4159-5b35-b22a-abc3cab47ad6")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPolyRegionImplementation : Datalib0_intf.IKeepoutPrimitiveImplementation
	{
		/// <summary>
		/// IntPtr crosses as a raw native pointer of platform width; the runtime neither tracks nor
		/// frees what it points to, so its lifetime is kept entirely by the implementation and its
		/// callers.
		/// </summary>
		IntPtr GetOrCreateNativeWrapper();

		/// <summary>
		/// Takes the same raw pointer type that GetOrCreateNativeWrapper returns; nothing in the
		/// marshaling checks that the value points at anything valid.
		/// </summary>
		void SetNativeWrapper(IntPtr argValue);

		/// <summary>
		/// An interface-pointer return reaches managed callers as a runtime-callable wrapper, or as
		/// the managed object itself when one stands behind it; a null pointer comes back as null.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetOrCreateManagedWrapper();

		/// <summary>
		/// [In] limits marshaling to the caller-to-callee direction, so if the callee rebinds its
		/// parameter, the caller's reference is not updated.
		/// </summary>
		void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

		/// <summary>
		/// UnmanagedType.I1 sends the flag as a single byte instead of the default four-byte Win32
		/// BOOL; native code must declare a one-byte boolean here or it will read the wrong width.
		/// Every other I1 flag in this interface follows the same rule.
		/// </summary>
		void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

		/// <summary>
		/// The result is typed as the contained-object interface rather than this one, so a caller
		/// needing region members must cast or query the result for IPolyRegionImplementation.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

		/// <summary>
		/// Getter and setter for a raw pointer value; with IntPtr on both sides no conversion or
		/// ownership transfer happens.
		/// </summary>
		IntPtr GetProperty_vQuadTreeNode();

		void SetProperty_vQuadTreeNode([In] IntPtr argValue);

		/// <summary>
		/// Returns the contained-object type; Replicate_IPrimitiveImplementation further down takes
		/// the same copy-mode argument but returns the primitive type, and the two occupy separate
		/// slots.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

		/// <summary>
		/// The target is passed in only; any result reaches the caller through the target object's
		/// own state, not through the parameter.
		/// </summary>
		void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

		void PushSelfOnly();

		/// <summary>
		/// PushState takes a copy mode while PopState and ClearLastState take none, so the mode is
		/// fixed at push time as far as this signature shows.
		/// </summary>
		void PushState(RT_PCB.TCopyMode argCopyMode);

		void PopState();

		void ClearLastState();

		/// <summary>
		/// The four coordinates travel by reference: the caller must pass assignable int variables,
		/// its starting values reach the callee, and whatever the callee writes is visible
		/// afterwards.
		/// </summary>
		void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Returns a by-value struct in place of the four-ref-int form above; the marshaler copies
		/// the struct out as one value.
		/// </summary>
		RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

		/// <summary>
		/// The two InitAfterCreation overloads take separate vtable slots in declaration order and
		/// are exported to COM under decorated distinct names, so moving either one changes which
		/// slot a native caller reaches.
		/// </summary>
		void InitAfterCreation();

		void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

		void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The GUID crosses by value as the 16-byte structure in both the getter and SetGuid.
		/// </summary>
		Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The widths differ: 1 and 3 carry 16 bits and 2 carries 8, matching GetBitField1,
        /// GetState_BitField2 and GetState_BitField3. A wider value must be narrowed by the caller,
        /// for example 300 cannot pass as a Byte.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(Byte argMask);

        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// The memory index is a plain 32-bit int with no range stated here; the setter below takes
        /// the same index followed by a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);

		void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_IsPreRoute();

		void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Getters for both flags come first and both setters follow, so the slot order is not
		/// interleaved by pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd1();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_DanglingEnd2();

		void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowDashedDraw();

		void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_ForceHollowHatchedDraw();

		void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Only a getter is declared, so this flag is read-only through this interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_WasInBoard();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_InBackground();

		void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The map crosses as an interface pointer in both directions, and the getter and setter
		/// refer to the same declared type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

		void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

		UInt16 GetBitField1();

		Byte GetState_BitField2();

		UInt16 GetState_BitField3();

		/// <summary>
		/// The index is a signed 32-bit int, while vIndex and vTag are 16-bit unsigned, so values
		/// above 65535 cannot pass through SetState_vIndex or SetState_vTag; LocalUniqueID is
		/// 32-bit unsigned with no setter here.
		/// </summary>
		int GetState_IndexForSave();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_InDRCCheck();

		UInt32 GetState_LocalUniqueID();

        UInt16 GetState_vIndex();

        UInt16 GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] UInt16 argValue);

        void SetState_vTag([In] UInt16 argValue);

        void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The Direct accessors here and the plain mask accessors from GetState_PasteMaskExpansion
        /// onward are separate slots; this declaration does not tie their values together.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

		void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_PasteMaskManualExpansionDirect();

		void SetState_PasteMaskManualExpansionDirect([In] int argValue);

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

		void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

		int GetState_SolderMaskManualExpansionDirect();

		void SetState_SolderMaskManualExpansionDirect([In] int argValue);

		/// <summary>
		/// The data-model primitive is returned as an interface pointer; Init and the second
		/// InitAfterCreation overload accept the same type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

		/// <summary>
		/// Expansions cross as 32-bit signed ints, so negative values can be represented; modes
		/// cross as the TMaskExpansionMode enum by its underlying integer value.
		/// </summary>
		int GetState_PasteMaskExpansion();

		int GetState_PasteMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

		int GetState_SolderMaskExpansion();

		int GetState_SolderMaskManualExpansion();

		RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

		void SetState_PasteMaskExpansion(int argValue);

		void SetState_PasteMaskManualExpansion(int argValue);

		void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

		void SetState_SolderMaskExpansion(int argValue);

		void SetState_SolderMaskManualExpansion(int argValue);

		void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

		/// <summary>
		/// Enabled and its six variant getters, then the seven matching setters, each hold a
		/// separate slot with a one-byte flag.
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

		void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// These accessors are spelled with a Get_ or Set_ prefix rather than GetProperty_; that is
		/// naming only, and the marshaling matches the other flag pairs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DynamicDraw();

		void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// BSTR return: the callee allocates the string, and the marshaler converts it to a managed
		/// string and frees the native copy, so managed callers never release it themselves.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_UniqueID();

		/// <summary>
		/// The marshaler builds a BSTR from the managed string for the call; a null managed string
		/// arrives as a null BSTR.
		/// </summary>
		void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_DrawAsPreview();

		void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The delay crosses as a 64-bit double in both directions.
		/// </summary>
		double GetState_PropagationDelay();

		void SetState_PropagationDelay([In] double argValue);

		/// <summary>
		/// Getter only; there is no setter for this flag in the interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_IsEmbeddedComponentCavity();

		/// <summary>
		/// PadOwner is readable here and also through GetProperty_PadOwner further down; they are
		/// distinct slots with the same return type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

		void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The object id is an RT_PCB struct or enum returned by value, so the caller gets its own
		/// copy.
		/// </summary>
		RT_PCB.TObjectId GetInstance_ObjectID();

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetQueuedForRedraw();

		void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// The layer wrapper crosses by value in both directions; without [In] or ref there is
		/// still nothing to copy back for a value type.
		/// </summary>
		RT_PCB.TV7_LayerWrapper GetInstance_Layer();

		void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetIsModified();

		/// <summary>
		/// Colour and DRC state are read-only here; the colour is a 32-bit unsigned value.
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

		void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// Percentages are doubles, while the expansion values above are ints, so a percent like
		/// 12.5 keeps its fraction here.
		/// </summary>
		double GetState_PasteMaskPercent();

		void SetState_PasteMaskPercent([In] double argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_PasteMaskManualUsePercent();

		void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		double GetState_PasteMaskManualPercent();

		void SetState_PasteMaskManualPercent([In] double argValue);

		/// <summary>
		/// The OperState accessors that follow are getter/setter pairs mixing one-byte flags, a
		/// Byte mask, interface pointers, raw IntPtrs, float, int and UInt32 values.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetOperState_IsModifying();

		void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

		Byte GetOperState_SelectionMemoryFlags();

		void SetOperState_SelectionMemoryFlags(Byte argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

		void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

		void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// A raw pointer pair: ConnectiveNode and the FFPGAPin pair further down cross as IntPtr
		/// with no marshaling or type check.
		/// </summary>
		IntPtr GetOperState_ConnectiveNode();

		void SetOperState_ConnectiveNode(IntPtr argValue);

		UInt32 GetOperState_PreviewColor();

		void SetOperState_PreviewColor(UInt32 argValue);

		/// <summary>
		/// Opacity is a single-precision float, about seven significant digits, unlike the doubles
		/// used for percentages and delay.
		/// </summary>
		float GetOperState_PreviewOpacity();

		void SetOperState_PreviewOpacity(float argValue);

		/// <summary>
		/// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors all use
		/// the group interface type, each with its own getter/setter pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

		void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vComponent();

		void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

		void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vDimension();

		void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

		void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		IntPtr GetOperState_FFPGAPin();

		void SetOperState_FFPGAPin(IntPtr argValue);

		int GetOperState_SubPolyIndex();

		void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// Timestamps are 32-bit unsigned, holding 0 to 4294967295.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(UInt32 argValue);

        UInt32 GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(UInt32 argValue);

        /// <summary>
        /// The violations container crosses as an interface pointer; ViolationCount further down
        /// returns a plain int through a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
		AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

		void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

		void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

		void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		/// <summary>
		/// The VNext, VPrev and VTail getters come first and their setters follow after
		/// GetProperty_3DData, so the getter and setter slots are not adjacent.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

		void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetOperState_vNet();

		void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

		/// <summary>
		/// UnionIndex is a signed int pair, alongside the shared-union interface and owner
		/// accessors above.
		/// </summary>
		int GetOperState_UnionIndex();

		void SetOperState_UnionIndex(int argValue);

        UInt32 GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(UInt32 argValue);

        /// <summary>
        /// The restrictions set crosses by value, and Get_KeepoutEnabled has no setter here.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

		void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Get_KeepoutEnabled();

		/// <summary>
		/// Set takes an int index and a one-byte result. Get returns a one-byte bool and separately
		/// fills an out one-byte bool; with out, the caller's prior value is not sent and the
		/// callee must write it.
		/// </summary>
		void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ExpressionResults_Clear();

		/// <summary>
		/// These two calls take no index or layer argument and return nothing, so any effect shows
		/// only through later reads.
		/// </summary>
		void SwapLayerPairsForCustomMaskLayers();

		void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Init takes the same data-model interface as the second InitAfterCreation overload but
		/// sits in its own slot.
		/// </summary>
		void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

		/// <summary>
		/// The modify calls pass their flags as one-byte bools, while EndModify and CheckEndModify
		/// take event data as an untyped pointer that is neither marshaled nor checked.
		/// </summary>
		void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void EndModify([In] IntPtr argEventData);

		void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		/// <summary>
		/// EndCancelModify takes two one-byte flags in this order, finish first and pop second, and
		/// CheckEndOrCancelModify takes them in the same order.
		/// </summary>
		void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

		void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

		void CheckEndModify([In] IntPtr argEventData);

		/// <summary>
		/// Same copy-mode argument as Replicate above, but typed as the primitive interface, so
		/// callers avoid a cast.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

		RT_PCB.TViewableObjectID GetState_ViewableObjectID();

		void SetState_Default();

		RT_PCB.TCoordPointWrapper GetState_Location();

		/// <summary>
		/// The x and y accessors and the point-struct accessors GetState_Location and
		/// SetState_Location are separate slots carrying the same kind of coordinate data.
		/// </summary>
		int Getstate_x();

		int Getstate_y();

		void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

		void Setstate_x(int argx);

		void Setstate_y(int argy);

		/// <summary>
		/// The hit point crosses as two plain 32-bit ints and the result as a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_StrictHitTest(int argHitX, int argHitY);

		int ViolationCount();

		/// <summary>
		/// Each bounding-rectangle variant uses the same four-ref-int pattern as
		/// GetState_BoundingRectangle, so the caller supplies four assignable ints every time.
		/// </summary>
		void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		/// <summary>
		/// Unlike the other bounding-rectangle calls, this one also returns a one-byte bool, and
		/// the layer struct is passed by value ahead of the four ref coordinates.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetState_ObjectIDString();

		/// <summary>
		/// The graphical interface is typed only as object and marshaled as an interface pointer;
		/// the result is the TChangeScope enum by value.
		/// </summary>
		RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		/// <summary>
		/// The pre-process and post-process calls take no arguments, while Import_FromUser_Execute
		/// between them takes the same object and returns the same enum as Import_FromUser.
		/// </summary>
		void Import_FromUser_PreProcess();

		RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

		void Import_FromUser_PostProcess();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsHidden();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsFreePrimitive();

		/// <summary>
		/// These calls take no arguments; SetState_XSizeYSize and IsRedundent alone return one-byte
		/// bools.
		/// </summary>
		void RepositionInSpatialTree();

		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_XSizeYSize();

		void SetState_LayersUsed();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsRedundent();

		void On_RegisterWithPrimaryWarehouse();

		void On_CancelPrimaryWarehouseRegistration();

		/// <summary>
		/// Spatial registration and cancellation take a board argument as an interface pointer,
		/// while the primary-warehouse pair takes none.
		/// </summary>
		void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The collection is passed by reference in both directions: the callee may swap in a
		/// different object or null, and the caller's variable then holds whatever the callee left
		/// there.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The rectangle struct is [In] and by value, so only the coordinate-collection reference
		/// can come back changed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

		[return: MarshalAs(UnmanagedType.I1)]
		bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

		/// <summary>
		/// The location is passed by value and the result coordinates by reference, so the caller
		/// supplies the output variables; the one-byte return is separate from them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

		[return: MarshalAs(UnmanagedType.I1)]
		bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

		/// <summary>
		/// The anchor index comes back through a single ref int, and AnchorIndexToCoord takes an
		/// index by value and returns two ref coordinates.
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

		/// <summary>
		/// The parameter list crosses as an [In] interface pointer; the call can still change the
		/// list object itself, only the reference is not copied back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Move and rotate calls take plain ints for coordinates and doubles for angles; there is
		/// no result, so callers re-read state afterwards.
		/// </summary>
		void FreeRotate(int argx, int argy);

		void MoveByXY(int argx, int argy);

		void FastMoveByXY(int argx, int argy);

		void MoveToXY(int argx, int argy);

		void SetState_RotateBy(double argRotationAngle);

		/// <summary>
		/// The axis is a plain int passed alongside the TMirrorOperation enum, in the same order
		/// for the swap and mirror calls.
		/// </summary>
		void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

		void SetState_SwapLayerPairs();

		void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetState_DragTest(int argPntX, int argPntY);

		/// <summary>
		/// Each descriptor call returns a BSTR that the marshaler frees after turning it into a
		/// managed string.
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
		/// The versioned import/export calls all take a parameter list; only
		/// Export_ToParameters_Version3 returns a one-byte bool, and the others return nothing.
		/// </summary>
		void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Returns a plain int; the declaration gives no unit for it.
		/// </summary>
		int RequiredParamterSpace();

		void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		[return: MarshalAs(UnmanagedType.I1)]
		bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// The flag crosses as one byte and the result as an interface pointer;
		/// RevertPadTransformation takes no arguments and returns nothing.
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
		/// Both mask calls take the layer struct by value; one returns an int expansion and the
		/// other a one-byte bool.
		/// </summary>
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
		/// The container is an [In] interface pointer; any collected results are held by that
		/// container's own state, not by the parameter. The two flags follow as one-byte bools.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

		void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

		void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		/// <summary>
		/// The Calculated getters return plain ints, enums or a one-byte flag, and none has a
		/// setter here.
		/// </summary>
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
		/// One call maps a double percentage to an int and the other an int to a double, each on a
		/// layer passed by value; an int result cannot carry a fractional part, so 12.5 cannot
		/// survive as 12.5.
		/// </summary>
		int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

		double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

		/// <summary>
		/// Selected has a getter and a setter plus a separate SetSelectedBitField slot taking the
		/// same one-byte flag.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_Selected();

		void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

		void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

		[return: MarshalAs(UnmanagedType.I1)]
		bool DisplayOnHiddenLayers();

		/// <summary>
		/// Every flag from PrimUsed through InPolygonUnshelving crosses as a one-byte bool.
		/// DRCError pairs with SetRealTimeDRCError and GetUserRouted with SetUserRouted, while
		/// IsGroup and IsSmartUnion have no setter here.
		/// </summary>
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
		/// The required version crosses as the file-format enum by value, and the answer as a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

		UInt32 GetHighLightColor();

		/// <summary>
		/// The net, component and polygon results use the group interface, while the differential
		/// pair comes back as the primitive interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalNet();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalComponent();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IGroupImplementation GetLogicalPolygon();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

		/// <summary>
		/// The origin is returned as two separate 32-bit ints.
		/// </summary>
		int GetBoardOriginX();

		int GetBoardOriginY();

		[return: MarshalAs(UnmanagedType.I1)]
		bool DrawUsingViolationColor();

		/// <summary>
		/// HandleNeeded returns a flag; CreateHandle and DestroyHandle take no arguments and return
		/// nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool HandleNeeded();

		void CreateHandle();

		void DestroyHandle();

		void ResetUniqueIds();

		void ResetGuids();

		/// <summary>
		/// The arguments are positional with mixed widths, and native callers must match this exact
		/// order and these types: one-byte bool, 32-bit unsigned, float, two 32-bit ints, then
		/// three floats.
		/// </summary>
		void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, UInt32 argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

		/// <summary>
		/// The net list container crosses as an [In] interface pointer; the callee fills it through
		/// the object itself.
		/// </summary>
		void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

		void SwapAssemblyTestPoint();

		void SwapFabricationTestPoint();

		void SwapTenting();

		/// <summary>
		/// The comparison takes another primitive as an [In] interface pointer and returns a
		/// one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.I1)]
		bool HasOwnPropertiesDialog();

		/// <summary>
		/// The forbidden layers come back as a layer-set interface, while DefaultLayerForPlacement
		/// returns the layer struct by value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		RT_PCB.IPCB_LayerSet GetForbiddenLayers();

		RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

		/// <summary>
		/// The two map-based calls take the map before the board and return a one-byte bool,
		/// whereas TryReplaceLayerByLayer takes the board first and returns nothing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		[return: MarshalAs(UnmanagedType.I1)]
		bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

		void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

		void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

		/// <summary>
		/// Returns the geometric data-model interface, separate from GetProperty_DMPrimitive and
		/// GetState_DMPolyRegion.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

		/// <summary>
		/// The restrictions set crosses by value, and the result as a one-byte bool.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

		void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
		string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

		/// <summary>
		/// NewSharedUnion returns nothing and NeedsToProcessSharedUnion returns a one-byte flag;
		/// both take no arguments.
		/// </summary>
		void NewSharedUnion();

		[return: MarshalAs(UnmanagedType.I1)]
		bool NeedsToProcessSharedUnion();

		/// <summary>
		/// The processor crosses as an [In] interface pointer of the IProcPrimitive type.
		/// </summary>
		void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

		void HandleBeforeClear();

		void HandleClear();

        /// <summary>
        /// Keepout restrictions have their own import and export pair on a parameter list, separate
        /// from the general and versioned ones.
        /// </summary>
        void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		/// <summary>
		/// Both conversions return a one-byte bool and take no arguments.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertToKeepoutPrim();

		[return: MarshalAs(UnmanagedType.I1)]
		bool ConvertKeepoutToPrim();

		/// <summary>
		/// The restrictions set is passed by value with [In], which adds nothing for a value type.
		/// </summary>
		void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

		[return: MarshalAs(UnmanagedType.Interface)]
		PCBDataModel.Interfaces.PolyRegion.IPCBDM_PolyRegion GetState_DMPolyRegion();

		/// <summary>
		/// FLowX, FLowY, FHighX and FHighY are four separate int getter/setter pairs; no struct
		/// ties them, so setting all four takes four calls.
		/// </summary>
		int GetProperty_FLowX();

		void SetProperty_FLowX(int argValue);

		int GetProperty_FLowY();

		void SetProperty_FLowY(int argValue);

		int GetProperty_FHighX();

		void SetProperty_FHighX(int argValue);

		int GetProperty_FHighY();

		void SetProperty_FHighY(int argValue);

		/// <summary>
		/// The two tristrip flags are one-byte bool pairs.
		/// </summary>
		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_FTristripTreeValid();

		void SetProperty_FTristripTreeValid([MarshalAs(UnmanagedType.I1)] bool argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_FTristripDataMoved();

		void SetProperty_FTristripDataMoved([MarshalAs(UnmanagedType.I1)] bool argValue);

		/// <summary>
		/// GetProperty_Holes takes a plain int index with no range set here; GetProperty_HoleCount
		/// is the count exposed alongside it.
		/// </summary>
		int GetProperty_HoleCount();

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonClipper_intf.IContour GetProperty_Holes(int argIndex);

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonClipper_intf.IContour GetProperty_MainContour();

		int GetProperty_ArcApproximation();

		/// <summary>
		/// A 64-bit signed return holds values beyond the Int32 range, such as 100000 times 100000,
		/// which gives 10000000000.
		/// </summary>
		long GetProperty_Area();

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_PolyShape();

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonClipper_intf.IPolygon GetProperty_GeometricPolygon();

		void SetProperty_GeometricPolygon([In][MarshalAs(UnmanagedType.Interface)] PolygonClipper_intf.IPolygon argValue);

		void SetProperty_ArcApproximation(int argArcAprox);

		/// <summary>
		/// The tristrip comes back as a raw pointer with no marshaling, while
		/// GetProperty_TristripID returns a BSTR.
		/// </summary>
		IntPtr GetProperty_Tristrip();

		/// <summary>
		/// Typed only as object and marshaled as an interface pointer, so callers must cast it to
		/// whatever they expect.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		object GetProperty_IPoly();

		/// <summary>
		/// Cavity height is a signed int pair; kind crosses as the TRegionKind enum by value.
		/// </summary>
		int GetProperty_CavityHeight();

		void SetProperty_CavityHeight([In] int argValue);

		RT_PCB.TRegionKind GetProperty_Kind();

		void SetProperty_Kind([In] RT_PCB.TRegionKind argValue);

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_Name();

		void SetProperty_Name([In][MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.Interface)]
		AdditionalPrimitive3DInformation_intf.I3DRegionDataImplementation GetProperty_RegionData3D();

		[return: MarshalAs(UnmanagedType.Interface)]
		Datalib0_intf.IPrimitiveImplementation GetProperty_PadOwner();

		/// <summary>
		/// Returns the snap-point list interface; single points are also reachable by index through
		/// GetState_SnapPoint further down.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		ICoordPointListImplementation GetProperty_SnapPoints();

		[return: MarshalAs(UnmanagedType.BStr)]
		string GetProperty_TristripID();

		void SetProperty_TristripID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

		[return: MarshalAs(UnmanagedType.I1)]
		bool GetProperty_VirtualCutout();

		void SetProperty_VirtualCutout([In][MarshalAs(UnmanagedType.I1)] bool argValue);

		void SetDefaultKind();

		void ValidateSpatialData();

		/// <summary>
		/// The true-arc holes have their own count and indexed getter, separate from
		/// GetProperty_HoleCount and GetProperty_Holes.
		/// </summary>
		int GetProperty_TrueArcHoleCount();

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_TrueArcHoles(int argIndex);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSimpleRegion();

		/// <summary>
		/// The outline and void contours cross as contour interfaces with [In], so only the
		/// objects, not the caller's references, can be changed.
		/// </summary>
		void SetOutlineContour([In][MarshalAs(UnmanagedType.Interface)] PolygonClipper_intf.IContour argContour);

		void AddVoidContour([In][MarshalAs(UnmanagedType.Interface)] PolygonClipper_intf.IContour argContour);

		/// <summary>
		/// BeginContoursBatch takes an int count and EndContoursBatch takes nothing, so any pairing
		/// between them and the contour calls above is kept by the implementation, not by this
		/// signature.
		/// </summary>
		void BeginContoursBatch(int argContoursCount);

		void EndContoursBatch();

		void Export_ToParameters_General([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		void Import_FromParameters_General([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

		int GetState_TotalVertexCount();

		void CheckNonCopper();

		/// <summary>
		/// The area corners are passed as four ints in x1, y1, x2, y2 order, and the result is a
		/// triangle-array interface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		DynCoordTriangleArray_intf.IDynCoordTriangleArray GetTrianglesInArea([In] int argx1, [In] int argy1, [In] int argx2, [In] int argy2);

		void Invalidate();

		void UpdateArea();

		/// <summary>
		/// The conserve flag crosses as one byte in SetState_RegionShape and in the two calls that
		/// follow it.
		/// </summary>
		void SetState_RegionShape([In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape, [MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);

		void SynchronizeGPCPolyFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);

		void UpdateContourFromShape([MarshalAs(UnmanagedType.I1)] bool argConserveExistingHoles);

		void UpdateShapeFromContour();

		/// <summary>
		/// UpdateShape takes a primitive and a shape, both as [In] interface pointers, in that
		/// order.
		/// </summary>
		void UpdateShape([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [In][MarshalAs(UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitplaneRegion_IPolyRegionImplementation();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsShapeBased();

		[return: MarshalAs(UnmanagedType.I1)]
		bool IsSplitPlanePourable();

		/// <summary>
		/// The count is an int, while the intersections themselves come back as an untyped
		/// interface pointer.
		/// </summary>
		int GetSelfIntersectionsCount();

		[return: MarshalAs(UnmanagedType.Interface)]
		object GetSelfIntersections();

		/// <summary>
		/// Uses the same 64-bit width as GetProperty_Area.
		/// </summary>
		long GetTrisArea();

        /// <summary>
        /// Snap points are addressed by a 32-bit index; the point crosses as the coordinate struct
        /// by value, and DeleteSnapPoint takes the same index.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_SnapPoint(Int32 argIndex);

        void SetState_SnapPoint(Int32 argIndex, RT_PCB.TCoordPointWrapper argPoint);

        void DeleteSnapPoint(Int32 argIndex);

        /// <summary>
        /// Both transformation results are returned as interface pointers, without any argument to
        /// select a transformation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation ShapeAfterTransformation();

		[return: MarshalAs(UnmanagedType.Interface)]
		ICoordPointListImplementation SnapPointsAfterTransformation();

		/// <summary>
		/// The directory path crosses as a BSTR built from the managed string for the duration of
		/// the call.
		/// </summary>
		void WriteTriStripToCache([In][MarshalAs(UnmanagedType.BStr)] string argDirectoryPath);

		void ReadTriStripFromCache([In][MarshalAs(UnmanagedType.BStr)] string argDirectoryPath);

		void WriteTriStripToCacheInBackground([In][MarshalAs(UnmanagedType.BStr)] string argDirectoryPath);

		/// <summary>
		/// AddTrueArcHole returns the new hole as a shape interface; DeleteTrueArcHole takes an int
		/// index and ClearTrueArcHoles takes none.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation AddTrueArcHole();

		void DeleteTrueArcHole(int argIndex);

		void ClearTrueArcHoles();

		[return: MarshalAs(UnmanagedType.I1)]
		bool TrueArcsHoleIsPresent();

		/// <summary>
		/// The fixed-geometry shape, hole count and indexed holes mirror the true-arc hole
		/// accessors, with an int count and an int index.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryShape();

		int GetFixedGeometryHoleCount();

		[return: MarshalAs(UnmanagedType.Interface)]
		PolygonalShapeObj_intf.IPolygonalShapeImplementation GetFixedGeometryHoles(int argIndex);
	}
}
