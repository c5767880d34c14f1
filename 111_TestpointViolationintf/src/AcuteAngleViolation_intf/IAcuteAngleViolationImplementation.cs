/*
 * Declares a COM-visible, IUnknown-based interface with a fixed IID, so native and managed code
 * call a violation object by vtable slot rather than by name. A .NET interface of this kind places
 * only its own declared members in its vtable, not its base interfaces' members. So the body
 * redeclares the base members in sequence, grouped by the nested regions. It ends with the few
 * members only this interface adds: a creation call taking a rule, three primitives, a centre, an
 * angle and a layer, plus angle, helper-primitive, radius and location accessors. Declaration
 * order is the binary contract, and inserting, removing or reordering any member shifts every
 * later slot.
 */
namespace AcuteAngleViolation_intf;

using global::System;
using global::System.Runtime.InteropServices;
using global::System.Runtime.InteropServices.ComTypes;
using global::AbstractViolation_intf;
using global::BaseCustomDrawViolation_intf;
using global::BaseImplementation_intf;
using global::ContainedObject_intf;
using global::Coordinates_intf;
using global::GenericViolation_intf;
using global::Datalib0_intf;
using global::HighlightManager_intf;
using global::RT_ParameterList;
using global::AdditionalPrimitive3DInformation_intf;
using global::PCBDataModel.Interfaces;
using global::PCBDataModel.Interfaces.Primitive;
using global::RT_PCB;
using global::PCBDataModel.Interfaces.GeometricPrimitive;
using global::AbstractContainer_intf;
using global::System.Collections.Generic;
using global::System.Linq;

/// <summary>
/// AcuteAngleViolation Interface
/// </summary>
[ComVisible(true), 
 InterfaceType(ComInterfaceType.InterfaceIsIUnknown),
 Guid("E95B66AA-2672-5D3F-9B90-9F87363F9FB9")]
public interface IAcuteAngleViolationImplementation : BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    #region these members inherit from 'BaseCustomDrawViolation_intf::ICenteredCustomDrawnViolationImplementation'
    #region these members inherit from 'BaseCustomDrawViolation_intf::IBaseCustomDrawnViolationImplementation'
    #region these members inherit from 'GenericViolation_intf::IViolationImplementation'
    #region these members inherit from 'AbstractViolation_intf::IAbstractViolationImplementation'
    #region these members inherit from 'Datalib0_intf::IPrimitiveImplementation'
    #region these members inherit from 'ContainedObject_intf::IContainedObjectImplementation'
    #region these members inherit from 'BaseImplementation_intf::IBaseImplementation'

    /// <summary>
    /// Provides the native wrapper of the automation object. The wrapper can be used to call methods of the 'native' 'BaseImplementation' interface
    /// </summary>
    nint GetOrCreateNativeWrapper();

    /// <summary>
    /// Sets the native wrapper of the automation object. The wrapper can be used to call methods of the 'native' 'BaseImplementation' interface
    /// </summary>
    void SetNativeWrapper(nint argValue);

    /// <summary>
    /// Provides the managed wrapper of the automation object. The wrapper can be used to call methods of the 'managed' 'BaseImplementation' interface
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// Sets the managed wrapper of the automation object. The wrapper can be used to call methods of the 'managed' 'BaseImplementation' interface
    /// </summary>
    void SetManagedWrapper([MarshalAsAttribute(UnmanagedType.Interface), In] object argValue);

    /// <summary>
    /// Disposes the object. If argDestroyNativeWrapper is true the native wrapper is freed as well.
    /// </summary>
    void DoDispose([MarshalAsAttribute(UnmanagedType.I1)] bool argDestroyNativeWrapper);


    /// <summary>
    /// Property IBaseImplementation.LastState_AsC
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// Property IBaseImplementation.vQuadTreeNode_AsC
    /// </summary>
    nint GetProperty_vQuadTreeNode();

    /// <summary>
    /// Property IBaseImplementation.vQuadTreeNode_AsC
    /// </summary>
    void SetProperty_vQuadTreeNode([In] nint argValue);

    /// <summary>
    /// Replicates this object using the supplied copy mode. The caller
    /// assumes ownership of the new object
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// Copies the state of this object to another, replacing its entire state
    /// (just like operator=()).
    /// </summary>
    void CopyTo([MarshalAsAttribute(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// Pushes the state of this object onto the undo stack, such that the
    /// current state can be reverted back to at some later time.
    /// </summary>
    void PushSelfOnly();

    /// <summary>
    /// Pushes the state of all modified objects onto their respective undo
    /// stacks, such that the current state can be reverted back to at some
    /// later time. Must always be used together with the PopState function!
    /// </summary>
    void PushState(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// Pops the state of all abortable objects off their respective undo stacks.
    /// Must always be used together with the PushState function!
    /// </summary>
    void PopState();

    /// <summary>
    /// Clears the undo stack History.
    /// </summary>
    void ClearLastState();

    /// <summary>
    /// Method IBaseImplementation.GetState_BoundingRectangle
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    /// <summary>
    /// Returns the rectangle as a TCoordRectWrapper value instead of writing four ref ints like the
    /// method declared just above it. The declaration does not say whether the two report the same
    /// rectangle, so a caller should not derive one from the other.
    /// </summary>
    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    /// <summary>
    /// InitAfterCreation is a public method used to initialize derived-class member fields.
    /// </summary>
    void InitAfterCreation();

    /// <summary>
    /// InitAfterCreation is a public method used to initialize derived-class member fields.
    /// </summary>
    void InitAfterCreation([MarshalAsAttribute(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);


    /// <summary>
    /// Property IBaseImplementation.InstanceOwnerBoard
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    /// <summary>
    /// Property IBaseImplementation.InstanceOwnerBoard
    /// </summary>
    void SetInstance_OwnerBoard([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// System.Guid is a 16-byte blittable struct, so it crosses the boundary by value without any
    /// MarshalAs attribute. The setter that follows takes the same layout.
    /// </summary>
    global::System.Guid GetGuid();

    /// <summary>
    /// The [In] attribute only states the marshaling direction. The Guid is copied into the call,
    /// and nothing is written back to the caller's variable.
    /// </summary>
    void SetGuid([In] global::System.Guid argGuid);
    /// <summary>
    /// The mask widths differ: fields 1 and 3 are ushort (0 to 65535), field 2 is a byte (0 to
    /// 255), and the getters further down return the same widths. Narrowing a wider value needs an
    /// explicit cast that silently drops the high bits; for example, (byte)0x1FF becomes 0xFF.
    /// </summary>
    void SetBitField1(ushort argMask);
    void SetBitField2(byte argMask);
    void SetBitField3(ushort argMask);
    /// <summary>
    /// The selection memory is addressed by a plain int index, and the signature sets no range on
    /// it. The bool result crosses as a single byte because of UnmanagedType.I1. Without that
    /// attribute, COM interop marshals bool as a two-byte VARIANT_BOOL, and the two sides would
    /// disagree on the return size.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);
    /// <summary>
    /// Takes the same int index as the getter above. Nothing in the signature maps one index space
    /// onto another, so a set followed by a get must use identical index values.
    /// </summary>
    void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// Every bool getter and setter pair in this interface carries UnmanagedType.I1, so the native
    /// side sees one byte. When such a byte is marshaled back, zero becomes false and any nonzero
    /// value becomes true.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();
    void SetProperty_IsPreRoute([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Each end has its own getter and its own setter rather than one indexed call. Both getters
    /// come before both setters, and native callers depend on that interleaving for slot positions.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();
    void SetProperty_DanglingEnd1([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    void SetProperty_DanglingEnd2([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Dashed and hollow-hatched drawing are separate flags with separate setters. Nothing in these
    /// signatures makes them mutually exclusive, so both can be passed as true.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();
    void SetProperty_ForceHollowDashedDraw([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();
    void SetProperty_ForceHollowHatchedDraw([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Only a getter is declared for this flag; no SetProperty_WasInBoard exists in this interface.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_WasInBoard();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_InBackground();
    void SetProperty_InBackground([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Interface-typed returns marked UnmanagedType.Interface arrive as COM interface pointers
    /// wrapped for managed use, and a null pointer arrives as null. The setter after it passes the
    /// reference inbound only, so the caller's variable is never replaced by the call.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
    void SetState_LayerKindMap([MarshalAsAttribute(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);
    /// <summary>
    /// The three bit-field getters mirror the setters above in width: ushort, byte, ushort. Only
    /// the second one carries the GetState_ prefix, and its exact spelling matters to managed
    /// callers.
    /// </summary>
    ushort GetBitField1();
    byte GetState_BitField2();
    ushort GetState_BitField3();
    int GetState_IndexForSave();
    /// <summary>
    /// This getter pairs with SetState_InDRCCheck further down. There, [In] is written before
    /// MarshalAs, but attribute order does not change marshaling, so both sides treat the flag as
    /// one byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_InDRCCheck();
    /// <summary>
    /// Returned as an unsigned 32-bit value. Storing it in an int needs an unchecked cast, and
    /// values above 2147483647 turn negative; for example, 4294967295 becomes -1.
    /// </summary>
    uint GetState_LocalUniqueID();
    /// <summary>
    /// vIndex and vTag are 16-bit unsigned, both here and in their setters. Passing a larger number
    /// needs a cast that wraps it; for example, (ushort)65536 becomes 0.
    /// </summary>
    ushort GetState_vIndex();
    ushort GetState_vTag();
    void SetState_IndexForSave([In] int argValue);
    void SetState_vIndex([In] ushort argValue);
    void SetState_vTag([In] ushort argValue);
    void SetState_InDRCCheck([In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The Direct mask accessors sit apart from the plain mask-expansion accessors declared further
    /// down and occupy their own slots. The interface states no relation between the two sets, so
    /// switching a call from one form to the other is not a neutral change as far as this
    /// declaration shows.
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
    /// Returns the data-model primitive as an interface pointer. It is the same interface type that
    /// InitAfterCreation(IPCBDM_Primitive) and Init take as input.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
    /// <summary>
    /// Expansion amounts are plain ints with no unit or sign restriction in the signature, so a
    /// negative value passes through this boundary unchanged. The six getters form one block before
    /// the six setters, and that grouping is part of the slot order.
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
    /// Property IPCBDM_PrimitiveContainer.Enabled
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_Direct
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_Direct();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vNet
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vNet();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vPolygon
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vPolygon();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vComponent
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vComponent();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vCoordinate
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vCoordinate();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vDimension
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Enabled_vDimension();

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled
    /// </summary>
    void SetProperty_Enabled([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_Direct
    /// </summary>
    void SetProperty_Enabled_Direct([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vNet
    /// </summary>
    void SetProperty_Enabled_vNet([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vPolygon
    /// </summary>
    void SetProperty_Enabled_vPolygon([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vComponent
    /// </summary>
    void SetProperty_Enabled_vComponent([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vCoordinate
    /// </summary>
    void SetProperty_Enabled_vCoordinate([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);

    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.Enabled_vDimension
    /// </summary>
    void SetProperty_Enabled_vDimension([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// A one-byte flag with a getter and setter declared back to back, like most flags in this
    /// interface.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_DynamicDraw();
    void Set_DynamicDraw([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Returned strings are BSTRs. The marshaler builds a managed string from the BSTR and frees
    /// the native copy, so callers get an ordinary string and must not free anything. A null BSTR
    /// arrives as null, so callers should allow for null.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetProperty_UniqueID();
    /// <summary>
    /// The managed string is copied into a fresh BSTR for the call and released by the marshaler
    /// afterwards. The callee must take its own copy if it keeps the text beyond the call.
    /// </summary>
    void SetProperty_UniqueID([MarshalAsAttribute(UnmanagedType.BStr), In] string argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_DrawAsPreview();
    void Set_DrawAsPreview([MarshalAsAttribute(UnmanagedType.I1), In] bool argValue);
    /// <summary>
    /// Doubles cross as 8-byte IEEE values with no conversion. NaN or infinity pass through this
    /// boundary unchecked.
    /// </summary>
    double GetState_PropagationDelay();
    void SetState_PropagationDelay([In] double argValue);
    /// <summary>
    /// Getter only; this interface declares no setter for the cavity flag.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();
    /// <summary>
    /// The pad owner is exchanged as an interface pointer in both directions. Passing null to the
    /// setter is representable as far as the marshaling is concerned.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
    void SetState_PadOwner([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// TObjectId is returned by value, so callers compare it directly rather than through an
    /// interface.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();
    /// <summary>
    /// Unlike most setters here, the argument to SetQueuedForRedraw carries no [In]. A by-value
    /// bool is inbound only anyway, so marshaling is the same.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetQueuedForRedraw();
    void SetQueuedForRedraw([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// The layer travels as a TV7_LayerWrapper value in both directions, not as an interface
    /// pointer.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
    /// <summary>
    /// Getter only. No setter for the modified flag is declared in this interface.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetIsModified();
    /// <summary>
    /// The colour is returned as a raw uint. The declaration fixes no channel order, so splitting
    /// it into components must follow whatever the consuming code uses.
    /// </summary>
    uint GetDRCErrorColor();
    RT_PCB.TDRCState GetDRCState();
    /// <summary>
    /// Paste-mask enabling, manual enabling, percent use and percent values come as getter and
    /// setter pairs. The percent values are doubles whose range the signature does not fix.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();
    void SetState_PasteMaskEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();
    void SetState_PasteMaskManualEnabled([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();
    void SetState_PasteMaskUsePercent([In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    double GetState_PasteMaskPercent();
    void SetState_PasteMaskPercent([In] double argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();
    void SetState_PasteMaskManualUsePercent([In] [MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    double GetState_PasteMaskManualPercent();
    void SetState_PasteMaskManualPercent([In] double argValue);
    /// <summary>
    /// OperState accessors form their own block. Each getter is followed immediately by its setter,
    /// and those setters carry no [In] on by-value arguments.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetOperState_IsModifying();
    void SetOperState_IsModifying([MarshalAsAttribute(UnmanagedType.I1)] bool argValue);
    /// <summary>
    /// A single byte of flags travels as-is; the declaration ties no bit to any index used by
    /// GetProperty_InSelectionMemory.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();
    void SetOperState_SelectionMemoryFlags(byte argValue);
    /// <summary>
    /// The back and forward connected primitives are separate interface-pointer pairs. Either may
    /// be null at this boundary.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
    void SetOperState_BackConnectedPrim([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
    void SetOperState_ForwardConnectedPrim([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one. The value only has
    /// meaning inside the process that produced it and must not be saved or cast down to int.
    /// </summary>
    nint GetOperState_ConnectiveNode();
    void SetOperState_ConnectiveNode(nint argValue);
    /// <summary>
    /// The preview colour is a uint and the opacity a float. SetState_PreviewOpacity is not
    /// declared; SetState_Preview near the end takes both values again in a single call.
    /// </summary>
    uint GetOperState_PreviewColor();
    void SetOperState_PreviewColor(uint argValue);
    float GetOperState_PreviewOpacity();
    void SetOperState_PreviewOpacity(float argValue);
    /// <summary>
    /// The five group accessors for vPolygon, vComponent, vCoordinate, vDimension and vLibComponent
    /// share the IGroupImplementation type. vNet comes later, after the 3D-data getter, so the
    /// group accessors are not contiguous in the slot order.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
    void SetOperState_vPolygon([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();
    void SetOperState_vComponent([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
    void SetOperState_vCoordinate([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();
    void SetOperState_vDimension([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
    void SetOperState_vLibComponent([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// Another pointer-sized value; the same 32-bit versus 64-bit width rule applies.
    /// </summary>
    nint GetOperState_FFPGAPin();
    void SetOperState_FFPGAPin(nint argValue);
    /// <summary>
    /// An int index with no declared range; the violation-specific SubPolyIndex1 and SubPolyIndex2
    /// accessors are separate slots.
    /// </summary>
    int GetOperState_SubPolyIndex();
    void SetOperState_SubPolyIndex(int argValue);
    /// <summary>
    /// Timestamps are uint and wrap after 4294967295. Unchecked uint subtraction still gives the
    /// right gap across one wrap; for example, 5 - 4294967290 yields 11.
    /// </summary>
    uint GetOperState_DeletionTimestamp();
    void SetOperState_DeletionTimestamp(uint argValue);
    uint GetOperState_TouchTimestamp();
    void SetOperState_TouchTimestamp(uint argValue);
    /// <summary>
    /// The violations container is exchanged as an interface pointer. The getter hands back a
    /// reference to a container, not a copy of its contents.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
    void SetOperState_Violations([MarshalAsAttribute(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
    /// <summary>
    /// The shared-union object and its owner have separate accessor pairs. The declaration does not
    /// require both to be set together.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
    void SetOperState_vSharedUnion([MarshalAsAttribute(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
    void SetOperState_SharedUnionOwner([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    /// <summary>
    /// The three getters come first, then the 3D-data getter, and only then the three setters. This
    /// interleaving is part of the slot layout and must be kept.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
    /// <summary>
    /// Getter only. IsData3DDefined further down is a separate slot, and its result is not tied to
    /// this getter by the declaration.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
    void SetProperty_VNext([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VPrev([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    void SetProperty_VTail([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();
    void SetOperState_vNet([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
    /// <summary>
    /// Plain int index; like the other indices here, no range is set by the signature.
    /// </summary>
    int GetOperState_UnionIndex();
    void SetOperState_UnionIndex(int argValue);
    uint GetOperState_CreationTimestamp();
    void SetOperState_CreationTimestamp(uint argValue);
    /// <summary>
    /// The keepout restriction set travels by value. InKeepoutRestriction further down takes the
    /// same set type as an argument.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
    void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Get_KeepoutEnabled();
    /// <summary>
    /// Results are keyed by an int expression index, and the signature places no bound on it.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] bool argExpressionResult);
    /// <summary>
    /// Reports through two channels: the one-byte return value and the out argExpressionResult.
    /// Because the parameter is out rather than ref, C# lets the caller pass an unassigned variable
    /// and treats it as assigned after the call, whatever the return value was.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, [MarshalAsAttribute(UnmanagedType.I1)] out bool argExpressionResult);
    /// <summary>
    /// Returns a one-byte flag even though it takes no arguments.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ExpressionResults_Clear();
    /// <summary>
    /// The custom pad-shape export and import both take an IParameterList interface pointer inbound
    /// only. Any data must flow through that list object, since the reference itself cannot be
    /// replaced.
    /// </summary>
    void SwapLayerPairsForCustomMaskLayers();
    void Export_ToParameters_CustomPadShape([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_CustomPadShape([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Init takes the data-model primitive type that GetProperty_DMPrimitive returns. It is a
    /// separate slot from both InitAfterCreation overloads.
    /// </summary>
    void Init([MarshalAsAttribute(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
    /// <summary>
    /// Begin, End, Cancel and EndCancel each have a Check-prefixed counterpart with the same
    /// parameter types. CheckEndOrCancelModify names its first flag argIsFinishModify where
    /// EndCancelModify says argDoFinishModify. Every flag crosses as a single byte.
    /// </summary>
    void BeginModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPushState);
    /// <summary>
    /// argEventData is an opaque pointer-sized value. The signature gives it no structure, so the
    /// caller and callee must agree on what it points to.
    /// </summary>
    void EndModify([In] nint argEventData);
    void CancelModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPopState);
    void EndCancelModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPopState);
    void CheckBeginModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPushState);
    void CheckCancelModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPopState);
    void CheckEndOrCancelModify([MarshalAsAttribute(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAsAttribute(UnmanagedType.I1), In] bool argDoPopState);
    void CheckEndModify([In] nint argEventData);
    /// <summary>
    /// Has the same parameter list as Replicate(TCopyMode) but a different return type. C# cannot
    /// overload on return type alone, so the suffix gives it a distinct name and its own slot.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();
    void SetState_Default();
    /// <summary>
    /// The location is exposed both as a TCoordPointWrapper and as separate int x and y accessors.
    /// The lowercase "state" in Getstate_x, Getstate_y, Setstate_x and Setstate_y is part of the
    /// member names, and managed callers must use that exact spelling.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();
    int Getstate_x();
    int Getstate_y();
    void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
    void Setstate_x(int argx);
    void Setstate_y(int argy);
    /// <summary>
    /// The hit point goes in as two ints by value; the answer is a one-byte flag.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_StrictHitTest(int argHitX, int argHitY);
    /// <summary>
    /// Returns an int count. The declaration does not relate it to the container returned by
    /// GetOperState_Violations.
    /// </summary>
    int ViolationCount();
    /// <summary>
    /// Each rectangle method here writes through four ref ints in the order low X, low Y, high X,
    /// high Y. With ref, the caller must initialize all four first, and any value the callee leaves
    /// untouched keeps its starting value. Starting values should therefore be distinguishable from
    /// a real result.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Unlike the void variants, this one returns a one-byte flag alongside the four refs. The
    /// declaration does not promise the refs are written when it returns false, so check the flag
    /// before using them.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
    /// <summary>
    /// Another BSTR return: the marshaler frees the native string after building the managed one.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    /// <summary>
    /// argGraphicalInterface is typed object but marshaled as UnmanagedType.Interface, which for
    /// object means an IUnknown pointer. The callee must query it for whatever interface it needs.
    /// Import_FromUser and Import_FromUser_Execute share this signature and return TChangeScope.
    /// PreProcess and PostProcess are declared around Execute, but the interface does not enforce
    /// that call order.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser([MarshalAsAttribute(UnmanagedType.Interface), In] object argGraphicalInterface);
    void Import_FromUser_PreProcess();
    RT_PCB.TChangeScope Import_FromUser_Execute([MarshalAsAttribute(UnmanagedType.Interface), In] object argGraphicalInterface);
    void Import_FromUser_PostProcess();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsHidden();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsFreePrimitive();
    /// <summary>
    /// Takes no arguments and returns nothing, so the caller learns nothing about success through
    /// this slot.
    /// </summary>
    void RepositionInSpatialTree();
    /// <summary>
    /// Despite the Set prefix, this returns a one-byte flag and takes no arguments.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool SetState_XSizeYSize();
    void SetState_LayersUsed();
    /// <summary>
    /// IsRedundent keeps this spelling. Renaming it in C# would leave the slot unchanged but break
    /// managed callers.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsRedundent();
    /// <summary>
    /// The primary registration pair takes no argument, while the spatial pair takes the board as
    /// an interface pointer. Null is representable there as far as the marshaling is concerned.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();
    void On_CancelPrimaryWarehouseRegistration();
    void On_RegisterWithSpatialWarehouse([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
    void On_CancelSpatialWarehouseRegistration([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The collection is passed by ref as an interface pointer, so the callee gets a pointer to the
    /// caller's reference and may replace it. After the call, the caller's variable can refer to a
    /// different object, or to null, and should be re-read rather than assumed unchanged.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// Same ref-interface contract as the method above, narrowed by a rectangle passed by value as
    /// [In].
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    /// <summary>
    /// The anchor variants keep the ref-interface contract; the caller's collection variable may be
    /// replaced on return.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
    /// <summary>
    /// Same ref contract, with its own slot and one-byte result.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([MarshalAsAttribute(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
    /// <summary>
    /// The search point goes in by value; the found coordinates come back through ref ints, with a
    /// one-byte success flag. The declaration does not promise the refs are written on a false
    /// return.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
    /// <summary>
    /// The int index written here has the type that AnchorIndexToCoord accepts, so a coordinate can
    /// be obtained in two calls. Check each call's flag first.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    /// <summary>
    /// The highlight and net-display calls take no arguments and return nothing, so they report no
    /// outcome through the interface.
    /// </summary>
    void HighLight();
    void ConnectivelyInValidate();
    void HideNetConnects();
    void ShowNetConnects();
    void HideNetJumpers();
    void ShowNetJumpers();
    /// <summary>
    /// Both take an IParameterList inbound and return a one-byte flag. That flag is the only result
    /// these signatures provide.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool SetState_FromParameters([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PrepareForParametricPlacement([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// FreeRotate takes two ints, while SetState_RotateBy and SetState_RotateAroundXY take a double
    /// angle. The declaration fixes no angle unit. MoveByXY and FastMoveByXY share the same int
    /// pair and are separate slots.
    /// </summary>
    void FreeRotate(int argx, int argy);
    void MoveByXY(int argx, int argy);
    void FastMoveByXY(int argx, int argy);
    void MoveToXY(int argx, int argy);
    void SetState_RotateBy(double argRotationAngle);
    /// <summary>
    /// The axis is a plain int paired with a TMirrorOperation value. SetState_SwapToOtherSide and
    /// SetState_Mirror have identical signatures, so swapping the two calls would still compile.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
    void SetState_SwapLayerPairs();
    void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
    /// <summary>
    /// The drag test point is two ints by value, and the answer is a single byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_DragTest(int argPntX, int argPntY);
    /// <summary>
    /// The identifier, descriptor, detail and handle strings are all BSTR returns that callers
    /// receive as managed strings and never free.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_Identifier();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_DescriptorString();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_DetailString();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_Handle();
    /// <summary>
    /// The layer goes in as a wrapper value with [In]; the answer is one byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
    void ResetIndex();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();
    /// <summary>
    /// The versioned pairs are declared in the order 4, 6, 7, then RequiredParamterSpace, and only
    /// then 3. This out-of-sequence order is part of the slot layout. Export_ToParameters_Version3
    /// alone returns a bool.
    /// </summary>
    void Import_FromParameters([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version4([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version4([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version6([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version6([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Import_FromParameters_Version7([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    void Export_ToParameters_Version7([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// RequiredParamterSpace keeps this spelling; it returns an int and takes no arguments.
    /// </summary>
    int RequiredParamterSpace();
    void Import_FromParameters_Version3([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Export_ToParameters_Version3([MarshalAsAttribute(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// The flag argAplyExtendData crosses as one byte; the result is an interface pointer that may
    /// be null. RevertPadTransformation takes no arguments.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAsAttribute(UnmanagedType.I1)] bool argAplyExtendData);
    void RevertPadTransformation();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsRoom();
    /// <summary>
    /// Both UseOwner getters return values directly and have no setters in this interface.
    /// </summary>
    RT_PCB.TObjectId GetState_ObjectIdUseOwner();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_LockedUseOwner();
    /// <summary>
    /// MaskExpansion returns an int for a given layer, and HasMaskExpansion answers a one-byte flag
    /// for the same layer type. The two are separate slots.
    /// </summary>
    int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
    void NormalizeComponentRotation();
    void RemoveFromGraphicalView();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasPasteMaskExpansion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasSolderMaskExpansion();
    /// <summary>
    /// The container is passed inbound, not by ref, so the callee cannot replace it. Any primitives
    /// it reports must be placed into that container object itself. The two flags are separate
    /// single bytes.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetTouchingTracksArcs([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool argIsLastState, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool argTreatViasAsTracks);
    /// <summary>
    /// Another container filled in place, here restricted by a layer passed by value.
    /// </summary>
    void GetTouchedPadVia([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
    void SetState_Board([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
    /// <summary>
    /// The Calculated getters only read; no matching setters are declared. Most return ints, while
    /// topology and plane connect style come back as enums.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();
    RT_PCB.TNetTopology GetState_Calculated_Topology();
    int GetState_Calculated_RoutingViaWidth();
    int GetState_Calculated_ReliefConductorWidth();
    int GetState_Calculated_ReliefEntries();
    int GetState_Calculated_ReliefAirGap();
    int GetState_Calculated_PasteMaskExpansion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetState_Calculated_PasteMaskEnabled();
    int GetState_Calculated_SolderMaskExpansion();
    int GetState_Calculated_PowerPlaneClearance();
    int GetState_Calculated_PowerPlaneReliefExpansion();
    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
    /// <summary>
    /// These convert in opposite directions between an int expansion and a double percentage for a
    /// layer. An exact round trip cannot be assumed, because the int side cannot hold fractions; a
    /// value equal to 12.6 units must become a whole number.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
    double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
    /// <summary>
    /// The selection flag has two setters, SetProperty_Selected and SetSelectedBitField, in
    /// different slots. The declaration does not say they are interchangeable.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetProperty_Selected();
    void SetProperty_Selected([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    void SetSelectedBitField([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// From here, most flags are a getter directly followed by a setter taking argB as one byte.
    /// Some, such as IsGroup, IsSmartUnion and IsElectricalPrim, have no setter.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PrimUsed();
    void SetPrimUsed([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DRCError();
    void SetRealTimeDRCError([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag1();
    void SetMiscFlag1([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag2();
    void SetMiscFlag2([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool MiscFlag3();
    void SetMiscFlag3([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool EnableDraw();
    void SetEnableDraw([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool Moveable();
    void SetMoveable([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetUserRouted();
    void SetUserRouted([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TearDrop();
    void SetTearDrop([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting();
    void SetIsTenting([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Tenting exists as an overall flag and as separate top and bottom flags, each with its own
    /// setter. The declaration does not keep them in step.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting_Top();
    void SetIsTenting_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTenting_Bottom();
    void SetIsTenting_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsPasteEnabled_Top();
    void SetIsPasteEnabled_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsPasteEnabled_Bottom();
    void SetIsPasteEnabled_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    /// <summary>
    /// Fabrication and assembly test points each have top and bottom flags. SwapAssemblyTestPoint
    /// and SwapFabricationTestPoint near the end are separate slots.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTestPoint_Top();
    void SetIsTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTestPoint_Bottom();
    void SetIsTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsAssyTestPoint_Top();
    void SetIsAssyTestPoint_Top([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsAssyTestPoint_Bottom();
    void SetIsAssyTestPoint_Bottom([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsGroup();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsKeepout();
    void SetIsKeepout([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSmartUnion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool AllowGlobalEdit();
    void SetAllowGlobalEdit([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool PolygonOutline();
    void SetPolygonOutline([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TempLocked();
    void SetTempLocked([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InBoard();
    void SetInBoard([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InPolygon();
    void SetInPolygon([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InComponent();
    void SetInComponent([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InNet();
    void SetInNet([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InCoordinate();
    void SetInCoordinate([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InDimension();
    void SetInDimension([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InPolygonUnshelving();
    void SetInPolygonUnshelving([MarshalAsAttribute(UnmanagedType.I1)] bool argB);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsElectricalPrim();
    /// <summary>
    /// Takes a file-format version enum by value and answers one byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
    uint GetHighLightColor();
    /// <summary>
    /// Net, component and polygon come back as group interfaces, but the differential pair comes
    /// back as a primitive interface.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
    /// <summary>
    /// Board origin coordinates are returned as two separate ints.
    /// </summary>
    int GetBoardOriginX();
    int GetBoardOriginY();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HandleNeeded();
    void CreateHandle();
    void DestroyHandle();
    void ResetUniqueIds();
    void ResetGuids();
    /// <summary>
    /// Sets the whole preview state in one call: an enable flag as one byte, a uint colour, a float
    /// opacity, two ints named Z and Height, and three floats argSX, argSY and argSZ. The three
    /// floats share a type, so swapping them still compiles and would go unnoticed.
    /// </summary>
    void SetState_Preview([MarshalAsAttribute(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
    /// <summary>
    /// The net list container is filled in place; its reference is passed inbound only.
    /// </summary>
    void GatherConnectedNets([MarshalAsAttribute(UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNetList);
    void SwapAssemblyTestPoint();
    void SwapFabricationTestPoint();
    void SwapTenting();
    /// <summary>
    /// Compares with another primitive passed as an interface pointer; the answer is one byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsEqualTo([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();
    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
    /// <summary>
    /// Both ByKind methods take the layer map first and the board last. TryReplaceLayerByLayer
    /// takes the board first and an ILayersMap second, and returns nothing. Swapping its arguments
    /// would not compile because their types differ.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TryReplaceLayerByKind([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
    void TryReplaceLayerByLayer([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.ILayersMap argLayerMap);
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    /// <summary>
    /// Property IPCBDM_PrimitiveContainer.DMGeometricPrimitive
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

    /// <summary>
    /// Takes the same restriction set type that GetProperty_KeepoutRestrictions returns.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    void ApplyPadSpecificProperties([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPad);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsSplitPlaneRegion();
    void SetKeepoutIfPrimOnKeepOutLayer();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string HelpObjectIDStrings();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsData3DDefined();
    /// <summary>
    /// NewSharedUnion returns nothing. NeedsToProcessSharedUnion is a separate one-byte query and
    /// is not tied to it by the declaration.
    /// </summary>
    void NewSharedUnion();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();
    /// <summary>
    /// The procedure object is passed inbound as an IProcPrimitive interface pointer.
    /// </summary>
    void ExpandPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
    void HandleBeforeClear();
    void HandleClear();
    /// <summary>
    /// The rule is exchanged as a primitive interface pointer, while GetRuleKind returns the enum
    /// directly.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetRule();
    void SetRule([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule);
    RT_PCB.TRuleKind GetRuleKind();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetProperty_Name();
    void SetProperty_Name([MarshalAsAttribute(UnmanagedType.BStr)] [In] string argValue);
    void DoCrossProbe();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsCustomDrawViolation();
    void Highlight_IAbstractViolationImplementation([MarshalAsAttribute(UnmanagedType.Interface)] [In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [MarshalAsAttribute(UnmanagedType.I1)] [In] bool argMasking);
    void MakeViolationLayerCurrent();
    /// <summary>
    /// The rule set is passed by ref with [In], so it travels as a pointer to the caller's struct,
    /// marked as inbound data. The caller needs an assignable variable, not a temporary.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
    /// <summary>
    /// The parameter keeps the spelling argRelatedPRimitive; the result is an interface pointer
    /// that may be null.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
    /// <summary>
    /// Clearing, unlinking and linking each take one primitive interface pointer and return
    /// nothing.
    /// </summary>
    void ClearAndRemoveLinkFromRelatedPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void UnlinkPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void LinkToPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void FillHighlightParameters([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
    /// <summary>
    /// Takes a rule and two primitives. The acute-angle creation call near the end adds a third
    /// primitive, a centre, an angle and a layer. The two are separate slots, so calling one does
    /// not reach the other through this interface.
    /// </summary>
    void InitAfterCreation_IViolationImplementation([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP2);
    /// <summary>
    /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
    /// GetState_Primitive2 further down, and the declaration does not link them.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
    void SetPrimitive1([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
    void SetPrimitive2([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
    /// <summary>
    /// The custom rect travels as a wrapper value. It is separate from GetBoundingRect and
    /// SetBoundingRect, which use the same type.
    /// </summary>
    RT_PCB.TCoordRectWrapper GetCustomRect();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
    void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
    /// <summary>
    /// Waivability and waived state are separate one-byte queries. The waiver details travel as an
    /// IPCB_WaivedViolationInfo interface pointer.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetIsWaiveable();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool GetIsWaived();
    uint GetViolationColor();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
    void SetWaivedInfo([MarshalAsAttribute(UnmanagedType.Interface)] [In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
    /// <summary>
    /// The description setter takes a BSTR inbound, and the getter returns one that the marshaler
    /// frees after conversion.
    /// </summary>
    void SetState_Description([MarshalAsAttribute(UnmanagedType.BStr)] [In] string argValue);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_Description();
    /// <summary>
    /// SubPolyIndex1 and SubPolyIndex2 are plain ints with no range in the signature.
    /// </summary>
    int GetSubPolyIndex1();
    int GetSubPolyIndex2();
    void SetSubPolyIndex1(int argValue);
    void SetSubPolyIndex2(int argValue);
    void Init_IViolationImplementation();
    void UpdateDisplayForAssociatedPrimitives();
    /// <summary>
    /// Takes two primitive interface pointers explicitly, whereas
    /// UpdateDisplayForAssociatedPrimitives takes none.
    /// </summary>
    void UpdateDisplayForAssociatedPrimitivesWithParams([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsViolationUnary();
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetState_SpecificDetailsString();
    void DoHighlight();
    /// <summary>
    /// Both description helpers take a primitive and return a BSTR. The caller receives a managed
    /// string and frees nothing.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetPrimitiveDescription([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAsAttribute(UnmanagedType.BStr)]
    string GetPrimitiveKindDescription([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void RemovePrimitiveFromViolation([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsValid();
    /// <summary>
    /// Compares against another object through the IViolationImplementation interface rather than
    /// this interface; the answer is one byte.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsTheSameViolation([MarshalAsAttribute(UnmanagedType.Interface)] [In] GenericViolation_intf.IViolationImplementation argViolation);
    /// <summary>
    /// The Replace methods and AddInvolvedPrimitive each take one primitive interface pointer
    /// inbound and return nothing.
    /// </summary>
    void ReplacePrimitive1([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void ReplacePrimitive2([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    void AddInvolvedPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    [return: MarshalAsAttribute(UnmanagedType.I1)]
    bool IsDirectlyConnectedPrimitive([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    RT_PCB.TCoordRectWrapper GetBoundingRect();
    void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
    /// <summary>
    /// The radius is an int, and the location uses the same point wrapper type as
    /// GetState_Location. They are separate slots from the location accessors declared earlier.
    /// </summary>
    int GetProperty_CircleRadius();
    RT_PCB.TCoordPointWrapper GetProperty_Location();
    void SetProperty_CircleRadius([In] int argValue);
    void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
    /// <summary>
    /// Takes a rule, three primitives, a centre point and a layer by value, with the angle as a
    /// double whose unit the declaration does not fix. The angle accessors below use the same
    /// double type, and GetProperty_Location returns the point type that argCentre uses.
    /// </summary>
    void InitAfterCreation_IAcuteAngleViolationImplementation([MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim1, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim2, [MarshalAsAttribute(UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim3, RT_PCB.TCoordPointWrapper argCentre, double argViolAngle, RT_PCB.TV7_LayerWrapper argViolLayer);
    /// <summary>
    /// The angle is exchanged as an 8-byte double with no range check at this boundary.
    /// </summary>
    double GetProperty_Angle();
    void SetProperty_Angle([In] double argValue);
    /// <summary>
    /// The helper primitive is an interface pointer pair. The getter may return null as far as the
    /// marshaling is concerned, so check for null before use.
    /// </summary>
    [return: MarshalAsAttribute(UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
    void SetProperty_HelperPrim([MarshalAsAttribute(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
    #endregion The above members inherit from 'BaseImplementation_intf::IBaseImplementation'

    #endregion The above members inherit from 'ContainedObject_intf::IContainedObjectImplementation'

    #endregion The above members inherit from 'Datalib0_intf::IPrimitiveImplementation'

    #endregion The above members inherit from 'AbstractViolation_intf::IAbstractViolationImplementation'

    #endregion The above members inherit from 'GenericViolation_intf::IViolationImplementation'

    #endregion The above members inherit from 'BaseCustomDrawViolation_intf::IBaseCustomDrawnViolationImplementation'
    #endregion The above members inherit from 'BaseCustomDrawViolation_intf::ICenteredCustomDrawnViolationImplementation'

}
