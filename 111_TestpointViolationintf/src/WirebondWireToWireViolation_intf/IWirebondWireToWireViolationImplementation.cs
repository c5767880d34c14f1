/*
 * Declares a COM interface through which managed code calls a native object that is at once a
 * clearance violation, a custom-drawn violation, a generic violation, a primitive and a contained
 * object. Each call goes through the native object's vtable. The slot is fixed by the member's
 * position in the list below, and the interop marshaller converts the arguments as each MarshalAs,
 * In, ref or out marking directs. Because the interface derives from IUnknown and not IDispatch,
 * nothing is bound by name at run time; only slot position and signature tie a managed call to its
 * native method. The interface holds no state of its own.
 */
using System;
using System.Runtime.InteropServices;

namespace WirebondWireToWireViolation_intf
{
  /// <summary>
  /// The Guid is the interface identifier the runtime passes to QueryInterface when a native object
  /// is cast to this type. If the native object does not answer to it, the cast throws
  /// InvalidCastException. InterfaceIsIUnknown places the three IUnknown methods in slots 0 to 2,
  /// so the first member declared below takes slot 3.
  /// </summary>
  [Guid("394e7652-39f2-597c-8146-8699e179d25f"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
  public interface IWirebondWireToWireViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
  {
    /// <summary>
    /// For an IUnknown-based interface, the runtime lays out only the members declared on the
    /// interface itself; inherited members are not in its vtable. That is why every base member is
    /// restated here with new. Order is the contract. GetOrCreateNativeWrapper is slot 3 and
    /// SetNativeWrapper is slot 4. If a line were inserted above SetNativeWrapper, a call to it
    /// would use slot 5, which natively belongs to GetOrCreateManagedWrapper. The call would then
    /// run the wrong method with mismatched arguments.
    /// </summary>
    new nint GetOrCreateNativeWrapper();
    /// <summary>
    /// nint is pointer-sized and crosses the boundary unchanged, without marshalling. The runtime
    /// does not track what it refers to or keep it alive.
    /// </summary>
    new void SetNativeWrapper(nint argValue);
    /// <summary>
    /// A return marshalled as Interface and typed object comes back as whatever COM object the
    /// native side hands over, wrapped for managed use. The caller must cast it to a concrete
    /// interface before calling through it.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new object GetOrCreateManagedWrapper();
    /// <summary>
    /// [In] on an interface argument sends the pointer into the call only; the marshaller copies
    /// nothing back into the caller's variable.
    /// </summary>
    new void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);
    /// <summary>
    /// UnmanagedType.I1 passes the bool as one byte: true goes across as 1 and false as 0, and on
    /// return any non-zero byte reads as true. Without it, the marshaller would use the four-byte
    /// Win32 BOOL and the width would no longer match the native signature. Every bool parameter
    /// and return in this interface carries this marking.
    /// </summary>
    new void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
    new nint GetProperty_vQuadTreeNode();
    /// <summary>
    /// [In] on a by-value argument matches the default direction, so it does not change how the
    /// value is passed.
    /// </summary>
    new void SetProperty_vQuadTreeNode([In] nint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
    new void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
    /// <summary>
    /// No member carries PreserveSig. Each native method therefore returns an HRESULT, and the
    /// declared C# return value travels as a trailing out pointer. A failing HRESULT is raised as
    /// an exception before any return value is produced. A void member like this one reports
    /// failure only that way.
    /// </summary>
    new void PushSelfOnly();
    new void PushState(RT_PCB.TCopyMode argCopyMode);
    new void PopState();
    new void ClearLastState();
    /// <summary>
    /// Each ref int is a pointer to the caller's variable, so the native side can read the value
    /// passed in and overwrite it. C# requires all four variables to be assigned before the call,
    /// and the caller reads the corners back afterwards. This line has no new, but like every
    /// declaration here it takes the slot at its position.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
    /// <summary>
    /// Both overloads take separate slots in the order written. COM has no overload resolution, so
    /// which native method runs depends only on which of these two lines the C# compiler binds the
    /// call to.
    /// </summary>
    new void InitAfterCreation();
    new void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
    new void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// System.Guid crosses as the 16-byte GUID structure, by value in both directions.
    /// </summary>
    new System.Guid GetGuid();
    new void SetGuid([In] System.Guid argGuid);
    /// <summary>
    /// The mask widths are fixed by the signatures: 16 bits for fields 1 and 3, and 8 bits for
    /// field 2. The matching getters return the same widths, ushort and byte, so a mask built for
    /// one field cannot be passed to another without an explicit cast.
    /// </summary>
    new void SetBitField1(ushort argMask);
    new void SetBitField2(byte argMask);
    new void SetBitField3(ushort argMask);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InSelectionMemory(int argMemoryIndex);
    new void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsPreRoute();
    new void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd1();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_DanglingEnd2();
    new void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowDashedDraw();
    new void SetProperty_ForceHollowDashedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ForceHollowHatchedDraw();
    new void SetProperty_ForceHollowHatchedDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_WasInBoard();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_InBackground();
    new void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    new void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
    new ushort GetBitField1();
    new byte GetState_BitField2();
    new ushort GetState_BitField3();
    /// <summary>
    /// GetState_IndexForSave is a 32-bit int, while vIndex and vTag are 16-bit ushort. Passing a
    /// larger int to SetState_vIndex needs an explicit cast that drops the upper bits: 70000
    /// becomes 4464, that is 70000 minus 65536.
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
    new void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Each mask value has both a Direct getter and setter and a plain pair further down. They are
    /// separate slots, and nothing in this declaration makes the two routes return or store the
    /// same value.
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
    new void SetProperty_Enabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_Direct([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_vNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_vPolygon([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_vComponent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_Enabled_vDimension([MarshalAs(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DynamicDraw();
    new void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// The string arrives as a BSTR that the native side allocates and hands over. The marshaller
    /// copies it into a managed string and then frees the BSTR, so the caller owns only the managed
    /// copy.
    /// </summary>
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_UniqueID();
    /// <summary>
    /// For an [In] BSTR, the marshaller allocates a BSTR from the managed string for the length of
    /// the call and frees it afterwards, so the native side must copy the text to keep it. A null
    /// string crosses as a null BSTR.
    /// </summary>
    new void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_DrawAsPreview();
    new void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new double GetState_PropagationDelay();
    /// <summary>
    /// The double crosses as an 8-byte IEEE value, by value, with no rounding by the marshaller.
    /// </summary>
    new void SetState_PropagationDelay([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsEmbeddedComponentCavity();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    new void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    new RT_PCB.TObjectId GetInstance_ObjectID();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetQueuedForRedraw();
    /// <summary>
    /// Unlike most setters here, this one has MarshalAs I1 but no [In]. For a by-value bool that
    /// makes no difference to the call.
    /// </summary>
    new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsModified();
    /// <summary>
    /// Colours cross as raw 32-bit unsigned values. The marshaller neither packs nor unpacks their
    /// channels.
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
    new void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new double GetState_PasteMaskPercent();
    new void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PasteMaskManualUsePercent();
    new void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new double GetState_PasteMaskManualPercent();
    new void SetState_PasteMaskManualPercent([In] double argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetOperState_IsModifying();
    /// <summary>
    /// The IsModifying getter and setter pass one byte each way. Reading the flag back after
    /// setting it is a separate native call, in a separate slot.
    /// </summary>
    new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
    new byte GetOperState_SelectionMemoryFlags();
    new void SetOperState_SelectionMemoryFlags(byte argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    new void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    new void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    new nint GetOperState_ConnectiveNode();
    /// <summary>
    /// The connective node crosses as a bare pointer-sized value, like the wrapper handles near the
    /// top of the interface. Nothing keeps what it refers to alive.
    /// </summary>
    new void SetOperState_ConnectiveNode(nint argValue);
    new uint GetOperState_PreviewColor();
    new void SetOperState_PreviewColor(uint argValue);
    new float GetOperState_PreviewOpacity();
    /// <summary>
    /// The opacity is a 4-byte float. A double passed in needs an explicit cast and loses
    /// precision; for example, 0.1 becomes the nearest float, about 0.100000001.
    /// </summary>
    new void SetOperState_PreviewOpacity(float argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    new void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    new void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    new void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    new void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    new void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    new nint GetOperState_FFPGAPin();
    new void SetOperState_FFPGAPin(nint argValue);
    new int GetOperState_SubPolyIndex();
    new void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// The timestamps are unsigned 32-bit values, ranging from 0 to 4294967295. The declarations
    /// attach no ordering or wrap-around rule to them.
    /// </summary>
    new uint GetOperState_DeletionTimestamp();
    new void SetOperState_DeletionTimestamp(uint argValue);
    new uint GetOperState_TouchTimestamp();
    new void SetOperState_TouchTimestamp(uint argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    new void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    new void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    new void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    [return: MarshalAs(UnmanagedType.Interface)]
    new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    new void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    new void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IGroupImplementation GetOperState_vNet();
    new void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    new int GetOperState_UnionIndex();
    new void SetOperState_UnionIndex(int argValue);
    new uint GetOperState_CreationTimestamp();
    new void SetOperState_CreationTimestamp(uint argValue);
    new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Get_KeepoutEnabled();
    /// <summary>
    /// argExpressionIndex is a plain int and the result travels as one byte. Which indexes the
    /// native side accepts is not constrained here.
    /// </summary>
    new void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool ExpressionResults_Clear();
    new void SwapLayerPairsForCustomMaskLayers();
    new void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    new void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
    /// <summary>
    /// BeginModify and CancelModify take a one-byte flag, while EndModify takes a pointer-sized
    /// argEventData that crosses unmarshalled. Passing zero is legal at the interop level; what it
    /// means is up to the native side.
    /// </summary>
    new void EndModify([In] nint argEventData);
    new void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
    /// <summary>
    /// The two bool arguments are positional and of the same type. Swapping argDoFinishModify and
    /// argDoPopState compiles and marshals without complaint but hands the native side the other
    /// meaning.
    /// </summary>
    new void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
    new void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);
    new void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
    new void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);
    new void CheckEndModify([In] nint argEventData);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    new void SetState_Default();
    new RT_PCB.TCoordPointWrapper GetState_Location();
    /// <summary>
    /// Getstate_x, Getstate_y and their setters keep the lower-case s. Binding goes by slot, not
    /// name, so only managed callers depend on this exact spelling.
    /// </summary>
    new int Getstate_x();
    new int Getstate_y();
    new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    new void Setstate_x(int argx);
    new void Setstate_y(int argy);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_StrictHitTest(int argHitX, int argHitY);
    new int ViolationCount();
    /// <summary>
    /// These bounding-rectangle variants share the four-ref-int pattern. Each is its own slot, so
    /// each needs its own four initialised variables, or reused ones reset between calls.
    /// </summary>
    new void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    new void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_ObjectIDString();
    /// <summary>
    /// Import_FromUser and Import_FromUser_Execute have the same signature, an object marshalled as
    /// a COM interface pointer in and a TChangeScope out, yet they are distinct slots. Calling one
    /// instead of the other still compiles.
    /// </summary>
    new RT_PCB.TChangeScope Import_FromUser([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
    new void Import_FromUser_PreProcess();
    new RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface);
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
    new void On_RegisterWithPrimaryWarehouse();
    new void On_CancelPrimaryWarehouseRegistration();
    new void On_RegisterWithSpatialWarehouse([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
    new void On_CancelSpatialWarehouseRegistration([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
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
    /// <summary>
    /// The anchor index goes in as an int, and the coordinates come back through ref.
    /// ClosestAnchor_Index gives the index this call can take.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    new void HighLight();
    new void ConnectivelyInValidate();
    new void HideNetConnects();
    new void ShowNetConnects();
    new void HideNetJumpers();
    new void ShowNetJumpers();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Coordinates cross as 32-bit ints and rotation angles as doubles, all by value. Nothing here
    /// converts units or normalises angles.
    /// </summary>
    new void FreeRotate(int argx, int argy);
    new void MoveByXY(int argx, int argy);
    new void FastMoveByXY(int argx, int argy);
    new void MoveToXY(int argx, int argy);
    new void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// SetState_SwapToOtherSide and SetState_Mirror have the same signature, int axis then
    /// TMirrorOperation. Only slot position separates them.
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
    new void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The versioned import and export members occupy slots in the order written, not in version
    /// order: 4, 6 and 7 come first, then RequiredParamterSpace, then version 3. Sorting them would
    /// shift slots. Export_ToParameters_Version3 is the only export among them that returns a byte.
    /// </summary>
    new void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    new void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// RequiredParamterSpace keeps its spelling. It returns a plain int and takes no arguments.
    /// </summary>
    new int RequiredParamterSpace();
    new void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
    new void RevertPadTransformation();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsRoom();
    new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_LockedUseOwner();
    /// <summary>
    /// The layer wrapper is passed by value, so the native side works on its own copy and the
    /// caller's value is untouched.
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
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetTouchingTracksArcs([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs(UnmanagedType.I1), In] bool argIsLastState, [MarshalAs(UnmanagedType.I1), In] bool argTreatViasAsTracks);
    new void GetTouchedPadVia([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    new void SetState_Board([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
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
    /// These two convert in opposite directions: a double percentage to an int expansion, and an
    /// int expansion back to a double percentage. A round trip need not return the starting value,
    /// since the int step drops any fraction.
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
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    new uint GetHighLightColor();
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
    /// Eight arguments are passed positionally: enable, colour, opacity, z, height, then three
    /// float scales. argSX, argSY and argSZ share a type, so transposing them compiles and marshals
    /// but sends different scales. The same goes for argZ and argHeight.
    /// </summary>
    new void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    new void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);
    new void SwapAssemblyTestPoint();
    new void SwapFabricationTestPoint();
    new void SwapTenting();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool HasOwnPropertiesDialog();
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// The layer map comes first and the board last here. TryReplaceLayerByLayer, two lines down,
    /// reverses that and takes the board first.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// This variant returns nothing. The two kind-based variants above return a one-byte result.
    /// </summary>
    new void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);
    new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    [return: MarshalAs(UnmanagedType.Interface)]
    new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    new void ApplyPadSpecificProperties([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPad);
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
    new void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);
    new void HandleBeforeClear();
    new void HandleClear();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetRule();
    new void SetRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule);
    new RT_PCB.TRuleKind GetRuleKind();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_Name();
    new void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] string argValue);
    new void DoCrossProbe();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsCustomDrawViolation();
    /// <summary>
    /// The _IAbstractViolationImplementation suffix gives this member a name distinct from
    /// HighLight declared earlier. Each is its own slot with its own signature, the one here taking
    /// a highlight manager and a masking flag.
    /// </summary>
    new void Highlight_IAbstractViolationImplementation([MarshalAs(UnmanagedType.Interface), In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAs(UnmanagedType.I1), In] bool argMasking);
    new void MakeViolationLayerCurrent();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    new void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void UnlinkPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void LinkToPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The rule comes first, then the two primitives. All three are the same interface type, so any
    /// ordering compiles, and only the position tells the native side which is which.
    /// </summary>
    new void InitAfterCreation_IViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    new void SetPrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
    new void SetPrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim);
    new RT_PCB.TCoordRectWrapper GetCustomRect();
    [return: MarshalAs(UnmanagedType.Interface)]
    new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    new void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaiveable();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetIsWaived();
    new uint GetViolationColor();
    [return: MarshalAs(UnmanagedType.Interface)]
    new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
    new void SetWaivedInfo([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
    new void SetState_Description([MarshalAs(UnmanagedType.BStr), In] string argValue);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_Description();
    new int GetSubPolyIndex1();
    new int GetSubPolyIndex2();
    new void SetSubPolyIndex1(int argValue);
    new void SetSubPolyIndex2(int argValue);
    new void Init_IViolationImplementation();
    new void UpdateDisplayForAssociatedPrimitives();
    /// <summary>
    /// The two primitives are positional and of the same type. The parameterless
    /// UpdateDisplayForAssociatedPrimitives above is a separate slot.
    /// </summary>
    new void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsViolationUnary();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetState_SpecificDetailsString();
    new void DoHighlight();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetPrimitiveKindDescription([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void RemovePrimitiveFromViolation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [return: MarshalAs(UnmanagedType.Interface)]
    new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsValid();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsTheSameViolation([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argViolation);
    new void ReplacePrimitive1([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void ReplacePrimitive2([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new void AddInvolvedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsDirectlyConnectedPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    new RT_PCB.TCoordRectWrapper GetBoundingRect();
    new void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
    new int GetProperty_CircleRadius();
    new RT_PCB.TCoordPointWrapper GetProperty_Location();
    new void SetProperty_CircleRadius([In] int argValue);
    new void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
    /// <summary>
    /// The two clearance-initialisation overloads differ only by the int argGap placed between
    /// argPrim2 and argViolPt1, and each has its own slot. The points and the layer pass by value.
    /// The hole-clearance flag is one byte.
    /// </summary>
    new void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
    new void InitAfterCreation_IClearanceViolationImplementation([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrim2, int argGap, RT_PCB.TCoordPointWrapper argViolPt1, RT_PCB.TCoordPointWrapper argViolPt2, RT_PCB.TV7_LayerWrapper argViolLayer, [MarshalAs(UnmanagedType.I1)] bool argIsHoleClearanceViolation);
    /// <summary>
    /// The arrow lines come back as TCoordLine values, while the V lines come back as IPointArray
    /// interface pointers. An interface return may be null, whereas a value return always carries a
    /// value.
    /// </summary>
    new RT_PCB.TCoordLine GetProperty_1StArrowLine();
    [return: MarshalAs(UnmanagedType.Interface)]
    new PointArray_intf.IPointArray GetProperty_1StVLine();
    new RT_PCB.TCoordLine GetProperty_2NdArrowLine();
    [return: MarshalAs(UnmanagedType.Interface)]
    new PointArray_intf.IPointArray GetProperty_2NdVLine();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsSameNet();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsShort();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_ItemName1();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_ItemName2();
    new RT_PCB.TMatrixItemType GetProperty_ItemType1();
    new RT_PCB.TMatrixItemType GetProperty_ItemType2();
    new int GetProperty_RuleValue();
    new double GetProperty_TextAngle();
    new RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_ValueIsIntit();
    [return: MarshalAs(UnmanagedType.BStr)]
    new string GetProperty_ViolationText();
    new void SetProperty_IsHoleClearanceViolation([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_IsSameNet([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new void SetProperty_ItemName1([MarshalAs(UnmanagedType.BStr), In] string argValue);
    new void SetProperty_ItemName2([MarshalAs(UnmanagedType.BStr), In] string argValue);
    new void SetProperty_ItemType1([In] RT_PCB.TMatrixItemType argValue);
    new void SetProperty_ItemType2([In] RT_PCB.TMatrixItemType argValue);
    new void SetProperty_RuleValue([In] int argValue);
    new void SetProperty_ViolationPt1([In] RT_PCB.TCoordPointWrapper argValue);
    new void SetProperty_ViolationPt2([In] RT_PCB.TCoordPointWrapper argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetProperty_IsHoleClearanceViolation();
    new RT_PCB.TCoordPointWrapper GetProperty_ViolationPt1();
    new RT_PCB.TCoordPointWrapper GetProperty_ViolationPt2();
    new void SetProperty_ValueIsIntit([MarshalAs(UnmanagedType.I1), In] bool argValue);
    new int GetProperty_Gap();
    new int GetProperty_TextHeight();
    /// <summary>
    /// GetState_ActualClearance returns a double, while ActualClosestDistance is read and written
    /// as an int. They are separate slots, and nothing in the declaration links their values.
    /// </summary>
    new double GetState_ActualClearance();
    new int GetProperty_ActualClosestDistance();
    new void SetProperty_ActualClosestDistance([In] int argValue);
    /// <summary>
    /// The 3D violation points cross by value in both directions, so the caller holds a copy and
    /// changing it does not reach the native side until it is passed back to the matching setter.
    /// </summary>
    new RT_PCB.TCoordPoint3D GetProperty_ViolationPt3D1();
    new void SetProperty_ViolationPt3D1([In] RT_PCB.TCoordPoint3D argValue);
    new RT_PCB.TCoordPoint3D GetProperty_ViolationPt3D2();
    new void SetProperty_ViolationPt3D2([In] RT_PCB.TCoordPoint3D argValue);
  }
}
