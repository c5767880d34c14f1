/*
 * Declares the COM-visible contract through which callers reach a component clearance violation
 * object. It is an IUnknown-based interface with a fixed IID and holds no state or logic of its
 * own: it lists getters, setters and operations for wrapper pointers, saved state, flags, mask
 * expansion, edit bracketing, parameter import and export, links to rules and primitives, 2D
 * clearance geometry, and 3D points and boxes. The marshaling attributes fix how each argument
 * crosses the boundary. The declaration order fixes each method's vtable slot, so both must match
 * the native side exactly.
 */
using System;
using System.Runtime.InteropServices;
using Melnotro.Dxp.Net.Common.Attributes;
using Melnotro.Edp.Data;
using Melnotro.Edp.DataModel;
using Melnotro.Edp.Expressions.Net.Common;
using Melnotro.Edp.Net.Common;
using Melnotro.Pcb.DataModel.Net.Common;
using Melnotro.Pcb.DataModel.Net.Common.PCBPropertyBuilder;
using Melnotro.PCBDataModel.Interfaces.ComponentBody;
using PCBDataModel.Interfaces.GeometricPrimitive;
using Melnotro.PCBDataModel.Interfaces.Library;
using Melnotro.PCBDataModel.Interfaces.ModelBuilder;
using PCBDataModel.Interfaces.Primitive;
using static Melnotro.Pcb.Common.RT_Geometry;
using RT_PCB;
using RT_StackMap;
using RT_ParameterList;
using AdditionalPrimitive3DInformation_intf;
using Datalib0_intf;
using F3Dutils;

namespace ComponentClearanceViolation_intf
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface matches, so changing it stops existing
    /// callers from finding this interface. InterfaceIsIUnknown gives a vtable with QueryInterface,
    /// AddRef and Release in slots 0–2 and no IDispatch, so late-bound callers cannot reach these
    /// members by name. COM interop builds this interface's vtable only from the members declared
    /// in this body, not from the two base interfaces listed, so every slot a caller needs must
    /// appear below.
    /// </summary>
    [Guid("10cccbf1-5672-51ed-b01d-70ca509e2d76"), ComVisible(true),
    InterfaceType(ComInterfaceType.InterfaceIsIUnknown)
    ]
    public interface IComponentClearanceViolationImplementation : ClearanceViolation_intf.IClearanceViolationImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation

    {

        #region methods

        //IDXPInterface
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// GetOrCreateNativeWrapper and this setter are the first declared members, so they occupy
        /// vtable slots 3 and 4, right after IUnknown's three. On a 64-bit process that puts the
        /// getter at byte offset 24. Inserting, removing or reordering any member shifts every
        /// later slot. The IntPtr is a raw pointer passed through unchanged: the runtime neither
        /// reference-counts nor frees it, so ownership stays with whichever side created it.
        /// </summary>
        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// Interface marshaling applied to object behaves like IUnknown, so the caller receives an
        /// IUnknown pointer. By COM convention a returned interface pointer has already been
        /// AddRef'd, and the receiver must Release it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// With [In], the interface pointer goes only from caller to callee. The object it refers
        /// to is shared rather than copied, so state changed through it is visible to both sides.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// UnmanagedType.I1 sends the bool as a single byte, with false as 0 and true as nonzero.
        /// Without I1, COM interop would use a two-byte VARIANT_BOOL, and the native declaration
        /// would read the wrong width.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        //IContainedObjectImplementation
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// A raw pointer, like the native-wrapper pair, passed without conversion in either
        /// direction. The runtime gives no guarantee that the address stays valid.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// TCopyMode is passed by value as its underlying integer. The returned interface pointer
        /// follows the AddRef-before-return convention.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(TCopyMode argCopyMode);

        /// <summary>
        /// Unlike Replicate, this slot returns nothing. argP is marshaled input-only, but the
        /// object behind it is shared, so any effect appears in that object's own state.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, TCopyMode argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// PushState takes the same copy mode as Replicate and CopyTo. PushSelfOnly, PopState and
        /// ClearLastState take no arguments, so whatever they save or restore stays inside the
        /// implementing object rather than crossing the boundary.
        /// </summary>
        void PushState(TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four ref Int32 arguments travel as pointers the callee may write through. Any value
        /// the callee does not write keeps what the caller passed in. For example, variables left
        /// at 0 still read 0 afterwards, so callers should initialize them.
        /// </summary>
        void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);


        /// <summary>
        /// Delivers the rectangle as one struct returned by value instead of four ref integers, so
        /// TCoordRectWrapper's field layout must match the native definition.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();


        //IBaseImplementation
        void InitAfterCreation();
        /// <summary>
        /// COM has no overloading, so this overload and the parameterless InitAfterCreation above
        /// are two separate consecutive slots. Native code tells them apart only by position, and
        /// the parameterless one comes first.
        /// </summary>
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        /// <summary>
        /// Takes the owner board as an input-only interface pointer; the matching getter above
        /// returns one with a reference added.
        /// </summary>
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it crosses by value with no conversion.
        /// </summary>
        System.Guid GetGuid();
        void SetGuid([In] System.Guid argGuid);

        /// <summary>
        /// The three masks are 16, 8 and 16 bits wide. The getters at GetBitField1,
        /// GetState_BitField2 and GetState_BitField3 return the same widths, so a value outside
        /// 0–65535 or 0–255 cannot be passed.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(System.Byte argMask);
        void SetBitField3(UInt16 argMask);


        /// <summary>
        /// Both the getter and its setter take the memory index as a signed Int32. This declaration
        /// sets no range on it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// Both DanglingEnd getters are declared before both setters, so each getter's slot is not
        /// adjacent to its setter. Keep that order on both sides.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The hollow dashed and hollow hatched pairs are separate getter/setter slots, each
        /// carrying a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// Only a getter is declared for this flag, so no slot exists to set it through this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        //Mechanical Layer Mapping
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        /// <summary>
        /// Passes the mechanical layer kind map input-only; the getter just above returns it as an
        /// interface pointer.
        /// </summary>
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);

        UInt16 GetBitField1();
        System.Byte GetState_BitField2();
        System.UInt16 GetState_BitField3();
        /// <summary>
        /// The save index is a signed Int32, while vIndex and vTag are unsigned 16-bit (0–65535),
        /// so values above 65535 cannot round-trip through those two.
        /// </summary>
        System.Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// This numeric ID is a UInt32 and has its own slot. It is distinct from the string
        /// UniqueID pair declared further down.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID();
        System.UInt16 GetState_vIndex();
        System.UInt16 GetState_vTag();
        void SetState_IndexForSave([In] System.Int32 argValue);
        void SetState_vIndex([In] System.UInt16 argValue);
        void SetState_vTag([In] System.UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);



        /// <summary>
        /// The "Direct" mask accessors here and the plain ones below are separate slots with the
        /// same types, so native code must bind each by its position.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        System.Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);

        System.Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// These plain mask setters omit [In]. For value types passed by value, [In] is already the
        /// default, so they marshal exactly like the Direct setters.
        /// </summary>
        System.Int32 GetState_PasteMaskExpansion();
        System.Int32 GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        System.Int32 GetState_SolderMaskExpansion();
        System.Int32 GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(System.Int32 argValue);
        void SetState_PasteMaskManualExpansion(System.Int32 argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(System.Int32 argValue);
        void SetState_SolderMaskManualExpansion(System.Int32 argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters are declared in a row, followed by their seven setters in the same
        /// order, so the slot distance from each getter to its setter is seven.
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
        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// DynamicDraw, like DrawAsPreview below, has a getter and setter both carrying one-byte
        /// bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// A returned BSTR is allocated by the callee. The marshaler copies it into a managed
        /// string and frees it, so native code must not free it after returning.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();


        /// <summary>
        /// For the setter, the marshaler allocates a temporary BSTR for the duration of the call. A
        /// null string arrives as a null BSTR.
        /// </summary>
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);


        /// <summary>
        /// The propagation delay crosses as an 8-byte double in both directions.
        /// </summary>
        System.Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] System.Double argValue);


        /// <summary>
        /// Another getter-only flag, with no setter slot declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// TObjectId is returned by value with no MarshalAs, so its native representation must
        /// match its managed one.
        /// </summary>
        TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        /// <summary>
        /// This setter lacks [In], but a bool passed by value is input-only anyway. I1 keeps it one
        /// byte.
        /// </summary>
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The layer wrapper struct is passed and returned by value without attributes, so its
        /// layout must match on both sides.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// The error color is an unsigned 32-bit value. This declaration says nothing about how its
        /// bits are arranged.
        /// </summary>
        System.UInt32 GetDRCErrorColor();

        TDRCState GetDRCState();


        /// <summary>
        /// The paste mask has four separate accessor pairs: enabled and manual-enabled as bools,
        /// use-percent as a bool, and percent as a double. The manual variants repeat the same
        /// shapes.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        System.Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] System.Double argValue);


        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        System.Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] System.Double argValue);

        /// <summary>
        /// The OperState accessors from here on are plain get/set pairs. Setters that omit [In]
        /// marshal the same as those that include it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        System.Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);

        /// <summary>
        /// The back and forward connected primitives are interface pointers. Their setters keep
        /// [In], so the pointer itself is never written back to the caller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]

        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// The connective node crosses as a raw IntPtr, so the runtime does nothing to keep it
        /// alive or release it.
        /// </summary>
        System.IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);

        /// <summary>
        /// The preview color (UInt32) and opacity (float) use the same types that SetState_Preview
        /// takes further down.
        /// </summary>
        System.UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);

        System.Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);


        /// <summary>
        /// The group accessors for polygon, component, coordinate, dimension and library component
        /// come in getter-then-setter pairs. The vNet pair is declared separately later, so its
        /// slots sit there rather than in this run.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        /// <summary>
        /// Another raw pointer pair that passes through unchanged.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);

        /// <summary>
        /// This sub-polygon index is a single signed Int32. The numbered GetSubPolyIndex1/2 pairs
        /// further down are separate slots.
        /// </summary>
        System.Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);

        /// <summary>
        /// The deletion and touch timestamps are UInt32, ranging from 0 to 4294967295. The creation
        /// timestamp pair below uses the same type.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(uint argValue);

        System.UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(uint argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        /// <summary>
        /// Passes a container interface pointer input-only; the container object itself is shared,
        /// not copied.
        /// </summary>
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        /// <summary>
        /// The shared-union pair passes an IPCB_SharedUnion pointer, and its owner pair passes an
        /// IPrimitiveImplementation. These are four separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        /// <summary>
        /// Three getters and the 3D data getter are declared before the three VNext/VPrev/VTail
        /// setters, so the setters follow the 3D getter in slot order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);

        System.Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);

        System.UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        /// <summary>
        /// TKeepoutRestrictionsSet crosses by value in both directions. InKeepoutRestriction
        /// further down takes the same type.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Stores one bool result against an Int32 expression index.
        /// </summary>
        void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Yields two separate bools: the return value and argExpressionResult. With [Out] the
        /// marshaler copies the byte only from callee to caller, so the callee is expected to write
        /// it before returning.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(System.Int32 argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        /// <summary>
        /// Takes no index, and its bool result is a distinct one-byte return.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape export and import take the same IParameterList as their only
        /// argument.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        //IBaseImplementation
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive
        );

        //IPrimitiveImplementation
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data crosses as an untyped raw pointer, so both sides must agree on what it
        /// points to.
        /// </summary>
        void EndModify([In] IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Takes two one-byte bools, in the order finish-modify then pop-state.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The Check variants mirror BeginModify, CancelModify, EndCancelModify and EndModify with
        /// matching parameter lists, each in its own slot.
        /// </summary>
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        /// <summary>
        /// C# cannot overload on return type alone, so this Replicate, which returns
        /// IPrimitiveImplementation rather than IContainedObjectImplementation, carries a suffix
        /// and occupies its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);

        TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// Location is offered both as a TCoordPointWrapper struct and as separate x and y ints
        /// through the accessors below.
        /// </summary>
        TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location([In] TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// Takes the hit point as two ints and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// These four rectangle variants use the same four-ref-Int32 shape as
        /// GetState_BoundingRectangle, with the same rule that unwritten values keep the caller's
        /// input.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);

        void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);

        void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);

        void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);

        /// <summary>
        /// Combines a bool result with the ref rectangle. Callers should read the four ints only as
        /// the callee leaves them, since unwritten ones keep their initial values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface argument is marshaled as an IUnknown pointer. Import_FromUser
        /// and Import_FromUser_Execute share this signature, and PreProcess and PostProcess take
        /// nothing, so any data passed between them stays inside the object.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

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

        /// <summary>
        /// The primary warehouse calls take no argument, while the spatial warehouse calls take the
        /// board as an interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The ref interface argument is in/out: the callee receives the caller's collection
        /// pointer and may return a different one, which then replaces the caller's reference. The
        /// bool is returned separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// These InRect variants add a TCoordRectWrapper passed by value after the ref collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The hot spot is written through two ref ints, alongside a bool result. As elsewhere, the
        /// coordinates keep their input values if they are not written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// Returns an anchor index through one ref int, with AnchorIndexToCoord below taking such
        /// an index back to two ref coordinates.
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
        /// Both calls take a parameter list input-only and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);


        /// <summary>
        /// Movement and rotation calls take int coordinates and double angles by value.
        /// SetState_RotateAroundXY takes both the point and the angle.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// SetState_SwapToOtherSide and SetState_Mirror have identical signatures (int axis plus
        /// TMirrorOperation), so only their slot order distinguishes them to native callers.
        /// </summary>
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);

        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);


        /// <summary>
        /// Each of these string getters returns a BSTR that the marshaler frees after converting,
        /// following the same rule as GetProperty_UniqueID.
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
        bool MaskIsDefinedOnLayer([In] TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// The unversioned Import and Export pair is followed by the Version4, Version6 and
        /// Version7 pairs, all taking one input-only IParameterList.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);

        /// <summary>
        /// Returns an int by value with no arguments.
        /// </summary>
        int RequiredParamterSpace();

        /// <summary>
        /// Unlike the other versioned exports, Export_ToParameters_Version3 returns a one-byte
        /// bool, so its native signature differs from theirs.
        /// </summary>
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);


        /// <summary>
        /// Takes one one-byte bool and returns an interface pointer. RevertPadTransformation below
        /// takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData
        );

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Mask expansion comes back as an int for a layer passed by value. HasMaskExpansion takes
        /// the same layer type.
        /// </summary>
        int MaskExpansion(TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
            TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// The container is passed input-only as an interface pointer, with two one-byte bool flags
        /// after it. The bool result is separate from whatever the container ends up holding.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
        [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation
        argTouchingPrims,
        [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
        [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters take no arguments and return ints, enums or a bool by value.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();

        TNetTopology GetState_Calculated_Topology();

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
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// These two calls are opposite shapes: one takes a percentage as a double and returns an
        /// int expansion, and the other takes an int expansion and returns a double percentage,
        /// each for a given layer.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField have the same signature but are separate
        /// slots.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// From here through the test-point and tenting flags, each bool getter is followed by its
        /// setter taking one one-byte argB, so every flag takes two consecutive slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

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

        /// <summary>
        /// IsGroup and IsSmartUnion are getter-only, while IsKeepout and AllowGlobalEdit have
        /// setters.
        /// </summary>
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

        /// <summary>
        /// The blank line between the attribute and the method is allowed, since the attribute
        /// still applies to the next member.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]

        bool InDimension();

        void SetInDimension([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]

        bool InPolygonUnshelving();

        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]

        bool IsElectricalPrim();

        /// <summary>
        /// The required file format version is passed by value as an enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);

        UInt32 GetHighLightColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetLogicalDifferentialPair();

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
        /// Nine arguments cross by value in this order: a one-byte bool, UInt32 color, float
        /// opacity, two ints, then three floats. The native declaration must list them the same
        /// way.
        /// </summary>
        void SetState_Preview(
        [MarshalAs(UnmanagedType.I1)]
        bool argEnable,
        UInt32 argColor,
        float argOpacity,
        int argZ,
        int argHeight,
        float argSX,
        float argSY,
        float argSZ
        );

        /// <summary>
        /// The net list container is input-only as a pointer, but the container object is shared.
        /// </summary>
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        //IPrimitiveImplementation... Stuff in the base class, but affected by some overrides

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();


        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return one-byte bools and take the
        /// map first. TryReplaceLayerByLayer returns nothing and takes the board before the map, so
        /// the argument order differs across the three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard,
                                    [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap
        );

        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        /// <summary>
        /// Takes the same TKeepoutRestrictionsSet by value that the keepout property pair uses.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad
        );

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
        /// Hands over an IProcPrimitive interface pointer input-only.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The rule is read and written as an IPrimitiveImplementation, while GetRuleKind returns
        /// it as an enum value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetRule();

        void SetRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);

        TRuleKind GetRuleKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();

        void SetProperty_Name(
        [In, MarshalAs(UnmanagedType.BStr)]
        string argValue);

        void DoCrossProbe();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// Takes a highlight manager interface pointer and a one-byte masking flag, in that order.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
        [In, MarshalAs(UnmanagedType.I1)]
        bool argMasking
        );

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed by reference, so it crosses as a pointer rather than a copy of
        /// the struct. [In] marks it input-only for the marshaler. IsForRuleKind below takes a
        /// single kind by value instead.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(TRuleKind argRuleKind);

        /// <summary>
        /// Takes one primitive pointer and returns another, each following the COM reference rules
        /// stated above.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOriginalPrimitive(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argRelatedPRimitive
        );

        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters(
        [In, MarshalAs(UnmanagedType.Interface)]
        IParameterList argParameters);

        /// <summary>
        /// Takes the rule and two primitives as input-only interface pointers. The clearance and
        /// component-clearance initializers further down extend this same leading trio.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argRule,
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argP1,
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argP2);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive2();

        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);

        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);

        /// <summary>
        /// The custom rect pair passes TCoordRectWrapper by value, with the getter and setter split
        /// by GetInvolvedPrims.
        /// </summary>
        TCoordRectWrapper GetCustomRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] TCoordRectWrapper argValue);

        /// <summary>
        /// GetIsWaiveable and GetIsWaived are separate one-byte bool getters. GetViolationColor
        /// returns a UInt32 between them and the waived-info pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        UInt32 GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Description();

        /// <summary>
        /// The numbered sub-polygon index getters come before their setters, all as plain ints.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(int argValue);
        void SetSubPolyIndex2(int argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();

        /// <summary>
        /// Takes two primitive pointers, whereas UpdateDisplayForAssociatedPrimitives above takes
        /// none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1,
        [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();

        void DoHighlight();

        /// <summary>
        /// Both description getters take a primitive pointer and return a BSTR that the marshaler
        /// frees.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// Compares against a pointer typed as GenericViolation_intf.IViolationImplementation
        /// rather than this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        /// <summary>
        /// The replace and add calls each take a single input-only primitive pointer.
        /// </summary>
        void ReplacePrimitive1(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        void ReplacePrimitive2(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        void AddInvolvedPrimitive(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrimitive
        );

        /// <summary>
        /// The bounding rect, circle radius and location pairs cross by value: a TCoordRectWrapper,
        /// an int and a TCoordPointWrapper.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] int argValue);
        void SetProperty_Location([In] TCoordPointWrapper argValue);

        /// <summary>
        /// COM interop gives the two clearance initializer overloads separate consecutive slots,
        /// with this eight-argument one first.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argRule,
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrim1,
        [In, MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation argPrim2,
        TCoordPointWrapper argViolPt1,
        TCoordPointWrapper argViolPt2,
        TV7_LayerWrapper argViolLayer,
        [MarshalAs(UnmanagedType.I1)]
        bool argIsHoleClearanceViolation);

        /// <summary>
        /// This second overload inserts an Int32 gap between argPrim2 and argViolPt1, making nine
        /// arguments. A native caller using this slot with the eight-argument layout would misread
        /// every argument after argPrim2.
        /// </summary>
        void InitAfterCreation_IClearanceViolationImplementation(
          [In, MarshalAs(UnmanagedType.Interface)]
      IPrimitiveImplementation argRule,
      [In, MarshalAs(UnmanagedType.Interface)]
      IPrimitiveImplementation argPrim1,
      [In, MarshalAs(UnmanagedType.Interface)]
      IPrimitiveImplementation argPrim2,
      System.Int32 argGap,
      TCoordPointWrapper argViolPt1,
      TCoordPointWrapper argViolPt2,
      TV7_LayerWrapper argViolLayer,
      [MarshalAs(UnmanagedType.I1)]
        bool argIsHoleClearanceViolation
  );

        /// <summary>
        /// The arrow lines come back as TCoordLine structs by value, while the V lines come back as
        /// IPointArray interface pointers.
        /// </summary>
        TCoordLine GetProperty_1StArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();
        TCoordLine GetProperty_2NdArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsSameNet();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsShort();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName1();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ItemName2();
        /// <summary>
        /// The two item types cross as TMatrixItemType by value. The rule value is an int, and the
        /// text angle is a double.
        /// </summary>
        TMatrixItemType GetProperty_ItemType1();
        TMatrixItemType GetProperty_ItemType2();
        int GetProperty_RuleValue();
        double GetProperty_TextAngle();
        TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ValueIsIntit();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// The IsHoleClearanceViolation setter appears here while its getter comes several slots
        /// later, so the pair is not adjacent.
        /// </summary>
        void SetProperty_IsHoleClearanceViolation([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsSameNet([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_ItemName1([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemName2([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_ItemType1([In] TMatrixItemType argValue);
        void SetProperty_ItemType2([In] TMatrixItemType argValue);
        void SetProperty_RuleValue([In] int argValue);
        void SetProperty_ViolationPt1([In] TCoordPointWrapper argValue);
        void SetProperty_ViolationPt2([In] TCoordPointWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsHoleClearanceViolation();
        TCoordPointWrapper GetProperty_ViolationPt1();
        TCoordPointWrapper GetProperty_ViolationPt2();
        /// <summary>
        /// The ValueIsIntit setter is declared after its getter, and GetProperty_Gap and
        /// GetProperty_TextHeight return ints.
        /// </summary>
        void SetProperty_ValueIsIntit([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        int GetProperty_Gap();
        int GetProperty_TextHeight();



        /// <summary>
        /// The actual clearance is a double, whereas GetProperty_Gap returns an int, so the two
        /// need not agree in precision.
        /// </summary>
        double GetState_ActualClearance();

        /// <summary>
        /// This is the only initializer taking 3D data: two TPoint3D values and two TAABBD boxes by
        /// value after the rule and two primitives. The types match the Point1, Point2, Box1 and
        /// Box2 accessors that follow.
        /// </summary>
        void InitAfterCreation_IComponentClearanceViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, TPoint3D argPoint1, TPoint3D argPoint2, TAABBD argBox1, TAABBD argBox2);

        /// <summary>
        /// The TPoint3D accessors pass the struct by value, so its layout must match the native
        /// type exactly.
        /// </summary>
        TPoint3D GetProperty_Point1();
        TPoint3D GetProperty_Point2();
        void SetProperty_Point1([In] TPoint3D argValue);
        void SetProperty_Point2([In] TPoint3D argValue);

        /// <summary>
        /// These Box accessors are the last declared members and so hold the highest slots. New
        /// members added after them leave every earlier slot where it is.
        /// </summary>
        TAABBD GetProperty_Box1();
        TAABBD GetProperty_Box2();
        void SetProperty_Box1([In] TAABBD argValue);
        void SetProperty_Box2([In] TAABBD argValue);
        #endregion

    }
}
