/*
 * Declares a COM-visible contract for one PCB primitive that also carries wire-specific data such
 * as a template, heights, 3D bodies and point meshes. The contract spans native wrapper handles,
 * saved-state snapshots, flag accessors, layer and mask settings, parameter-list import and
 * export, geometry edits and 3D queries. No logic lives here: each member is a slot that an
 * implementing class fills, and callers on either side of the interop boundary bind to it. The
 * interface is IUnknown-based with no IDispatch, so native callers bind by vtable position. The
 * declaration order and the fixed Guid therefore form the binary layout both sides depend on, and
 * the marshaling attributes decide how each bool, string and object crosses.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBCoord;
using static Melnotro.Pcb.Common.BaseGeometry;

namespace WirebondObj_intf
{
    /// <summary>
    ///  Represents the interface for the "WirebondObj"
    /// </summary>
    [Guid("ad7453b7-0b59-5d8c-8c0c-f3cfd8cadf2f")]
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWirebondImplementation : Trackobj_intf.ITrackImplementation, Datalib0_intf.IKeepoutPrimitiveImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {

        /// <summary>
        /// Returns a raw pointer, not a managed reference, so the garbage collector neither tracks
        /// nor keeps alive what it points to. This getter, SetNativeWrapper and DoDispose make up
        /// the wrapper lifecycle that callers must keep consistent.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// The return is marshaled as a COM interface pointer, not a VARIANT. A native caller
        /// therefore receives a counted interface reference, and a managed caller receives either
        /// the object itself or a runtime-callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);

        /// <summary>
        /// The flag is marshaled as a single byte (UnmanagedType.I1) to match a one-byte native
        /// bool. Default bool marshaling is a four-byte Win32 BOOL, so removing the attribute would
        /// shift how a native implementation reads it. The same reasoning applies to every I1 bool
        /// in this interface.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The snapshot is typed as the contained-object interface rather than this interface. A
        /// caller that needs wirebond members must query the returned object for them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// An opaque native pointer, stored and returned without interpretation by this contract.
        /// Getter and setter must be handed the same kind of pointer, because nothing here checks
        /// its type.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// Returns the copy as a contained-object interface. Replicate_IPrimitiveImplementation,
        /// further down, takes the same copy mode but returns the primitive interface, and the two
        /// occupy different slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target object is passed in and receives state. [In] only stops the interface
        /// reference itself from being marshaled back; the target can still be changed through that
        /// reference.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The push, pop and clear members return void. Without PreserveSig, a failure reaches a
        /// managed caller as an exception translated from the HRESULT, not as a return value.
        /// </summary>
        void PushSelfOnly();

        void PushState(RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// The four corners come back through ref Int32 parameters in the order low X, low Y, high
        /// X, high Y. Because they are ref rather than out, C# requires the caller to initialize
        /// them, and the callee may both read and overwrite them.
        /// </summary>
        void GetState_BoundingRectangle(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        /// <summary>
        /// Returns the rectangle as a wrapper value instead of four ref integers. It is a separate
        /// slot from GetState_BoundingRectangle above, so the two can be implemented independently.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The two InitAfterCreation overloads occupy consecutive vtable slots in this order.
        /// Native callers tell them apart only by slot, so they must not be reordered or merged.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// System.Guid crosses the boundary as a 16-byte GUID structure passed by value.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The three bit-field setters take 16, 8 and 16 bits, matching the widths returned by
        /// GetBitField1, GetState_BitField2 and GetState_BitField3. A mask such as 0x10000 cannot
        /// be passed to the UInt16 setters.
        /// </summary>
        void SetBitField1(UInt16 argMask);

        void SetBitField2(Byte argMask);

        void SetBitField3(UInt16 argMask);

        /// <summary>
        /// The memory index is a plain int, and nothing in the signature limits its range. Bounds
        /// depend on the implementation, as they do for the setter below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The getters for both ends are declared before either setter, and that interleaving is
        /// part of the slot layout.
        /// </summary>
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

        /// <summary>
        /// Only a getter is declared for this flag, so this contract gives callers no way to change
        /// it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// The bit-field getters return unsigned types: ushort, Byte and ushort. Their values run
        /// from 0 to 65535 or 0 to 255.
        /// </summary>
        ushort GetBitField1();

        Byte GetState_BitField2();

        ushort GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit value, while vIndex and vTag are unsigned 16-bit values
        /// limited to 0 to 65535. A caller converting a larger count to UInt16 must handle overflow
        /// itself.
        /// </summary>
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
        /// The "Direct" paste and solder members form their own getter/setter set, separate from
        /// the non-Direct set declared after GetProperty_DMPrimitive. Both sets use the same
        /// TMaskExpansionMode and Int32 types.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In] Int32 argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);

        Int32 GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In] Int32 argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        /// <summary>
        /// Expansion values in this block are signed Int32 coordinates, so negative values are
        /// representable by the types.
        /// </summary>
        Int32 GetState_PasteMaskExpansion();

        Int32 GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        Int32 GetState_SolderMaskExpansion();

        Int32 GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion(Int32 argValue);

        void SetState_PasteMaskManualExpansion(Int32 argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(Int32 argValue);

        void SetState_SolderMaskManualExpansion(Int32 argValue);

        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        /// <summary>
        /// Seven Enabled getters are followed by seven setters in matching order: plain, Direct,
        /// vNet, vPolygon, vComponent, vCoordinate and vDimension. Inserting one variant means
        /// inserting in both runs to keep the pattern.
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
        /// Strings travel as BSTR. A native implementation returning this value must allocate it as
        /// a BSTR, which the marshaler converts and frees, and a null string crosses as a null
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string   GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string   argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The delay is a double, unlike the integer coordinates used elsewhere in this interface.
        /// </summary>
        Double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();

        /// <summary>
        /// Colors are passed as an unsigned 32-bit integer, and the same width is used for the
        /// preview color and the 3D body color below.
        /// </summary>
        uint GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        /// <summary>
        /// The paste-mask block pairs each enable or use-percent flag with a Double percentage.
        /// Manual and non-manual values live in separate slots.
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

        Double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] Double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        Double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] Double argValue);

        /// <summary>
        /// The modifying flag is exposed as operational state. The Begin/End/Cancel modify members
        /// further down are the other half of that protocol.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);

        Byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(Byte argValue);

        /// <summary>
        /// Back and forward connected primitives are typed as the primitive interface and can each
        /// be set independently.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// Opaque native pointers again, like the quad-tree node and the FPGA pin below. The
        /// managed side neither frees nor inspects them.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);

        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);

        Single GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(Single argValue);

        /// <summary>
        /// Each of the group slots for polygon, component, coordinate, dimension and library
        /// component has a getter followed by its setter, all typed as the group interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);

        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);

        Int32 GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(Int32 argValue);

        /// <summary>
        /// Timestamps are unsigned 32-bit values, so they wrap to 0 after 4294967295. Code
        /// comparing two timestamps across a wrap must allow for that.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);

        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);

        /// <summary>
        /// The violations are exposed as a container interface. ViolationCount, further down,
        /// returns a signed Int32 count separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The 3D data getter sits between the link getters and their setters. Since the slot order
        /// is the contract, it has to stay in that position.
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

        Int32 GetOperState_UnionIndex();

        void SetOperState_UnionIndex(Int32 argValue);

        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);

        /// <summary>
        /// The restriction set is passed by value as a TKeepoutRestrictionsSet.
        /// InKeepoutRestriction and SetKeepoutPrimDefaultValues take the same type.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        void ExpressionResults_Set(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);

        /// <summary>
        /// Returns a bool and also writes one through the out parameter, so a caller gets two
        /// separate values. A managed implementation must assign the out value on every return
        /// path.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The custom pad shape export and import both take the same parameter-list interface,
        /// which the callee reads from or writes into.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Init([In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modify protocol pairs a push flag on Begin with a pop flag on Cancel. EndModify
        /// instead takes an untyped event pointer that only the implementation interprets.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void EndModify([In] IntPtr argEventData);

        void CancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// Takes two independent one-byte flags. One chooses between finishing and cancelling, and
        /// the other chooses whether to pop state, so all four combinations can be expressed.
        /// </summary>
        void EndCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        /// <summary>
        /// The Check variants mirror the Begin/Cancel/End members with the same argument types but
        /// occupy their own slots.
        /// </summary>
        void CheckBeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);

        void CheckCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndOrCancelModify([In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The lowercase "Getstate_x" and "Setstate_y" names differ from the "GetState_" spelling
        /// used elsewhere. Managed callers must match them exactly, while native callers bind by
        /// slot only.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        RT_PCB.TCoordPointWrapper GetState_Location();

        Int32 Getstate_x();

        Int32 Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(Int32 argx);

        void Setstate_y(Int32 argy);

        /// <summary>
        /// Takes the hit point as two Int32 coordinates and answers with a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(Int32 argHitX, Int32 argHitY);

        Int32 ViolationCount();

        /// <summary>
        /// Each bounding-rectangle variant uses the same four ref Int32 layout as
        /// GetState_BoundingRectangle. Only the OnLayer form below also takes a layer and returns a
        /// bool.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        void GetState_BoundingRectangleForSelection(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        void GetState_BoundingRectangleChildren(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        void GetState_BoundingRectangleForPainting(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        /// <summary>
        /// The bool return is separate from the four ref coordinates, so the caller should check it
        /// before trusting them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref Int32 argLowX, ref Int32 argLowY, ref Int32 argHighX, ref Int32 argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is an untyped object marshaled as a COM interface, and the
        /// result is a change scope. The PreProcess, Execute and PostProcess slots split the same
        /// import into separate calls, and only Execute returns a scope.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute([In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);

        void Import_FromUser_PostProcess();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();

        void RepositionInSpatialTree();

        /// <summary>
        /// Returns a one-byte bool even though its name reads like a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();

        void SetState_LayersUsed();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// Primary warehouse registration takes no board, while spatial registration and its cancel
        /// both take the board as a primitive interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The coordinates collection is passed by ref, so the callee may replace the caller's
        /// reference with another object. Callers should use the variable after the call rather
        /// than a copy taken before it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The closest-point queries take a location by value and report through ref parameters,
        /// returning a bool alongside. ClosestAnchor_Index and AnchorIndexToCoord convert between
        /// an anchor index and its coordinates.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(Int32 argLocX, Int32 argLocY, ref Int32 argHotSpotX, ref Int32 argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorX, ref Int32 argAnchorY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(Int32 argLocX, Int32 argLocY, ref Int32 argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(Int32 argAnchorIndex, ref Int32 argAnchorX, ref Int32 argAnchorY);

        /// <summary>
        /// The highlight and show/hide members take no arguments and return nothing, so any result
        /// must be read back through other members.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        /// <summary>
        /// Both parameter-driven members return a one-byte bool and take the same parameter-list
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Moves and rotations take Int32 coordinates, while rotation angles are Double. The mirror
        /// and swap members take an Int32 axis plus a TMirrorOperation.
        /// </summary>
        void FreeRotate(Int32 argx, Int32 argy);

        void MoveByXY(Int32 argx, Int32 argy);

        void FastMoveByXY(Int32 argx, Int32 argy);

        void MoveToXY(Int32 argx, Int32 argy);

        void SetState_RotateBy(Double argRotationAngle);

        void SetState_SwapToOtherSide(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(Int32 argx, Int32 argy, Double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(Int32 argPntX, Int32 argPntY);

        /// <summary>
        /// The identifier, descriptor, detail and handle strings are all returned as BSTR,
        /// following the same allocation rule as GetProperty_UniqueID.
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
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);

        void ResetIndex();

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();

        /// <summary>
        /// The versioned import/export pairs are not in numeric order: 4, 6 and 7 come first, then
        /// RequiredParamterSpace, then 3. The Version3 export alone returns a bool, while the other
        /// exports return void.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The method name is spelled as declared here, and managed callers must use that spelling.
        /// </summary>
        Int32 RequiredParamterSpace();

        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The flag name is spelled as declared here. The transformed result comes back as a new
        /// primitive interface reference, and RevertPadTransformation takes no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// Expansion is queried per mask layer as a signed Int32. HasMaskExpansion answers a yes/no
        /// question for the same layer argument.
        /// </summary>
        Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);

        void NormalizeComponentRotation();

        void RemoveFromGraphicalView();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// Fills the caller-supplied container and returns a bool. Two further one-byte flags
        /// select the last-state view and whether vias count as tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters each return one value: mostly Int32, with a topology and a plane
        /// connect style as enums and the paste-mask enable as a one-byte bool.
        /// </summary>
        Int32 GetState_Calculated_RoutingMinWidth();

        RT_PCB.TNetTopology GetState_Calculated_Topology();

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

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();

        /// <summary>
        /// A percentage converts to an Int32 expansion, while an expansion converts back to a
        /// Double percentage. A round trip can therefore lose the fractional part, for example when
        /// the expansion for 12.5 percent is not a whole number.
        /// </summary>
        Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Double argMaskPercentage);

        Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, Int32 argMaskExpansion);

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots taking the same one-byte
        /// bool, so the contract keeps them distinct.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        /// <summary>
        /// From here to IsElectricalPrim, most flags are a one-byte bool getter followed by a Set
        /// method taking argB. IsGroup and IsSmartUnion have no setter.
        /// </summary>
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
        /// Tenting has a combined flag plus top and bottom flags, each with its own setter. The
        /// contract does not tie them to one another.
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

        /// <summary>
        /// Fabrication and assembly test points each have separate top and bottom getter/setter
        /// pairs.
        /// </summary>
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
        /// The check takes a file format version, so the answer can differ per requested version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();

        /// <summary>
        /// The logical group getters return group interfaces, except the differential pair, which
        /// comes back as a primitive interface.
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
        /// Board origin coordinates are returned as separate ints.
        /// </summary>
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle form a group. CreateHandle and
        /// DestroyHandle take no arguments and report nothing back.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// Eight arguments in fixed order: the enable flag, a uint color, a Single opacity, Int32
        /// values for Z and height, then three Singles named SX, SY and SZ. Native callers must
        /// push them in exactly this order.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, Single argOpacity, Int32 argZ, Int32 argHeight, Single argSX, Single argSY, Single argSZ);

        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// Compares against another primitive passed as an interface and returns a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The two TryReplaceLayerByKind members take the layer map first and the board last and
        /// return a bool. TryReplaceLayerByLayer reverses that order, board then map, and returns
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        /// <summary>
        /// Returns a BSTR, so the same allocation rule applies as for the other string getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The processing object is passed as a Datalib0_intf.IProcPrimitive interface.
        /// </summary>
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// Keepout restrictions have their own parameter-list import/export pair, separate from the
        /// versioned ones.
        /// </summary>
        void Import_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        void Export_KeepoutRestrictions([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The two keepout conversion members return a one-byte bool and take no arguments.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertToKeepoutPrim();

        [return: MarshalAs(UnmanagedType.I1)]
        bool ConvertKeepoutToPrim();

        void SetKeepoutPrimDefaultValues([In] RT_PCB.TKeepoutRestrictionsSet argRestrictions);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPrimitiveInKeepoutRestriction([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseForStub();

        void SetProperty_UseForStub([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// The endpoint coordinates are individual Int32 getter/setter pairs. Width uses TPCBCoord
        /// instead, so it cannot be assigned from these members without conversion.
        /// </summary>
        Int32 GetProperty_X1();

        void SetProperty_X1([In] Int32 argValue);

        Int32 GetProperty_Y1();

        void SetProperty_Y1([In] Int32 argValue);

        Int32 GetProperty_X2();

        void SetProperty_X2([In] Int32 argValue);

        Int32 GetProperty_Y2();

        void SetProperty_Y2([In] Int32 argValue);

        TPCBCoord GetProperty_Width();

        void SetProperty_Width([In] TPCBCoord argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SubnetJumper();

        void SetProperty_SubnetJumper([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Ends can be set one at a time or together through SetEndpoints, all as
        /// TCoordPointWrapper values. ReverseEndpoints takes no arguments.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetOneEnd();

        RT_PCB.TCoordPointWrapper GetOtherEnd();

        void SetOneEnd(RT_PCB.TCoordPointWrapper argOneEnd);

        void SetOtherEnd(RT_PCB.TCoordPointWrapper argOtherEnd);

        void SetEndpoints(RT_PCB.TCoordPointWrapper argOneEnd, RT_PCB.TCoordPointWrapper argOtherEnd);

        void ReverseEndpoints();

        [return: MarshalAs(UnmanagedType.I1)]
        bool TrackOnGrid();

        /// <summary>
        /// Four ref Int32 values carry two points in and out, together with a one-byte bool result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool LeftToRightCoordinates(ref Int32 argTx1, ref Int32 argTy1, ref Int32 argTx2, ref Int32 argTy2);

        /// <summary>
        /// LineType is resolved through the using directives at the top of the file.
        /// </summary>
        LineType CreatePCBLineSegment();

        /// <summary>
        /// Length is readable as a double or a rounded int but writable only as Int32, so a
        /// fractional length cannot be set directly.
        /// </summary>
        double GetLength();

        int GetRoundedLength();

        void SetLength(Int32 argValue);

        void SwapX();

        void SwapY();

        /// <summary>
        /// Both neighbour queries fill a caller-supplied container and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetNeighbouringSMDPads([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracks([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrims);

        /// <summary>
        /// Given a distinct name rather than becoming a third InitAfterCreation overload, and it
        /// takes the template interface.
        /// </summary>
        void InitAfterCreation_IWirebondImplementation([In, MarshalAs(UnmanagedType.Interface)] WirebondTemplate_intf.IWirebondTemplateImplementation argWirebondTemplate);

        /// <summary>
        /// The primitives at each end come back as separate container interfaces.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetPrimitivesAtStart();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetPrimitivesAtEnd();

        /// <summary>
        /// Apply takes a template and GetState_WirebondTemplate returns one. Build takes no
        /// arguments and returns nothing.
        /// </summary>
        void Apply([In, MarshalAs(UnmanagedType.Interface)] WirebondTemplate_intf.IWirebondTemplateImplementation argWirebondTemplate);

        [return: MarshalAs(UnmanagedType.Interface)]
        WirebondTemplate_intf.IWirebondTemplateImplementation GetState_WirebondTemplate();

        void Build();

        int GetState_Count();

        /// <summary>
        /// The start and end points are supplied by the caller rather than read from the object, so
        /// one index can be evaluated against any pair. GetState_Count sits directly above it.
        /// </summary>
        TCoordPoint3D GetState_Point([In] TCoordPoint3D argStartPoint, [In] TCoordPoint3D argEndPoint, int argIndex);

        /// <summary>
        /// The 3D length is an int, separate from the double length returned by GetLength.
        /// </summary>
        int GetState_Length3D();

        void SetState_Length3D([In] int argValue);

        /// <summary>
        /// The two WireBody overloads differ only by the one-byte sync flag and occupy consecutive
        /// slots in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ComponentBodyObj_intf.IComponentBodyImplementation GetState_WireBody();

        [return: MarshalAs(UnmanagedType.Interface)]
        ComponentBodyObj_intf.IComponentBodyImplementation GetState_WireBody([In, MarshalAs(UnmanagedType.I1)] bool argSync);

        /// <summary>
        /// Start and end heights are plain ints, each with its own setter.
        /// </summary>
        int GetState_StartHeight();

        void SetState_StartHeight([In] int argValue);

        int GetState_EndHeight();

        void SetState_EndHeight([In] int argValue);

        /// <summary>
        /// The start and end 3D bodies are typed as primitive interfaces, each with a getter/setter
        /// pair.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Start3DBody();

        void SetState_Start3DBody([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_End3DBody();

        void SetState_End3DBody([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);

        int GetState_WireBodyZ();

        void SetState_WireBodyZ([In] int argValue);

        /// <summary>
        /// The override flag is a one-byte bool, and the color beside it is a uint like the other
        /// colors in the contract.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_OverrideColor();

        void SetState_OverrideColor([In, MarshalAs(UnmanagedType.I1)] bool argValue);

        uint GetState_CompBodyColor3D();

        void SetState_CompBodyColor3D([In] uint argValue);

        /// <summary>
        /// The mesh pointers are opaque native handles that managed code neither owns nor
        /// interprets. These two are the last slots, so new members must be appended after them to
        /// keep existing slot positions stable.
        /// </summary>
        IntPtr GetStartPointShapeMesh();

        IntPtr GetEndPointShapeMesh();
    }
}
