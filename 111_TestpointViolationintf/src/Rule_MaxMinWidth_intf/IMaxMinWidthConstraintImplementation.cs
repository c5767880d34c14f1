/*
 * Declares the binary contract, as a COM interface, for a rule object that holds wrapper handles,
 * primitive state and flags, modify and change bracketing, rule scope and priority, and per-layer
 * and per-substack width and impedance values. No code runs here: each member is one vtable slot
 * that a native or managed implementation fills, and every call goes through the COM interop
 * marshaler. By default the marshaler turns each declared return into a trailing [out, retval]
 * parameter behind an HRESULT, so even void members report success or failure. Booleans cross as
 * single bytes, strings as BSTRs, object references as interface pointers and handles as
 * pointer-sized integers. Slot positions follow declaration order, so the order of members is part
 * of the contract.
 */
using System;
using System.Runtime.InteropServices;
using ContainedObject_intf;
using Datalib0_intf;
using Rule_Abstract_intf;

namespace Rule_MaxMinWidth_intf;

/// <summary>
/// ComVisible(true) exposes the interface to COM whatever the assembly-wide default is.
/// InterfaceIsIUnknown makes the vtable begin with only QueryInterface, AddRef and Release, with no
/// IDispatch slots, so callers must bind early through the vtable; late-bound name lookup is not
/// available.
/// </summary>
[ComVisible(true)]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
[Guid("3921ea36-3b23-56bd-b3f6-21d02c97eb52")]
public interface IMaxMinWidthConstraintImplementation: IRuleImplementation, IPrimitiveImplementation, IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    /// <summary>
    /// With the three IUnknown slots numbered 0 to 2, this first member takes slot 3. In a 64-bit
    /// process that is byte offset 3 × 8 = 24 in the vtable. Inserting any member above this line
    /// would move it to slot 4 and shift every later slot by one.
    /// </summary>
    new nint GetOrCreateNativeWrapper();

    /// <summary>
    /// nint is 4 bytes in a 32-bit process and 8 in a 64-bit one, and the marshaler passes it as a
    /// plain number. The garbage collector does not track whatever the value refers to, so holding
    /// this handle keeps nothing alive.
    /// </summary>
    void SetNativeWrapper( nint argValue);

    /// <summary>
    /// UnmanagedType.Interface applied to object marshals the value as an IUnknown pointer. A null
    /// pointer arrives as a null reference, so callers must allow for null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// [In] sends the interface pointer only toward the callee. By COM reference-counting rules, a
    /// native callee that keeps the pointer after returning must AddRef it; a managed callee holds
    /// it through its runtime callable wrapper.
    /// </summary>
    void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// MarshalAs I1 sends this bool as one byte in which zero means false and any other value means
    /// true. Without it, COM interop would default to a two-byte VARIANT_BOOL, so the native side
    /// must declare a one-byte type here, or later arguments would be read at the wrong place.
    /// </summary>
    void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

    /// <summary>
    /// The returned interface arrives through the hidden retval pointer. The marshaler wraps it and
    /// releases the reference the callee added, and a null pointer becomes a null reference.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation GetProperty_LastState();

    new nint GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([In] nint argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// argP goes in as an interface pointer, while the copy mode passes by value. Only the declared
    /// types cross the boundary, so a native callee sees argP as IContainedObjectImplementation,
    /// whatever the object behind it implements.
    /// </summary>
    void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    void PushSelfOnly();

    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// All four coordinates pass by reference, so the callee gets addresses and may write through
    /// them. C# requires each variable to be assigned before the call, unlike out, so callers must
    /// set them first and then read the results back from the same variables.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// These two InitAfterCreation overloads take consecutive slots, 19 and 20 counted from slot 3
    /// above. Native code tells them apart only by slot, not by name, so swapping the two
    /// declarations would quietly send each call to the other body.
    /// </summary>
    void InitAfterCreation();

    void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// A Guid return is a 16-byte value that the native side writes through the hidden retval
    /// pointer, not a value returned in a register.
    /// </summary>
    new Guid GetGuid();

    void SetGuid([In] Guid argGuid);

    /// <summary>
    /// The setter widths match their getters further down: 16 bits, 8 bits, then 16 bits. So a
    /// value read from one getter can be written back to its setter without narrowing. Callers
    /// holding an int must cast first. For SetBitField2, for example, an unchecked cast of 300 to
    /// byte gives 300 − 256 = 44.
    /// </summary>
    void SetBitField1(UInt16 argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(UInt16 argMask);

    /// <summary>
    /// argMemoryIndex crosses as a 32-bit int. The one-byte result is read as true for any nonzero
    /// byte the callee writes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InBackground();

    void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    /// <summary>
    /// The 16/8/16-bit widths of these getters match SetBitField1, SetBitField2 and SetBitField3
    /// above. Because of the I1 markings, the byte returned here and the one-byte booleans are
    /// different things on the native side.
    /// </summary>
    UInt16 GetBitField1();

    byte GetState_BitField2();

    UInt16 GetState_BitField3();

    new int GetState_IndexForSave();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InDRCCheck();

    new UInt32 GetState_LocalUniqueID();

    /// <summary>
    /// vIndex and vTag are 16-bit unsigned, ranging from 0 to 65535. An unchecked cast from int
    /// wraps, so 65536 becomes 0 and 65537 becomes 1 before SetState_vIndex or SetState_vTag ever
    /// sees the value.
    /// </summary>
    new UInt16 GetState_vIndex();

    new UInt16 GetState_vTag();

    new void SetState_IndexForSave([In] int argValue);

    void SetState_vIndex([In] UInt16 argValue);

    void SetState_vTag([In] UInt16 argValue);

    new void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct and non-Direct mask accessors are separate slots with separate implementations.
    /// Nothing in this declaration links one to the other, so callers must pick the pair the
    /// implementation documents for their purpose.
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
    /// Each Enabled getter and setter below is its own slot. Setting one of them through this
    /// interface runs only that setter's body, and any effect on the other Enabled values depends
    /// on the implementation.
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
    /// The returned BSTR is copied into a managed string and then freed by the marshaler, so the
    /// callee must hand over a BSTR it allocated. A null BSTR arrives as a null string.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();

    /// <summary>
    /// For a BSTR passed in, the marshaler allocates a temporary BSTR from the managed string and
    /// frees it after the call. A native callee that wants to keep the text must copy it before
    /// returning.
    /// </summary>
    new void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DrawAsPreview();

    new void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    new double GetState_PropagationDelay();

    new void SetState_PropagationDelay([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetState_PadOwner();

    new void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// Value-type results such as RT_PCB.TObjectId travel through the hidden retval pointer, so the
    /// native definition of the type must match its managed layout exactly.
    /// </summary>
    new RT_PCB.TObjectId GetInstance_ObjectID();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();

    /// <summary>
    /// This I1 parameter has no [In], while many others in the interface have one. For a by-value
    /// parameter, direction is already in-only, so adding or dropping [In] changes nothing in how
    /// the value is marshaled.
    /// </summary>
    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

    new RT_PCB.TV7_LayerWrapper GetInstance_Layer();

    new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsModified();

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

    new void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    new double GetState_PasteMaskPercent();

    new void SetState_PasteMaskPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();

    new void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    new double GetState_PasteMaskManualPercent();

    new void SetState_PasteMaskManualPercent([In] double argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetOperState_IsModifying();

    new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

    new byte GetOperState_SelectionMemoryFlags();

    new void SetOperState_SelectionMemoryFlags(byte argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetOperState_BackConnectedPrim();

    new void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    new void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    /// <summary>
    /// The connective node and FPGA pin values are pointer-sized integers that the marshaler passes
    /// through untouched. Their meaning and lifetime belong entirely to the implementation.
    /// </summary>
    new nint GetOperState_ConnectiveNode();

    new void SetOperState_ConnectiveNode(nint argValue);

    new uint GetOperState_PreviewColor();

    new void SetOperState_PreviewColor(uint argValue);

    new float GetOperState_PreviewOpacity();

    new void SetOperState_PreviewOpacity( float argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vPolygon();

    new void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vComponent();

    new void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vCoordinate();

    new void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vDimension();

    new void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vLibComponent();

    new void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    new nint GetOperState_FFPGAPin();

    new void SetOperState_FFPGAPin(nint argValue);

    new int GetOperState_SubPolyIndex();

    new void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// The deletion, touch and creation timestamps are 32-bit unsigned values. Assigning a negative
    /// int needs an unchecked cast, which for example turns −1 into 4294967295.
    /// </summary>
    new uint GetOperState_DeletionTimestamp();

    new void SetOperState_DeletionTimestamp(uint argValue);

    new uint GetOperState_TouchTimestamp();

    new void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// The violations container is an interface reference, and it may be null. Callers should test
    /// for null before calling through it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    new void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

    new void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetOperState_SharedUnionOwner();

    new void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetProperty_VNext();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetProperty_VPrev();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetProperty_VTail();

    [return: MarshalAs(UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    new void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    new void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    new void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetOperState_vNet();

    new void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

    new int GetOperState_UnionIndex();

    new void SetOperState_UnionIndex(int argValue);

    new uint GetOperState_CreationTimestamp();

    new void SetOperState_CreationTimestamp(uint argValue);

    new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();

    /// <summary>
    /// argExpressionIndex is a plain 32-bit int with no range stated here. ExpressionResults_Get
    /// returns two separate booleans, the method result and argExpressionResult, and the two must
    /// not be read as one value.
    /// </summary>
    new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

    /// <summary>
    /// Because argExpressionResult is out, a managed implementer must assign it on every return
    /// path, and the caller's variable need not be initialised before the call. A native
    /// implementer gets a pointer to a one-byte slot for it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Clear();

    new void SwapLayerPairsForCustomMaskLayers();

    new void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    new void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    new void EndModify([In] nint argEventData);

    new void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

    new void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

    new void CheckEndModify([In] nint argEventData);

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    new void SetState_Default();

    new RT_PCB.TCoordPointWrapper GetState_Location();

    /// <summary>
    /// The lower-case names Getstate_x, Getstate_y, Setstate_x and Setstate_y are part of the
    /// managed contract. Native callers bind by slot, so renaming them would leave native code
    /// working and break only managed callers.
    /// </summary>
    new int Getstate_x();

    new int Getstate_y();

    new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

    new void Setstate_x(int argx);

    new void Setstate_y(int argy);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);

    new int ViolationCount();

    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// The bool result and the four coordinates are returned separately. Since the coordinates pass
    /// by ref, callers must initialise them and should look at the result before trusting what
    /// comes back.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();

    /// <summary>
    /// The graphical interface argument crosses as a bare IUnknown pointer. A native callee must
    /// QueryInterface for whatever interface it needs, and a managed callee receives it as a plain
    /// object.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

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

    new void On_RegisterWithPrimaryWarehouse();

    new void On_CancelPrimaryWarehouseRegistration();

    new void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    new void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    /// <summary>
    /// The coordinates collection passes by ref as an interface pointer in both directions. The
    /// callee may store a different object, or null, in the caller's variable, so callers must read
    /// the variable again after the call instead of keeping an earlier copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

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

    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The coordinate and offset arguments to the move and rotate members are 32-bit ints passed by
    /// value. Rotation angles are 8-byte doubles, so the native signatures must use the same widths
    /// for the stack layout to match.
    /// </summary>
    new void FreeRotate(int argx, int argy);

    new void MoveByXY(int argx, int argy);

    new void FastMoveByXY(int argx, int argy);

    new void MoveToXY(int argx, int argy);

    new void SetState_RotateBy(double argRotationAngle);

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

    new void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    new void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// RequiredParamterSpace keeps its spelling as it stands. Managed callers bind to this exact
    /// name, while native callers bind by slot.
    /// </summary>
    new int RequiredParamterSpace();

    new void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Unlike the other Export_ToParameters variants above, which are void, this one returns a
    /// one-byte bool. Its native implementation must therefore accept the extra retval pointer.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// The returned interface reference may be null. The bool argument crosses as one byte.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

    new void RevertPadTransformation();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();

    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();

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

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

    new void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    new void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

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
    /// The conversion pair takes and returns different types, a double percentage and an int
    /// expansion. A round trip through both can lose the fractional part.
    /// </summary>
    new int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);

    new double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);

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
    /// IsSaveable takes the format version by value and returns a one-byte bool. Different versions
    /// can be asked in turn without changing any state the caller can see.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    new uint GetHighLightColor();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetLogicalNet();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetLogicalComponent();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IGroupImplementation GetLogicalPolygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPrimitiveImplementation GetLogicalDifferentialPair();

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
    /// SetState_Preview takes eight by-value arguments: a one-byte bool, a 32-bit unsigned color, a
    /// 4-byte float opacity, two ints, then three 4-byte floats. The native signature must list
    /// them in exactly this order and these widths, since nothing is checked by name.
    /// </summary>
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

    new void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    new void SwapAssemblyTestPoint();

    new void SwapFabricationTestPoint();

    new void SwapTenting();

    /// <summary>
    /// IsEqualTo and SameAs both take an IPrimitiveImplementation and return a one-byte bool. They
    /// are separate slots with separate bodies, so their results need not agree.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();

    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// The layer-map arguments cross as interface pointers, and the mechanical layer kind passes by
    /// value. The bool result is the only signal sent back to the caller.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

    new void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

    new void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);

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

    new void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

    new void HandleBeforeClear();

    new void HandleClear();

    /// <summary>
    /// The two scope expressions cross as BSTRs in both directions, with the same ownership as
    /// other strings: returned text is freed by the marshaler after copying, and text passed in is
    /// freed after the call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Scope1Expression();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_Scope2Expression();

    void SetProperty_Scope1Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    void SetProperty_Scope2Expression([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// The rule-system object crosses as an interface pointer. A null reference passed in arrives
    /// as a null pointer on the native side.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

    void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);

    /// <summary>
    /// TmpPriority and Priority are 16-bit unsigned, ranging from 0 to 65535. An int such as 70000
    /// must be narrowed before the call; an unchecked cast gives 70000 − 65536 = 4464, so range
    /// checks belong before the cast.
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
    /// argSourceRule is typed through its full namespace, Rule_Abstract_intf.IRuleImplementation.
    /// It is the same interface the type derives from, so any implementing object can be passed,
    /// including one of this type.
    /// </summary>
    void Initialize([In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

    new RT_PCB.TUnit GetDisplayUnit();

    UInt16 Priority();

    /// <summary>
    /// BeginChange passes the rule set by plain ref, so values are copied in and back out.
    /// EndChange marks it [In] ref, which tells the marshaler to copy only toward the callee. For a
    /// value the marshaler has to copy, edits made inside EndChange therefore do not reach the
    /// caller's variable.
    /// </summary>
    void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

    void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetWhatsThisHelpString();

    /// <summary>
    /// Each of the scope tests returns one byte, read as true when nonzero. The two-argument forms
    /// take the primitives in a fixed order, so swapping argP1 and argP2 is a different call.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool Scope1Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool Scope2Includes([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SubscopeMatches([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckBinaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    bool CheckUnaryScope([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

    new int GetState_CollisionExpansion();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DataSummaryString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_DescriptorStringEx([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ScopeDescriptorString();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_AttributesDescriptorString([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    /// <summary>
    /// The violation argument is typed as GenericViolation_intf.IViolationImplementation. The
    /// object passed must implement that interface, or no pointer of that type can be produced for
    /// it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetState_ViolationDescriptorString([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);

    /// <summary>
    /// Unlike its neighbours, GetGridEntryValue takes RT_PCB.IPCB_Primitive, not
    /// IPrimitiveImplementation. The marshaler asks for that exact interface, so callers must
    /// supply objects that implement it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntryValue(int argi, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);

    /// <summary>
    /// This member and Import_FromUser_Execute above differ in name and argument count and are
    /// separate slots. The bool crosses as one byte, and the result returns through the retval
    /// pointer.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);

    [return: MarshalAs(UnmanagedType.I1)]
    bool SameAs([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);

    /// <summary>
    /// The container comes back as an interface reference through the retval pointer. Callers must
    /// allow for null and must not assume it is the same container object from one call to the
    /// next.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation ActualCheck([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    void ResetCache();

    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetSearchKeywords();

    new RT_PCB.TNetScope GetProperty_NetScope();

    new void SetProperty_NetScope(RT_PCB.TNetScope argValue);

    new RT_PCB.TRuleKind GetProperty_RuleKind();

    new void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);

    new void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrimitiveIsAllowedByRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

    new void ResetScope1Evaluator();

    new void ResetScope2Evaluator();

    new void UpdateScope1Evaluator(int argPostIndex);

    new void UpdateScope2Evaluator(int argPostIndex);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry0Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry1Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry2Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry3Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry4Value([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry5Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry6Value();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetGridEntry7Value();

    /// <summary>
    /// The absolute and most-frequent width getters take no layer, while the per-layer getters
    /// below take one by value. Both are 32-bit ints, so callers that mix them must use the same
    /// units the implementation uses.
    /// </summary>
    int GetProperty_MaxWidthAbsolute();

    int GetProperty_MinWidthAbsolute();

    int GetProperty_FavoredWidthMostFrequent();

    void SetProperty_MaxWidthPropagated([In] int argValue);

    void SetProperty_MinWidthPropagated([In] int argValue);

    void SetProperty_FavoredWidthPropagated([In] int argValue);

    /// <summary>
    /// The layer argument carries [In], which for a by-value parameter only restates the default
    /// direction. The per-layer getter and setter are separate slots, so a value set for one layer
    /// is read back only through the matching getter.
    /// </summary>
    int GetProperty_MaxWidth([In] RT_PCB.TV7_LayerWrapper argL);

    int GetProperty_MinWidth([In] RT_PCB.TV7_LayerWrapper argL);

    int GetProperty_FavoredWidth([In] RT_PCB.TV7_LayerWrapper argL);

    void SetProperty_MaxWidth([In] RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

    void SetProperty_MinWidth([In] RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

    void SetProperty_FavoredWidth([In] RT_PCB.TV7_LayerWrapper argL, [In] int argValue);

    /// <summary>
    /// The impedance values are 8-byte doubles passed by value, and the profile ID crosses as a
    /// BSTR freed by the marshaler after the call.
    /// </summary>
    void SetProperty_ImpedanceDriven([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    void SetProperty_FavoredImpedance([In] double argValue);

    void SetProperty_MaxImpedance([In] double argValue);

    void SetProperty_MinImpedance([In] double argValue);

    void SetProperty_ImpedanceProfileId([In, MarshalAs(UnmanagedType.BStr)] string argValue);

    [return: MarshalAs(UnmanagedType.Interface)]
    LayerHashWrapper_intf.ILayerToCoordWrapperImplementation GetProperty_FavoredWidths();

    /// <summary>
    /// Each substack accessor takes a layer by value and a substack ID as a BSTR. Callers must pass
    /// the same ID string to the getter and the setter to address the same entry.
    /// </summary>
    int GetProperty_MaxWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID);

    int GetProperty_MinWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID);

    int GetProperty_PreferredWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID);

    void SetProperty_MaxWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argValue);

    void SetProperty_MinWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argValue);

    void SetProperty_PreferredWidthAtSubStack([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_ImpedanceDriven();

    [return: MarshalAs(UnmanagedType.I1)]
    bool GetProperty_CheckConnectedCopper();

    double GetProperty_FavoredImpedance();

    [return: MarshalAs(UnmanagedType.BStr)]
    string GetProperty_ImpedanceProfileId();

    double GetProperty_MaxImpedance();

    double GetProperty_MinImpedance();

    void SetProperty_CheckConnectedCopper([In, MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The point-based width getters take a layer and two 32-bit ints and return a 32-bit int.
    /// Nothing here marks a failure, so any failure reaches managed callers only as an exception
    /// raised from a failing HRESULT.
    /// </summary>
    int GetMaxWidthAtLayerPoint([In] RT_PCB.TV7_LayerWrapper argL, int argX, int argY);

    int GetMinWidthAtLayerPoint([In] RT_PCB.TV7_LayerWrapper argL, int argX, int argY);

    int GetPreferredWidthAtLayerPoint([In] RT_PCB.TV7_LayerWrapper argL, int argX, int argY);

    /// <summary>
    /// Substack IDs come back as an enumerable interface, not as an array. Each ID read from it can
    /// then be passed to GetSubStackById, ContainsSubstack or DeleteSubStackData.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    StdTypesEnumerable_intf.IWideStringEnumerable GetSubStackIds();

    [return: MarshalAs(UnmanagedType.Interface)]
    LayerObj_intf.ILayerStackImplementation GetSubStackById([In, MarshalAs(UnmanagedType.BStr)] string argSubstackId);

    [return: MarshalAs(UnmanagedType.I1)]
    bool ContainsSubstack([In, MarshalAs(UnmanagedType.BStr)] string argSubstackId);

    void DeleteSubStackData([In, MarshalAs(UnmanagedType.BStr)] string argSubstackId);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsLayerDefined([In] RT_PCB.TV7_LayerWrapper argL, [In, MarshalAs(UnmanagedType.BStr)] string argLSID);

    /// <summary>
    /// Each IsUniform member returns its answer as a one-byte bool and the width through out. A
    /// managed implementer must assign argWidth on every path, and callers should use it only after
    /// checking the bool.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUniformMaxWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, out int argWidth);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUniformMinWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, out int argWidth);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsUniformPreferredWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, out int argWidth);

    void SetUniformMaxWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argWidth);

    void SetUniformMinWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argWidth);

    void SetUniformPreferredWidth([In, MarshalAs(UnmanagedType.BStr)] string argLSID, [In] int argWidth);

    [return: MarshalAs(UnmanagedType.Interface)]
    LayerObj_intf.IImpedanceProfileImplementation GetImpedanceProfile();

    /// <summary>
    /// argImpedance has no [In], but as a by-value double it is marshaled exactly like the [In]
    /// doubles above. The returned profile reference may be null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    LayerObj_intf.IImpedanceProfileImplementation FindImpedanceProfileForRule( double argImpedance);

    [return: MarshalAs(UnmanagedType.I1)]
    bool IsValid();

    /// <summary>
    /// The bool argument crosses as one byte. Invalidate and IsValid are separate slots, and
    /// nothing in this declaration forces a particular order between them.
    /// </summary>
    void Invalidate([MarshalAs(UnmanagedType.I1)] bool argUpdateMinMaxValues);

}
