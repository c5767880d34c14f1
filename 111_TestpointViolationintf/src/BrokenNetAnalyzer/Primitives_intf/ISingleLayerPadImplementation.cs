/*
 * Declares the COM contract through which managed and native code call a single-layer pad
 * primitive. It covers wrapper handles, the modify and state-stack calls, and selection and
 * drawing flags. It also covers paste and solder mask settings, hole, back-drill and
 * thermal-relief data, per-layer stack sizes and shapes, custom shapes, and parameter-list import
 * and export. Every member is declared with new, hiding any same-named member reachable through
 * IPadImplementation, so the full method table is spelled out here. The interface is
 * IUnknown-based, so each declaration's position is its vtable slot, and the native object must
 * list the same methods in the same order.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using RT_PCB;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.StackObject;
using PCBDataModel.Interfaces.Pad;
using StackObj_intf;
using Datalib0_intf;
using Padobj_intf;
using PCBInterfaces;
using Trackobj_intf;
using AbstractContainer_intf;
using ContainedObject_intf;
using Coordinates_intf;
using LayerObj_intf;
using BoardRegionObj_intf;
using SplitPlaneObj_intf;
using PcbCustomRelief_intf;
using PcbCustomReliefDefs;
using CalculatedReliefDataEnumerable_intf;
using PolygonalShapeObj_intf;
using CustomShapeInfo_intf;
using GraphicalViewConfigurationInterface;
using AdditionalPrimitive3DInformation_intf;


namespace BrokenNetAnalyzer.Primitives_intf
{
    #region ISingleLayerPadImplementation
    /// <summary>
    /// ComVisible exposes the interface to COM. Guid supplies the interface identifier that
    /// QueryInterface requests must match exactly. InterfaceIsIUnknown places the first declared
    /// method right after IUnknown's three slots, with no IDispatch entries. The runtime does not
    /// carry an inherited interface's methods into a derived COM interface's vtable, which is why
    /// the base members are declared again here. Adding, removing or reordering any member shifts
    /// every later slot, and native calls would then reach the wrong method.
    /// </summary>
    [ComVisible(true)]
    [Guid("bedde5f3-8d02-5183-bf24-7db9e373fb0d")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ISingleLayerPadImplementation : IPadImplementation
    {
         /// <summary>
         /// The native wrapper is handed over as a bare IntPtr. The marshaler copies the address
         /// unchanged, adds no reference count and does not keep the target alive. Whoever stores a
         /// pointer through SetNativeWrapper is responsible for the lifetime of what it points to.
         /// </summary>
         new IntPtr GetOrCreateNativeWrapper();
         new void SetNativeWrapper(IntPtr argValue);
         /// <summary>
         /// MarshalAs(Interface) makes the object cross as a COM interface pointer. Without it, an
         /// object return or parameter defaults to a VARIANT, a different binary layout that the
         /// native side would misread.
         /// </summary>
         [return: MarshalAs(UnmanagedType.Interface)]
         new object GetOrCreateManagedWrapper();
         new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
         /// <summary>
         /// MarshalAs(I1) sends the bool as a single byte instead of the default four-byte Win32
         /// BOOL, so it must match a one-byte boolean on the native side. The attribute recurs on
         /// the bool returns and parameters below, and dropping it from any one of them changes
         /// that call's stack layout.
         /// </summary>
         new void DoDispose([In, MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
         /// <summary>
         /// No member uses PreserveSig, so each native method actually returns an HRESULT, and the
         /// managed return value is written through a hidden trailing out-pointer. A failure
         /// HRESULT surfaces as a thrown exception rather than as a returned value, so callers see
         /// native errors only as exceptions.
         /// </summary>
         new IContainedObjectImplementation GetProperty_LastState();
         /// <summary>
         /// vQuadTreeNode travels as an opaque IntPtr in both directions. Its pointee is never
         /// marshaled, and IntPtr.Zero passes through as a plain zero with no check at this
         /// boundary.
         /// </summary>
         new IntPtr GetProperty_vQuadTreeNode();
         new void SetProperty_vQuadTreeNode([In] IntPtr argValue);

         /// <summary>
         /// Replicate returns a reference typed IContainedObjectImplementation. CopyTo instead
         /// takes the destination as argP and has no result, so with CopyTo the caller chooses the
         /// target. Both take TCopyMode by value.
         /// </summary>
         new IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
         new void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
         /// <summary>
         /// PushSelfOnly takes no arguments, while PushState takes a TCopyMode. PopState and
         /// ClearLastState take none. GetProperty_LastState near the top returns an
         /// IContainedObjectImplementation, the same type Replicate returns.
         /// </summary>
         new void PushSelfOnly();
         new void PushState(TCopyMode argCopyMode);
         new void PopState();
         new void ClearLastState();
         /// <summary>
         /// The four ref ints are copied into the call and back out, so the caller must pass
         /// assigned variables even though the callee writes them. Get_BoundingRectangle returns a
         /// TCoordRectWrapper by value instead, which spares the caller from preparing four
         /// variables.
         /// </summary>
         new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new TCoordRectWrapper Get_BoundingRectangle();
         /// <summary>
         /// COM has no overloading. These two InitAfterCreation declarations become two
         /// consecutive, distinct vtable slots: the first takes no argument and the second takes an
         /// IPCBDM_Primitive. Swapping their order would swap which native method each managed
         /// overload reaches.
         /// </summary>
         new void InitAfterCreation();
         new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

         /// <summary>
         /// The owner board is typed IPrimitiveImplementation rather than a board-specific
         /// interface. The same type is taken as the board by SetState_Board, the spatial warehouse
         /// calls and the layer-replacement calls further down.
         /// </summary>
         new IPrimitiveImplementation GetInstance_OwnerBoard();
         new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         /// <summary>
         /// Guid is a 16-byte value type copied in each direction. Because of the HRESULT
         /// rewriting, GetGuid's value actually arrives through a pointer that the native method
         /// writes.
         /// </summary>
         new Guid GetGuid();
         new void SetGuid([In] Guid argGuid);
         /// <summary>
         /// The three bit-field masks differ in width: the first and third are UInt16 and the
         /// second is a Byte. A mask above 255 must be narrowed for SetBitField2; an unchecked cast
         /// of 0x1FF yields 0xFF, silently dropping bit 8. The matching getters appear later as
         /// GetBitField1, GetState_BitField2 and GetState_BitField3.
         /// </summary>
         new void SetBitField1(UInt16 argMask);
         new void SetBitField2(Byte argMask);
         new void SetBitField3(UInt16 argMask);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_InSelectionMemory(int argMemoryIndex);
         new void SetProperty_InSelectionMemory(int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsPreRoute();
         new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Each of the two dangling ends has its own getter and setter, declared as both getters
         /// followed by both setters. That declaration order, not the pairing by name, decides
         /// their slots.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_DanglingEnd1();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_DanglingEnd2();
         new void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_ForceHollowDashedDraw();
         new void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_ForceHollowHatchedDraw();
         new void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// WasInBoard has a getter only, unlike the neighbouring InBackground pair, so it cannot
         /// be written through this interface.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_WasInBoard();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_InBackground();
         new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// The mechanical layer kind map crosses as an interface pointer in both directions. The
         /// marshaling itself copies nothing inside the map; only the reference moves.
         /// </summary>
         new IMechanicalLayerKindMap GetState_LayerKindMap();
         new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
         new UInt16 GetBitField1();
         new Byte GetState_BitField2();
         new UInt16 GetState_BitField3();
         /// <summary>
         /// IndexForSave is a signed 32-bit int, while vIndex and vTag are UInt16 with a range of 0
         /// to 65535. Narrowing a larger value for SetState_vIndex wraps: an unchecked cast of
         /// 65536 arrives as 0, and 65537 as 1.
         /// </summary>
         new int GetState_IndexForSave();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_InDRCCheck();
         /// <summary>
         /// LocalUniqueID is an unsigned 32-bit value with no setter in this interface. It is
         /// separate from the string read by GetProperty_UniqueID and from the Guid pair above.
         /// </summary>
         new UInt32 GetState_LocalUniqueID();
         new UInt16 GetState_vIndex();
         new UInt16 GetState_vTag();
         new void SetState_IndexForSave([In] int argValue);
         new void SetState_vIndex([In] UInt16 argValue);
         new void SetState_vTag([In] UInt16 argValue);
         new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Paste and solder mask each appear twice. Here they are Direct pairs for mode and manual
         /// expansion; below they are plain getters and setters that add an expansion value. These
         /// are separate slots with the same TMaskExpansionMode and int types, so switching a call
         /// between the Direct and plain form changes which native method runs.
         /// </summary>
         new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
         new void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
         new int GetState_PasteMaskManualExpansionDirect();
         new void SetState_PasteMaskManualExpansionDirect([In] int argValue);
         new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
         new void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
         new int GetState_SolderMaskManualExpansionDirect();
         new void SetState_SolderMaskManualExpansionDirect([In] int argValue);
         new IPCBDM_Primitive GetProperty_DMPrimitive();
         new int GetState_PasteMaskExpansion();
         new int GetState_PasteMaskManualExpansion();
         new TMaskExpansionMode GetState_PasteMaskExpansionMode();
         new int GetState_SolderMaskExpansion();
         new int GetState_SolderMaskManualExpansion();
         new TMaskExpansionMode GetState_SolderMaskExpansionMode();
         /// <summary>
         /// These plain setters omit [In]. For by-value ints and enums, In is already the default
         /// direction, so marshaling is identical to the setters that state it.
         /// </summary>
         new void SetState_PasteMaskExpansion(int argValue);
         new void SetState_PasteMaskManualExpansion(int argValue);
         new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
         new void SetState_SolderMaskExpansion(int argValue);
         new void SetState_SolderMaskManualExpansion(int argValue);
         new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
         /// <summary>
         /// Seven Enabled getters (plain, Direct, vNet, vPolygon, vComponent, vCoordinate,
         /// vDimension) are followed by seven setters in the same order. Each variant is its own
         /// slot, so a call reaches only that variant's native method.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_Direct();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_vNet();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_vPolygon();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_vComponent();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_vCoordinate();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Enabled_vDimension();
         new void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// DynamicDraw and DrawAsPreview use Get_ and Set_ names rather than GetProperty_. This
         /// prefix means nothing at the binary level; only the slot position matters.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool Get_DynamicDraw();
         new void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// The string return has no MarshalAs, and for COM interop a string return defaults to
         /// BSTR, matching the explicit BStr on the setter. The marshaler copies the BSTR into a
         /// managed string and frees the native one.
         /// </summary>
         new String GetProperty_UniqueID();
         new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool Get_DrawAsPreview();
         new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// PropagationDelay is a 64-bit double here. A second double pair,
         /// GetProperty_FPropagationDelayDirect and its setter, sits further down as separate
         /// slots.
         /// </summary>
         new double GetState_PropagationDelay();
         new void SetState_PropagationDelay([In] double argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_IsEmbeddedComponentCavity();
         /// <summary>
         /// PadOwner is typed IPrimitiveImplementation, so any primitive reference fits the
         /// signature. A null reference crosses as a null interface pointer.
         /// </summary>
         new IPrimitiveImplementation GetState_PadOwner();
         new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new TObjectId GetInstance_ObjectID();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetQueuedForRedraw();
         new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// The layer is a TV7_LayerWrapper passed by value. The same wrapper type keys every
         /// per-layer getter and setter later in the interface.
         /// </summary>
         new TV7_LayerWrapper GetInstance_Layer();
         new void SetInstance_Layer(TV7_LayerWrapper argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetIsModified();
         /// <summary>
         /// Colors are unsigned 32-bit ints here, as are PreviewColor and GetHighLightColor, and
         /// they travel unchanged as four-byte values.
         /// </summary>
         new uint GetDRCErrorColor();
         new TDRCState GetDRCState();

         /// <summary>
         /// Paste mask has two parallel groups, plain and Manual, each with an enabled flag, a
         /// use-percent flag and a double percentage. That makes six getter-setter pairs, whose
         /// declared order fixes their slots.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_PasteMaskEnabled();
         new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_PasteMaskManualEnabled();
         new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_PasteMaskUsePercent();
         new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new double GetState_PasteMaskPercent();
         new void SetState_PasteMaskPercent([In] double argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_PasteMaskManualUsePercent();
         new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new double GetState_PasteMaskManualPercent();
         new void SetState_PasteMaskManualPercent([In] double argValue);
         /// <summary>
         /// The OperState pairs have mixed widths. IsModifying is a one-byte bool,
         /// SelectionMemoryFlags a byte, PreviewColor a uint and PreviewOpacity a 32-bit float,
         /// while ConnectiveNode and FFPGAPin are raw IntPtrs that the marshaler passes unchanged.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetOperState_IsModifying();
         new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
         new byte GetOperState_SelectionMemoryFlags();
         new void SetOperState_SelectionMemoryFlags([In] byte argValue);
         /// <summary>
         /// Back and forward connected primitives are links to other IPrimitiveImplementation
         /// objects. Each crosses as an interface pointer, so a setter receives a reference, not a
         /// copy.
         /// </summary>
         new IPrimitiveImplementation GetOperState_BackConnectedPrim();
         new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
         new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new IntPtr GetOperState_ConnectiveNode();
         new void SetOperState_ConnectiveNode(IntPtr argValue);
         new uint GetOperState_PreviewColor();
         new void SetOperState_PreviewColor([In] uint argValue);
         /// <summary>
         /// PreviewOpacity is a single-precision float, the same width as argOpacity in
         /// SetState_Preview, so no widening or narrowing separates the two.
         /// </summary>
         new float GetOperState_PreviewOpacity();
         new void SetOperState_PreviewOpacity([In] float argValue);
         /// <summary>
         /// Six group links share the IGroupImplementation type: vPolygon, vComponent, vCoordinate,
         /// vDimension, vLibComponent and, further down, vNet. The compiler therefore cannot catch
         /// a group passed to the wrong setter; only the method name separates them.
         /// </summary>
         new IGroupImplementation GetOperState_vPolygon();
         new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new IGroupImplementation GetOperState_vComponent();
         new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new IGroupImplementation GetOperState_vCoordinate();
         new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new IGroupImplementation GetOperState_vDimension();
         new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new IGroupImplementation GetOperState_vLibComponent();
         new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new IntPtr GetOperState_FFPGAPin();
         new void SetOperState_FFPGAPin([In] IntPtr argValue);
         /// <summary>
         /// SubPolyIndex and UnionIndex are signed ints, so negative values are representable and
         /// pass through unchanged.
         /// </summary>
         new int GetOperState_SubPolyIndex();
         new void SetOperState_SubPolyIndex([In] int argValue);
         /// <summary>
         /// The deletion, touch and creation timestamps are UInt32, with a range of 0 to
         /// 4294967295. An unchecked increment of 4294967295 wraps to 0, so comparing two such
         /// values by size alone can misorder them across a wrap.
         /// </summary>
         new UInt32 GetOperState_DeletionTimestamp();
         new void SetOperState_DeletionTimestamp([In] UInt32 argValue);
         new UInt32 GetOperState_TouchTimestamp();
         new void SetOperState_TouchTimestamp([In] UInt32 argValue);
         /// <summary>
         /// Violations is a whole container exchanged by interface pointer. ViolationCount further
         /// down returns an int through its own slot.
         /// </summary>
         new IContainerImplementation GetOperState_Violations();
         new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
         /// <summary>
         /// The shared union is an IPCB_SharedUnion, while its owner is an
         /// IPrimitiveImplementation. The two setters therefore cannot take each other's argument,
         /// and UnionIndex below is a plain int pair.
         /// </summary>
         new IPCB_SharedUnion GetOperState_vSharedUnion();
         new void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
         new IPrimitiveImplementation GetOperState_SharedUnionOwner();
         new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         /// <summary>
         /// VNext, VPrev and VTail are links to other primitives. All three getters come before all
         /// three setters, with GetProperty_3DData placed between them, and that position fixes the
         /// slot numbers.
         /// </summary>
         new IPrimitiveImplementation GetProperty_VNext();
         new IPrimitiveImplementation GetProperty_VPrev();
         new IPrimitiveImplementation GetProperty_VTail();
         new I3DDataImplementation GetProperty_3DData();
         new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
         new IGroupImplementation GetOperState_vNet();
         new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
         new int GetOperState_UnionIndex();
         new void SetOperState_UnionIndex([In] int argValue);
         new UInt32 GetOperState_CreationTimestamp();
         new void SetOperState_CreationTimestamp([In] UInt32 argValue);
         /// <summary>
         /// Keepout restrictions are a TKeepoutRestrictionsSet passed by value.
         /// InKeepoutRestriction further down takes the same type.
         /// </summary>
         new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
         new void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool Get_KeepoutEnabled();
         /// <summary>
         /// Expression results are addressed by an int index. Get reports through two channels: its
         /// returned bool and the bool written to argExpressionResult. Because that parameter is
         /// out, whatever the caller held there is not sent in.
         /// </summary>
         new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool ExpressionResults_Clear();
         /// <summary>
         /// Custom pad shape export and import take a caller-supplied IParameterList marked [In].
         /// That attribute governs only the pointer, so the callee can still change the list
         /// through it.
         /// </summary>
         new void SwapLayerPairsForCustomMaskLayers();
         new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

         /// <summary>
         /// Init is a third initialisation entry besides the two InitAfterCreation overloads, and
         /// it takes the same IPCBDM_Primitive type.
         /// </summary>
         new void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
         /// <summary>
         /// The modify calls pass plain one-byte flags, and EndModify passes an opaque IntPtr of
         /// event data that the marshaler does not inspect. BeginModify carries a push flag,
         /// CancelModify a pop flag, and EndCancelModify both a finish flag and a pop flag.
         /// </summary>
         new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
         new void EndModify([In] IntPtr argEventData);
         new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         /// <summary>
         /// The Check variants repeat BeginModify, CancelModify, EndCancelModify and EndModify with
         /// matching parameter lists. They are declared in a different order, with the
         /// end-or-cancel form before the plain end form, and their slots follow this order, not
         /// that of the plain set.
         /// </summary>
         new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
         new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
         new void CheckEndModify([In] IntPtr argEventData);
         /// <summary>
         /// Replicate_IPrimitiveImplementation takes the same TCopyMode as Replicate but returns
         /// IPrimitiveImplementation, so the caller receives a reference already typed that way.
         /// </summary>
         new IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
         new TViewableObjectID GetState_ViewableObjectID();
         new void SetState_Default();
         /// <summary>
         /// Location can be read or written as one TCoordPointWrapper, or as separate x and y ints
         /// through the lower-case Getstate_ and Setstate_ names. These are six separate slots.
         /// </summary>
         new TCoordPointWrapper GetState_Location();
         new int Getstate_x();
         new int Getstate_y();
         new void SetState_Location([In] TCoordPointWrapper argLocation);
         new void Setstate_x([In] int argx);
         new void Setstate_y([In] int argy);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_StrictHitTest(int argHitX, int argHitY);
         new int ViolationCount();
         /// <summary>
         /// These rectangle queries use the same four ref ints, so each needs assigned variables
         /// from the caller. Only the OnLayer form also takes a layer and returns a bool alongside
         /// the four values.
         /// </summary>
         new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new String GetState_ObjectIDString();
         /// <summary>
         /// Import_FromUser and Import_FromUser_Execute share one shape: a graphical-interface
         /// object in as an interface pointer and a TChangeScope out. PreProcess and PostProcess
         /// take no arguments and return nothing, so any data carried between these steps must live
         /// in the object itself.
         /// </summary>
         new TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
         new void Import_FromUser_PreProcess();
         new TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
         new void Import_FromUser_PostProcess();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsHidden();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsFreePrimitive();
         new void RepositionInSpatialTree();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SetState_XSizeYSize();
         new void SetState_LayersUsed();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsRedundent();
         /// <summary>
         /// Warehouse registration comes in register and cancel pairs. The spatial pair takes the
         /// board as an argument, while the primary pair takes none.
         /// </summary>
         new void On_RegisterWithPrimaryWarehouse();
         new void On_CancelPrimaryWarehouseRegistration();
         new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         /// <summary>
         /// The coordinate collection is passed by ref, so the callee may replace the caller's
         /// reference with another object or with null, and the caller must read argCoordinates
         /// again after the call. The InRect forms add a TCoordRectWrapper, and each form returns a
         /// bool.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
         /// <summary>
         /// The closest-point queries take a location by value, write the answer through ref ints
         /// and return a bool. Because the ints are ref, the caller's prior values are passed in
         /// too. AnchorIndexToCoord runs the other way: index in, coordinates out.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
         new void HighLight();
         new void ConnectivelyInValidate();
         new void HideNetConnects();
         new void ShowNetConnects();
         new void HideNetJumpers();
         new void ShowNetJumpers();
         /// <summary>
         /// SetState_FromParameters and PrepareForParametricPlacement both take an IParameterList
         /// and return a bool, unlike Import_FromParameters further down, which returns nothing.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         /// <summary>
         /// The movement calls take two ints, and rotation takes a double angle.
         /// SetState_RotateAroundXY combines two ints with the angle, while the mirror and
         /// swap-side calls take an int axis with a TMirrorOperation.
         /// </summary>
         new void FreeRotate(int argx, int argy);
         new void MoveByXY(int argx, int argy);
         new void FastMoveByXY(int argx, int argy);
         new void MoveToXY(int argx, int argy);
         new void SetState_RotateBy(double argRotationAngle);
         new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
         new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
         new void SetState_SwapLayerPairs();
         new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_DragTest(int argPntX, int argPntY);
         /// <summary>
         /// These string results default to BSTR, as with GetProperty_UniqueID. A null BSTR arrives
         /// as a null string rather than an empty one, so callers must allow for null.
         /// </summary>
         new String GetState_Identifier();
         new String GetState_DescriptorString();
         new String GetState_DetailString();
         new String GetState_Handle();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);
         new void ResetIndex();
         new String GetState_ShortDescriptorString();
         /// <summary>
         /// The versioned import and export pairs each take one IParameterList.
         /// Export_ToParameters_Version3 alone returns a bool, and the Version3 pair is declared
         /// after Version7 with RequiredParamterSpace between them, so version number and slot
         /// order do not match.
         /// </summary>
         new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new int RequiredParamterSpace();
         new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         /// <summary>
         /// ApplyPadTransformation takes a one-byte flag and returns an IPrimitiveImplementation.
         /// RevertPadTransformation takes nothing, so whatever it undoes must be held by the
         /// object.
         /// </summary>
         new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
         new void RevertPadTransformation();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsRoom();
         new TObjectId GetState_ObjectIdUseOwner();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_LockedUseOwner();
         /// <summary>
         /// Mask expansion for a layer comes back as an int, and HasMaskExpansion answers the
         /// matching yes-no question for the same layer. HasPasteMaskExpansion and
         /// HasSolderMaskExpansion take no layer.
         /// </summary>
         new int MaskExpansion(TV7_LayerWrapper argMaskLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
         new void NormalizeComponentRotation();
         new void RemoveFromGraphicalView();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasPasteMaskExpansion();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasSolderMaskExpansion();
         /// <summary>
         /// The touching-primitives container is passed in as an interface and can be changed
         /// through that pointer. The two one-byte flags are argIsLastState and
         /// argTreatViasAsTracks, and a bool comes back as well.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
         /// <summary>
         /// GetTouchedPadVia returns nothing, so any result can reach the caller only through the
         /// container argument.
         /// </summary>
         new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
         new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         /// <summary>
         /// The Calculated getters have no setters. Most return ints; the topology and plane
         /// connect style come back as their own types, and paste mask enabled as a bool.
         /// </summary>
         new int GetState_Calculated_RoutingMinWidth();
         new TNetTopology GetState_Calculated_Topology();
         new int GetState_Calculated_RoutingViaWidth();
         new int GetState_Calculated_ReliefConductorWidth();
         new int GetState_Calculated_ReliefEntries();
         new int GetState_Calculated_ReliefAirGap();
         new int GetState_Calculated_PasteMaskExpansion();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_Calculated_PasteMaskEnabled();
         new int GetState_Calculated_SolderMaskExpansion();
         new int GetState_Calculated_PowerPlaneClearance();
         new int GetState_Calculated_PowerPlaneReliefExpansion();
         new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
         /// <summary>
         /// These two convert in opposite directions for a given layer: double percentage to int
         /// expansion, and int expansion to double percentage. Because one side is an integer, a
         /// round trip can lose any fractional part and need not return the starting percentage.
         /// </summary>
         new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
         new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
         /// <summary>
         /// Selection has a getter and two setters, SetProperty_Selected and SetSelectedBitField.
         /// Each is a separate slot taking argB.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Selected();
         new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
         new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
         /// <summary>
         /// The flag members from here on mostly pair a no-argument getter with a setter taking
         /// argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim have no setter,
         /// and DRCError is set through SetRealTimeDRCError.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool DisplayOnHiddenLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PrimUsed();
         new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool DRCError();
         new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool MiscFlag1();
         new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool MiscFlag2();
         new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool MiscFlag3();
         new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool EnableDraw();
         new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool Moveable();
         new void SetMoveable([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetUserRouted();
         new void SetUserRouted([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool TearDrop();
         new void SetTearDrop([MarshalAs(UnmanagedType.I1)] bool argB);
         /// <summary>
         /// Tenting, paste, test point and assembly test point each come as a top and bottom pair,
         /// and IsTenting also has a side-less pair. SwapTenting, SwapFabricationTestPoint and
         /// SwapAssemblyTestPoint further down take no arguments.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsTenting();
         new void SetIsTenting([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsTenting_Top();
         new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsTenting_Bottom();
         new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsPasteEnabled_Top();
         new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsPasteEnabled_Bottom();
         new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsTestPoint_Top();
         new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsTestPoint_Bottom();
         new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsAssyTestPoint_Top();
         new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsAssyTestPoint_Bottom();
         new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsGroup();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsKeepout();
         new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSmartUnion();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool AllowGlobalEdit();
         new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PolygonOutline();
         new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool TempLocked();
         new void SetTempLocked([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InBoard();
         new void SetInBoard([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InPolygon();
         new void SetInPolygon([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InComponent();
         new void SetInComponent([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InNet();
         new void SetInNet([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InCoordinate();
         new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InDimension();
         new void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InPolygonUnshelving();
         new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsElectricalPrim();
         /// <summary>
         /// IsSaveable takes the required file-format version by value and returns a one-byte bool.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSaveable([In] TAdvPCBFileFormatVersion argRequiredVersion);
         new uint GetHighLightColor();
         /// <summary>
         /// Logical net, component and polygon come back as IGroupImplementation, while the
         /// differential pair comes back as an IPrimitiveImplementation.
         /// </summary>
         new IGroupImplementation GetLogicalNet();
         new IGroupImplementation GetLogicalComponent();
         new IGroupImplementation GetLogicalPolygon();
         new IPrimitiveImplementation GetLogicalDifferentialPair();
         /// <summary>
         /// The board origin is split into two int getters rather than returned as one point.
         /// </summary>
         new int GetBoardOriginX();
         new int GetBoardOriginY();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool DrawUsingViolationColor();
         /// <summary>
         /// HandleNeeded, CreateHandle and DestroyHandle take no arguments, so any handle they work
         /// on is held by the object.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HandleNeeded();
         new void CreateHandle();
         new void DestroyHandle();
         new void ResetUniqueIds();
         new void ResetGuids();
         /// <summary>
         /// SetState_Preview sets everything in one call: an enable byte, a uint color, a float
         /// opacity, two ints and three floats, argSX, argSY and argSZ. The opacity has the same
         /// single-precision width as the PreviewOpacity accessor.
         /// </summary>
         new void SetState_Preview([In, MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
         /// <summary>
         /// GatherConnectedNets returns nothing, so connected nets can reach the caller only
         /// through argNetList.
         /// </summary>
         new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
         new void SwapAssemblyTestPoint();
         new void SwapFabricationTestPoint();
         new void SwapTenting();
         /// <summary>
         /// IsEqualTo compares against another IPrimitiveImplementation passed as an interface
         /// pointer and returns a one-byte bool.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasOwnPropertiesDialog();
         new IPCB_LayerSet GetForbiddenLayers();
         new TV7_LayerWrapper DefaultLayerForPlacement();
         /// <summary>
         /// The three layer-replacement calls order their arguments differently. Both
         /// TryReplaceLayerByKind forms take the map first and the board last and return a bool,
         /// while TryReplaceLayerByLayer takes the board first and an ILayersMap second and returns
         /// nothing.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
         new void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
         /// <summary>
         /// The return type is written with its full namespace because that namespace is not among
         /// the using directives at the top.
         /// </summary>
         new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
         new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSplitPlaneRegion();
         new void SetKeepoutIfPrimOnKeepOutLayer();
         new String HelpObjectIDStrings();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsData3DDefined();
         new void NewSharedUnion();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool NeedsToProcessSharedUnion();
         /// <summary>
         /// ExpandPrimitive hands the object an IProcPrimitive, while HandleBeforeClear and
         /// HandleClear take no arguments.
         /// </summary>
         new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
         new void HandleBeforeClear();
         new void HandleClear();
         /// <summary>
         /// The stack-object members start here. Hole and stub sizes are ints, the layer stack and
         /// board region are interfaces, and the top, bottom and signal layers are TV7_LayerWrapper
         /// values.
         /// </summary>
         new IPCBDM_StackObject GetProperty_DMStackObject();
         new IPCB_StackCache GetProperty_Cache();
         new int GetProperty_BottomUnusedStub();
         new int GetProperty_TopUnusedStub();
         new int GetProperty_HoleOversize();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_BackDrillSource();
         new ILayerStackImplementation GetProperty_LayerStack();
         new void SetProperty_LayerStack([In, MarshalAs(UnmanagedType.Interface)] ILayerStackImplementation argValue);
         new IBoardRegionImplementation GetProperty_BoardRegion();
         new TV7_LayerWrapper GetProperty_TopLayer();
         new TV7_LayerWrapper GetProperty_BottomLayer();
         new TV7_LayerWrapper GetProperty_TopSignalLayer();
         new TV7_LayerWrapper GetProperty_BottomSignalLayer();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_HasPlaneConnection();
         new IPCB_SafeLayerToBoolean GetProperty_RemovedPads();
         /// <summary>
         /// vSplitPlanes and IsHoleStraddling behave as indexed properties keyed by a
         /// TV7_LayerWrapper. The getter takes the layer, and the setter takes the layer first and
         /// the value second.
         /// </summary>
         new ISplitPlaneImplementation GetProperty_vSplitPlanes(TV7_LayerWrapper argIndex);
         new void SetProperty_vSplitPlanes(TV7_LayerWrapper argIndex, [In, MarshalAs(UnmanagedType.Interface)] ISplitPlaneImplementation argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsHoleStraddling(TV7_LayerWrapper argIndex);
         new void SetProperty_IsHoleStraddling(TV7_LayerWrapper argIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new IPCB_PadViaTemplateLink GetProperty_TemplateLink();
         new void SetProperty_TemplateLink([In, MarshalAs(UnmanagedType.Interface)] IPCB_PadViaTemplateLink argTemplateLink);
         /// <summary>
         /// Thermal relief type and data are keyed by layer, with the layer argument first in each
         /// setter.
         /// </summary>
         new TPadViaThermalReliefDataType GetProperty_ThermalReliefDataType([In] TV7_LayerWrapper argDataForLayer);
         new void SetProperty_ThermalReliefDataType([In] TV7_LayerWrapper argDataForLayer, [In] TPadViaThermalReliefDataType argValue);
         new TPadViaThermalReliefData GetProperty_ThermalReliefData([In] TV7_LayerWrapper argDataForLayer);
         new void SetProperty_ThermalReliefData([In] TV7_LayerWrapper argDataForLayer, [In] TPadViaThermalReliefData argReliefData);
         /// <summary>
         /// The manual relief count comes as an int and the reliefs themselves through an iterator.
         /// Back drills come through the enumerable from GetState_BackDrills.
         /// </summary>
         new int GetProperty_ManualThermalReliefsCount();
         new IStackObjectThermalReliefIterator GetProperty_ThermalReliefsIterator();
         new IStackObjectImplementationEnumerable GetState_BackDrills();
         /// <summary>
         /// Custom relief info is keyed by layer like the thermal data, and
         /// SetEditCustomReliefLayer takes only a layer.
         /// </summary>
         new ICustomReliefInfoImplementation GetProperty_CustomReliefInfo([In] TV7_LayerWrapper argLayer);
         new void SetProperty_CustomReliefInfo([In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] ICustomReliefInfoImplementation argValue);
         new void SetEditCustomReliefLayer([In] TV7_LayerWrapper argValue);
         /// <summary>
         /// Hole tolerances are signed ints in separate positive and negative pairs.
         /// ResetHoleTolerance further down takes no arguments.
         /// </summary>
         new int GetProperty_HolePositiveTolerance();
         new void SetProperty_HolePositiveTolerance([In] int argValue);
         new int GetProperty_HoleNegativeTolerance();
         new void SetProperty_HoleNegativeTolerance([In] int argValue);
         new TV7_LayerWrapper GetProperty_FEditCustomReliefLayerDirect();
         new double GetProperty_FPropagationDelayDirect();
         new void SetProperty_FPropagationDelayDirect([In] double argValue);
         new ILayerToCustomReliefInfoImplementation GetProperty_FCustomReliefLocationDataDirect();
         new void SetProperty_FCustomReliefLocationDataDirect([In] ILayerToCustomReliefInfoImplementation argValue);
         new TV7_LayerWrapper GetProperty_BottomBackDrillStopLayer();
         new TV7_LayerWrapper GetProperty_TopBackDrillStopLayer();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_Plated();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool AllowEditConductorByPadEdge();
         /// <summary>
         /// Pad offsets exist per layer here, and for all layers at once further down, both as
         /// ints. GetProperty_PadHasOffsetOnLayer and GetProperty_PadHasOffsetOnAny answer yes-no
         /// questions about them.
         /// </summary>
         new int GetProperty_XPadOffsetOnLayer(TV7_LayerWrapper argL);
         new int GetProperty_YPadOffsetOnLayer(TV7_LayerWrapper argL);
         new void SetProperty_XPadOffsetOnLayer(TV7_LayerWrapper argL, [In] int argValue);
         new void SetProperty_YPadOffsetOnLayer(TV7_LayerWrapper argL, [In] int argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_SolderMaskExpansionFromHoleEdge();
         new void SetProperty_SolderMaskExpansionFromHoleEdge([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// HoleSize is an int pair. Hole width, type and rotation have their own pairs later, and
         /// GetHoleXSize and GetHoleYSize return two extents separately.
         /// </summary>
         new int GetProperty_HoleSize();
         new void SetProperty_HoleSize(int argValue);
         /// <summary>
         /// Both of these calls take two layers. UpdateParametersOnLayersFromExternalSource also
         /// takes the source object, in the order destination layer, source layer, then source
         /// object.
         /// </summary>
         new void SwapPadParametersOnLayers([In] TV7_LayerWrapper argTopLayer, [In] TV7_LayerWrapper argBottomLayer);
         new void UpdateParametersOnLayersFromExternalSource([In] TV7_LayerWrapper argToLayer, [In] TV7_LayerWrapper argFromLayer, [In, MarshalAs(UnmanagedType.Interface)] IStackObjectImplementation argSource);
         new void ReplaceGeneralLayer(TV7_LayerWrapper argLayerFrom, TV7_LayerWrapper argLayerTo);
         new void AdjustStackObject();
         new int GetState_Calculated_SolderMaskExpansion_IStackObjectImplementation(TV7_LayerWrapper argMaskLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_Calculated_IsTentingTop();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_Calculated_IsTentingBottom();
         /// <summary>
         /// PadConnectedOnLayer and PadConnectedOnLayerEx take the same layer argument and return a
         /// bool from two different slots.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PadConnectedOnLayer(TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PadConnectedOnLayerEx(TV7_LayerWrapper argLayer);
         /// <summary>
         /// RemoveUnusedPads takes argPreserveStartEnd as a one-byte flag, while RestoreUnusedPads
         /// takes nothing.
         /// </summary>
         new void RestoreUnusedPads();
         new void RemoveUnusedPads([In, MarshalAs(UnmanagedType.I1)] bool argPreserveStartEnd);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IntersectLayer(TV7_LayerWrapper argLayer);
         new void StopCustomEditors();
         /// <summary>
         /// The back-drill members register, unregister, add and remove drills, and copy them to
         /// another stack object with a TCopyMode. HasBackDrillVia takes an
         /// IPrimitiveImplementation, while AddBackDrill and CopyBackDrillsTo take an
         /// IStackObjectImplementation.
         /// </summary>
         new void RemoveBackDrills();
         new void RegisterBackDrills();
         new void UnregisterBackDrills();
         new void CopyBackDrillsTo([In, MarshalAs(UnmanagedType.Interface)] IStackObjectImplementation argTargetObject, TCopyMode argCopyMode);
         new void AddBackDrill([In, MarshalAs(UnmanagedType.Interface)] IStackObjectImplementation argBackDrill);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasBackDrillVia([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBackDrill);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsBackDrillLayer([In] TV7_LayerWrapper argLayer);
         /// <summary>
         /// These two return an int and also exchange a layer through ref, so a layer value goes in
         /// and a possibly different one comes back. The property forms above return only the int.
         /// </summary>
         new int GetState_TopUnusedStub(ref TV7_LayerWrapper argLayer);
         new int GetState_BottomUnusedStub(ref TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsBackDrillsPresent();
         /// <summary>
         /// Thermal reliefs and propagation delay can be written to and read from an
         /// IParameterList. In each of those four methods the list is the only argument, so the
         /// direction of transfer comes solely from the method chosen.
         /// </summary>
         new void CopyThermalReliefTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP);
         new void RemoveThermalRelief([In] TV7_LayerWrapper argDataForLayer);
         new void SetAllThermalReliefsToRule();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool EqualsThermalReliefs([In, MarshalAs(UnmanagedType.Interface)] IStackObjectImplementation argObj);
         new void SetThermalReliefsAsParamString([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void GetThermalReliefsFromParamString([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void SetPropagationDelayAsParamString([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void GetPropagationDelayFromParamString([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         /// <summary>
         /// Each mask has an Update slot and an UpdateInternal slot, both without arguments.
         /// </summary>
         new void UpdateSolderMaskExpansionMode();
         new void UpdateSolderMaskExpansionModeInternal();
         new void UpdatePasteMaskExpansionMode();
         new void UpdatePasteMaskExpansionModeInternal();
         /// <summary>
         /// CustomReliefsCount returns an int, and HasCustomReliefs and HasAutoReliefs return bools
         /// through separate slots.
         /// </summary>
         new int CustomReliefsCount();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomReliefs();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasAutoReliefs();
         /// <summary>
         /// GetCalculatedReliefAtLocation writes its result into a caller-supplied
         /// TCalculatedReliefData passed by ref and returns a bool. GetCalculated_ReliefList
         /// instead returns an enumerable for the whole layer.
         /// </summary>
         new ICalculatedReliefDataEnumerable GetCalculated_ReliefList([In] TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetCalculatedReliefAtLocation([In] TV7_LayerWrapper argLayer, [In] TCoordPointWrapper argLocation, ref TCalculatedReliefData argResultRelief);
         /// <summary>
         /// Custom reliefs can be added or removed in two ways: by region shape plus point, or by
         /// edge index plus a double parameter. Each of the four methods takes the layer first.
         /// </summary>
         new void EditCustomReliefOnLayer([In] TV7_LayerWrapper argLayer);
         new void ExportCustomReliefToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new void ImportCustomReliefFromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
         new IPCB_RegionShape GetShapeForCustomRelief([In] TV7_LayerWrapper argLayer);
         new void ClearCustomRelief([In] TV7_LayerWrapper argLayer);
         new void AddCustomReliefAt([In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCB_RegionShape argShape, [In] TCoordPointWrapper argLocation);
         new void RemoveCustomReliefAt([In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] IPCB_RegionShape argShape, [In] TCoordPointWrapper argLocation);
         new void AddCustomRelief([In] TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
         new void RemoveCustomRelief([In] TV7_LayerWrapper argLayer, [In] int argEdgeIndex, [In] double argParameter);
         /// <summary>
         /// MapToStackLayer, like AdjustLayer further down, takes and returns a TV7_LayerWrapper by
         /// value.
         /// </summary>
         new TV7_LayerWrapper MapToStackLayer(TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasLayerConnectionEx(TV7_LayerWrapper argLayer);
         /// <summary>
         /// InvalidateCache, ResetCache and UpdateCache are three separate no-argument slots, and
         /// CacheHasChanged later reports a bool.
         /// </summary>
         new void InvalidateCache();
         new void ResetCache();
         new IPCBDM_Pad GetProperty_DMPad();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsConnectedToPlane(TV7_LayerWrapper argL);
         new void SetProperty_IsConnectedToPlane(TV7_LayerWrapper argL, [MarshalAs(UnmanagedType.I1)] bool argB);
         /// <summary>
         /// The corner-radius percentage has two forms per layer: a byte, from 0 to 255, and a
         /// double. A caller holding 33.5 can keep the fraction only through StackCRPctEx, since an
         /// explicit cast to byte truncates it to 33.
         /// </summary>
         new TShape GetProperty_StackShape(TV7_LayerWrapper argL);
         new int GetProperty_StackSizeX(TV7_LayerWrapper argL);
         new int GetProperty_StackSizeY(TV7_LayerWrapper argL);
         new byte GetProperty_StackCRPct(TV7_LayerWrapper argL);
         new double GetProperty_StackCRPctEx([In] TV7_LayerWrapper argL);
         new int GetProperty_StackCRSize([In] TV7_LayerWrapper argL);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_StackCRUsePercent([In] TV7_LayerWrapper argL);
         /// <summary>
         /// The per-layer stack setters take the layer first and the value second, mirroring the
         /// getters above.
         /// </summary>
         new void SetProperty_StackShape(TV7_LayerWrapper argL, [In] TShape argValue);
         new void SetProperty_StackSizeX(TV7_LayerWrapper argL, [In] int argValue);
         new void SetProperty_StackSizeY(TV7_LayerWrapper argL, [In] int argValue);
         new void SetProperty_StackCRPct(TV7_LayerWrapper argL, [In] byte argValue);
         new void SetProperty_StackCRPctEx([In] TV7_LayerWrapper argL, [In] double argValue);
         new void SetProperty_StackCRSize([In] TV7_LayerWrapper argL, [In] int argValue);
         new void SetProperty_StackCRUsePercent([In] TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// The OnLayer size, shape and corner getters have no matching setters and sit beside the
         /// Stack getters as separate slots.
         /// </summary>
         new int GetProperty_XSizeOnLayer(TV7_LayerWrapper argL);
         new int GetProperty_YSizeOnLayer(TV7_LayerWrapper argL);
         new TShape GetProperty_ShapeOnLayer(TV7_LayerWrapper argL);
         new int GetProperty_CornerRadiusOnLayer(TV7_LayerWrapper argL);
         new byte GetProperty_CRPercentageOnLayer(TV7_LayerWrapper argL);
         new double GetProperty_CRPercentageExOnLayer([In] TV7_LayerWrapper argL);
         /// <summary>
         /// Besides the per-layer values, shape and size exist in three fixed groups, Bot, Mid and
         /// Top, each with a shape, an X size and a Y size. The nine setters come before the nine
         /// getters.
         /// </summary>
         new void SetProperty_BotShape([In] TShape argValue);
         new void SetProperty_BotXSize([In] int argValue);
         new void SetProperty_BotYSize([In] int argValue);
         new void SetProperty_MidShape([In] TShape argValue);
         new void SetProperty_MidXSize([In] int argValue);
         new void SetProperty_MidYSize([In] int argValue);
         new void SetProperty_TopShape([In] TShape argValue);
         new void SetProperty_TopXSize([In] int argValue);
         new void SetProperty_TopYSize([In] int argValue);
         new TShape GetProperty_BotShape();
         new int GetProperty_BotXSize();
         new int GetProperty_BotYSize();
         new TShape GetProperty_MidShape();
         new int GetProperty_MidXSize();
         new int GetProperty_MidYSize();
         new TShape GetProperty_TopShape();
         new int GetProperty_TopXSize();
         new int GetProperty_TopYSize();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_CRUsePercentOnLayer([In] TV7_LayerWrapper argL);
         /// <summary>
         /// Ten size-limit getters are followed by ten setters, but in a different order. The
         /// getters end with the two MinSignalLayers entries, while the setters place them right
         /// after the MaxSignalLayers pair.
         /// </summary>
         new int GetProperty_MaxXSize();
         new int GetProperty_MaxYSize();
         new int GetProperty_MaxXSizeSignalLayers();
         new int GetProperty_MaxYSizeSignalLayers();
         new int GetProperty_MaxXSizeNoHole();
         new int GetProperty_MaxYSizeNoHole();
         new int GetProperty_MaxXInternalPlanes();
         new int GetProperty_MaxYInternalPlanes();
         new int GetProperty_MinXSizeSignalLayers();
         new int GetProperty_MinYSizeSignalLayers();
         new void SetProperty_MaxXSize([In] int argValue);
         new void SetProperty_MaxYSize([In] int argValue);
         new void SetProperty_MaxXSizeSignalLayers([In] int argValue);
         new void SetProperty_MaxYSizeSignalLayers([In] int argValue);
         new void SetProperty_MinXSizeSignalLayers([In] int argValue);
         new void SetProperty_MinYSizeSignalLayers([In] int argValue);
         new void SetProperty_MaxXSizeNoHole([In] int argValue);
         new void SetProperty_MaxYSizeNoHole([In] int argValue);
         new void SetProperty_MaxXInternalPlanes([In] int argValue);
         new void SetProperty_MaxYInternalPlanes([In] int argValue);
         new TExtendedDrillType GetProperty_DrillType();
         new void SetProperty_DrillType([In] TExtendedDrillType argValue);
         new int GetProperty_XPadOffsetAllLayers();
         new int GetProperty_YPadOffsetAllLayers();
         new void SetProperty_XPadOffsetAllLayers([In] int argValue);
         new void SetProperty_YPadOffsetAllLayers([In] int argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_PadHasOffsetOnLayer(TV7_LayerWrapper argL);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_PadHasOffsetOnAny();
         /// <summary>
         /// PadShapeCenterOnLayer returns a TCoordPointWrapper for one layer, and GetWorldPadOffset
         /// later returns a separate point for a layer.
         /// </summary>
         new TCoordPointWrapper GetProperty_PadShapeCenterOnLayer(TV7_LayerWrapper argL);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsPadStack();
         new void SetProperty_IsPadStack([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Name, gate and swap identifiers are strings set with BStr, and GateID is an int beside
         /// the string SwapID_Gate.
         /// </summary>
         new int GetProperty_PinLength();
         new void SetProperty_PinLength([In] int argValue);
         new String GetProperty_Name();
         new void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         new String GetProperty_SwapID_Gate();
         new int GetProperty_GateID();
         new void SetProperty_SwapID_Gate([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         new void SetProperty_GateID([In] int argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_ForceRectangularHole();
         new void SetProperty_ForceRectangularHole([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new double GetProperty_HoleRotation();
         new void SetProperty_HoleRotation([In] double argValue);
         new TExtendedHoleType GetProperty_HoleType();
         new void SetProperty_HoleType([In] TExtendedHoleType argValue);
         new int GetProperty_HoleWidth();
         new void SetProperty_HoleWidth([In] int argValue);
         new int GetProperty_PadJumperID();
         new void SetProperty_PadJumperID([In] int argValue);
         new ICalculatedPadFieldsImplementation GetProperty_CalculatedFields();
         new void SetProperty_CalculatedFields([In, MarshalAs(UnmanagedType.Interface)] ICalculatedPadFieldsImplementation argValue);
         new TDaisyChainStyle GetProperty_DaisyChainStyle();
         new void SetProperty_DaisyChainStyle([In] TDaisyChainStyle argValue);
         new int GetProperty_HoleSizeOnLayer(TV7_LayerWrapper argL);
         /// <summary>
         /// MultiLayerHighBits is a UInt16, so a value above 65535 must be narrowed before it fits
         /// this setter.
         /// </summary>
         new UInt16 GetProperty_MultiLayerHighBits();
         new void SetProperty_MultiLayerHighBits([In] UInt16 argValue);
         new int GetProperty_OwnerPart_ID();
         new void SetProperty_OwnerPart_ID([In] int argValue);
         new double GetProperty_Rotation();
         new void SetProperty_Rotation([In] double argValue);
         new String GetProperty_SwapID_Pad();
         new void SetProperty_SwapID_Pad([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         new String GetProperty_SwapID_Part();
         new void SetProperty_SwapID_Part([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         new String GetProperty_SwappedPadName();
         new void SetProperty_SwappedPadName([In, MarshalAs(UnmanagedType.BStr)] String argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_SizeShapeValid();
         new void SetProperty_SizeShapeValid([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// Custom shapes are keyed by layer. The primitive, the polygonal shape and the
         /// TShapeSubKind each have a getter and setter, while the info object and
         /// IsPolyCustomShape are read-only.
         /// </summary>
         new IPCB_CounterHoleParamsList GetProperty_CounterHoles();
         new void SetProperty_CounterHoles([In, MarshalAs(UnmanagedType.Interface)] IPCB_CounterHoleParamsList argValue);
         new IPrimitiveImplementation GetProperty_CustomShape(TV7_LayerWrapper argLayer);
         new void SetProperty_CustomShape(TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argShape);
         new IPolygonalShapeImplementation GetProperty_CustomPolyShape(TV7_LayerWrapper argLayer);
         new void SetProperty_CustomPolyShape(TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] IPolygonalShapeImplementation argValue);
         new TShapeSubKind GetProperty_CustomShapeKind(TV7_LayerWrapper argLayer);
         new void SetProperty_CustomShapeKind(TV7_LayerWrapper argLayer, [In] TShapeSubKind argValue);
         new ICustomShapeInfoImplementation GetProperty_CustomShapeInfo(TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsPolyCustomShape(TV7_LayerWrapper argLayer);
         new int GetState_StackCornerRadius([In] TV7_LayerWrapper argL);
         /// <summary>
         /// Top and bottom paste enabled appear here as GetProperty_ pairs. They are separate slots
         /// from IsPasteEnabled_Top and IsPasteEnabled_Bottom above.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsTopPasteEnabled();
         new void SetProperty_IsTopPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_IsBottomPasteEnabled();
         new void SetProperty_IsBottomPasteEnabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new TV7_LayerWrapper GetProperty_FInEditCustomShapeLayerDirect();
         new void SetProperty_FInEditCustomShapeLayerDirect([In] TV7_LayerWrapper argValue);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetProperty_FCustomShapeCompatibilityModeDirect();
         new void SetProperty_FCustomShapeCompatibilityModeDirect([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         new TPadMode GetProperty_Mode();
         new void SetProperty_Mode([In] TPadMode argValue);
         /// <summary>
         /// GetPadDisplayText returns nothing, and argTextLines is a container that can be changed
         /// through its pointer. argTextWidthDivHeight, argDrawRotated, argXSpace and argYSpace
         /// come back through ref, so all four must hold values before the call.
         /// </summary>
         new void GetPadDisplayText([In, MarshalAs(UnmanagedType.Interface)] IPCBGraphicalViewConfiguration1 argViewConfig, [In, MarshalAs(UnmanagedType.I1)] bool argEditingFromTos, [In, MarshalAs(UnmanagedType.Interface)] StringListContainer_intf.IStringListContainerImplementation argTextLines, ref int argTextWidthDivHeight, [MarshalAs(UnmanagedType.I1)] ref bool argDrawRotated, ref int argXSpace, ref int argYSpace);
         new IPCB_LayerIterator DefinitionLayerIterator();
         new void ClearStackSizeAndShapes();
         /// <summary>
         /// Get_SlotEquivalentTrack returns nothing, so whatever it produces can reach the caller
         /// only through the track passed in as argTrack.
         /// </summary>
         new void Get_SlotEquivalentTrack([In, MarshalAs(UnmanagedType.Interface)] ITrackImplementation argTrack);
         /// <summary>
         /// The split-plane pouring rectangle follows the OnLayer pattern: a layer, four ref ints
         /// and a bool result.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_BoundingRectangle_ForSplitPlanePouring(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
         new TCoordRectWrapper GetState_HoleBR();
         new String GetState_PinDescriptorString();
         new String GetState_PinDescriptorStringIgnoreInCompFlag();
         new TPlaneConnectionStyle GetState_PlaneConnectionStyleForLayer(TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_IsPlaneConnectionAmbiguous();
         new IDrillLayerPairImplementation GenerateDrillLayerPair();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool UseSolderMaskFromHole();
         /// <summary>
         /// The combination of [Out] and out means nothing is copied in. The caller need not assign
         /// argOffsetX or argOffsetY, unlike the ref int rectangles elsewhere.
         /// </summary>
         new void GetState_Calculated_OffsetOnLayer([In] TV7_LayerWrapper argLayer, [Out] out int argOffsetX, [Out] out int argOffsetY);
         /// <summary>
         /// GetState_AreaOnLayer takes a layer and an int expansion and returns a double.
         /// </summary>
         new double GetState_AreaOnLayer(TV7_LayerWrapper argLayer, int argExpansion);
         new void RecalculateSplitPlaneConnections();
         /// <summary>
         /// Size-and-shape validation has three no-argument slots, Invalidate, Validate and
         /// ReValidate, alongside the SizeShapeValid bool pair above.
         /// </summary>
         new void UpdateCache();
         new void InvalidateSizeShape();
         new void ValidateSizeShape();
         new void ReValidateSizeShape();
         new void ResetHoleTolerance();
         /// <summary>
         /// EnumCustomShapes takes argProc as an untyped object marshaled as an interface pointer,
         /// plus a TEnumCustomShapesSet of options by value.
         /// </summary>
         new void EnumCustomShapes([In, MarshalAs(UnmanagedType.Interface)] object argProc, TEnumCustomShapesSet argOptions);
         /// <summary>
         /// The Extract calls take a layer and return, respectively, a primitive, a polygonal
         /// shape, a point list and a poly region. The PolyRegionObj_intf types carry their
         /// namespace because it is not imported.
         /// </summary>
         new IPrimitiveImplementation ExtractPrimitiveOnLayer(TV7_LayerWrapper argLayer, [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
         new IPolygonalShapeImplementation ExtractShapeOnLayer(TV7_LayerWrapper argLayer);
         new PolyRegionObj_intf.ICoordPointListImplementation ExtractSnapPointsOnLayer(TV7_LayerWrapper argLayer);
         new PolyRegionObj_intf.IPolyRegionImplementation GetState_RegionShapeOnLayer(TV7_LayerWrapper argLayer);
         new IPrimitiveImplementation GetState_ExtractedPrimitiveOnLayer(TV7_LayerWrapper argLayer);
         /// <summary>
         /// GetSourceLayerAndExpansion returns a bool and writes a layer and an int expansion
         /// through ref, so both variables need values before the call.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetSourceLayerAndExpansion(TV7_LayerWrapper argLayer, ref TV7_LayerWrapper argSourceLayer, ref int argExpansion);
         new void TransformFingerToCorner(TV7_LayerWrapper argLayer);
         new void ApplyReliefsToNewShape(TV7_LayerWrapper argLayer);
         new TV7_LayerWrapper AdjustLayer(TV7_LayerWrapper argLayer);
         /// <summary>
         /// Six checks compare X size, Y size and shape, first across all signal layers and then
         /// across the mid signal layers. Each is a separate no-argument bool slot.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameXSizeOnAllSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameYSizeOnAllSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameShapeOnAllSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameXSizeOnAllMidSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameYSizeOnAllMidSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool SameShapeOnAllMidSignalLayers();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsHoleSizeValid();
         new int GetHoleXSize();
         new int GetHoleYSize();
         /// <summary>
         /// StackLayerIterator takes the board, whereas the size, shape and custom-shape iterators
         /// take no argument.
         /// </summary>
         new IPCB_LayerIterator StackLayerIterator([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
         new IPCB_LayerIterator StackSizeX_LayerIterator();
         new IPCB_LayerIterator StackSizeY_LayerIterator();
         new IPCB_LayerIterator StackShape_LayerIterator();
         new IPCB_LayerIterator CustomShape_LayerIterator();
         new void ConvertV3V4ToV5();
         /// <summary>
         /// IsSurfaceMount, IsSMDPad and IsThruHolePad are three separate bool queries, and their
         /// signatures do not tie their answers together.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSurfaceMount();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool PadOnGrid();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSMDPad();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsThruHolePad();
         /// <summary>
         /// These hole and drill descriptions are strings. They are separate slots from the typed
         /// GetProperty_HoleType and GetProperty_DrillType.
         /// </summary>
         new String GetState_HoleType();
         new String GetState_DrillType();
         new String GetState_HoleSize();
         new String GetState_HoleString();
         /// <summary>
         /// The shape queries are independent no-argument bool slots, including Strict variants
         /// beside looser ones for rounded rectangles.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasRoundedShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasOblongShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasRectangularShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasSquareShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasRoundedRectangularShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasRoundedRectangularShapes_Strict();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasOctagonalShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomEditableShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomChamferedRectangle();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomRoundedRectangle();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomDonut();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomRoundedRectangleShapes_Strict();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomMaskShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCustomMaskDonutShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCornerRadiusChamfer();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasCornerRadiusAbsoluteValue();
         /// <summary>
         /// The per-layer shape checks take the layer by value. DefinedOnLayer and
         /// DefinedOnLayer_Strict are separate slots with the same signature.
         /// </summary>
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsSquarePadShapeOnLayer([In] TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool DefinedOnLayer([In] TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool DefinedOnLayer_Strict([In] TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetState_LockedUseOwnerPadShape();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool HasChanged();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool CacheHasChanged();
         new TCoordPointWrapper GetWorldPadOffset(TV7_LayerWrapper argL);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsVirtualPin();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool GetTouchingSMDPads([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argPrims);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsCounterHole();
         /// <summary>
         /// UpdateCounterHolesAndGetLayerPairs and UpdateCounterHoles take the same
         /// argUntiePrevious flag, but only the first returns a result, an object marshaled as an
         /// interface pointer. GetCounterHoleDiameters also returns an untyped interface object.
         /// </summary>
         [return: MarshalAs(UnmanagedType.Interface)]
         new object UpdateCounterHolesAndGetLayerPairs([MarshalAs(UnmanagedType.I1)] bool argUntiePrevious);
         new void UpdateCounterHoles([MarshalAs(UnmanagedType.I1)] bool argUntiePrevious);
         new void UntieCounterHoles();
         [return: MarshalAs(UnmanagedType.Interface)]
         new object GetCounterHoleDiameters();
         /// <summary>
         /// The first top and first bottom counter holes come back as IPCB_CounterHoleParams, while
         /// the whole list uses IPCB_CounterHoleParamsList through GetProperty_CounterHoles.
         /// </summary>
         new IPCB_CounterHoleParams GetFirstTopCounterHole();
         new IPCB_CounterHoleParams GetFirstBottomCounterHole();
         new void SetProperty_Plated([In, MarshalAs(UnmanagedType.I1)] bool argValue);
         /// <summary>
         /// ConstructCustomPadShape takes argInvolvedPrimitives as an untyped object marshaled as
         /// an interface pointer and returns an IPCB_GeometricPolygon.
         /// </summary>
         new IPCB_GeometricPolygon ConstructCustomPadShape(TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.Interface)] object argInvolvedPrimitives);
         new void EditShapeOnLayer(TV7_LayerWrapper argLayer);
         new void CreateDefaultShape(TV7_LayerWrapper argLayer);
         new void LinkCustomShape([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
         new void UpdateSizeForRoundedAndChamferedShapes(TV7_LayerWrapper argSourceLayer);
         new void UpdatePadStructureOnLayer(TV7_LayerWrapper argLayer);
         new void ResetMaskShapes();
         [return: MarshalAs(UnmanagedType.I1)]
         new bool IsLayerForCustomMask([In] TV7_LayerWrapper argL);
         new void AdjustCustomShapeInfo([In] TV7_LayerWrapper argLayer);
         [return: MarshalAs(UnmanagedType.I1)]
         new bool CopperInsideHole(TV7_LayerWrapper argLayer);
         /// <summary>
         /// The corner radius and chamfer import and export take the list, a layer, a BStr prefix
         /// and a one-byte argUseCoords flag in the same order. The same set of arguments therefore
         /// works for both directions.
         /// </summary>
         new void Import_FromParameters_CornerRadiusChamfer([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)] bool argUseCoords);
         new void Export_ToParameters_CornerRadiusChamfer([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters, [In] TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argPrefix, [MarshalAs(UnmanagedType.I1)] bool argUseCoords);
         /// <summary>
         /// A layer's custom pad shape can also round-trip through a string:
         /// GetCustomPadShapeToString returns a BSTR, and SetCustomPadShapeFromString takes one.
         /// </summary>
         new String GetCustomPadShapeToString(TV7_LayerWrapper argLayer);
         new void SetCustomPadShapeFromString(TV7_LayerWrapper argLayer, [In, MarshalAs(UnmanagedType.BStr)] string argParameters);
         new void SetupStackPercent([In] TV7_LayerWrapper argLayer, byte argValue);
         /// <summary>
         /// GetCornerRadiusInfo and GetCornerRadiusInfoOnLayer return four values through ref: a
         /// byte percentage, a double percentage, an int radius and a one-byte use-percent flag.
         /// Each must be assigned before the call, and SetCornerRadiusInfo takes the same four by
         /// value.
         /// </summary>
         new void GetCornerRadiusInfo([In] TV7_LayerWrapper argLayer, ref byte argCornerPct, ref double argCornerPctEx, ref int argCornerRadius, [MarshalAs(UnmanagedType.I1)] ref bool argCornerUsePct);
         new void SetCornerRadiusInfo([In] TV7_LayerWrapper argLayer, byte argCornerPct, double argCornerPctEx, int argCornerRadius, [MarshalAs(UnmanagedType.I1)] bool argCornerUsePct);
         new void GetCornerRadiusInfoOnLayer([In] TV7_LayerWrapper argLayer, ref byte argCornerPct, ref double argCornerPctEx, ref int argCornerRadius, [MarshalAs(UnmanagedType.I1)] ref bool argCornerUsePct);
         new TCoordPointWrapper GetConnectedPointOnLayer(TV7_LayerWrapper argLayer);
         new void SetCustomShapeDefaultsOnLayer(TV7_LayerWrapper argLayer);
         /// <summary>
         /// The multi-layer pad link is typed IPadImplementation, the interface this one extends,
         /// so any pad reference fits it. A null reference crosses as a null interface pointer.
         /// </summary>
         new IPadImplementation GetProperty_MultiLayerPad();
         new void SetProperty_MultiLayerPad([In, MarshalAs(UnmanagedType.Interface)] IPadImplementation argValue);
    }
    #endregion

}
