/*
 * Declares an IUnknown-based COM contract, identified by its fixed interface GUID, through which
 * callers reach a polygon object's implementation: wrapper handles, saved state and copies,
 * primitive flags and mask settings, bounding extents, geometry edits, parameter import and
 * export, child traversal, and pour and shelving settings. Each method's position in declaration
 * order is its vtable slot. Native and managed sides therefore agree only on that order and on the
 * marshaled signatures. No method carries PreserveSig, so each one crosses as an HRESULT call with
 * its declared result in a hidden final out argument, and failures surface as COMException in
 * managed callers.
 */
using System;
namespace Polyobj_intf;

/// <summary>
/// Interface 'ICoverlayOutlinePolygonImplementation'
/// </summary>
[System.Runtime.InteropServices.ComVisibleAttribute(true)]
[System.Runtime.InteropServices.GuidAttribute("5087C49b-10E4-5066-8A37-F3C1568F3CC4")]
[System.Runtime.InteropServices.InterfaceTypeAttribute(System.Runtime.InteropServices.ComInterfaceType.InterfaceIsIUnknown)]
public interface ICoverlayOutlinePolygonImplementation : ISignalLayerPolygonImplementation, IPourablePolygonImplementation, IAbstractPolygonImplementation, Datalib0_intf.IGroupImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
{
    # region BaseImplementation_intf.IBaseImplementation Members
    /// <summary>
    /// Members grouped under the inherited interfaces' region names are declared again in this body
    /// because an IUnknown-based interop interface exposes through its vtable only the members it
    /// declares itself, after the three IUnknown slots. Without these copies, a native caller
    /// holding this interface pointer could not reach them. In C# each copy hides an inherited
    /// member of the same signature, so a call through a variable of this interface type binds to
    /// this interface's slot.
    /// </summary>
    IntPtr GetOrCreateNativeWrapper();

    /// <summary>
    /// The handle crosses as a raw IntPtr in both this setter and the getter above, so the interop
    /// layer does no reference counting and no freeing on it. Whatever owns the pointed-to object
    /// must keep it alive, and IntPtr.Zero passes through as a null pointer.
    /// </summary>
    void SetNativeWrapper(IntPtr argValue);

    /// <summary>
    /// UnmanagedType.Interface on an object return marshals it as an IUnknown-style COM interface
    /// pointer. The runtime wraps a native object in a runtime callable wrapper, or hands back the
    /// original managed object if the pointer came from one. The caller then casts to a concrete
    /// interface, which performs QueryInterface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    object GetOrCreateManagedWrapper();

    /// <summary>
    /// Passing a managed object here gives the callee a COM callable wrapper that keeps the object
    /// alive while native references to it remain. Passing null sends a null interface pointer.
    /// [In] limits marshaling to the caller-to-callee direction.
    /// </summary>
    void SetManagedWrapper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argValue);

    /// <summary>
    /// UnmanagedType.I1 makes the flag a one-byte boolean where zero is false. Without it, a bool
    /// parameter of a COM interface method defaults to a two-byte VARIANT_BOOL, and a native side
    /// reading one byte would see the wrong value. Each bool parameter and return in this interface
    /// carries the same marking.
    /// </summary>
    void DoDispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);

    # endregion
    # region IContainedObjectImplementation Members
    /// <summary>
    /// The result is typed as the contained-object interface rather than this one. Reaching polygon
    /// members from it needs a cast, which performs QueryInterface and throws InvalidCastException
    /// if the object does not support the requested interface. A null pointer comes back as null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

    /// <summary>
    /// The quadtree node is an opaque native pointer. Managed code has no type for it and can only
    /// hold it and pass it back through the setter below, since the marshaler attaches no type or
    /// lifetime to an IntPtr.
    /// </summary>
    IntPtr GetProperty_vQuadTreeNode();

    void SetProperty_vQuadTreeNode([System.Runtime.InteropServices.In] IntPtr argValue);

    /// <summary>
    /// TCopyMode crosses as its underlying integer, so both sides must agree on the numeric value
    /// of each member; renumbering the enum changes what the callee receives. The result comes back
    /// typed as the contained-object interface, like LastState above.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// The destination is passed as an [In] interface pointer, so the caller's variable still
    /// refers to the same object afterwards. Any change the callee makes is visible through that
    /// object, not through a reassigned argument.
    /// </summary>
    void CopyTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

    void PushSelfOnly();

    /// <summary>
    /// PushState and PopState return nothing and exchange no token, so nothing in these signatures
    /// ties a given pop to a particular push.
    /// </summary>
    void PushState(RT_PCB.TCopyMode argCopyMode);

    void PopState();

    void ClearLastState();

    /// <summary>
    /// Each ref int crosses as a pointer to a 32-bit integer that the callee reads and writes in
    /// place. C# requires the four locals to be assigned before the call, for example all zero, and
    /// afterwards they hold whatever extents the implementation wrote. The same four-pointer
    /// pattern recurs in the other bounding-rectangle methods further down.
    /// </summary>
    void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

    RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

    # endregion
    # region IPrimitiveImplementation Methods
    /// <summary>
    /// The two InitAfterCreation overloads occupy separate vtable slots in declaration order, the
    /// parameterless one first. Native code tells them apart only by slot, so swapping them sends
    /// each caller into the other method.
    /// </summary>
    void InitAfterCreation();

    /// <summary>
    /// Init further down takes the same data-model primitive argument but has its own slot, so the
    /// two are distinct entry points despite matching parameter types.
    /// </summary>
    void InitAfterCreation([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

    void SetInstance_OwnerBoard([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// System.Guid is a blittable 16-byte value whose field layout matches the native GUID
    /// structure, so it crosses by value without conversion here and in SetGuid.
    /// </summary>
    System.Guid GetGuid();

    void SetGuid([System.Runtime.InteropServices.In] System.Guid argGuid);

    /// <summary>
    /// The three bitfield setters take masks of different widths, 16, 8 and 16 bits, matching the
    /// getters further down. A value wider than the parameter must be cast in C#, and an unchecked
    /// cast keeps only the low bits: for example, (byte)0x1FF passed to SetBitField2 arrives as
    /// 0xFF.
    /// </summary>
    void SetBitField1(ushort argMask);

    void SetBitField2(byte argMask);

    void SetBitField3(ushort argMask);

    /// <summary>
    /// The memory index crosses as a plain signed 32-bit integer with no range check in the
    /// signature. Which indices are valid is decided by the implementation, and a negative value
    /// passes through the interop layer unchanged.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InSelectionMemory(int argMemoryIndex);

    void SetProperty_InSelectionMemory(int argMemoryIndex, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_IsPreRoute();

    void SetProperty_IsPreRoute([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The DanglingEnd accessors are grouped as both getters followed by both setters, so their
    /// slots run get1, get2, set1, set2. Regrouping these four into get/set pairs would shift the
    /// slot of every method after them.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd1();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DanglingEnd2();

    void SetProperty_DanglingEnd1([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_DanglingEnd2([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowDashedDraw();

    void SetProperty_ForceHollowDashedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ForceHollowHatchedDraw();

    void SetProperty_ForceHollowHatchedDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// WasInBoard has a getter but no setter in this interface, so callers can only read it here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_WasInBoard();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InBackground();

    void SetProperty_InBackground([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer-kind map crosses as a COM interface pointer in both directions; a null result
    /// becomes a null reference and setting null sends a null pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

    void SetState_LayerKindMap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

    /// <summary>
    /// These getters return 16, 8 and 16 bits, matching the setter widths above. They sit in a
    /// later slot group than the setters, and native callers depend on those slot positions, not on
    /// any pairing by name.
    /// </summary>
    ushort GetBitField1();

    byte GetState_BitField2();

    ushort GetState_BitField3();

    #endregion

    # region PCB_IPrimitive methods
    /// <summary>
    /// IndexForSave is a signed 32-bit value, while vIndex and vTag are unsigned 16-bit. Storing a
    /// larger number into vIndex needs a cast that wraps: for example, (ushort)70000 becomes 4464.
    /// </summary>
    int GetState_IndexForSave();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_InDRCCheck();

    /// <summary>
    /// LocalUniqueID is an unsigned 32-bit value with no setter declared in this interface.
    /// </summary>
    uint GetState_LocalUniqueID();

    ushort GetState_vIndex();

    ushort GetState_vTag();

    void SetState_IndexForSave([System.Runtime.InteropServices.In] int argValue);

    void SetState_vIndex([System.Runtime.InteropServices.In] ushort argValue);

    void SetState_vTag([System.Runtime.InteropServices.In] ushort argValue);

    void SetState_InDRCCheck([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The Direct mask accessors here and the plain mask accessors further down have the same types
    /// but separate slots, and neither signature refers to the other. Calling one pair is not shown
    /// to update the other.
    /// </summary>
    RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

    void SetState_PasteMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

    /// <summary>
    /// Manual expansion values are signed 32-bit integers, so negative expansions can be passed.
    /// Any meaning or limit for them is set by the implementation.
    /// </summary>
    int GetState_PasteMaskManualExpansionDirect();

    void SetState_PasteMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);

    RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

    void SetState_SolderMaskExpansionModeDirect([System.Runtime.InteropServices.In] RT_PCB.TMaskExpansionMode argValue);

    int GetState_SolderMaskManualExpansionDirect();

    void SetState_SolderMaskManualExpansionDirect([System.Runtime.InteropServices.In] int argValue);

    /// <summary>
    /// Returns the data-model primitive as an interface pointer; a null pointer becomes null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

    /// <summary>
    /// Unlike the Direct setters above, the plain setters in this group lack [In]. For a by-value
    /// int or enum this makes no marshaling difference, since such values only travel from caller
    /// to callee.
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
    /// The seven Enabled getters come before the seven setters, in the same variant order, giving
    /// fourteen consecutive slots. Each getter therefore sits seven slots before its setter, but
    /// native callers rely only on the absolute positions.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_Direct();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_vNet();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_vPolygon();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_vComponent();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_vCoordinate();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Enabled_vDimension();

    void SetProperty_Enabled([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_Direct([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    void SetProperty_Enabled_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// DynamicDraw and DrawAsPreview use Get_ and Set_ names, while their neighbours use
    /// GetProperty_. Managed callers must use the names exactly as declared, whereas native callers
    /// see only the slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DynamicDraw();

    void Set_DynamicDraw([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The unique ID crosses as a BSTR. On return, the marshaler copies it into a managed string
    /// and frees the native BSTR. On SetProperty_UniqueID, it allocates a BSTR for the call and
    /// frees it afterwards, so the callee must copy the text if it keeps it. A null string crosses
    /// as a null BSTR.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_UniqueID();

    void SetProperty_UniqueID([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_DrawAsPreview();

    void Set_DrawAsPreview([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Propagation delay is a 64-bit double passed by value; the signature states no unit.
    /// </summary>
    double GetState_PropagationDelay();

    void SetState_PropagationDelay([System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// IsEmbeddedComponentCavity is read-only in this interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_IsEmbeddedComponentCavity();

    /// <summary>
    /// PadOwner crosses as a COM interface pointer in both directions; setting null passes a null
    /// pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

    void SetState_PadOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The object kind comes back as an enum crossing as its underlying integer, so the managed
    /// enum definition must match the native numbering.
    /// </summary>
    RT_PCB.TObjectId GetInstance_ObjectID();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetQueuedForRedraw();

    /// <summary>
    /// This setter lacks [In], which changes nothing for a by-value bool; the I1 marking still
    /// fixes its size at one byte.
    /// </summary>
    void SetQueuedForRedraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// The layer crosses as RT_PCB.TV7_LayerWrapper with no MarshalAs, so default marshaling
    /// applies. The same type is used everywhere a layer is passed in this interface.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetInstance_Layer();
    
    void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetIsModified();

    /// <summary>
    /// The DRC error colour comes back as an unsigned 32-bit value; its channel layout is not
    /// stated in the signature.
    /// </summary>
    uint GetDRCErrorColor();

    /// <summary>
    /// TDRCState crosses as its underlying integer.
    /// </summary>
    RT_PCB.TDRCState GetDRCState();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskEnabled();

    /// <summary>
    /// This setter and the ManualEnabled setter below declare I1 without [In]; the bool still moves
    /// only from caller to callee.
    /// </summary>
    void SetState_PasteMaskEnabled(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
                        bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualEnabled();

    void SetState_PasteMaskManualEnabled(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
                        bool argValue);
    # endregion

    /// <summary>
    /// The percentage accessors pair one-byte UsePercent flags with 64-bit double percent values,
    /// each in its own slot. The signature does not fix whether the double is a fraction or a
    /// whole-number percent.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskUsePercent();

    void SetState_PasteMaskUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskPercent();

    void SetState_PasteMaskPercent([System.Runtime.InteropServices.In] double argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PasteMaskManualUsePercent();

    void SetState_PasteMaskManualUsePercent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetState_PasteMaskManualPercent();

    void SetState_PasteMaskManualPercent([System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// IsModifying is a one-byte flag read and written through separate slots, so nothing in the
    /// signatures makes a read followed by a write atomic.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetOperState_IsModifying();

    void SetOperState_IsModifying([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// SelectionMemoryFlags is a single byte, so at most eight independent bits fit in it. Wider
    /// values must be cast and lose their upper bits.
    /// </summary>
    byte GetOperState_SelectionMemoryFlags();

    void SetOperState_SelectionMemoryFlags(
        byte argValue);

    

    /// <summary>
    /// The back- and forward-connected primitives cross as COM interface pointers. Setting either
    /// to null passes a null pointer, and a null result becomes a null reference.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

    void SetOperState_BackConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

    void SetOperState_ForwardConnectedPrim([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// ConnectiveNode, like the quadtree node above, is an opaque IntPtr that the marshaler neither
    /// reference-counts nor frees.
    /// </summary>
    IntPtr GetOperState_ConnectiveNode();

    void SetOperState_ConnectiveNode(IntPtr argValue);

    /// <summary>
    /// Preview colour is an unsigned 32-bit value and opacity a 32-bit float. A C# double must be
    /// cast explicitly to float, which rounds to single precision: for example, 0.1 becomes about
    /// 0.100000001.
    /// </summary>
    uint GetOperState_PreviewColor();

    void SetOperState_PreviewColor(uint argValue);

    float GetOperState_PreviewOpacity();

    void SetOperState_PreviewOpacity(float argValue);

    /// <summary>
    /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors all use the
    /// group interface type. Each get/set pair here is adjacent, unlike the DanglingEnd and Enabled
    /// groups above.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

    void SetOperState_vPolygon([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vComponent();

    void SetOperState_vComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

    void SetOperState_vCoordinate([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vDimension();

    void SetOperState_vDimension([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

    void SetOperState_vLibComponent([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// FFPGAPin is another opaque IntPtr with no lifetime managed by the marshaler.
    /// </summary>
    IntPtr GetOperState_FFPGAPin();

    void SetOperState_FFPGAPin(IntPtr argValue);

    /// <summary>
    /// SubPolyIndex is a signed 32-bit index; the signature reserves no sentinel value.
    /// </summary>
    int GetOperState_SubPolyIndex();

    void SetOperState_SubPolyIndex(int argValue);

    /// <summary>
    /// The timestamps are unsigned 32-bit values. A C# cast to int reinterprets large values as
    /// negative, for example 3,000,000,000 becomes -1,294,967,296, so comparisons need to stay in
    /// uint.
    /// </summary>
    uint GetOperState_DeletionTimestamp();

    void SetOperState_DeletionTimestamp(uint argValue);

    uint GetOperState_TouchTimestamp();

    void SetOperState_TouchTimestamp(uint argValue);

    /// <summary>
    /// Violations crosses as a container interface pointer. The getter gives access to the same
    /// container object, not a managed snapshot of its contents.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

    void SetOperState_Violations([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

    /// <summary>
    /// The shared union and its owner are held in two separate interface-typed slots, and the
    /// signatures do not tie setting one to the other.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

    void SetOperState_vSharedUnion([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

    void SetOperState_SharedUnionOwner([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The three V getters are followed by the 3D data getter, then the three V setters. 3DData
    /// therefore occupies the slot between the VTail getter and the VNext setter, and moving it
    /// would shift the setters.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

    /// <summary>
    /// 3D data has only a getter in this interface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

    void SetProperty_VNext([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VPrev([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    void SetProperty_VTail([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

    /// <summary>
    /// The vNet accessors sit here, away from the other group accessors above. Only position
    /// matters, so moving them next to vPolygon would shift every slot in between.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetOperState_vNet();

    void SetOperState_vNet([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

    /// <summary>
    /// UnionIndex is a signed 32-bit value.
    /// </summary>
    int GetOperState_UnionIndex();

    void SetOperState_UnionIndex(int argValue);

    # region RT_PCB.IPCB_Polygon, RT_PCB.IPcb_IaPolygon methods

    /// <summary>
    /// CreationTimestamp is unsigned 32-bit like the deletion and touch timestamps, with the same
    /// wrap when cast to int.
    /// </summary>
    uint GetOperState_CreationTimestamp();

    void SetOperState_CreationTimestamp(uint argValue);

    # endregion
    # region RT_PCB.IPCB_Primitive methods

    /// <summary>
    /// Keepout restrictions travel as TKeepoutRestrictionsSet with default marshaling in both
    /// directions.
    /// </summary>
    RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

    void SetProperty_KeepoutRestrictions([System.Runtime.InteropServices.In] RT_PCB.TKeepoutRestrictionsSet argValue);

    /// <summary>
    /// Get_KeepoutEnabled is read-only here.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Get_KeepoutEnabled();

    /// <summary>
    /// The expression results are addressed by a signed 32-bit index with no stated range; this
    /// setter writes one flag per call.
    /// </summary>
    void ExpressionResults_Set(int argExpressionIndex, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
                    bool argExpressionResult);

    /// <summary>
    /// The getter yields two separate one-byte flags: the return value and the out argument. The
    /// callee writes the out bool and the marshaler copies it back, and C# lets the caller use it
    /// after the call without assigning it first.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Get(int argExpressionIndex, 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
                        out bool argExpressionResult);

    /// <summary>
    /// Clear takes no index and returns a flag; the signature does not say what the flag reports.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ExpressionResults_Clear();

    void SwapLayerPairsForCustomMaskLayers();

    /// <summary>
    /// Export and Import for the custom pad shape take the same parameter-list interface. The
    /// pointer refers to the caller's own list, so whatever the callee changes in it is visible to
    /// the caller afterwards.
    /// </summary>
    void Export_ToParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_CustomPadShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    # endregion
    # region RT_PCB.IPCB_Primitive methods * overlap with IPCB_Primitive methods above *

    void Init([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

    /// <summary>
    /// The modify methods pass their choices as one-byte flags. EndModify and CheckEndModify pass
    /// event data as an opaque IntPtr, where IntPtr.Zero crosses as a null pointer.
    /// </summary>
    void BeginModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    void EndModify([System.Runtime.InteropServices.In] IntPtr argEventData);

    void CancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    /// <summary>
    /// EndCancelModify takes two bool flags in a fixed order. Swapping them at a call site still
    /// compiles but exchanges their meaning.
    /// </summary>
    void EndCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoFinishModify, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckBeginModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPushState);

    void CheckCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    /// <summary>
    /// CheckEndOrCancelModify has the same two-bool shape, so the same argument-swap risk applies.
    /// </summary>
    void CheckEndOrCancelModify([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsFinishModify, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDoPopState);

    void CheckEndModify([System.Runtime.InteropServices.In] IntPtr argEventData);
    # endregion
    # region IPrimitiveImplementation Methods * overlap with IPrimitiveImplementation above *

    /// <summary>
    /// This method has a distinct name because C# cannot declare a second Replicate with the same
    /// parameter list that differs only in return type. It also has its own slot, separate from
    /// Replicate's.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

    /// <summary>
    /// TViewableObjectID crosses with default marshaling.
    /// </summary>
    RT_PCB.TViewableObjectID GetState_ViewableObjectID();

    void SetState_Default();

    /// <summary>
    /// Location is available both as one wrapper value and as separate x and y integers, each
    /// through its own slot. The lowercase "state" in Getstate_x and Setstate_x must be matched
    /// exactly by managed callers.
    /// </summary>
    RT_PCB.TCoordPointWrapper GetState_Location();

    int Getstate_x();

    int Getstate_y();

    void SetState_Location([System.Runtime.InteropServices.In] RT_PCB.TCoordPointWrapper argLocation);

    void Setstate_x(int argx);

    void Setstate_y(int argy);

    /// <summary>
    /// The hit point is passed as two signed 32-bit coordinates, and the result comes back as a
    /// one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_StrictHitTest(
        int argHitX, 
                int argHitY);

    /// <summary>
    /// ViolationCount returns a signed 32-bit count.
    /// </summary>
    int ViolationCount();

    /// <summary>
    /// The four-extent variants below use the same four ref ints as GetState_BoundingRectangle,
    /// each in its own slot, and the callee writes through the pointers.
    /// </summary>
    void GetState_BoundingRectangle_ForJumping(
        ref int argLowX, ref int argLowY, 
            ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForSelection(
        ref int argLowX, ref int argLowY, 
            ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleChildren(
        ref int argLowX, ref int argLowY, 
            ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleForPainting(
        ref int argLowX, ref int argLowY, 
            ref int argHighX, ref int argHighY);

    void GetState_BoundingRectangleWithSolderMask(
        ref int argLowX, ref int argLowY, 
            ref int argHighX, ref int argHighY);

    /// <summary>
    /// OnLayer returns a flag alongside the four refs. The refs keep whatever values the caller put
    /// in unless the callee writes them, so initialise them to known values before the call.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_BoundingRectangle_OnLayer(
            RT_PCB.TV7_LayerWrapper argL,
                ref int argLowX, ref int argLowY, 
                    ref int argHighX, ref int argHighY);

    /// <summary>
    /// The ID string crosses as a BSTR that the marshaler frees after copying it into a managed
    /// string.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ObjectIDString();
    # endregion

    # region Object Lifetime and Event Notification
    /// <summary>
    /// Import_FromUser takes the graphical interface as a COM interface pointer typed as object and
    /// returns a TChangeScope integer. Of the three methods below, only Execute shares this
    /// signature; PreProcess and PostProcess take and return nothing.
    /// </summary>
    RT_PCB.TChangeScope Import_FromUser(
                [System.Runtime.InteropServices.In] 
                    [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PreProcess();

    RT_PCB.TChangeScope Import_FromUser_Execute(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object argGraphicalInterface);

    void Import_FromUser_PostProcess();

    /// <summary>
    /// IsHidden and IsFreePrimitive are parameterless one-byte queries.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsHidden();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsFreePrimitive();

    /// <summary>
    /// RepositionInSpatialTree takes no arguments, so whatever tree it updates is reached through
    /// the object's own state.
    /// </summary>
    void RepositionInSpatialTree();

    # endregion
    # region Bounding Rectangle methods
    /// <summary>
    /// SetState_XSizeYSize returns a flag although its name starts with SetState_. Callers can
    /// ignore the result, but it still comes back through the hidden out argument.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_XSizeYSize();

    void SetState_LayersUsed();
    # endregion
    # region IndexSpecific Methods

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRedundent();

    /// <summary>
    /// The spatial warehouse calls take the board as an interface pointer, while the primary
    /// warehouse calls take nothing.
    /// </summary>
    void On_RegisterWithPrimaryWarehouse();

    void On_CancelPrimaryWarehouseRegistration();

    void On_RegisterWithSpatialWarehouse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void On_CancelSpatialWarehouseRegistration([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    # endregion
    # region Coordinates

    /// <summary>
    /// Each Fill method takes the coordinate collection as a ref interface pointer. The marshaler
    /// passes the caller's current pointer in and copies the callee's pointer back, so afterwards
    /// the caller's variable may refer to a different collection object or to null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The rectangle crosses as [In], so changes the callee makes to it do not flow back.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollection([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillAnchorCoordinateCollectionInRect([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [System.Runtime.InteropServices.In] RT_PCB.TCoordRectWrapper argRect);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FillCoordinateCollectionForHotspot([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

    /// <summary>
    /// The Closest methods take a location as two ints and return the result through ref arguments
    /// plus a one-byte flag. As with OnLayer, pre-initialise the refs, since the callee may leave
    /// them untouched.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

    /// <summary>
    /// ClosestAnchor_Index returns an index through a ref int, and AnchorIndexToCoord takes such an
    /// index by value. Both are signed 32-bit, so a negative index passes through the interop layer
    /// unchecked.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool ClosestAnchor_Index(int argLocX, int argLocY, ref int argAnchorIndex);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool AnchorIndexToCoord(int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);
    # endregion
    # region IPrimitive Accessors and Mutators

    /// <summary>
    /// These display and connectivity methods take no arguments and return nothing, so their
    /// signatures carry no result beyond the HRESULT.
    /// </summary>
    void HighLight();

    void ConnectivelyInValidate();

    void HideNetConnects();

    void ShowNetConnects();

    void HideNetJumpers();

    void ShowNetJumpers();

    /// <summary>
    /// SetState_FromParameters and PrepareForParametricPlacement both take the parameter list as an
    /// [In] interface pointer and return a one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool SetState_FromParameters([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrepareForParametricPlacement([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    # endregion
    # region Transformations

    /// <summary>
    /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY all take two signed 32-bit coordinates. For
    /// example, MoveByXY(100, -50) and MoveToXY(100, -50) pass identical bits and differ only in
    /// the slot they reach.
    /// </summary>
    void FreeRotate(int argx, int argy);
    
    void MoveByXY(int argx, int argy);
    
    void FastMoveByXY(int argx, int argy);

    void MoveToXY(int argx, int argy);
    
    /// <summary>
    /// The rotation angle is a 64-bit double; the signature does not fix its unit.
    /// </summary>
    void SetState_RotateBy(double argRotationAngle);
    
    /// <summary>
    /// SwapToOtherSide and Mirror share the signature (int axis, TMirrorOperation), so a call
    /// routed to the wrong one would still marshal without error; only the slot tells them apart.
    /// </summary>
    void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

    void SetState_SwapLayerPairs();

    /// <summary>
    /// RotateAroundXY takes the centre as two ints followed by the angle. Ints and doubles differ
    /// in size and in how they are passed, so the declared order must match the native signature
    /// exactly.
    /// </summary>
    void SetState_RotateAroundXY(
                int argx, int argy, 
                double argRotationAngle);

    # endregion
    # region Creation, Destruction, Initialization, Finalization

    /// <summary>
    /// DragTest takes a point as two ints and returns a one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_DragTest(
        int argPntX, 
                int argPntY);

    /// <summary>
    /// The Identifier, Descriptor, Detail, Handle and ShortDescriptor strings all return as BSTRs
    /// that the marshaler copies and frees. A null BSTR comes back as null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Identifier();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DescriptorString();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_DetailString();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_Handle();

    /// <summary>
    /// MaskIsDefinedOnLayer takes the layer as [In], so it does not flow back.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MaskIsDefinedOnLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// ResetIndex sits between two string getters; native callers rely on this slot position, not
    /// on its region.
    /// </summary>
    void ResetIndex();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetState_ShortDescriptorString();


    # endregion
    # region Input / Output

    /// <summary>
    /// Import_FromParameters and Export_ToParameters take the same [In] parameter-list pointer.
    /// [In] only stops the pointer itself being copied back; the list object is shared, so anything
    /// written into it is visible to the caller.
    /// </summary>
    void Import_FromParameters(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);


    /// <summary>
    /// The versioned pairs follow in the order 4, 6, 7, then RequiredParamterSpace, then 3. Native
    /// callers depend on this exact order, so a new pair placed anywhere but the end would shift
    /// every later slot.
    /// </summary>
    void Import_FromParameters_Version4(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version4(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version6(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version6(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Import_FromParameters_Version7(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    void Export_ToParameters_Version7(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);



    /// <summary>
    /// RequiredParamterSpace returns a signed 32-bit size; its unit is not stated.
    /// </summary>
    int RequiredParamterSpace();



    void Import_FromParameters_Version3(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

    /// <summary>
    /// Export version 3 returns a flag, while the other export methods return nothing, so only this
    /// one reports a result beyond the HRESULT.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Export_ToParameters_Version3([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
    # endregion
    # region Debug
    /// <summary>
    /// ApplyPadTransformation takes a one-byte flag and returns a primitive interface pointer,
    /// where a null pointer becomes null. RevertPadTransformation below takes nothing.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);

    void RevertPadTransformation();
    # endregion
    # region Routing extents methods

    /// <summary>
    /// These routing-extent queries pass layers and flags by value and return ints, enums or
    /// one-byte flags.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsRoom();

    RT_PCB.TObjectId GetState_ObjectIdUseOwner();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_LockedUseOwner();

    /// <summary>
    /// MaskExpansion returns a signed 32-bit value, while HasMaskExpansion returns a flag for the
    /// same layer argument. A zero from MaskExpansion is not declared to mean the flag is false.
    /// </summary>
    int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

    void NormalizeComponentRotation();

    void RemoveFromGraphicalView();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasPasteMaskExpansion();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasSolderMaskExpansion();

    /// <summary>
    /// GetTouchingTracksArcs takes a caller-supplied container and two one-byte flags in a fixed
    /// order. Swapping the two bools at a call site compiles but exchanges their meaning.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetTouchingTracksArcs([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argIsLastState, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argTreatViasAsTracks);

    /// <summary>
    /// GetTouchedPadVia takes its container and a layer and returns nothing.
    /// </summary>
    void GetTouchedPadVia([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// SetState_Board takes the board as an [In] interface pointer.
    /// </summary>
    void SetState_Board([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
    # endregion
    # region Calculated state topology methods

    /// <summary>
    /// The calculated-state getters take no arguments and return ints, enums or one-byte flags,
    /// each from its own slot.
    /// </summary>
    int GetState_Calculated_RoutingMinWidth();

    RT_PCB.TNetTopology GetState_Calculated_Topology();

    int GetState_Calculated_RoutingViaWidth();

    int GetState_Calculated_ReliefConductorWidth();

    int GetState_Calculated_ReliefEntries();

    int GetState_Calculated_ReliefAirGap();

    int GetState_Calculated_PasteMaskExpansion();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_Calculated_PasteMaskEnabled();

    int GetState_Calculated_SolderMaskExpansion();

    int GetState_Calculated_PowerPlaneClearance();

    int GetState_Calculated_PowerPlaneReliefExpansion();

    RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

    # endregion
    # region Procedures

    /// <summary>
    /// The two conversions run in opposite directions on one layer: percentage (double) to
    /// expansion (int), and expansion (int) to percentage (double). One direction narrows to an
    /// integer, so a round trip is not declared to return the starting value.
    /// </summary>
    int GetState_MaskExpansionFromPercentageOnLayer(
        RT_PCB.TV7_LayerWrapper argLayer, 
            double argMaskPercentage);

    double GetState_MaskPercentageFromExpansionOnLayer(
                    RT_PCB.TV7_LayerWrapper argLayer, 
                    int argMaskExpansion);
    # endregion
    # region Member data accessors and mutators

    /// <summary>
    /// Selected has a getter, a setter and a separate SetSelectedBitField slot, all using one-byte
    /// flags named argB.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Selected();

    void SetProperty_Selected([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    void SetSelectedBitField([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    /// <summary>
    /// The flag accessors from here down mostly pair a plain getter with a Set-prefixed setter
    /// taking a one-byte argB. DisplayOnHiddenLayers, IsGroup, IsSmartUnion and IsElectricalPrim
    /// are read-only, and DRCError is set through SetRealTimeDRCError.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DisplayOnHiddenLayers();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PrimUsed();

    void SetPrimUsed([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DRCError();

    void SetRealTimeDRCError([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag1();

    void SetMiscFlag1([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag2();

    void SetMiscFlag2([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool MiscFlag3();

    void SetMiscFlag3([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool EnableDraw();

    void SetEnableDraw([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Moveable();

    void SetMoveable([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetUserRouted();

    void SetUserRouted([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TearDrop();

    void SetTearDrop([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    /// <summary>
    /// The tenting, paste, test-point and assembly-test-point flags come in top and bottom variants
    /// with their own slots, plus a plain IsTenting pair. The interface declares no link between
    /// the plain and per-side tenting flags.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTenting();

    void SetIsTenting([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTenting_Top();

    void SetIsTenting_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTenting_Bottom();

    void SetIsTenting_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsPasteEnabled_Top();

    void SetIsPasteEnabled_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsPasteEnabled_Bottom();

    void SetIsPasteEnabled_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTestPoint_Top();

    void SetIsTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsTestPoint_Bottom();

    void SetIsTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsAssyTestPoint_Top();

    void SetIsAssyTestPoint_Top([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsAssyTestPoint_Bottom();

    void SetIsAssyTestPoint_Bottom([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsGroup();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsKeepout();

    void SetIsKeepout([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSmartUnion();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool AllowGlobalEdit();

    void SetAllowGlobalEdit([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PolygonOutline();

    void SetPolygonOutline([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TempLocked();

    void SetTempLocked([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InBoard();

    void SetInBoard([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InPolygon();

    void SetInPolygon([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InComponent();

    void SetInComponent([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InNet();

    void SetInNet([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InCoordinate();

    void SetInCoordinate([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InDimension();

    void SetInDimension([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InPolygonUnshelving();

    void SetInPolygonUnshelving([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsElectricalPrim();

    /// <summary>
    /// IsSaveable takes the required file format version as an enum crossing as its underlying
    /// integer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

    /// <summary>
    /// The highlight colour is an unsigned 32-bit value.
    /// </summary>
    uint GetHighLightColor();

    /// <summary>
    /// The logical net, component and polygon return the group interface, while the differential
    /// pair returns the primitive interface. Casting between them performs QueryInterface.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalNet();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalComponent();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IGroupImplementation GetLogicalPolygon();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

    /// <summary>
    /// The board origin comes back as two ints from two separate calls. A change between the calls
    /// could pair an x with a newer y, and the interface offers no single call for both.
    /// </summary>
    int GetBoardOriginX();

    int GetBoardOriginY();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool DrawUsingViolationColor();
    # endregion
    # region Process and Cache Flag methods

    /// <summary>
    /// HandleNeeded, CreateHandle and DestroyHandle neither pass nor return a handle value, so any
    /// handle stays inside the implementation.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HandleNeeded();

    void CreateHandle();

    void DestroyHandle();

    /// <summary>
    /// ResetUniqueIds and ResetGuids take no arguments and return nothing.
    /// </summary>
    void ResetUniqueIds();

    void ResetGuids();

    /// <summary>
    /// SetState_Preview passes nine arguments of mixed width: a one-byte flag, an unsigned 32-bit
    /// colour, a float opacity, two ints, then three floats. The colour and opacity types match the
    /// preview accessors above. Because ints and floats can travel in different registers, the
    /// declared order and types must match the native signature exactly.
    /// </summary>
    void SetState_Preview(
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
                    bool argEnable, 
            uint argColor, 
            float argOpacity, 
            int argZ, 
            int argHeight, 
            float argSX, 
            float argSY, 
            float argSZ); 
    # endregion
    # region Net Lists

    /// <summary>
    /// GatherConnectedNets takes a caller-supplied container as [In]. The pointer is not copied
    /// back, but the container object is the caller's own, so what the callee adds is visible
    /// afterwards.
    /// </summary>
    void GatherConnectedNets([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
    # endregion

    /// <summary>
    /// The three swap methods sit outside any region, and their slots follow GatherConnectedNets
    /// directly.
    /// </summary>
    void SwapAssemblyTestPoint();

    void SwapFabricationTestPoint();

    void SwapTenting();

    # region Object Inspector

    /// <summary>
    /// IsEqualTo takes another primitive as an interface pointer; passing null sends a null
    /// pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsEqualTo([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool HasOwnPropertiesDialog();

    /// <summary>
    /// GetForbiddenLayers returns a layer-set interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_LayerSet GetForbiddenLayers();

    RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

    /// <summary>
    /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte flags and take the map
    /// first. TryReplaceLayerByLayer returns nothing and takes the board first, then the map.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKind([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool TryReplaceLayerByKindMap([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

    void TryReplaceLayerByLayer([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

    /// <summary>
    /// SwitchOnManualExpansionMode takes a layer and returns nothing.
    /// </summary>
    void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
    # endregion
    # region PCB_IPrimitive methods * overlap with IPrimitiveImplementation methods above *

    /// <summary>
    /// Returns the geometric data-model primitive as an interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
    # endregion
    # region PCB_IContainedPrimitive methods

    /// <summary>
    /// The restriction set is passed with default marshaling and the result is a one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
    # endregion
    # region IPad methods

    /// <summary>
    /// ApplyPadSpecificProperties takes the pad as a primitive interface pointer.
    /// </summary>
    void ApplyPadSpecificProperties([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
    # endregion
    # region PCB_IContainedPrimitive methods

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsSplitPlaneRegion();

    void SetKeepoutIfPrimOnKeepOutLayer();
    # endregion
    # region PCB_IContainedPrimitive methods

    /// <summary>
    /// HelpObjectIDStrings returns a single BSTR, copied and freed by the marshaler.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string HelpObjectIDStrings();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool IsData3DDefined();

    /// <summary>
    /// NewSharedUnion takes and returns nothing. The vSharedUnion accessors above are the only
    /// slots here that pass the shared union as an interface.
    /// </summary>
    void NewSharedUnion();

    #endregion
    # region PCB_IPrimitive methods

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool NeedsToProcessSharedUnion();

    #endregion
    # region IPrimitiveImplementation methods * overlap with IPrimitiveImplementation and PCB_IPrimitive methods above *

    /// <summary>
    /// ExpandPrimitive takes an IProcPrimitive interface pointer. When the caller supplies a
    /// managed object, the callee receives a COM callable wrapper, so any call it makes on that
    /// pointer runs managed code.
    /// </summary>
    void ExpandPrimitive([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

    /// <summary>
    /// HandleBeforeClear and HandleClear are separate parameterless slots.
    /// </summary>
    void HandleBeforeClear();

    void HandleClear();
    # endregion
    # region IPrimitive Accessors and Mutators * overlap with methods above *

    /// <summary>
    /// Unlike earlier groups, these coordinate accessors alternate get and set for x, y, lx, ly,
    /// hx, hy and the four Sel extents. All are signed 32-bit, and each pair occupies two adjacent
    /// slots.
    /// </summary>
    int GetProperty_x();

    void SetProperty_x([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_y();

    void SetProperty_y([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_lx();

    void SetProperty_lx([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_ly();

    void SetProperty_ly([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_hx();

    void SetProperty_hx([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_hy();

    void SetProperty_hy([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_SelLowX();

    void SetProperty_SelLowX([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_SelLowY();

    void SetProperty_SelLowY([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_SelHighX();

    void SetProperty_SelHighX([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_SelHighY();

    void SetProperty_SelHighY([System.Runtime.InteropServices.In] int argValue);

    /// <summary>
    /// PrimitiveLock is a one-byte flag read and written through separate slots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_PrimitiveLock();

    void SetProperty_PrimitiveLock([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// GroupData3D and Container return interface pointers; a null pointer becomes null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AdditionalPrimitive3DInformation_intf.I3DGroupDataImplementation GetProperty_GroupData3D();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    AbstractContainer_intf.IContainerImplementation GetProperty_Container();
    # endregion

    # region Child Primitives (any primitive which contains other interface should implement IGroup - e.g. component)

    /// <summary>
    /// RegisterWithGroupWarehouse and CancelGroupWarehouseRegistration take the child as an
    /// interface pointer, while the cancel-all methods below take nothing.
    /// </summary>
    void RegisterWithGroupWarehouse([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    void CancelGroupWarehouseRegistration([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    void CancelPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    void CancelAllPrimitivePrimaryWarehouseRegistrations();

    void CancelAllPrimitiveRegistrations();

    void FreePrimitives();

    /// <summary>
    /// GetPrimitiveAt takes a signed index plus a TObjectId, while GetPrimitiveCount takes a
    /// TObjectSet. The signatures do not tie the index range to the count.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    Datalib0_intf.IPrimitiveImplementation GetPrimitiveAt(int argi, RT_PCB.TObjectId argObjectId);

    int GetPrimitiveCount(RT_PCB.TObjectSet argObjSet);

    /// <summary>
    /// The two ProcessItems overloads differ only in the callback interface type and get separate
    /// slots in declaration order. C# picks between them by the static type of argProc; a value
    /// whose static type implements both interfaces makes the call ambiguous and needs a cast.
    /// </summary>
    void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IItemMethod argProc, RT_PCB.TObjectSet argObjSet);

    void ProcessItems([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc, RT_PCB.TObjectSet argObjSet);

    /// <summary>
    /// Contains takes a primitive interface pointer and returns a one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool Contains([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
    # endregion

    # region IGroupImplementation Methods

    /// <summary>
    /// FastSetState_XSizeYSize returns a flag like SetState_XSizeYSize above, but from its own
    /// slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool FastSetState_XSizeYSize();

    void SetState_Layer(RT_PCB.TV7_LayerWrapper argLayer);

    void SetState_LayersUsedArray();

    void RemoveAutoInsertedConnectionsFromGroup([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argHiddenOnly);

    void SetUnionIndexForAll();

    /// <summary>
    /// GetLayerUsed and SetLayerUsed address one layer each, while SetState_LayersUsedArray and
    /// ClearLayerUsed take no layer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetLayerUsed(RT_PCB.TV7_LayerWrapper argL);

    void SetLayerUsed(RT_PCB.TV7_LayerWrapper argL, [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// ChangeContainerKind takes a container kind and returns a value of the same enum type, both
    /// crossing as underlying integers.
    /// </summary>
    AbstractContainerDefs.ContainerKind ChangeContainerKind(AbstractContainerDefs.ContainerKind argNewStructure);

    void ClearLayerUsed();

    #endregion

    #region TGroup implementation

    /// <summary>
    /// AreaSize here and Area further down are separate double slots that the interface does not
    /// link.
    /// </summary>
    double GetProperty_AreaSize();

    void SetProperty_AreaSize([System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// Editing is a one-byte flag; the two edit-mode enums cross as their underlying integers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Editing();

    void SetProperty_Editing([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    PolyObjDefs.TPolygonGraphicallyEditMode GetProperty_GraphicallyEditMode();

    void SetProperty_GraphicallyEditMode([System.Runtime.InteropServices.In] PolyObjDefs.TPolygonGraphicallyEditMode argValue);

    PolyObjDefs.TPolygonModificationMode GetProperty_ModificationMode();

    void SetProperty_ModificationMode([System.Runtime.InteropServices.In] PolyObjDefs.TPolygonModificationMode argValue);

    #endregion

    #region PolygonalShapeObj_intf.IPolygonalShape methods

    /// <summary>
    /// DrawTrackOutline appears here as GetProperty_DrawTrackOutline and again as
    /// GetDrawTrackOutline further down: two slots with the same return type.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DrawTrackOutline();

    /// <summary>
    /// The shape and the data-model polygon return interface pointers.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PolygonalShapeObj_intf.IPolygonalShapeImplementation GetProperty_Shape();

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.AbstractPolygon.IPCBDM_AbstractPolygon GetProperty_DMAbstractPolygon();

    #endregion

    #region IAbstractPolygonImplementation methods

    double GetProperty_Area();

    void SetProperty_Area([System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// FAreaValidDirect is a one-byte flag beside the Area double, and nothing in the signatures
    /// makes setting Area update it.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FAreaValidDirect();

    void SetProperty_FAreaValidDirect([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
    #endregion

    /// <summary>
    /// GetDrawTrackOutline and GetBorderWidth sit outside any region. GetBorderWidth and
    /// GetProperty_BorderWidth further down are separate int slots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetDrawTrackOutline();

    int GetBorderWidth();

    #region PolygonalShapeObj_intf.IPolygonalShape methods

    /// <summary>
    /// PolyShapeSetState_Default is distinct from SetState_Default above, although both take
    /// nothing.
    /// </summary>
    void PolyShapeSetState_Default();

    /// <summary>
    /// PolyShapePointInPolygon, GetState_HitTestOutline, GetState_StrictHitTest and
    /// GetState_UltraStrictHitTest all take a hit point as two ints and return a flag, each from
    /// its own slot.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool PolyShapePointInPolygon(int argHitX, int argHitY);

    /// <summary>
    /// Extents come back through four ref ints named Lx, Ly, Hx and Hy, the same pattern as the
    /// other bounding-rectangle methods.
    /// </summary>
    void PolyShapeGetState_BoundingRectangle(ref int argLx, ref int argLy, ref int argHx, ref int argHy);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_HitTestOutline(int argHitX, int argHitY);

    /// <summary>
    /// The replicated segments come back as raw IntPtr values that the marshaler neither tracks nor
    /// frees, so whoever receives one takes on whatever release it needs.
    /// </summary>
    IntPtr ReplicateArcSegment(RT_PCB.TPolySegment argSegment);

    /// <summary>
    /// ReplicateLineSegment also takes the next segment, in a fixed position after the current one.
    /// </summary>
    IntPtr ReplicateLineSegment(RT_PCB.TPolySegment argSegment, RT_PCB.TPolySegment argNextSegment);

    /// <summary>
    /// HitPrimitive and PrimitiveCompletelyInside take a primitive interface pointer and return a
    /// one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_HitPrimitive([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_PrimitiveCompletelyInside([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

    /// <summary>
    /// MoveVerticesByXY has the same two-int signature as MoveByXY above but its own slot.
    /// </summary>
    void MoveVerticesByXY(int argx, int argy);

    void RepositionPrimitiveInSpatialTree(
        [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

    /// <summary>
    /// UpdateShape takes the primitive and the shape as two [In] interface pointers, in that order.
    /// </summary>
    void UpdateShape([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive, [System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] PolygonalShapeObj_intf.IPolygonalShapeImplementation argShape);

    /// <summary>
    /// This method takes a single one-byte flag, while
    /// CancelAllPrimitivePrimaryWarehouseRegistrations above takes none.
    /// </summary>
    void RemoveAndCancelAllPrimitivePrimaryWarehouseRegistrations([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argFreePrimitives);

    /// <summary>
    /// FillSegmentsList takes the container as an [In] interface pointer rather than by ref. Unlike
    /// the coordinate Fill methods, it cannot replace the caller's container object.
    /// </summary>
    void FillSegmentsList([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argSegmentsList);
    #endregion

    #region IPourablePolygonImplementation Methods

    /// <summary>
    /// AcceptsLayer takes a layer and returns a one-byte flag.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool AcceptsLayer(RT_PCB.TV7_LayerWrapper argLayer);

    /// <summary>
    /// SaveModificationMode and RestoreModificationMode pass no value through the interface.
    /// </summary>
    void SaveModificationMode();

    void RestoreModificationMode();

    /// <summary>
    /// The pour settings from here down are get/set pairs of one-byte flags, ints, doubles, enums
    /// and BSTR strings, each pair in two adjacent slots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InRepour();

    void SetProperty_InRepour(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    int GetProperty_PourIndex();

    void SetProperty_PourIndex([System.Runtime.InteropServices.In] int argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_AutoGenerateName();

    void SetProperty_AutoGenerateName(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Name, FName, DeadCopper, RestoreNet and FAutoNameDirect cross as BSTRs. Returned strings are
    /// copied and freed by the marshaler, and strings passed in live only for the call.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_Name();

    void SetProperty_Name(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_InShelving();

    void SetProperty_InShelving(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_UseTiling();

    void SetProperty_UseTiling(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_PolygonPourInvalid();

    void SetProperty_PolygonPourInvalid(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_FName();

    void SetProperty_FName(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ArcPourMode();

    void SetProperty_ArcPourMode(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_AvoidObsticles();

    void SetProperty_AvoidObsticles(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// PourOver crosses as its enum's underlying integer.
    /// </summary>
    RT_PCB.TPolygonPourOver GetProperty_PourOver();

    void SetProperty_PourOver([System.Runtime.InteropServices.In] RT_PCB.TPolygonPourOver argValue);

    /// <summary>
    /// NeckWidthThreshold is a signed 32-bit int, while IslandAreaThreshold below is a 64-bit
    /// double.
    /// </summary>
    int GetProperty_NeckWidthThreshold();

    void SetProperty_NeckWidthThreshold([System.Runtime.InteropServices.In] int argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_NeckWidthFromRule();

    /// <summary>
    /// This setter has no [In] attribute, which changes nothing for a by-value bool.
    /// </summary>
    void SetProperty_NeckWidthFromRule(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_RemoveIslandsByArea();

    void SetProperty_RemoveIslandsByArea(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_RemoveNarrowNecks();

    void SetProperty_RemoveNarrowNecks(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    double GetProperty_IslandAreaThreshold();

    void SetProperty_IslandAreaThreshold([System.Runtime.InteropServices.In] double argValue);

    /// <summary>
    /// ArcApproximation is a signed 32-bit int.
    /// </summary>
    int GetProperty_ArcApproximation();

    void SetProperty_ArcApproximation([System.Runtime.InteropServices.In] int argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_RemoveDead();

    void SetProperty_RemoveDead(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_OptimalVoidRotation();

    void SetProperty_OptimalVoidRotation(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ObeyPolygonCutout();

    void SetProperty_ObeyPolygonCutout([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_DeadCopper();

    void SetProperty_DeadCopper([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    /// <summary>
    /// Returns the pourable data-model polygon as an interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.PourablePolygon.IPCBDM_PourablePolygon GetProperty_DMPourablePolygon();

    /// <summary>
    /// In the Direct setters here, the MarshalAs and In attributes are written in the other order;
    /// attribute order has no effect on marshaling.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FAutoGenerateNameDirect();

    void SetProperty_FAutoGenerateNameDirect(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            [System.Runtime.InteropServices.In] bool argValue);


    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FAutoNameInvalidateDirect();

    void SetProperty_FAutoNameInvalidateDirect(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
            [System.Runtime.InteropServices.In] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_FAutoNameDirect();

    void SetProperty_FAutoNameDirect(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FOptimalVoidRotationDirect();

    void SetProperty_FOptimalVoidRotationDirect(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_FObeyPolygonCutoutDirect();

    void SetProperty_FObeyPolygonCutoutDirect(
        [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// UltraStrictHitTest takes the same two-int point as the other hit tests.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetState_UltraStrictHitTest(int argHitX, int argHitY);


    /// <summary>
    /// RemovePouredRegions, Rebuild, CopperPourValidate, SetState_AutoNameInvalidate and
    /// UpdateAutoName take no arguments and return nothing.
    /// </summary>
    void RemovePouredRegions();

    void Rebuild();

    void CopperPourValidate();

    void SetState_AutoNameInvalidate();

    void UpdateAutoName();

    /// <summary>
    /// GetDefaultName returns a BSTR, copied and freed by the marshaler.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetDefaultName();

    void ResetPolygonState();

    /// <summary>
    /// Shelved here and InShelving above are separate flags with separate slots.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_Shelved();

    void SetProperty_Shelved(
        [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] 
            [System.Runtime.InteropServices.In] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ClipAcuteCorners();

    void SetProperty_ClipAcuteCorners([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DrawDeadCopper();

    void SetProperty_DrawDeadCopper([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DrawRemovedIslands();

    void SetProperty_DrawRemovedIslands([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_DrawRemovedNecks();

    void SetProperty_DrawRemovedNecks([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_ExpandOutline();

    void SetProperty_ExpandOutline([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_IgnoreViolations();

    void SetProperty_IgnoreViolations([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_MitreCorners();

    void SetProperty_MitreCorners([System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// RestoreLayer and RestoreNet hold a layer wrapper and a BSTR respectively.
    /// </summary>
    RT_PCB.TV7_LayerWrapper GetProperty_RestoreLayer();

    void SetProperty_RestoreLayer([System.Runtime.InteropServices.In] RT_PCB.TV7_LayerWrapper argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
    string GetProperty_RestoreNet();

    void SetProperty_RestoreNet(
            [System.Runtime.InteropServices.In] 
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string argValue);

    int GetProperty_BorderWidth();

    void SetProperty_BorderWidth([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_Grid();

    void SetProperty_Grid([System.Runtime.InteropServices.In] int argValue);

    int GetProperty_MinTrack();

    void SetProperty_MinTrack([System.Runtime.InteropServices.In] int argValue);

    /// <summary>
    /// The hatch style crosses as its enum's underlying integer.
    /// </summary>
    RT_PCB.TPolyHatchStyle GetProperty_PolyHatchStyle();

    void SetProperty_PolyHatchStyle([System.Runtime.InteropServices.In] RT_PCB.TPolyHatchStyle argValue);

    /// <summary>
    /// TrackSize, Grid, MinTrack and BorderWidth are all signed 32-bit ints.
    /// </summary>
    int GetProperty_TrackSize();

    void SetProperty_TrackSize(
        [System.Runtime.InteropServices.In] int argValue);

    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)]
    bool GetProperty_UseOctagons();

    void SetProperty_UseOctagons(
            [System.Runtime.InteropServices.In] 
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Returns the signal-layer data-model polygon as an interface pointer.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    PCBDataModel.Interfaces.SignalLayerPolygon.IPCBDM_SignalLayerPolygon GetProperty_DMSignalLayerPolygon();
    #endregion

    /// <summary>
    /// FinalizeRepour and Repour each take a container interface pointer, while InitRepour takes
    /// nothing.
    /// </summary>
    void FinalizeRepour([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

    void Repour([System.Runtime.InteropServices.In] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNotRegistredPrimitives);

    void InitRepour();

    /// <summary>
    /// AsGPC returns a geometric polygon interface pointer; a null result becomes null.
    /// </summary>
    [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
    RT_PCB.IPCB_GeometricPolygon AsGPC();

    /// <summary>
    /// SetState_ShelvedLayer, SendRepourAfterSelection and Shelve take no arguments.
    /// </summary>
    void SetState_ShelvedLayer();

    void SendRepourAfterSelection();

    void Shelve();

    /// <summary>
    /// UnShelve takes a one-byte flag, while Shelve above takes none.
    /// </summary>
    void UnShelve([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argRunSilent);

    /// <summary>
    /// BeginMoveCoverlay and EndMoveCoverlay occupy the last two slots. Methods appended after them
    /// leave every earlier slot in place, whereas inserting anywhere above shifts all later slots
    /// and breaks callers built against the current order.
    /// </summary>
    void BeginMoveCoverlay();


    void EndMoveCoverlay();

}
