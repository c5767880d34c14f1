/*
 * Declares a COM-visible interface through which managed code calls an object that combines four
 * base contracts and adds connection members for two layers, a mode, two endpoints, a Swap and two
 * pads. .NET places only an interface's own declared members in its COM vtable. Each member here
 * is therefore redeclared with new, and its slot number follows the order written, starting right
 * after the three IUnknown methods. The native object and this list must stay in step. Booleans
 * cross as one byte, strings as BSTR, object references as interface pointers and native handles
 * as pointer-sized nint. Most members come as Get/Set pairs; others report rectangles or hit
 * results through ref ints, or move parameter lists in several versioned formats.
 */
using RT_PCB;
using RT_ParameterList;
using System;
using System.Runtime.InteropServices;

namespace Connobj_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it a plain
    /// IUnknown-derived vtable interface with no IDispatch, so only early-bound vtable calls reach
    /// it. The Guid is the IID used by QueryInterface, so casting a COM object to this type
    /// succeeds only if the object answers to exactly this identifier. The base list matters for
    /// managed typing only, because base-interface members reach COM callers of this IID solely
    /// through the redeclarations below.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5a038bfa-9a3a-5af3-b008-434a0fe365fc")]
    public interface IJumperConnectionImplementation : IConnectionImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {

        /// <summary>
        /// This is the first slot after QueryInterface, AddRef and Release, slot 3 counting from
        /// zero. Every later member takes the next slot in the order written, so inserting,
        /// deleting or reordering any declaration shifts every slot after it. Calls would then land
        /// in the wrong native method without any compile error.
        /// </summary>
        new nint GetOrCreateNativeWrapper();

        new void SetNativeWrapper(nint argValue);

        /// <summary>
        /// MarshalAs(Interface) returns the object as a raw interface pointer. Without it an object
        /// return would be marshaled as a VARIANT, which changes the native signature this slot
        /// must match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object GetOrCreateManagedWrapper();

        /// <summary>
        /// The same Interface rule applies to the parameter. [In] stops interop from copying the
        /// reference back to the caller after the call.
        /// </summary>
        new void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// I1 sends the flag as a single byte, where zero is false and any other value is true.
        /// Without it COM interop would marshal bool as a two-byte VARIANT_BOOL. Each bool
        /// parameter and bool return in this interface carries the same I1 setting, and a new bool
        /// member needs it too to line up with the native side.
        /// </summary>
        new void DoDispose([In, MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// Interface-typed returns need no MarshalAs, since interop passes them as interface
        /// pointers by default. A COM object coming back is wrapped in a runtime callable wrapper
        /// on the managed side.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// vQuadTreeNode, like the other nint members, is a pointer-sized native integer: 8 bytes
        /// in a 64-bit process and 4 in a 32-bit one. Interop forwards it unchanged and does no
        /// reference counting for it, unlike interface pointers, whose wrappers call AddRef and
        /// Release.
        /// </summary>
        new nint GetProperty_vQuadTreeNode();

        new void SetProperty_vQuadTreeNode([In] nint argValue);

        /// <summary>
        /// Replicate, CopyTo and PushState all take the same TCopyMode type.
        /// </summary>
        new ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// Writing [In] and [MarshalAs(...)] as two attribute lists is equivalent to the combined
        /// form used elsewhere. [In] governs only the reference itself; the callee still receives a
        /// live pointer and can call into the object it names.
        /// </summary>
        new void CopyTo([In][MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

        new void PushSelfOnly();

        new void PushState(TCopyMode argCopyMode);

        new void PopState();

        new void ClearLastState();

        /// <summary>
        /// The four ref ints are passed as pointers to the caller's variables, so C# requires them
        /// to be assigned before the call. Any value the callee leaves untouched keeps what the
        /// caller put there. Get_BoundingRectangle below returns a single TCoordRectWrapper
        /// instead.
        /// </summary>
        new void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads occupy two separate slots in this order. C# picks
        /// one by argument count, but on the COM side they are just consecutive entries. Swapping
        /// their declarations would swap which native method each call reaches.
        /// </summary>
        new void InitAfterCreation();

        new void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        new void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses as its 16-byte structure. SetGuid takes it with [In], which is
        /// already the default for a value parameter.
        /// </summary>
        new Guid GetGuid();

        new void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The mask widths differ: fields 1 and 3 take a 16-bit ushort and field 2 an 8-bit byte.
        /// The readers GetBitField1, GetState_BitField2 and GetState_BitField3 further down return
        /// the same widths, so a value read from one fits its matching SetBitField member without
        /// truncation.
        /// </summary>
        new void SetBitField1(ushort argMask);

        new void SetBitField2(byte argMask);

        new void SetBitField3(ushort argMask);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(int argMemoryIndex);

        new void SetProperty_InSelectionMemory(int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();

        new void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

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

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();

        new void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The return has no MarshalAs, while SetState_LayerKindMap's parameter has
        /// MarshalAs(Interface). For interface types both forms marshal as an interface pointer, so
        /// the difference leaves the slot signature unchanged.
        /// </summary>
        new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        new void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        new ushort GetBitField1();

        new byte GetState_BitField2();

        new ushort GetState_BitField3();

        new int GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();

        new UInt32 GetState_LocalUniqueID();

        new ushort GetState_vIndex();

        new ushort GetState_vTag();

        new void SetState_IndexForSave([In] int argValue);

        new void SetState_vIndex([In] ushort argValue);

        new void SetState_vTag([In] ushort argValue);

        new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Each Direct member is a slot of its own, separate from the non-Direct GetState_ and
        /// SetState_ expansion members further down. Moving code from one to the other changes
        /// which implementation method runs, and nothing in this interface declares the two kinds
        /// equivalent.
        /// </summary>
        new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        new int GetState_PasteMaskManualExpansionDirect();

        new void SetState_PasteMaskManualExpansionDirect([In] int argValue);

        new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        new int GetState_SolderMaskManualExpansionDirect();

        new void SetState_SolderMaskManualExpansionDirect([In] int argValue);

        new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        new int GetState_PasteMaskExpansion();

        new int GetState_PasteMaskManualExpansion();

        new TMaskExpansionMode GetState_PasteMaskExpansionMode();

        new int GetState_SolderMaskExpansion();

        new int GetState_SolderMaskManualExpansion();

        new TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// Int32 and int name the same 32-bit type, so mixing the spellings in these setters has no
        /// effect on layout.
        /// </summary>
        new void SetState_PasteMaskExpansion(Int32 argValue);

        new void SetState_PasteMaskManualExpansion(Int32 argValue);

        new void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);

        new void SetState_SolderMaskExpansion(Int32 argValue);

        new void SetState_SolderMaskManualExpansion(Int32 argValue);

        new void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters are followed by seven setters in the same suffix order: none,
        /// Direct, vNet, vPolygon, vComponent, vCoordinate and vDimension. The setter slots must
        /// keep that order too.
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

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();

        new void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The string return carries no MarshalAs, but COM interop's default for strings in
        /// interface methods is BSTR. That matches the explicit BStr on SetProperty_UniqueID. For
        /// the return, the callee allocates the BSTR and interop frees it after copying it into a
        /// managed string.
        /// </summary>
        new string GetProperty_UniqueID();

        new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();

        new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new Double GetState_PropagationDelay();

        new void SetState_PropagationDelay([In] Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();

        new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();

        /// <summary>
        /// Unlike most setters here, this parameter has no [In]. For a by-value parameter [In] is
        /// the default, so both forms marshal the same way.
        /// </summary>
        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        new RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();

        /// <summary>
        /// Colours pass as a 32-bit UInt32 here, as in the PreviewColor pair, SetState_Preview's
        /// argColor and GetHighLightColor. GetHighLightColor spells the same type as uint.
        /// </summary>
        new UInt32 GetDRCErrorColor();

        new TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskEnabled();

        new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualEnabled();

        new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskUsePercent();

        new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new Double GetState_PasteMaskPercent();

        new void SetState_PasteMaskPercent([In] double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();

        new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        new Double GetState_PasteMaskManualPercent();

        new void SetState_PasteMaskManualPercent([In] Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();

        new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        new byte GetOperState_SelectionMemoryFlags();

        new void SetOperState_SelectionMemoryFlags(byte argValue);

        new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new nint GetOperState_ConnectiveNode();

        new void SetOperState_ConnectiveNode(nint argValue);

        new UInt32 GetOperState_PreviewColor();

        new void SetOperState_PreviewColor(UInt32 argValue);

        /// <summary>
        /// Opacity travels as a 4-byte float, the same type SetState_Preview accepts for
        /// argOpacity.
        /// </summary>
        new float GetOperState_PreviewOpacity();

        new void SetOperState_PreviewOpacity(float argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new nint GetOperState_FFPGAPin();

        new void SetOperState_FFPGAPin(nint argValue);

        new int GetOperState_SubPolyIndex();

        new void SetOperState_SubPolyIndex(int argValue);

        new UInt32 GetOperState_DeletionTimestamp();

        new void SetOperState_DeletionTimestamp(UInt32 argValue);

        new UInt32 GetOperState_TouchTimestamp();

        new void SetOperState_TouchTimestamp(UInt32 argValue);

        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        new void SetOperState_Violations([MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        new void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The three V getters come before the 3D data getter and their setters after it. Slot
        /// order follows this written order, not the getter/setter pairing.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new Datalib0_intf.IGroupImplementation GetOperState_vNet();

        new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        new int GetOperState_UnionIndex();

        new void SetOperState_UnionIndex(int argValue);

        new UInt32 GetOperState_CreationTimestamp();

        new void SetOperState_CreationTimestamp(UInt32 argValue);

        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        new void SetProperty_KeepoutRestrictions(TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();

        /// <summary>
        /// ExpressionResults_Set takes an index and a one-byte flag. ExpressionResults_Get hands
        /// back two separate one-byte values: its own bool return and the out argExpressionResult.
        /// Because the parameter is out, the caller need not initialize it, and the marshaler
        /// copies it back only after the call.
        /// </summary>
        new void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();

        new void SwapLayerPairsForCustomMaskLayers();

        new void Export_ToParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_CustomPadShape([In][MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Init and the second InitAfterCreation overload take the same IPCBDM_Primitive parameter
        /// type, yet they are distinct slots reached by different names.
        /// </summary>
        new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify members take plain one-byte flags, except EndModify and CheckEndModify. Those
        /// two pass their event data as a pointer-sized nint that interop forwards without
        /// interpreting.
        /// </summary>
        new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        new void EndModify([In] nint argEventData);

        new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        new void CheckEndModify([In] nint argEventData);

        new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        new TViewableObjectID GetState_ViewableObjectID();

        new void SetState_Default();

        /// <summary>
        /// Location is reachable as one TCoordPointWrapper and through separate Getstate_x,
        /// Getstate_y, Setstate_x and Setstate_y slots. COM calls bind by slot, so the exact name
        /// casing plays no part in the native call.
        /// </summary>
        new TCoordPointWrapper GetState_Location();

        new int Getstate_x();

        new int Getstate_y();

        new void SetState_Location([In] TCoordPointWrapper argLocation);

        new void Setstate_x([In] int argx);

        new void Setstate_y([In] int argy);

        /// <summary>
        /// Hit-test coordinates are 32-bit integers, written as Int32 here and as int elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);

        new int ViolationCount();

        /// <summary>
        /// Every bounding-rectangle variant follows the same four ref int convention as
        /// GetState_BoundingRectangle: the caller supplies initialized variables and reads them
        /// back after the call.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        /// <summary>
        /// _OnLayer also returns a one-byte bool besides writing the four ref coordinates, so
        /// callers get two results from it. The other bounding-rectangle variants are void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        new string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute both take the graphical interface as an
        /// object marshaled as an interface pointer and return a TChangeScope. The PreProcess and
        /// PostProcess members take and return nothing.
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

        /// <summary>
        /// SetState_XSizeYSize takes no arguments and returns a one-byte bool, unlike the
        /// value-taking setters around it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_XSizeYSize();

        new void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRedundent();

        new void On_RegisterWithPrimaryWarehouse();

        new void On_CancelPrimaryWarehouseRegistration();

        new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// ref on an interface parameter marshals the pointer in both directions. The caller's
        /// variable goes in, and after the call it holds whatever reference the callee wrote back,
        /// which may be a different object from the one passed. The same applies to the other
        /// FillCoordinateCollection members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// ClosestHotSpot and the two ClosestAnchor members take the query point by value and
        /// report through ref ints plus a bool return. AnchorIndexToCoord uses the same pattern,
        /// starting from an index instead of a point.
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
        /// SetState_FromParameters returns a bool, whereas Import_FromParameters and the versioned
        /// imports further down return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void FreeRotate(int argx, int argy);

        new void MoveByXY(int argx, int argy);

        new void FastMoveByXY(int argx, int argy);

        new void MoveToXY(int argx, int argy);

        new void SetState_RotateBy(Double argRotationAngle);

        new void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

        new void SetState_SwapLayerPairs();

        new void SetState_RotateAroundXY(int argx, int argy, Double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(Int32 argPntX, Int32 argPntY);

        new string GetState_Identifier();

        new string GetState_DescriptorString();

        new string GetState_DetailString();

        new string GetState_Handle();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        new void ResetIndex();

        new string GetState_ShortDescriptorString();

        /// <summary>
        /// The versioned pairs are written in the order 4, 6, 7, then RequiredParamterSpace, then
        /// 3. Slots follow this written order rather than version number, so a new member placed
        /// among them shifts each slot below it.
        /// </summary>
        new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new int RequiredParamterSpace();

        new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// This is the only Export_ToParameters member that returns a value, a one-byte bool. Its
        /// Import_FromParameters_Version3 partner above is void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        new void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();

        new TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();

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
        /// [In] on the container only keeps interop from copying the reference back. The callee
        /// receives a live interface pointer and can call into the container, so the caller's
        /// container may hold different contents after the call. The two trailing flags travel as
        /// single bytes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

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
        /// The two layer-based members mirror each other's types. One takes a Double and returns an
        /// int; the other takes an Int32 and returns a double.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);

        new double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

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
        /// IsSaveable receives the required version as a TAdvPCBFileFormatVersion and returns its
        /// answer as a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        new uint GetHighLightColor();

        new Datalib0_intf.IGroupImplementation GetLogicalNet();

        new Datalib0_intf.IGroupImplementation GetLogicalComponent();

        new Datalib0_intf.IGroupImplementation GetLogicalPolygon();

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
        /// SetState_Preview takes eight arguments in a fixed order: a one-byte flag, a 32-bit
        /// colour, a float opacity, two ints and three floats. The native signature must match that
        /// order and those sizes exactly.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        new void SwapAssemblyTestPoint();

        new void SwapFabricationTestPoint();

        new void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();

        new IPCB_LayerSet GetForbiddenLayers();

        new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The two TryReplaceLayerByKind members return a one-byte bool and take the map before the
        /// board. TryReplaceLayerByLayer returns nothing and takes the board first and the map
        /// second.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);

        new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlaneRegion();

        new void SetKeepoutIfPrimOnKeepOutLayer();

        new string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsData3DDefined();

        new void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcessSharedUnion();

        new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        new void HandleBeforeClear();

        new void HandleClear();

        /// <summary>
        /// The connection members from here on are also redeclared with new and fill the final
        /// slots. Each endpoint is available as a TCoordPointWrapper through OneEnd and OtherEnd
        /// and as separate ints; both the int getters and setters run X1, X2, Y1, Y2.
        /// </summary>
        new RT_PCB.TV7_LayerWrapper GetProperty_Layer1();

        new RT_PCB.TV7_LayerWrapper GetProperty_Layer2();

        new RT_PCB.TConnectionMode GetProperty_Mode();

        new RT_PCB.TCoordPointWrapper GetProperty_OneEnd();

        new RT_PCB.TCoordPointWrapper GetProperty_OtherEnd();

        new int GetProperty_X1();

        new int GetProperty_X2();

        new int GetProperty_Y1();

        new int GetProperty_Y2();

        new void SetProperty_Layer1([In] RT_PCB.TV7_LayerWrapper argValue);

        new void SetProperty_Layer2([In] RT_PCB.TV7_LayerWrapper argValue);

        new void SetProperty_Mode([In] RT_PCB.TConnectionMode argValue);

        new void SetProperty_OneEnd([In] RT_PCB.TCoordPointWrapper argValue);

        new void SetProperty_OtherEnd([In] RT_PCB.TCoordPointWrapper argValue);

        new void SetProperty_X1([In] int argValue);

        new void SetProperty_X2([In] int argValue);

        new void SetProperty_Y1([In] int argValue);

        new void SetProperty_Y2([In] int argValue);

        new void Swap();

        /// <summary>
        /// Pad1 and Pad2 are read and written as primitive interface pointers, with the getters
        /// declared before the setters.
        /// </summary>
        new Datalib0_intf.IPrimitiveImplementation GetProperty_Pad1();

        new Datalib0_intf.IPrimitiveImplementation GetProperty_Pad2();

        new void SetProperty_Pad1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        new void SetProperty_Pad2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// IsVisible holds the final slot. Members added after it leave every existing slot number
        /// unchanged, whereas additions anywhere above shift every slot that follows.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsVisible();
    }
}
