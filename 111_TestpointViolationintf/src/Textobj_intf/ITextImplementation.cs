/*
 * Defines the binary COM contract for a text primitive: native wrapper handles and disposal, state
 * push and pop with modify brackets, placement and bounding-box geometry, mask, keepout and flag
 * settings, parameter import and export, and the text, font, barcode and multiline properties. The
 * interface is IUnknown-based and every member is redeclared with new, so its vtable follows this
 * declaration order after IUnknown's three slots. That puts GetOrCreateNativeWrapper in slot 3 and
 * SetNativeWrapper in slot 4. Marshalling attributes fix each argument's wire shape: bool as one
 * byte, string as BSTR, objects as interface pointers, and nint as an untouched pointer-sized
 * value.
 */
using System;
using System.Runtime.InteropServices;

namespace Textobj_intf;

/// <summary>
/// ComVisible exposes the interface to COM regardless of the assembly-wide default.
/// InterfaceIsIUnknown gives it a plain IUnknown vtable with no IDispatch, so clients can bind only
/// early through the vtable, never by member name at run time. The Guid is the IID that
/// QueryInterface callers request. Changing it stops existing native callers from obtaining the
/// interface, and moving, inserting or removing any member below makes them call the wrong slot.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("4dde15e8-3f13-51d5-aa0e-3b1a37df2897")]
public interface ITextImplementation : RectObj_intf.IRectangularPrimitiveImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// Returns a raw pointer-sized value, 8 bytes in a 64-bit process and 4 in a 32-bit one. The
    /// marshaller neither converts nor reference-counts an nint, so the runtime gives whatever it
    /// designates no lifetime tracking, unlike the interface-typed results elsewhere in this
    /// interface.
    /// </summary>
    new nint GetOrCreateNativeWrapper();

    /// <summary>
    /// No member carries PreserveSig, so at the COM level each method returns an HRESULT and any
    /// declared return value travels as a trailing out argument. A managed exception thrown by an
    /// implementation reaches a native caller as a failing HRESULT. A failing HRESULT from a native
    /// implementation surfaces in a managed caller as an exception rather than as a return value.
    /// </summary>
    new void SetNativeWrapper(nint argValue);

    /// <summary>
    /// An object marshalled as Interface comes back as a COM pointer wrapped in a runtime callable
    /// wrapper, or unwrapped to the original managed object when it came from managed code. Either
    /// way the interop layer manages its reference count, which the nint handle above does not get.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();

    new void SetManagedWrapper([In][MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// A plain bool would marshal as a 4-byte Win32 BOOL. I1 shrinks it to one byte, sent as 1 for
    /// true and 0 for false. A native side built for a 4-byte BOOL would read three bytes it was
    /// never given.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// The quadtree node crosses as a raw nint in both directions. The runtime does no conversion
    /// or lifetime tracking on it, so the value's validity rests entirely with the code that
    /// produced it.
    /// </summary>
    new nint GetProperty_vQuadTreeNode();

    new void SetProperty_vQuadTreeNode([In] nint argValue);

    /// <summary>
    /// TCopyMode crosses by value as its underlying integer. Native and managed definitions of the
    /// enum must keep the same numeric values, or a copy mode will mean different things on each
    /// side. The result arrives as an interface reference whose count is handled by the interop
    /// layer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// argP is an [In] interface pointer: the callee gets a reference to the target object and the
    /// caller's variable is never reassigned. Any effect of the call is therefore visible only
    /// through that object's own state.
    /// </summary>
    new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// PushSelfOnly, PushState, PopState and ClearLastState return nothing. The only failure signal
    /// they can give a caller is the exception produced from a failing HRESULT.
    /// </summary>
    new void PushSelfOnly();

    new void PushState(RT_PCB.TCopyMode argCopyMode);

    new void PopState();

    new void ClearLastState();

    /// <summary>
    /// The four coordinates are ref ints. C# requires the caller to assign all four before the
    /// call; their values travel to the callee, and whatever it writes is copied back. For example,
    /// a caller that passes lowX = 0 reads back the callee's value afterwards, or 0 if the callee
    /// wrote nothing.
    /// </summary>
    new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// COM has no overloading, so the two InitAfterCreation overloads occupy consecutive vtable
    /// slots and a native caller chooses between them by position. The parameterless form comes
    /// first.
    /// </summary>
    new void InitAfterCreation();

    new void InitAfterCreation([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    new void SetInstance_OwnerBoard([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The Guid crosses by value as its 16-byte structure, not as a string.
    /// </summary>
    new Guid GetGuid();

    new void SetGuid([In] Guid argGuid);

    /// <summary>
    /// The three bit-field setters take 16, 8 and 16 bits respectively. Passing a wider int needs
    /// an explicit cast, which in unchecked C# keeps only the low bits: (ushort)0x10001 arrives as
    /// 1 and (byte)0x1FF as 255.
    /// </summary>
    new void SetBitField1(ushort argMask);

    new void SetBitField2(byte argMask);

    new void SetBitField3(ushort argMask);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory(int argMemoryIndex);

    new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();

    new void SetProperty_IsPreRoute([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();

    new void SetProperty_DanglingEnd1([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_DanglingEnd2([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();

    new void SetProperty_ForceHollowDashedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();

    new void SetProperty_ForceHollowHatchedDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InBackground();

    new void SetProperty_InBackground([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    new void SetState_LayerKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    /// <summary>
    /// These getters return the same widths the setters above accept. Their names differ,
    /// GetBitField1 against GetState_BitField2 and GetState_BitField3, so a search on one prefix
    /// misses the other two.
    /// </summary>
    new ushort GetBitField1();

    new byte GetState_BitField2();

    new ushort GetState_BitField3();

    /// <summary>
    /// IndexForSave is a signed int, while vIndex and vTag are ushort. The latter two are confined
    /// to 0 through 65535, and a negative sentinel cannot be stored in them.
    /// </summary>
    new int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InDRCCheck();

    new uint GetState_LocalUniqueID();

    new ushort GetState_vIndex();

    new ushort GetState_vTag();

    new void SetState_IndexForSave([In] int argValue);

    new void SetState_vIndex([In] ushort argValue);

    new void SetState_vTag([In] ushort argValue);

    new void SetState_InDRCCheck([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Paste and solder masks each have mode and manual-value accessors in this Direct form and in
    /// a plain form further down. They are distinct slots, and nothing in this declaration makes
    /// one set a shortcut for the other.
    /// </summary>
    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    new int GetState_PasteMaskManualExpansionDirect();

    new void SetState_PasteMaskManualExpansionDirect([In] int argValue);

    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

    new int GetState_SolderMaskManualExpansionDirect();

    new void SetState_SolderMaskManualExpansionDirect([In] int argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// Only the plain set has a bare Expansion accessor alongside ManualExpansion and
    /// ExpansionMode; the Direct set above has only the mode and manual value.
    /// </summary>
    new int GetState_PasteMaskExpansion();

    new int GetState_PasteMaskManualExpansion();

    new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

    new int GetState_SolderMaskExpansion();

    new int GetState_SolderMaskManualExpansion();

    new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

    new void SetState_PasteMaskExpansion(int argValue);

    new void SetState_PasteMaskManualExpansion(int argValue);

    new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    new void SetState_SolderMaskExpansion(int argValue);

    new void SetState_SolderMaskManualExpansion(int argValue);

    new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// Enabled comes in seven getter and seven setter forms: the plain one, Direct, and one for
    /// each owner kind (net, polygon, component, coordinate and dimension). Each form has its own
    /// slot.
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

    new void SetProperty_Enabled([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_Direct([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_vNet([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_vPolygon([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_vComponent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_vCoordinate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Enabled_vDimension([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DynamicDraw();

    new void Set_DynamicDraw([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// A BSTR result is copied into a managed string and the native BSTR is freed by the
    /// marshaller, so the caller owns no native memory. A null BSTR arrives as null, which callers
    /// of the string getters need to allow for. String arguments go the other way: they are
    /// allocated for the call and freed after it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();

    new void SetProperty_UniqueID([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DrawAsPreview();

    new void Set_DrawAsPreview([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new double GetState_PropagationDelay();

    new void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    new void SetState_PadOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    new RT_PCB.TObjectId GetInstance_ObjectID();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();

    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    new RT_PCB.TV7_LayerWrapper GetInstance_Layer();

    new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsModified();

    /// <summary>
    /// The DRC error colour, like the highlight and preview colours further down, crosses as a
    /// 32-bit unsigned value; this declaration fixes only its width.
    /// </summary>
    new uint GetDRCErrorColor();

    new RT_PCB.TDRCState GetDRCState();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskEnabled();

    new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualEnabled();

    new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskUsePercent();

    new void SetState_PasteMaskUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The regular and manual paste mask forms each pair a double percentage with its own
    /// UsePercent flag, giving four slots per form once getters and setters are counted.
    /// </summary>
    new double GetState_PasteMaskPercent();

    new void SetState_PasteMaskPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();

    new void SetState_PasteMaskManualUsePercent([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new double GetState_PasteMaskManualPercent();

    new void SetState_PasteMaskManualPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetOperState_IsModifying();

    new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// SelectionMemoryFlags is a single byte, so at most eight on/off values fit in it.
    /// </summary>
    new byte GetOperState_SelectionMemoryFlags();

    new void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    new void SetOperState_BackConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    new void SetOperState_ForwardConnectedPrim([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// ConnectiveNode and FFPGAPin are opaque nint values. Like the native wrapper handle, they get
    /// no runtime conversion or tracking.
    /// </summary>
    new nint GetOperState_ConnectiveNode();

    new void SetOperState_ConnectiveNode(nint argValue);

    new uint GetOperState_PreviewColor();

    new void SetOperState_PreviewColor(uint argValue);

    new float GetOperState_PreviewOpacity();

    new void SetOperState_PreviewOpacity(float argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    new void SetOperState_vPolygon([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    new void SetOperState_vComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    new void SetOperState_vCoordinate([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    new void SetOperState_vDimension([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    new void SetOperState_vLibComponent([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    new nint GetOperState_FFPGAPin();

    new void SetOperState_FFPGAPin(nint argValue);

    new int GetOperState_SubPolyIndex();

    new void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// The timestamps are uint, ranging from 0 to 4,294,967,295. They pass as plain numbers, and
    /// nothing here defines an ordering or wrap rule for them.
    /// </summary>
    new uint GetOperState_DeletionTimestamp();

    new void SetOperState_DeletionTimestamp(uint argValue);

    new uint GetOperState_TouchTimestamp();

    new void SetOperState_TouchTimestamp(uint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    new void SetOperState_Violations([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

    new void SetOperState_vSharedUnion([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    new void SetOperState_SharedUnionOwner([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The VNext, VPrev and VTail getters come first and their setters follow GetProperty_3DData.
    /// Slot order is the declaration order, not a grouping by name, so this interleaving must stay
    /// as it is when editing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    new void SetProperty_VNext([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    new void SetProperty_VPrev([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    new void SetProperty_VTail([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();

    new void SetOperState_vNet([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    new int GetOperState_UnionIndex();

    new void SetOperState_UnionIndex(int argValue);

    new uint GetOperState_CreationTimestamp();

    new void SetOperState_CreationTimestamp(uint argValue);

    /// <summary>
    /// The keepout restriction set crosses by value as TKeepoutRestrictionsSet, so its layout must
    /// match on both sides of the boundary.
    /// </summary>
    new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();

    /// <summary>
    /// ExpressionResults_Set writes one boolean at an integer index.
    /// </summary>
    new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Returns two results: its own bool and the out argExpressionResult, each marshalled as a
    /// single byte. Because the argument is out, its incoming value is not sent, and a C#
    /// implementation must assign it before returning normally.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Clear();

    new void SwapLayerPairsForCustomMaskLayers();

    new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Init([In][MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The modify bracket consists of BeginModify, EndModify, CancelModify and EndCancelModify,
    /// each with a Check-prefixed counterpart below. Their booleans are named for pushing and
    /// popping state. EndModify and CheckEndModify alone take event data, as a raw nint that the
    /// runtime passes through unchanged.
    /// </summary>
    new void BeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    new void EndModify([In] nint argEventData);

    new void CancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void EndCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckBeginModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    new void CheckCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckEndOrCancelModify([In][MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In][MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckEndModify([In] nint argEventData);

    /// <summary>
    /// A separate slot from Replicate: it takes the same TCopyMode input but returns the result
    /// typed as IPrimitiveImplementation instead of IContainedObjectImplementation, so no
    /// QueryInterface step is needed to reach that interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    new void SetState_Default();

    /// <summary>
    /// Location is offered both as one TCoordPointWrapper and as separate x and y ints under the
    /// lowercase Getstate/Setstate prefix. GetProperty_x and GetProperty_y further down are
    /// further, distinct slots.
    /// </summary>
    new RT_PCB.TCoordPointWrapper GetState_Location();

    new int Getstate_x();

    new int Getstate_y();

    new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

    new void Setstate_x(int argx);

    new void Setstate_y(int argy);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);

    new int ViolationCount();

    /// <summary>
    /// Each bounding-rectangle variant uses the same four ref-int pattern as
    /// GetState_BoundingRectangle.
    /// </summary>
    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Here the bool return and the four refs are separate results. The signature does not say
    /// whether the refs are written when it returns false, so a caller that reads them regardless
    /// should seed them first to keep them on defined values.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();

    /// <summary>
    /// The graphical interface is a plain object marshalled as an interface pointer, so either a
    /// COM object or a managed object can be passed. PreProcess, Execute and PostProcess split the
    /// same import across three slots, and only Execute takes the object and returns a
    /// TChangeScope, as the single-call form does.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    new void Import_FromUser_PreProcess();

    new RT_PCB.TChangeScope Import_FromUser_Execute([In][MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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
    /// Primary warehouse registration and its cancellation take no argument. Spatial warehouse
    /// registration and its cancellation take the board as an IPrimitiveImplementation.
    /// </summary>
    new void On_RegisterWithPrimaryWarehouse();

    new void On_CancelPrimaryWarehouseRegistration();

    new void On_RegisterWithSpatialWarehouse([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    new void On_CancelSpatialWarehouseRegistration([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The coordinates collection is passed by ref as an interface pointer, so the callee may hand
    /// back a different collection object. After the call, the caller should use its variable
    /// rather than an earlier copy of the reference. The bool return is separate from what the
    /// collection holds.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The InRect forms add a TCoordRectWrapper passed by value with [In].
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// ClosestHotSpot and ClosestAnchor_Coord take a query point by value and write the found point
    /// through two ref ints. ClosestAnchor_Index writes an index instead, and AnchorIndexToCoord
    /// takes an index and writes a point. Each also returns a bool, so the same seeding advice as
    /// for the layer rectangle applies.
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
    /// SetState_FromParameters and PrepareForParametricPlacement read an [In] IParameterList and
    /// report through a bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Moves take integer coordinates. FreeRotate takes only a point, SetState_RotateBy only a
    /// double angle, and SetState_RotateAroundXY both a point and an angle.
    /// </summary>
    new void FreeRotate(int argx, int argy);

    new void MoveByXY(int argx, int argy);

    new void FastMoveByXY(int argx, int argy);

    new void MoveToXY(int argx, int argy);

    new void SetState_RotateBy(double argRotationAngle);

    /// <summary>
    /// SwapToOtherSide and Mirror share the same signature, an int axis and a TMirrorOperation, so
    /// calling one in place of the other compiles silently; only the slot tells them apart.
    /// </summary>
    new void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    new void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    new void SetState_SwapLayerPairs();

    new void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DragTest(int argPntX, int argPntY);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Identifier();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_DetailString();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Handle();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

    new void ResetIndex();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ShortDescriptorString();

    /// <summary>
    /// Import and export come in a plain form and in Version3, 4, 6 and 7 forms. Each takes an [In]
    /// IParameterList, so results are written into the list object rather than returned. Only
    /// Export_ToParameters_Version3 also returns a bool.
    /// </summary>
    new void Import_FromParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version4([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version6([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version7([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new int RequiredParamterSpace();

    new void Import_FromParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The bool argument is marshalled as one byte, and the transformed primitive comes back as an
    /// interface reference. RevertPadTransformation takes nothing.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

    new void RevertPadTransformation();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();

    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();

    /// <summary>
    /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion answers a
    /// separate bool for the same layer argument.
    /// </summary>
    new int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    new void NormalizeComponentRotation();

    new void RemoveFromGraphicalView();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasPasteMaskExpansion();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasSolderMaskExpansion();

    /// <summary>
    /// Touching primitives are collected into the container passed as [In]. The pointer itself does
    /// not come back, so results reach the caller only through the container being filled. The two
    /// bools are named for using the last state and for treating vias as tracks, and the bool
    /// return is a separate result.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In][MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In][MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

    /// <summary>
    /// Like GetTouchingTracksArcs, this fills an [In] container, here restricted by a layer passed
    /// by value, and returns nothing.
    /// </summary>
    new void GetTouchedPadVia([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    new void SetState_Board([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    /// <summary>
    /// The Calculated getters return int except Topology, PasteMaskEnabled and
    /// PowerPlaneConnectStyle, which return TNetTopology, bool and TPlaneConnectStyle. None of them
    /// has a setter in this interface.
    /// </summary>
    new int GetState_Calculated_RoutingMinWidth();

    new RT_PCB.TNetTopology GetState_Calculated_Topology();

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

    new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

    /// <summary>
    /// Expansion is an int and the percentage a double, so the mapping from percentage to expansion
    /// cannot be one-to-one: many percentages share an int result. A round trip through both
    /// methods is therefore not guaranteed to return the starting percentage.
    /// </summary>
    new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

    new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

    /// <summary>
    /// From here the per-primitive flags mostly come as a getter followed by a setter taking argB.
    /// Selected has two setters, SetProperty_Selected and SetSelectedBitField, in separate slots,
    /// and DRCError is set through SetRealTimeDRCError.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Selected();

    new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

    new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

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
    /// The tenting, paste and test-point flags each come in Top and Bottom forms; only tenting also
    /// has an unsided IsTenting pair.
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

    /// <summary>
    /// IsGroup, IsSmartUnion and IsElectricalPrim are read-only through this interface, while
    /// IsKeepout has SetIsKeepout.
    /// </summary>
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

    /// <summary>
    /// The In-membership flags (board, polygon, component, net, coordinate, dimension and polygon
    /// unshelving) each have their own getter and setter slot.
    /// </summary>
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
    /// The required file format version crosses by value as an enum, so its numeric values must
    /// agree on both sides.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    new uint GetHighLightColor();

    /// <summary>
    /// The logical net, component and polygon come back as IGroupImplementation, but the
    /// differential pair comes back as IPrimitiveImplementation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetLogicalPolygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

    new int GetBoardOriginX();

    new int GetBoardOriginY();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool DrawUsingViolationColor();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HandleNeeded();

    new void CreateHandle();

    new void DestroyHandle();

    new void ResetUniqueIds();

    new void ResetGuids();

    /// <summary>
    /// The eight arguments pass positionally with no names across COM. Swapping argZ and argHeight,
    /// both int, or the three float scale arguments compiles silently and reorders the values.
    /// </summary>
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    /// <summary>
    /// The nets are gathered into the [In] container object, the only channel through which results
    /// come back.
    /// </summary>
    new void GatherConnectedNets([In][MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    new void SwapAssemblyTestPoint();

    new void SwapFabricationTestPoint();

    new void SwapTenting();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap report through a bool and take the layer
    /// map first and the board last. TryReplaceLayerByLayer returns nothing and takes the board
    /// first, then an ILayersMap.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    new void TryReplaceLayerByLayer([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In][MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    new void ApplyPadSpecificProperties([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSplitPlaneRegion();

    new void SetKeepoutIfPrimOnKeepOutLayer();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string HelpObjectIDStrings();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsData3DDefined();

    new void NewSharedUnion();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool NeedsToProcessSharedUnion();

    new void ExpandPrimitive([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    new void HandleBeforeClear();

    new void HandleClear();

    new void Import_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_KeepoutRestrictions([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ConvertToKeepoutPrim();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ConvertKeepoutToPrim();

    new void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsPrimitiveInKeepoutRestriction([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// The rectangle corners X1, X2, Y1 and Y2 are ints with their own setters, and Area and
    /// Rotation are doubles with setters. RectHeight and RectWidth have only getters here.
    /// </summary>
    new int GetProperty_X1();

    new void SetProperty_X1([In] int argValue);

    new int GetProperty_X2();

    new void SetProperty_X2([In] int argValue);

    new int GetProperty_Y1();

    new void SetProperty_Y1([In] int argValue);

    new int GetProperty_Y2();

    new void SetProperty_Y2([In] int argValue);

    new double GetProperty_Area();

    new void SetProperty_Area([In] double argValue);

    new double GetProperty_Rotation();

    new void SetProperty_Rotation([In] double argValue);

    new int GetProperty_RectHeight();

    new int GetProperty_RectWidth();

    /// <summary>
    /// SetState_NativeRectangle takes the four corners by value, whereas GetState_NativeRectangle
    /// returns them through four ref ints that the caller must assign first.
    /// </summary>
    new void SetState_NativeRectangle(int argLowX, int argLowY, int argHighX, int argHighY);

    new void GetState_NativeRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Carries a suffix rather than being a third overload, so it stays distinct from the two
    /// InitAfterCreation slots by name as well as by position. It takes an IPrimitiveImplementation
    /// named for multiline text.
    /// </summary>
    new void InitAfterCreation_ITextImplementation([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argMultilineText);

    new int GetProperty_InvRectWidth();

    new int GetProperty_InvRectHeight();

    new void SetProperty_InvRectWidth([In] int argValue);

    new void SetProperty_InvRectHeight([In] int argValue);

    new int GetProperty_TTFTextWidth();

    new int GetProperty_TTFTextHeight();

    new void SetProperty_TTFTextWidth([In] int argValue);

    new void SetProperty_TTFTextHeight([In] int argValue);

    /// <summary>
    /// The matching getter, GetProperty_TTFInvertedTextJustify, is declared much further down,
    /// after the font properties.
    /// </summary>
    new void SetProperty_TTFInvertedTextJustify([In] RT_PCB.TTextAutoposition argValue);

    /// <summary>
    /// XPosition, YPosition, the barcode positions, the barcode X and Y extents and the barcode bit
    /// pattern have no setters in this interface. Full width, full height, margins, minimum width,
    /// kind, render mode, inversion, show-text and font name do.
    /// </summary>
    new int GetProperty_XPosition();

    new int GetProperty_YPosition();

    new int GetProperty_XBarCodePosition();

    new int GetProperty_YBarCodePosition();

    new int GetProperty_BarCodeFullWidth();

    new int GetProperty_BarCodeFullHeight();

    new int GetProperty_BarCodeXMargin();

    new int GetProperty_BarCodeYMargin();

    new int GetProperty_BarCodeXExtent();

    new int GetProperty_BarCodeYExtent();

    new int GetProperty_BarCodeMinWidth();

    /// <summary>
    /// The bit pattern is returned as a BSTR, freed by the marshaller after copying into a managed
    /// string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_BarCodeBitPattern();

    new RT_PCB.TBarcodeKind GetProperty_BarCodeKind();

    new RT_PCB.TBarcodeRenderMode GetProperty_BarCodeRenderMode();

    new RT_PCB.TTextKind GetProperty_TextKind();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_BarCodeInverted();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_BarCodeShowText();

    /// <summary>
    /// The setters for these two multiline sizes are declared later, after
    /// SetProperty_CanEditMultilineRectSize.
    /// </summary>
    new int GetProperty_MultilineTextWidth();

    new int GetProperty_MultilineTextHeight();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_MultilineTextResizeEnabled();

    new int GetProperty_TTFOffsetFromInvertedRect();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_UseInvertedRectangle();

    new int GetProperty_InvertedTTTextBorder();

    new int GetProperty_SnapPointX();

    new int GetProperty_SnapPointY();

    /// <summary>
    /// FontID, like StoredFontID below, is an nint that crosses without conversion.
    /// </summary>
    new nint GetProperty_FontID();

    new void SetProperty_BarCodeFullWidth([In] int argValue);

    new void SetProperty_BarCodeFullHeight([In] int argValue);

    new void SetProperty_BarCodeXMargin([In] int argValue);

    new void SetProperty_BarCodeYMargin([In] int argValue);

    new void SetProperty_BarCodeMinWidth([In] int argValue);

    new void SetProperty_BarCodeKind([In] RT_PCB.TBarcodeKind argValue);

    new void SetProperty_BarCodeRenderMode([In] RT_PCB.TBarcodeRenderMode argValue);

    new void SetProperty_TextKind([In] RT_PCB.TTextKind argValue);

    new void SetProperty_BarCodeInverted([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_BarCodeShowText([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_BarCodeFontName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetProperty_BorderSpaceType([In] RT_PCB.TTextBorderSpaceType argValue);

    new void SetProperty_InvertedTTTextBorder([In] int argValue);

    new void SetProperty_SnapPointX([In] int argValue);

    new void SetProperty_SnapPointY([In] int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_UseTTFonts();

    new void SetProperty_UseTTFonts([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_UseInvertedRectangle([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_TTFOffsetFromInvertedRect([In] int argValue);

    /// <summary>
    /// The getter for Inverted, GetProperty_Inverted, appears later among the font properties.
    /// </summary>
    new void SetProperty_Inverted([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// CheckMultilineTextCreated and InvalidateMultilineText take nothing and return nothing, so
    /// their effect can be observed only through the multiline getters.
    /// </summary>
    new void CheckMultilineTextCreated();

    new void InvalidateMultilineText();

    /// <summary>
    /// CharSet is a single byte, 0 to 255.
    /// </summary>
    new byte GetProperty_CharSet();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPolygonValid();

    new int GetProperty_LoadedSnapPointX();

    new int GetProperty_LoadedSnapPointY();

    new int GetProperty_MaxCoordPerPixel();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_RawText();

    new int GetProperty_WideStringIndexForSave();

    /// <summary>
    /// GetProperty_x and GetProperty_y occupy distinct slots from Getstate_x and Getstate_y,
    /// although all four return int.
    /// </summary>
    new int GetProperty_x();

    new int GetProperty_y();

    /// <summary>
    /// Bold and FBold are separate properties, each with its own setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Bold();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_FBold();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_FontName();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Inverted();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Italic();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Mirror();

    new int GetProperty_Size();

    new int GetProperty_Width();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_Multiline();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WordWrap();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Text();

    /// <summary>
    /// Font is a short, ranging from -32768 to 32767, and is distinct from the nint FontID.
    /// </summary>
    new short GetProperty_Font();

    /// <summary>
    /// TSize, and TRect for the multiline custom offset, cross by value, so their layouts must
    /// match on both sides.
    /// </summary>
    new rt_basic.TSize GetProperty_TTFInvertedRectSize();

    new RT_PCB.TTextAutoposition GetProperty_TTFInvertedTextJustify();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_CanEditMultilineRectSize();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_CanBeMultiline();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_BarCodeFontName();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_AdvanceMode();

    new RT_PCB.TTextBorderSpaceType GetProperty_BorderSpaceType();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InModifyState();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsMultilineValid();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsSubstring();

    new rt_basic.TRect GetProperty_MultilineCustomOffset();

    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_MultilineText();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_AdvanceSnapping();

    new int GetProperty_AdvanceJustificationX();

    new int GetProperty_AdvanceJustificationY();

    /// <summary>
    /// The cached revision-number strings have setters below and separate UpdateCached...IfNeeded
    /// methods further down. Both getters return BSTR copies.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_CachedVCSPrjFolderRevNumSpecialString();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_CachedVCSRevNumSpecialString();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DisableSpecialStringConversion();

    new void SetProperty_CharSet([In] byte argValue);

    new void SetProperty_IsPolygonValid([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_LoadedSnapPointX([In] int argValue);

    new void SetProperty_LoadedSnapPointY([In] int argValue);

    new void SetProperty_MaxCoordPerPixel([In] int argValue);

    new void SetProperty_RawText([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetProperty_WideStringIndexForSave([In] int argValue);

    new void SetProperty_x([In] int argValue);

    new void SetProperty_y([In] int argValue);

    new void SetProperty_Bold([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_FBold([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_FontName([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetProperty_Italic([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Mirror([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Size([In] int argValue);

    new void SetProperty_Width([In] int argValue);

    new void SetProperty_Multiline([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_Text([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetProperty_Font([In] short argValue);

    new void SetProperty_CanEditMultilineRectSize([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_MultilineTextHeight([In] int argValue);

    new void SetProperty_MultilineTextWidth([In] int argValue);

    new void SetProperty_AdvanceMode([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_IsMultilineValid([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_IsSubstring([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_MultilineCustomOffset([In] rt_basic.TRect argValue);

    new void SetProperty_AdvanceSnapping([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_AdvanceJustificationX([In] int argValue);

    new void SetProperty_AdvanceJustificationY([In] int argValue);

    new void SetProperty_DisableSpecialStringConversion([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_CachedVCSRevNumSpecialString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    new void SetProperty_CachedVCSPrjFolderRevNumSpecialString([In][MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// GetState_MultilineText and GetProperty_MultilineText are separate slots that both return
    /// IPrimitiveImplementation; only the State form has a setter.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_MultilineText();

    new void SetState_MultilineText([In][MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_BlockInvRect();

    new void SetProperty_BlockInvRect([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new nint GetProperty_StoredFontID();

    new void SetProperty_StoredFontID([In] nint argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_UseTextAlighmentBySnappingPoint();

    new void SetProperty_UseTextAlighmentBySnappingPoint([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    new void SetProperty_WordWrap([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// SetProperty_MultilineDirect is a slot separate from SetProperty_Multiline, and it has no
    /// getter of its own.
    /// </summary>
    new void SetProperty_MultilineDirect([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The output converter is held as an interface reference, and BeginOutputGeneration below
    /// takes the same IPCB_OutputConverter type.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_OutputConverter GetState_ExtConverter();

    new void SetState_ExtConverter([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_OutputConverter argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_NeedInvalidateMultiline();

    new void SetState_NeedInvalidateMultiline([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The saved justification point crosses by value as TCoordPointWrapper.
    /// </summary>
    new RT_PCB.TCoordPointWrapper GetState_SavedJustificationPoint();

    new void SetState_SavedJustificationPoint([In] RT_PCB.TCoordPointWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_SimpleReplicate();

    new void SetSetate_SimpleReplicate([In][MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Returns this same interface type, so the origin text is reached through an identical vtable
    /// layout and IID.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new ITextImplementation GetState_OriginOutputText();

    new void SetState_OriginOutputText([In][MarshalAs(UnmanagedType.Interface)] ITextImplementation argValue);

    /// <summary>
    /// SetState_String takes a BSTR. GetState_String and GetState_ConvertedString are separate
    /// getters, each returning its own copy.
    /// </summary>
    new void SetState_String([In][MarshalAs(UnmanagedType.BStr)] string argS);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_String();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ConvertedString();

    /// <summary>
    /// Uses the same ref-interface pattern as FillCoordinateCollection: the caller's collection
    /// variable may be replaced by the callee.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetRotatedBRCoordinates([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// JustifyCenter returns a point wrapper, while the rotation center, corner and handle queries
    /// write their results through ref ints.
    /// </summary>
    new RT_PCB.TCoordPointWrapper Getstate_JustifyCenter();

    new void Getstate_RotationCenter(ref int argPntX, ref int argPntY);

    new void GetState_RotationCorner(ref int argPntX, ref int argPntY);

    new void Getstate_RotationHandle(ref int argPntX, ref int argPntY);

    /// <summary>
    /// Getstate_RotationHandle has overloads with two, four and six ref ints, placed in consecutive
    /// slots. A native caller picks one by position, and a C# caller must pre-assign every ref it
    /// passes.
    /// </summary>
    new void Getstate_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y);

    new void Getstate_RotationHandle(ref int argPntX, ref int argPntY, ref int argPnt1X, ref int argPnt1Y, ref int argPnt2X, ref int argPnt2Y);

    new void GetState_LBCorner(ref int argPntX, ref int argPntY);

    new RT_PCB.TCoordRectWrapper Get_PhysicalBoundingRectangle();

    /// <summary>
    /// IsDesignator, IsComment and their SpecialString variants, HasSpecialStrings and
    /// InAutoDimension are read-only bool queries.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsDesignator();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsComment();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsDesignatorSpecialString();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsCommentSpecialString();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasSpecialStrings();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool InAutoDimension();

    /// <summary>
    /// The checked and _Unchecked forms are separate slots returning separate BSTR copies.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetDesignatorDisplayString();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetDesignatorDisplayString_Unchecked();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ConvertSpecialStringNeeded();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FontStatesIdentical();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetStringConvertSpecial();

    new void UpdateCachedVCSRevisionNumberIfNeeded();

    new void UpdateCachedVCSPrjFolderRevisionNumberIfNeeded();

    /// <summary>
    /// This overload passes the variant string by ref as a BSTR, so the callee may hand back a
    /// different string; the parameterless overload in the next slot returns only the bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool UnderVariantInfluence([MarshalAs(UnmanagedType.BStr)] ref string argVariantString);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool UnderVariantInfluence();

    new void SetVariantString([In][MarshalAs(UnmanagedType.BStr)] string argString);

    /// <summary>
    /// The bool argument is marshalled as one byte and named for invalidation; nothing is returned.
    /// </summary>
    new void MapRectCoordsToMultiline([MarshalAs(UnmanagedType.I1)] bool argInvalidate);

    /// <summary>
    /// CalculateTTFBR writes four corners back through ref ints that the caller must assign first.
    /// UpdateRectCoords takes four corners by value.
    /// </summary>
    new void CalculateTTFBR(ref int arglx, ref int argly, ref int arghx, ref int arghy);

    new void UpdateRectCoords(int arglx, int argly, int arghx, int arghy);

    new void ConvertOldInvertedTextToMultiline();

    new void LayerChanged();

    /// <summary>
    /// Both BeginOutputGeneration overloads take the converter as [In]. The first passes a list as
    /// a plain object interface pointer; the second returns a copy through an out
    /// ITextImplementation, whose incoming value is not sent. EndOutputGeneration takes nothing.
    /// </summary>
    new void BeginOutputGeneration([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_OutputConverter argConverter, [In][MarshalAs(UnmanagedType.Interface)] object argList);

    new void BeginOutputGeneration([In][MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_OutputConverter argConverter, [MarshalAs(UnmanagedType.Interface)] out ITextImplementation argOutputCopy);

    new void EndOutputGeneration();

    new void CheckMultilineText();

    new void UpdateTextAndPosition();

    new void JustificationAfterLoad();

    /// <summary>
    /// GetDisplayText and GetUnquotedText are separate BSTR-returning slots.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetDisplayText();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetUnquotedText();

    /// <summary>
    /// PushJustificationCenter takes a one-byte bool named for pushing state.
    /// RestoreJustificationCenter takes an explicit TCoordPointWrapper rather than reading back a
    /// pushed value.
    /// </summary>
    new void PushJustificationCenter([MarshalAs(UnmanagedType.I1)] bool argPushState);

    new void RepositionAfterPush();

    new void RestoreJustificationCenter(RT_PCB.TCoordPointWrapper argPoint);

    new RT_PCB.TCoordRectWrapper GetActualTextBr();

    /// <summary>
    /// SaveFontCoords and RestoreFontCoords take and return nothing, so any saved values live only
    /// inside the implementing object.
    /// </summary>
    new void SaveFontCoords();

    new void RestoreFontCoords();

    /// <summary>
    /// ResetStoredFontID takes no arguments, unlike SetProperty_StoredFontID, which sets an
    /// explicit nint.
    /// </summary>
    new void ResetStoredFontID();
}
