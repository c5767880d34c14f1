/*
 * Declares the COM contract, identified by a fixed IID and based on IUnknown, through which native
 * and managed code reach one testpoint violation object that is also a drawable primitive, a
 * contained object and a rule violation. A COM vtable does not take in .NET base interfaces, so
 * members of the listed base interfaces are declared again here, in regions named after them, and
 * declaration order alone sets each method's slot. Much of the state is exposed as Get/Set pairs
 * and one-byte booleans, and geometry comes back through ref Int32 arguments or rectangle and
 * point wrapper values. Links to the native side cross as raw pointers, while related primitives,
 * containers and rules cross as interface pointers.
 */
using Melnotro.Edp.Interfaces;
using PCBDataModel.Interfaces;
using Melnotro.Dxp.Interfaces;

using System;
using System.Data;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

using Melnotro.Edp.Classes;
using Melnotro.Pcb.DataModel.Net.Common;
using static Melnotro.Pcb.DataModel.Net.Common.HelperMethods;

using AbstractContainer_intf;
using AbstractViolation_intf;
using AdditionalPrimitive3DInformation_intf;
using BaseCustomDrawViolation_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using Datalib0_intf;
using GenericViolation_intf;
using HighlightManager_intf;
using RT_ParameterList;
using RT_PCB;
using TestpointViolation_intf;

namespace TestpointViolation_intf
{
    /// <summary>
    /// Native callers pass this IID to QueryInterface to obtain the interface, so changing it cuts
    /// off existing native callers even if every method stays the same. InterfaceIsIUnknown gives a
    /// vtable with no IDispatch, so callers cannot bind by name. Each call goes by slot position
    /// counted after the three IUnknown slots, so inserting, removing or reordering any member
    /// below shifts every later slot.
    /// </summary>
    [Guid("717c1a83-5770-561b-a56f-569b29e42c4f")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [ComVisible(true)]
    public interface ITPUViolation_IllegalTentedImplementation : ITestpointSingleObjViolationImplementation, ITestpointViolation_BaseImplementation, ICenteredCustomDrawnViolationImplementation, IBaseCustomDrawnViolationImplementation, IViolationImplementation, IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation 
    {
        #region IBaseImplementation Members:

        /// <summary>
        /// The native wrapper crosses as a bare IntPtr, so the marshaler neither reference-counts
        /// it nor keeps its target alive, and IntPtr.Zero passes unchanged as a null pointer. The
        /// managed wrapper on the next two members crosses as an interface pointer instead, and
        /// that one the runtime does AddRef and Release.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();
        /// <summary>
        /// The setter is marked [In], so the interface pointer only travels from caller to callee.
        /// If the callee stores a new wrapper, nothing is copied back to the caller's variable.
        /// </summary>
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// The flag is marshaled as a single byte (I1), not as the four-byte Win32 BOOL a plain
        /// bool would become. The native declaration must use a one-byte type here, as for the
        /// other bools in this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        #endregion


        #region IContainedObjectImplementation Members:

        /// <summary>
        /// The last state comes back as another object behind the same interface, not as a value
        /// copy, so a null return arrives as a null reference. PushSelfOnly, PushState, PopState
        /// and ClearLastState below act on that state only through their own calls; the declaration
        /// gives them no arguments to pass it around.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is an untyped pointer, so neither side of the interop layer knows its
        /// type or lifetime. Whoever sets it must keep the pointed-to node valid for as long as the
        /// getter may be read.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate and CopyTo both take TCopyMode by value. Replicate hands back a new interface
        /// reference that the caller then holds, while CopyTo writes into a target the caller
        /// already owns, passed [In].
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// All four coordinates are ref Int32, so they are in/out. A C# caller must assign them
        /// before the call, and the callee sees those starting values. Get_BoundingRectangle on the
        /// next line returns a TCoordRectWrapper by value, a second slot for reading a rectangle.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The parameterless InitAfterCreation and the overload that takes a data-model primitive
        /// are two separate slots, in this order. COM has no overloading, so native code tells them
        /// apart only by position, and swapping the two lines would swap which one native code
        /// calls.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        #endregion


        #region IPrimitiveImplementation Members:
        /// <summary>
        /// The owner board is typed as IPrimitiveImplementation, the same interface used for
        /// ordinary primitives. Nothing in this signature restricts the argument to a board.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid is returned by value as a 16-byte structure, and GetProperty_UniqueID below is
        /// a separate string identifier. Setting one does not, by this declaration, touch the
        /// other.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three bit-field setters take UInt16, Byte and UInt16 masks, and GetBitField1,
        /// GetState_BitField2 and GetState_BitField3 read back the same widths. Each width is part
        /// of the slot's signature and must match the native side exactly.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// The selection memory index is a plain Int32, and the declaration enforces no range.
        /// Which indices are valid is up to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(Int32 argMemoryIndex);
        void SetProperty_InSelectionMemory(Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions. The setter is
        /// [In], so the caller keeps its own reference and the callee receives one to hold.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] Int32 argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste and solder mask settings appear twice: the Direct family here and the
        /// unsuffixed family from GetState_PasteMaskExpansion on. These are distinct slots, and
        /// merging or reordering the families would misroute native calls.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        Int32 GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)] 
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(Int32 argValue);
        void SetState_PasteMaskManualExpansion(Int32 argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(Int32 argValue); 
        void SetState_SolderMaskManualExpansion(Int32 argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// Enabled has a general getter plus Direct and per-group variants (vNet, vPolygon,
        /// vComponent, vCoordinate, vDimension), each with its own setter. Every getter comes
        /// before every setter, and that order is part of the layout.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Strings cross as BSTRs. A returned BSTR is turned into a managed string and freed by the
        /// marshaler. For the [In] setter the marshaler frees its temporary BSTR after the call, so
        /// a callee that keeps the value must copy it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// PropagationDelay is a Double, an eight-byte floating value, unlike the Int32 coordinates
        /// used elsewhere.
        /// </summary>
        Double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value with no MarshalAs attribute, so it is marshaled with its
        /// default layout.
        /// </summary>
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper is passed and returned by value with no marshaling attribute, the same
        /// way as every other layer argument in this interface.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour is a raw UInt32 and the state a TDRCState value. The declaration
        /// does not define how the colour is encoded.
        /// </summary>
        UInt32 GetDRCErrorColor();
        TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        Double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        Double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node, like the FFPGA pin below, is a raw IntPtr with no ownership
        /// transfer. Passing IntPtr.Zero clears it only if the implementation treats zero that way.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        UInt32 GetOperState_PreviewColor();
        void SetOperState_PreviewColor(UInt32 argValue);
        Single GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(Single argValue);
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
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        Int32 GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(Int32 argValue);
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. Any comparison
        /// between them wraps at 4294967295 unless the implementation handles it otherwise.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        /// <summary>
        /// The violations container is read and written as an IContainerImplementation pointer.
        /// Replacing it through the setter hands over a reference and does not copy the container's
        /// contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters sit ahead of GetProperty_3DData, and their setters
        /// follow after it. This interleaving is the slot order, so it cannot be regrouped for
        /// neatness.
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
        Int32 GetOperState_UnionIndex();
        void SetOperState_UnionIndex(Int32 argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set stores a one-byte result under an Int32 index.
        /// </summary>
        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two booleans come back here: the return value and the out argument. The callee must
        /// assign the out value, while the declaration does not link the return value to whether
        /// that result is meaningful.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Init takes a data-model primitive, as the second InitAfterCreation overload does, but it
        /// is a separate slot in a different region of the layout.
        /// </summary>
        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify family passes flags as one-byte bools and EndModify's event data as a raw
        /// pointer. Each of the Check variants is its own slot with the same argument shapes, so a
        /// change to any argument list here changes that slot's native signature.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation Replicate_IPrimitiveImplementation(TCopyMode argCopyMode);
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        TCoordPointWrapper GetState_Location();
        /// <summary>
        /// Getstate_x, Getstate_y, Setstate_x and Setstate_y use a lower-case "state", unlike their
        /// neighbours. COM binds by slot, but a managed implementation must match this exact
        /// spelling because C# names are case-sensitive.
        /// </summary>
        Int32 Getstate_x();
        Int32 Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(Int32 argx);
        void Setstate_y(Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);
        /// <summary>
        /// ViolationCount returns an Int32 count.
        /// </summary>
        Int32 ViolationCount();
        /// <summary>
        /// The bounding-rectangle variants share the four ref Int32 shape, so each caller must
        /// initialise all four coordinates before the call.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        /// <summary>
        /// The per-layer rectangle also returns a one-byte bool alongside the four ref coordinates,
        /// so callers have a success flag to check that the other variants lack.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface is declared as Object marshaled as an interface, so it crosses
        /// as an IUnknown pointer. A managed object passed here is exposed to native code through a
        /// COM-callable wrapper.
        /// </summary>
        TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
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
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer. The callee may
        /// replace the caller's reference, and the marshaler copies the new pointer back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates, [In] TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// ClosestHotSpot and ClosestAnchor_Coord return a flag and write the chosen point into ref
        /// Int32 pairs. ClosestAnchor_Index writes an index instead, and AnchorIndexToCoord turns
        /// such an index back into coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();

        /// <summary>
        /// This parameter and the next use the namespace-qualified RT_ParameterList.IParameterList,
        /// while nearby members write IParameterList unqualified.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void FreeRotate(Int32 argx, Int32 argy);
        void MoveByXY(Int32 argx, Int32 argy);
        void FastMoveByXY(Int32 argx, Int32 argy);
        void MoveToXY(Int32 argx, Int32 argy);
        /// <summary>
        /// Rotation angles are Doubles, while positions and axes are Int32. Mirror and
        /// swap-to-other-side take both an axis and a TMirrorOperation.
        /// </summary>
        void SetState_RotateBy(Double argRotationAngle);
        void SetState_SwapToOtherSide(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(Int32 argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);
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
        /// Versioned import and export come in pairs for versions 4, 6 and 7, followed by
        /// RequiredParamterSpace and then the version 3 pair. That out-of-sequence order is the
        /// slot order, and only the version 3 export returns a bool.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        Int32 RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// The flag is passed under the name argAplyExtendData and marshaled as one byte.
        /// ApplyPadTransformation returns an interface reference, while RevertPadTransformation
        /// takes no argument, so nothing in the signature ties a revert to a particular apply.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        Int32 MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container is [In], so the interface pointer goes in and results are added through
        /// that container rather than marshaled back. The two flags are one-byte bools.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        Int32 GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        Int32 GetState_Calculated_RoutingViaWidth();
        Int32 GetState_Calculated_ReliefConductorWidth();
        Int32 GetState_Calculated_ReliefEntries();
        Int32 GetState_Calculated_ReliefAirGap();
        Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        Int32 GetState_Calculated_SolderMaskExpansion();
        Int32 GetState_Calculated_PowerPlaneClearance();
        Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two members convert in opposite directions for a given layer: a percentage
        /// (Double) to an expansion (Int32), and an expansion back to a percentage. A round trip
        /// can lose precision, because the expansion is an integer.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, Double argMaskPercentage);
        Double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, Int32 argMaskExpansion);
        /// <summary>
        /// GetProperty_Selected/SetProperty_Selected and SetSelectedBitField are separate slots.
        /// The declaration does not say whether they touch the same stored flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);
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
        /// <summary>
        /// The tenting, paste and test point flags come as general, top and bottom getter/setter
        /// pairs. Each pair's getter comes first, and the order must be kept.
        /// </summary>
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
        /// IsSaveable receives the target file-format version by value and returns a one-byte
        /// answer.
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
        Int32 GetBoardOriginX();
        Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight preview arguments are positional: enable flag, UInt32 colour, Single opacity,
        /// Int32 Z and height, and three Single scale values. Reordering them changes what native
        /// callers pass into each argument.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)]bool argEnable,
            UInt32 argColor,
            Single argOpacity,
            Int32 argZ,
            Int32 argHeight,
            Single argSX,
            Single argSY,
            Single argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] IContainerImplementation argNetList);
        /// <summary>
        /// The three Swap members take no arguments and return nothing.
        /// </summary>
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The sibling layer-replacement members order their arguments differently: ByKind and
        /// ByKindMap put the layer map before the board, while ByLayer puts the board first and
        /// returns void.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPad);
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
        /// ExpandPrimitive receives an IProcPrimitive pointer as [In].
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();

        #endregion


        #region IPrimitiveImplementation - Rule Members:

        /// <summary>
        /// The rule is carried as an IPrimitiveImplementation, so any primitive-typed object can be
        /// passed to SetRule. GetRuleKind and the Name property follow in this region.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetRule();
        void SetRule([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule);
        TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        #endregion

        #region IViolationImplementation Members: 

        void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();
        /// <summary>
        /// The suffix, like those on InitAfterCreation_IViolationImplementation and
        /// Replicate_IPrimitiveImplementation, keeps this member's name apart from HighLight and
        /// DoHighlight in one flat list. The masking flag is a one-byte bool.
        /// </summary>
        void Highlight_IAbstractViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IGroupHighlightManagerImplementation argHighlightManager, [In, MarshalAs(UnmanagedType.I1)] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed [In] by reference, so the callee reads the caller's variable
        /// through its address and, being [In], nothing is marshaled back. A caller needs an
        /// assignable TRuleSet variable, not a temporary.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(TRuleKind argRuleKind);

        /// <summary>
        /// GetOriginalPrimitive maps a related primitive to another primitive reference and may
        /// return null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// Unlinking, linking and clearing each take one primitive as [In]. The declaration fixes
        /// only the argument, not the order of calls.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// This three-argument initialiser (rule, first and second primitive) is a different slot
        /// from the five-argument one at the end of the interface, which also takes a layer and a
        /// helper primitive.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP2);

        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate from GetState_Primitive1 and
        /// GetState_Primitive2 in the testpoint region, with separate slots and no stated link
        /// between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);
        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim);

        /// <summary>
        /// GetCustomRect and SetCustomRect are split by GetInvolvedPrims, and that split is fixed
        /// in the layout.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] TCoordRectWrapper argValue);

        #endregion


        #region IAbstractViolationImplementation Members:

        /// <summary>
        /// Waivable and waived are two separate one-byte flags. The waiver details cross as an
        /// IPCB_WaivedViolationInfo pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] 
        bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();
        UInt32 GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] IPCB_WaivedViolationInfo argInfo);

        /// <summary>
        /// For the description, the setter comes before the getter, the reverse of most pairs here.
        /// Both cross as BSTR.
        /// </summary>
        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Description();

        /// <summary>
        /// SubPolyIndex1 and SubPolyIndex2 are plain Int32 values with no range stated, separate
        /// from GetOperState_SubPolyIndex above.
        /// </summary>
        Int32 GetSubPolyIndex1();
        Int32 GetSubPolyIndex2();

        void SetSubPolyIndex1(Int32 argValue);
        void SetSubPolyIndex2(Int32 argValue);

        #endregion


        #region ICenteredCustomDrawnViolationImplementation Members:

        // no new methods

        #endregion


        #region IBaseCustomDrawnViolationImplementation Members:
        void Init_IViolationImplementation();
        /// <summary>
        /// The parameterised update takes two primitives, while the parameterless form names none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitives();
        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive2);
        /// <summary>
        /// IsViolationUnary returns a one-byte flag, and GetState_SpecificDetailsString returns a
        /// BSTR that the marshaler frees after conversion.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_SpecificDetailsString();
        void DoHighlight();
        
        #endregion


        #region ITestpointViolation_BaseImplementation Members:
        /// <summary>
        /// Both description members take a primitive and return a newly marshaled BSTR. They do not
        /// alter the primitive passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// RemovePrimitiveFromViolation takes the primitive as [In].
        /// </summary>
        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_Primitive2();

        #endregion


        #region GenericViolation Members:
        /// <summary>
        /// IsTheSameViolation compares against another object typed as IViolationImplementation,
        /// not against this full interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1/2 and AddInvolvedPrimitive each take one [In] primitive.
        /// </summary>
        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrimitive); 
        /// <summary>
        /// GetBoundingRect and SetBoundingRect form a third rectangle pair, alongside the custom
        /// rectangle and the ref-coordinate bounding-rectangle members.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] TCoordRectWrapper argValue);
        #endregion


        #region ITestpointSingleObjViolationImplementation Members:

        /// <summary>
        /// The circle radius is an Int32 and the location a TCoordPointWrapper by value. Getters
        /// precede setters.
        /// </summary>
        Int32 GetProperty_CircleRadius();
        TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius([In] Int32 argValue);
        void SetProperty_Location([In] TCoordPointWrapper argValue);

        #endregion

        /// <summary>
        /// The five-argument initialiser takes a rule, two primitives, the violation layer by value
        /// and a helper primitive, in that positional order. It sits outside any region, after the
        /// testpoint members.
        /// </summary>
        void InitAfterCreation_ITestpointViolation_BaseImplementation([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim1, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argPrim2, TV7_LayerWrapper argViolLayer, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argHelperPrim);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_HelperPrim();
        /// <summary>
        /// GetProperty_TextHeight, GetProperty_TextLocation and GetProperty_ViolationText have no
        /// setters in this interface, and the violation text arrives as a BSTR.
        /// </summary>
        Int32 GetProperty_TextHeight();
        TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_ViolationText();
        /// <summary>
        /// SetProperty_HelperPrim is the last slot. New members can only be appended after it
        /// without shifting existing slots.
        /// </summary>
        void SetProperty_HelperPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
    }
}
