/*
 * Declares a COM-visible interface, bound to a fixed GUID and laid out as an IUnknown-based
 * vtable, through which native and managed code reach one object that this declaration also ties
 * to four inherited interfaces. It holds no logic. It fixes the order of methods, the direction of
 * each parameter and the marshaled form of each argument, so that a native caller and the managed
 * implementer agree on every byte that crosses the boundary. State is reached only through Get/Set
 * method pairs, never through C# properties. A few shapes repeat throughout: one-byte booleans,
 * BSTR strings, interface pointers, pointer-sized integers and four ref ints for rectangles. An
 * interface cannot enforce any call order between paired methods such as Begin/End, Push/Pop or
 * BeginChange/EndChange, so any such rule belongs to the implementer.
 */
using System;

using System.Runtime.InteropServices;

using System.Xml.Serialization;

namespace Rule_NetsToIgnore_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it a plain vtable
    /// interface with no IDispatch late binding, so clients call each member by slot position,
    /// counted after the three IUnknown slots. The GUID is the interface ID that native code passes
    /// to QueryInterface. Adding, removing, reordering or re-typing any member below shifts or
    /// changes those slots, so native code built against the old layout would call the wrong method
    /// while still asking for the same GUID.
    /// </summary>
    [System.Runtime.InteropServices.ComVisibleAttribute(true), System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown), System.Runtime.InteropServices.GuidAttribute("a4bfb29f-cba5-5dc3-b6e6-1a7e47bbf99f")]
    public interface INetsToIgnoreRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {

        /// <summary>
        /// SysInt is the pointer-sized native integer, matching IntPtr on both 32-bit and 64-bit
        /// processes, so the value crosses unchanged. MarshalAsAttribute here and MarshalAs
        /// elsewhere are the same attribute, because C# lets the Attribute suffix be dropped.
        /// </summary>
        [return: MarshalAsAttribute(UnmanagedType.SysInt)]
        System.IntPtr GetOrCreateNativeWrapper();

        /// <summary>
        /// [In] makes the marshaler copy the pointer-sized value into the call only. Nothing is
        /// written back, and the marshaler never dereferences or tracks what the value points at.
        /// </summary>
        void SetNativeWrapper([In, MarshalAs(UnmanagedType.SysInt)] System.IntPtr argValue);

        /// <summary>
        /// A return typed object with UnmanagedType.Interface crosses as a bare IUnknown pointer.
        /// The caller gets no specific interface and must cast, or QueryInterface, to reach
        /// anything useful on the returned object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        /// <summary>
        /// The argument crosses as an IUnknown pointer, so any COM object or managed object can be
        /// passed. A null reference crosses as a null pointer.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.U1 marshals the bool as a single byte, where zero is false and nonzero is
        /// true. Without it, COM interop would use the two-byte VARIANT_BOOL, and a native caller
        /// pushing one byte would misalign with the managed side.
        /// </summary>
        void DoDispose(
                    [MarshalAs(UnmanagedType.U1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The result is typed to the inherited contained-object interface rather than this one.
        /// Callers that need the rule-specific members must query the returned pointer for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The getter and setter for vQuadTreeNode pass an opaque pointer-sized value. Nothing in
        /// interop keeps the referenced memory alive or frees it, so its lifetime is entirely the
        /// concern of whoever created it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.SysInt)]
        System.IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In, MarshalAs(UnmanagedType.SysInt)] System.IntPtr argValue);

        /// <summary>
        /// TCopyMode has no MarshalAs, so it crosses with its type's default marshaling. Replicate
        /// hands its result back through the return value, whereas CopyTo below receives the target
        /// from the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
                    RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// argP is [In], so only the interface pointer is passed. Any change the callee makes lands
        /// on the target object itself rather than being copied back through the parameter.
        /// </summary>
        void CopyTo(
                    [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, 
                    RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// This and the other void members return nothing to managed callers. On the native side
        /// each one returns an HRESULT instead, so an exception thrown by a managed implementer
        /// reaches native callers as a failure code, not as a value.
        /// </summary>
        void PushSelfOnly();

        void PushState(
                    RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// ref int is blittable, so each coordinate is passed by address. The callee reads and
        /// writes the caller's own variables directly, which lets one call hand back four values
        /// without allocating. The caller must supply all four variables.
        /// </summary>
        void GetState_BoundingRectangle(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        /// <summary>
        /// Get_BoundingRectangle returns the rectangle as one struct by value, using default
        /// marshaling, instead of as four ref ints. The struct's layout must therefore match the
        /// native definition exactly.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// This overload and the one after it each take their own vtable slot, in declared order.
        /// Native callers tell them apart only by that position, not by the shared name.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation(
                    [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a 16-byte value type. GetGuid returns a copy, and SetGuid takes one
        /// marked [In], so neither call shares storage with the caller.
        /// </summary>
        System.Guid GetGuid();

        void SetGuid([In] System.Guid argGuid);

        /// <summary>
        /// The three mask setters differ in width: ushort for fields 1 and 3, byte for field 2. As
        /// a result, a mask for field 2 can carry only bits 0 through 7, and the others bits 0
        /// through 15. Their getters appear further down under the uneven names GetBitField1,
        /// GetState_BitField2 and GetState_BitField3.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The memory index is a plain int, so the signature itself admits negative or very large
        /// indexes. Any range rule must come from the implementer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// Both dangling-end getters are declared before both setters, rather than in interleaved
        /// pairs. That ordering is part of the slot layout and must stay as written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_DanglingEnd2(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// Only a getter is declared for WasInBoard, so this interface offers no way to set it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// ushort spans 0 to 65535, byte spans 0 to 255. These getters return the widths the
        /// corresponding setters accept.
        /// </summary>
        ushort GetBitField1();

        byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is an int, while vIndex and vTag below are ushort. A value above 65535
        /// therefore fits the former but not the latter two.
        /// </summary>
        int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_InDRCCheck();

        uint GetState_LocalUniqueID();

        ushort GetState_vIndex();

        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// The mask accessors come in two parallel families, the ones ending in Direct here and the
        /// unsuffixed ones further down. Each family has an expansion mode enum and a manual int
        /// for paste and for solder, and they occupy separate slots.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect(
                    [In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect(
                    [In] RT_PCB.TMaskExpansionMode argValue);

        int GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        /// <summary>
        /// The data-model primitive comes back as an interface pointer. A null result crosses as a
        /// null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        int GetState_PasteMaskExpansion();

        int GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int GetState_SolderMaskExpansion();

        int GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// These setters omit [In] on their int argument. A value type passed by value is already
        /// input-only, so they marshal the same as the setters marked [In].
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskManualExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(
                    RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskManualExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(
                    RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled variants are declared, the plain one, Direct, vNet, vPolygon, vComponent,
        /// vCoordinate and vDimension. All seven getters come first, followed by the seven setters
        /// in the same order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_Direct();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vNet();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vPolygon();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vComponent();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vCoordinate();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Enabled_vDimension();

        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// BStr marshals the string as a length-prefixed BSTR. For a returned string the callee
        /// allocates it and the caller's marshaler frees it after converting, and a null string
        /// crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// The delay travels as an 8-byte double by value. The signature does not fix a unit.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_IsEmbeddedComponentCavity();

        /// <summary>
        /// The pad owner is passed as the primitive interface in both directions. A caller may pass
        /// null, which crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value with default marshaling. Every slot
        /// using it depends on its managed layout matching the native one.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetIsModified();

        /// <summary>
        /// The color is returned as a raw 32-bit unsigned value, and nothing in this declaration
        /// fixes its encoding.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// The percentages are doubles, while the manual expansions elsewhere are ints. A
        /// fractional percent such as 12.5 therefore survives the call, whereas a fractional
        /// expansion cannot be expressed.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// The flags travel as a single byte, so at most eight separate bits fit.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// This IntPtr has no MarshalAs. Its default marshaling is already the pointer-sized native
        /// integer, so it behaves exactly like the SysInt-annotated pointers earlier.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(System.IntPtr argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        /// <summary>
        /// Opacity is a 4-byte float, which is narrower than the doubles used for the percentages.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);

        /// <summary>
        /// Five group slots follow, vPolygon, vComponent, vCoordinate, vDimension and
        /// vLibComponent, each typed to the group interface. vNet is declared apart from them
        /// further down, and that placement is part of the slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        /// <summary>
        /// Like the connective node, this is an opaque pointer-sized value with no ownership
        /// tracked by interop.
        /// </summary>
        System.IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(System.IntPtr argValue);

        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The timestamps are unsigned 32-bit values. Comparing two of them by subtraction wraps
        /// around past 4294967295 instead of going negative.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations container is exchanged as an interface pointer. Replacing it through the
        /// setter swaps the reference the object holds, not the container's contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// VNext, VPrev and VTail are read by three getters, then 3DData comes in between, then the
        /// three setters follow. Grouping these by name would renumber every slot after them.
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

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value with default marshaling, the same type that
        /// InKeepoutRestriction takes.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions(
                    [In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// The expression index is a plain int. The setter pairs that index with a one-byte boolean
        /// result.
        /// </summary>
        void ExpressionResults_Set(
                    int argExpressionIndex, 
                    [MarshalAs(UnmanagedType.U1)] bool argExpressionResult);

        /// <summary>
        /// This returns two separate one-byte booleans: the function result and
        /// argExpressionResult. The out value is copied back after the call, and its prior contents
        /// are not passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ExpressionResults_Get(
                    int argExpressionIndex, 
                    [MarshalAs(UnmanagedType.U1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.U1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// Custom pad shape export and import both take the caller's parameter list as an [In]
        /// interface pointer. Whatever they write goes into that list object, not through a copied
        /// parameter.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init(
                    [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify family uses booleans to choose sub-steps. BeginModify takes a push flag,
        /// CancelModify a pop flag, EndCancelModify takes both a finish flag and a pop flag, and
        /// the Check variants below mirror the same shapes in separate slots.
        /// </summary>
        void BeginModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPushState);

        /// <summary>
        /// argEventData is an opaque pointer-sized value. The marshaler neither reads nor copies
        /// the memory it refers to.
        /// </summary>
        void EndModify([In] System.IntPtr argEventData);

        void CancelModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);

        void EndCancelModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoFinishModify, 
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);

        void CheckBeginModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPushState);

        void CheckCancelModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);

        void CheckEndOrCancelModify(
                    [In, MarshalAs(UnmanagedType.U1)] bool argIsFinishModify, 
                    [In, MarshalAs(UnmanagedType.U1)] bool argDoPopState);

        void CheckEndModify([In] System.IntPtr argEventData);

        /// <summary>
        /// The name differs from Replicate even though the parameter is the same, because C# cannot
        /// overload on return type alone. This one returns the primitive interface rather than the
        /// contained-object interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
                    RT_PCB.TCopyMode argCopyMode);

        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location is available both as one struct and as separate x and y ints. Getstate_x
        /// and Setstate_x keep the lower-case spelling shown, and any caller binding by name must
        /// match it exactly.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x([In] int argx);

        void Setstate_y([In] int argy);

        /// <summary>
        /// The hit point comes in as two ints by value, and the answer is one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// The remaining rectangle queries share the four ref int shape, each in its own slot. Each
        /// writes into the caller's variables.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        void GetState_BoundingRectangleForSelection(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        void GetState_BoundingRectangleChildren(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        void GetState_BoundingRectangleForPainting(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        /// <summary>
        /// GetState_BoundingRectangle_OnLayer adds a layer argument by value and a one-byte boolean
        /// result to the ref int rectangle. The result is the caller's only signal, from the
        /// signature alone, of whether the written coordinates mean anything.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_BoundingRectangle_OnLayer(
                    RT_PCB.TV7_LayerWrapper argL, 
                    ref int argLowX, 
                    ref int argLowY, 
                    ref int argHighX, 
                    ref int argHighY);

        /// <summary>
        /// The identifier string is returned as a BSTR that the caller's marshaler frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument is an untyped object passed as an IUnknown pointer. The
        /// callee must query it for whatever interface it needs, and the result comes back as a
        /// TChangeScope value.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
                    [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        /// <summary>
        /// Import_FromUser_PreProcess, Import_FromUser_Execute and Import_FromUser_PostProcess
        /// split the single Import_FromUser call into three slots. Execute alone returns
        /// TChangeScope.
        /// </summary>
        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute(
                    [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        [return: MarshalAs(UnmanagedType.U1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRedundent();

        /// <summary>
        /// Registration comes in pairs for the primary and spatial warehouses. The spatial pair
        /// takes the board as an interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer. The callee may
        /// therefore replace the caller's reference with a different object, not only add to the
        /// existing one, and the caller must read its variable again after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollection(
                    [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollectionInRect(
                    [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, 
                    [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.U1)]
        bool FillAnchorCoordinateCollection(
                    [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.U1)]
        bool FillAnchorCoordinateCollectionInRect(
                    [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, 
                    [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.U1)]
        bool FillCoordinateCollectionForHotspot(
                    [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The query point goes in as two ints by value. The nearest point comes back through two
        /// ref ints, with a one-byte boolean result alongside.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index returns an index through one ref int, and AnchorIndexToCoord turns
        /// an index back into coordinates through two ref ints. Both report through their boolean
        /// result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.U1)]
        bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both read from the caller's
        /// parameter list and answer with a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool SetState_FromParameters(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.U1)]
        bool PrepareForParametricPlacement(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Coordinates are ints by value and rotation angles are doubles. No unit is fixed by the
        /// signatures.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror share the same two parameters, an int axis
        /// and a TMirrorOperation by value, yet they are distinct slots.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, 
                    RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, 
                    RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_DragTest(int argPntX, int argPntY);

        /// <summary>
        /// These descriptor getters each return a separate BSTR that the caller's marshaler frees
        /// after conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();

        [return: MarshalAs(UnmanagedType.U1)]
        bool MaskIsDefinedOnLayer(
                    [In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// Parameter import and export come in unversioned, Version4, Version6 and Version7 pairs,
        /// and a lone Version3 pair. Import_FromParameters_Version3 sits after
        /// RequiredParamterSpace, whose spelling is shown as written. Export_ToParameters_Version3
        /// is the only export here that returns a boolean.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        int RequiredParamterSpace();

        void Import_FromParameters_Version3(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Export_ToParameters_Version3(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The apply call takes a one-byte flag and returns a primitive interface.
        /// RevertPadTransformation takes nothing and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
                    [MarshalAs(UnmanagedType.U1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// The mask layer is passed by value, and the expansion comes back as an int.
        /// </summary>
        int MaskExpansion(
                    RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasMaskExpansion(
                    RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The touching-primitives container is passed [In] as an interface pointer, so results go
        /// into that object. The two flags cross as one-byte booleans.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool GetTouchingTracksArcs(
                    [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, 
                    [In, MarshalAs(UnmanagedType.U1)] bool argIsLastState, 
                    [In, MarshalAs(UnmanagedType.U1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia(
                    [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, 
                    RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The calculated values come back as ints or enums with no parameters, so the object must
        /// supply them from its own state.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();

        RT_PCB.TNetTopology GetState_Calculated_Topology();

        int GetState_Calculated_RoutingViaWidth();

        int GetState_Calculated_ReliefConductorWidth();

        int GetState_Calculated_ReliefEntries();

        int GetState_Calculated_ReliefAirGap();

        int GetState_Calculated_PasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_Calculated_PasteMaskEnabled();

        int GetState_Calculated_SolderMaskExpansion();

        int GetState_Calculated_PowerPlaneClearance();

        int GetState_Calculated_PowerPlaneReliefExpansion();

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// This call and the next convert between an int expansion and a double percentage on a
        /// given layer. A round trip may not return the starting value, because the int side drops
        /// fractions.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
                    RT_PCB.TV7_LayerWrapper argLayer, 
                    double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(
                    RT_PCB.TV7_LayerWrapper argLayer, 
                    int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_Selected();

        /// <summary>
        /// Two setters touch selection, SetProperty_Selected and SetSelectedBitField, each in its
        /// own slot.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.U1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.U1)]
        bool PrimUsed();

        void SetPrimUsed([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool DRCError();

        void SetRealTimeDRCError([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag1();

        void SetMiscFlag1([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag2();

        void SetMiscFlag2([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool MiscFlag3();

        void SetMiscFlag3([MarshalAs(UnmanagedType.U1)] bool argB);

        /// <summary>
        /// Many single flags follow as pairs: a getter returning one byte, then a setter taking
        /// argB as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool EnableDraw();

        void SetEnableDraw([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Moveable();

        void SetMoveable([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetUserRouted();

        void SetUserRouted([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool TearDrop();

        void SetTearDrop([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting();

        void SetIsTenting([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting_Top();

        void SetIsTenting_Top([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTenting_Bottom();

        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPasteEnabled_Top();

        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsPasteEnabled_Bottom();

        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTestPoint_Top();

        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsTestPoint_Bottom();

        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAssyTestPoint_Top();

        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsAssyTestPoint_Bottom();

        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.U1)] bool argB);

        /// <summary>
        /// IsGroup and IsSmartUnion have getters only here, while IsKeepout has both a getter and a
        /// setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsGroup();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsKeepout();

        void SetIsKeepout([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSmartUnion();

        [return: MarshalAs(UnmanagedType.U1)]
        bool AllowGlobalEdit();

        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool PolygonOutline();

        void SetPolygonOutline([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool TempLocked();

        void SetTempLocked([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InBoard();

        void SetInBoard([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InPolygon();

        void SetInPolygon([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InComponent();

        void SetInComponent([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InNet();

        void SetInNet([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InCoordinate();

        void SetInCoordinate([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InDimension();

        void SetInDimension([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.U1)] bool argB);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsElectricalPrim();

        /// <summary>
        /// The required file format version is passed by value with default enum marshaling.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSaveable(
                    RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical getters return interface pointers, three typed as groups and the
        /// differential pair typed as a primitive. Any of them may be null.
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
        /// The board origin is returned as two separate ints, unlike the location struct used
        /// above.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.U1)]
        bool DrawUsingViolationColor();

        [return: MarshalAs(UnmanagedType.U1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// SetState_Preview takes eight by-value arguments: a one-byte bool, a uint color, a float
        /// opacity, two ints and three floats. The managed and native signatures must list them in
        /// exactly this order and these widths.
        /// </summary>
        void SetState_Preview(
                    [MarshalAs(UnmanagedType.U1)] bool argEnable, 
                    uint argColor, 
                    float argOpacity, 
                    int argZ, 
                    int argHeight, 
                    float argSX, 
                    float argSY, 
                    float argSZ);

        /// <summary>
        /// The net list is an [In] container pointer, so the callee adds to the caller's object.
        /// </summary>
        void GatherConnectedNets(
                    [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        /// <summary>
        /// SwapAssemblyTestPoint, SwapFabricationTestPoint and SwapTenting take no arguments and
        /// return nothing, so any state they change is visible only through the related getters.
        /// </summary>
        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo takes the other primitive as an interface pointer. A null argument crosses as
        /// a null pointer, and the signature does not say how it is handled.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsEqualTo(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.U1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// Both TryReplaceLayerByKind methods return a one-byte success flag.
        /// TryReplaceLayerByLayer returns nothing and takes its two arguments in the reverse order,
        /// board first.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool TryReplaceLayerByKind(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, 
                    RT_PCB.TMechanicalLayerKind argKind, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.U1)]
        bool TryReplaceLayerByKindMap(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, 
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.U1)]
        bool InKeepoutRestriction(
                    RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.U1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.U1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The procedure argument is an interface pointer the callee can call back into during
        /// ExpandPrimitive.
        /// </summary>
        void ExpandPrimitive(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Scope1 and Scope2 expressions are passed as BSTR strings. The two getters come first,
        /// then the two setters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_Scope2Expression(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The rule-system rule is exchanged as an interface pointer typed to the PCBRuleSystem
        /// rule interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule(
                    [In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

        /// <summary>
        /// The temporary priority is a ushort, the same width as the Priority result further down,
        /// so both span 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] ushort argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([In, MarshalAs(UnmanagedType.U1)] bool argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetState_RestoringPushedState();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_DefinedByLogicalDocument();

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_IsAdvanced();

        /// <summary>
        /// The layer kind and the rule kind further down are enums passed by value with default
        /// marshaling.
        /// </summary>
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        int GetProperty_PassedCount();

        void SetProperty_Comment(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_DefinedByLogicalDocument(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_IsAdvanced(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        void SetProperty_LayerKind(
                    [In] RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        void SetProperty_PassedCount([In] int argValue);

        /// <summary>
        /// State data travels as a single BSTR in both directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.U1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled(
                    [In, MarshalAs(UnmanagedType.U1)] bool argValue);

        /// <summary>
        /// The custom rule set has an ID and an import/export name, each with its own BSTR getter
        /// and setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport(
                    [In, MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The source rule arrives as an interface pointer of the inherited rule interface.
        /// </summary>
        void Initialize(
                    [In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        /// <summary>
        /// ScopeKindIsValid and ScopeKindFrameIsValid take the same TScopeKind argument but occupy
        /// distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.U1)]
        bool ScopeKindFrameIsValid(
                    RT_PCB.TScopeKind argScopeKind);

        RT_PCB.TUnit GetDisplayUnit();

        ushort Priority();

        /// <summary>
        /// BeginChange takes the rule set by plain ref, so the callee can write into the caller's
        /// variable. EndChange passes the same type as [In] ref, marking it as input only.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes test one primitive each. SubscopeMatches and
        /// CheckBinaryScope take two, and CheckUnaryScope takes one, all answering with one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        bool Scope1Includes(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.U1)]
        bool Scope2Includes(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        [return: MarshalAs(UnmanagedType.U1)]
        bool SubscopeMatches(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.U1)]
        bool CheckBinaryScope(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.U1)]
        bool CheckUnaryScope(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();

        /// <summary>
        /// The descriptor builders that take two primitives receive them as interface pointers.
        /// Either one may be null on the native side.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// The violation is passed as the generic violation interface, not as a primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
                    [In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

        /// <summary>
        /// This indexed grid getter takes an int plus two RT_PCB.IPCB_Primitive pointers. That is a
        /// different interface type from the Datalib0 primitive used by the numbered grid getters
        /// below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
                    int argi, 
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

        /// <summary>
        /// This import takes the same untyped graphical interface as Import_FromUser_Execute plus a
        /// one-byte force flag, and it sits in a separate, later slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
                    [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, 
                    [MarshalAs(UnmanagedType.U1)] bool argForceDialog);

        [return: MarshalAs(UnmanagedType.U1)]
        bool SameAs([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        /// <summary>
        /// ActualCheck returns a container interface for the pair. A null result crosses as null,
        /// so callers must be ready for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

        void FillHighlightParameters(
                    [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.U1)]
        bool PrimitiveIsAllowedByRule(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The evaluator calls come in pairs for Scope1 and Scope2, one to reset and one to update
        /// with an int post index.
        /// </summary>
        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator(int argPostIndex);

        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// Of the eight numbered grid getters, entries 0, 5, 6 and 7 take no arguments, and entries
        /// 1 through 4 take two primitives. Each returns a BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value(
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, 
                    [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

    }
}
