/*
 * Declares a COM-visible, IUnknown-based interface that exposes a single object's whole inherited
 * surface through one vtable. That surface covers wrapper handles, saved state, geometry, flags,
 * parameter import and export, violation data and helper-primitive data. It names nine base
 * interfaces, but .NET COM interop does not lay out inherited interface members in a derived
 * interface's vtable. For that reason every inherited member is redeclared here with new, in a
 * fixed order. Native callers bind by slot position, so the order of declarations is the contract.
 * The marshalling attributes fix the native width and form of every argument, and no member has a
 * body.
 */
using System;
using System.Runtime.InteropServices;
using ContainedObject_intf;


using Datalib0_intf;


using Melnotro.Edp.Classes.ServiceContract;
using Melnotro.Dxp.Interfaces;

using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Info;
using PCBDataModel.Interfaces;

using Melnotro.Pcb.DataModel.Net.Common;



namespace TestpointViolation_intf
{
    #region Interface ITPUViolation_MissingSingleTPImplementation
    /// <summary>
    /// The GUID is the interface identifier that QueryInterface matches against. Native and managed
    /// code must use the same value, and changing it stops existing callers from obtaining this
    /// interface. ComVisible exposes it to COM. InterfaceIsIUnknown gives it a plain IUnknown
    /// vtable with no IDispatch, so late-bound callers cannot reach these members by name.
    /// </summary>
    [Guid("3250316F-ED84-59BB-BBB1-C060E6ED7B92")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ITPUViolation_MissingSingleTPImplementation: ITestpointSingleObjViolationImplementation, ITestpointViolation_BaseImplementation, BaseCustomDrawViolation_intf.ICenteredCustomDrawnViolationImplementation, BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation, GenericViolation_intf.IViolationImplementation, AbstractViolation_intf.IAbstractViolationImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        #region Members
        /// <summary>
        /// This is the first slot after IUnknown's three methods, and every later declaration takes
        /// the next slot in order. Inserting, deleting or reordering any member shifts every slot
        /// below it and breaks native callers compiled against the current layout. Renaming a
        /// member without moving it leaves the binary layout intact. The returned IntPtr is only a
        /// pointer-sized number, and the marshaller neither counts references on it nor checks it.
        /// </summary>
        new System.IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// The IntPtr is passed through unchanged, so the marshaller takes no ownership of the
        /// pointer and keeps no reference to it. Whatever the pointer refers to has to stay valid
        /// for as long as the receiving side keeps it.
        /// </summary>
        new void SetNativeWrapper(System.IntPtr argValue);
        /// <summary>
        /// With UnmanagedType.Interface, an Object return travels as a bare COM interface pointer
        /// rather than the VARIANT that Object would otherwise marshal as.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new System.Object GetOrCreateManagedWrapper();
        /// <summary>
        /// The [In] attribute restricts the argument to one direction, so the interface pointer is
        /// handed over and nothing is marshalled back to the caller.
        /// </summary>
        new void SetManagedWrapper([In] [MarshalAs(UnmanagedType.Interface)] System.Object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the Boolean a single byte. Without the attribute it would marshal
        /// as a four-byte BOOL, and the callee would read the wrong width. The same rule applies to
        /// every I1 attribute in this interface, on parameters and on returns.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)] System.Boolean argDestroyNativeWrapper);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node is exchanged as a raw IntPtr both here and in the matching setter. No type
        /// information crosses the boundary, so both sides must agree on what the pointer refers
        /// to.
        /// </summary>
        new System.IntPtr GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode([In] System.IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed in as an interface pointer, and the copy mode is passed by value as
        /// an enum, which marshals as its underlying integer.
        /// </summary>
        new void CopyTo([In] [MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        new void PushSelfOnly();
        /// <summary>
        /// PushState takes a copy mode, while PushSelfOnly above takes nothing. PopState and
        /// ClearLastState below also take no arguments. All four occupy consecutive slots in this
        /// order.
        /// </summary>
        new void PushState(RT_PCB.TCopyMode argCopyMode);
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// Each ref Int32 passes a pointer to the caller's variable, so any value the callee writes
        /// to the four coordinates is visible to the caller after the call. Callers must pass
        /// initialised variables, because C# requires this for ref. The same pattern holds for
        /// every rectangle and coordinate query below that uses ref integers.
        /// </summary>
        new void GetState_BoundingRectangle(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        /// <summary>
        /// Returns the rectangle as a single wrapper value rather than through four ref integers.
        /// It sits in a separate slot from GetState_BoundingRectangle.
        /// </summary>
        new RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The parameterless overload and the overload taking an IPCBDM_Primitive take two
        /// consecutive slots. COM has no overloading, so native callers choose between them by slot
        /// position, not by argument list.
        /// </summary>
        new void InitAfterCreation();
        new void InitAfterCreation([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid is returned by value as a 16-byte structure, and the matching setter passes it
        /// in the same way.
        /// </summary>
        new System.Guid GetGuid();
        new void SetGuid([In] System.Guid argGuid);
        /// <summary>
        /// The mask widths differ between these setters: UInt16 for the first and third, Byte for
        /// the second. The getters further down return the same widths, GetBitField1,
        /// GetState_BitField2 and GetState_BitField3. The native side must use identical widths, or
        /// the upper bytes are lost or picked up from garbage.
        /// </summary>
        new void SetBitField1(System.UInt16 argMask);
        new void SetBitField2(System.Byte argMask);
        new void SetBitField3(System.UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_InSelectionMemory(System.Int32 argMemoryIndex);
        new void SetProperty_InSelectionMemory(System.Int32 argMemoryIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_DanglingEnd2();
        /// <summary>
        /// The two DanglingEnd setters come after both getters rather than each one beside its
        /// getter. The slot layout reflects this order exactly.
        /// </summary>
        new void SetProperty_DanglingEnd1([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_DanglingEnd2([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// WasInBoard has only a getter in this interface, and no matching setter is declared.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_InBackground();
        new void SetProperty_InBackground([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        new System.UInt16 GetBitField1();
        new System.Byte GetState_BitField2();
        new System.UInt16 GetState_BitField3();
        new System.Int32 GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_InDRCCheck();
        /// <summary>
        /// Returns an unsigned 32-bit identifier. The two values below, vIndex and vTag, are
        /// unsigned 16-bit, and their setters take the same widths.
        /// </summary>
        new System.UInt32 GetState_LocalUniqueID();
        new System.UInt16 GetState_vIndex();
        new System.UInt16 GetState_vTag();
        /// <summary>
        /// An [In] attribute on a by-value integer matches the default direction and changes
        /// nothing. Setters here that carry it and setters that omit it, such as Setstate_x,
        /// marshal identically.
        /// </summary>
        new void SetState_IndexForSave([In] System.Int32 argValue);
        new void SetState_vIndex([In] System.UInt16 argValue);
        new void SetState_vTag([In] System.UInt16 argValue);
        new void SetState_InDRCCheck([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The four Direct accessor pairs below have the same types as the non-Direct accessors
        /// declared at GetState_PasteMaskExpansion and after. They are distinct slots, and a call
        /// reaches only the slot whose name it uses.
        /// </summary>
        new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        new System.Int32 GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect([In] System.Int32 argValue);
        new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        new System.Int32 GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect([In] System.Int32 argValue);
        /// <summary>
        /// Returns the data-model primitive as an interface pointer. This is the same interface
        /// type that Init and the one-argument InitAfterCreation accept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        new System.Int32 GetState_PasteMaskExpansion();
        new System.Int32 GetState_PasteMaskManualExpansion();
        new RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new System.Int32 GetState_SolderMaskExpansion();
        new System.Int32 GetState_SolderMaskManualExpansion();
        new RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These six setters are declared after all six getters above them, without [In]. That has
        /// no effect on by-value arguments.
        /// </summary>
        new void SetState_PasteMaskExpansion(System.Int32 argValue);
        new void SetState_PasteMaskManualExpansion(System.Int32 argValue);
        new void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        new void SetState_SolderMaskExpansion(System.Int32 argValue);
        new void SetState_SolderMaskManualExpansion(System.Int32 argValue);
        new void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Enabled_vDimension();
        new void SetProperty_Enabled([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_Direct([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_vNet([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_vPolygon([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_vComponent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_vCoordinate([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new void SetProperty_Enabled_vDimension([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean Get_DynamicDraw();
        new void Set_DynamicDraw([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// UnmanagedType.BStr marshals the string as a length-prefixed BSTR. For a return value,
        /// the marshaller builds a System.String from it and then frees the native BSTR. A null
        /// string crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetProperty_UniqueID();
        new void SetProperty_UniqueID([In] [MarshalAs(UnmanagedType.BStr)] System.String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean Get_DrawAsPreview();
        new void Set_DrawAsPreview([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The delay travels as an eight-byte double in both directions.
        /// </summary>
        new System.Double GetState_PropagationDelay();
        new void SetState_PropagationDelay([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is exchanged as a primitive interface pointer and not as a raw IntPtr, so
        /// the marshaller handles its reference counting.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object ID is an enum returned by value, which marshals as its underlying integer.
        /// </summary>
        new RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetQueuedForRedraw();
        new void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetIsModified();
        /// <summary>
        /// The colour is returned as an unsigned 32-bit value with no wrapper type.
        /// GetHighLightColor, GetViolationColor and the preview colour members use the same width.
        /// </summary>
        new System.UInt32 GetDRCErrorColor();
        new RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The percentage travels as a double, while the paste-mask expansion values above travel
        /// as Int32. Callers must not mix the two forms.
        /// </summary>
        new System.Double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        new System.Double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent([In] System.Double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetOperState_IsModifying();
        new void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] System.Boolean argValue);
        /// <summary>
        /// The selection-memory flags are a single byte, which gives room for eight bits at most.
        /// </summary>
        new System.Byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(System.Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is another raw IntPtr, so its lifetime and meaning are governed
        /// entirely outside the marshaller.
        /// </summary>
        new System.IntPtr GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(System.IntPtr argValue);
        new System.UInt32 GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(System.UInt32 argValue);
        /// <summary>
        /// The opacity is a four-byte float, unlike the doubles used for percentages and delays
        /// elsewhere in this interface.
        /// </summary>
        new System.Single GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(System.Single argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// Another untyped IntPtr. The marshaller passes it through without inspection.
        /// </summary>
        new System.IntPtr GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(System.IntPtr argValue);
        new System.Int32 GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(System.Int32 argValue);
        /// <summary>
        /// The deletion and touch timestamps are unsigned 32-bit values. CreationTimestamp further
        /// down uses the same width.
        /// </summary>
        new System.UInt32 GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(System.UInt32 argValue);
        new System.UInt32 GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(System.UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The three V getters are followed by the 3D-data getter and only then by the three V
        /// setters. Keeping this interleaving is required for the slot layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VPrev([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        new void SetProperty_VTail([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// The union index is a plain Int32 and is unrelated in type to the shared-union interface
        /// pointer above.
        /// </summary>
        new System.Int32 GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(System.Int32 argValue);
        new System.UInt32 GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(System.UInt32 argValue);
        /// <summary>
        /// The keepout restriction set is passed by value in both directions, and the getter and
        /// setter use the same type.
        /// </summary>
        new RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean Get_KeepoutEnabled();
        /// <summary>
        /// Sets one result by Int32 index, with the result passed as a single byte.
        /// </summary>
        new void ExpressionResults_Set(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] System.Boolean argExpressionResult);
        /// <summary>
        /// Returns a one-byte Boolean and also writes a second one-byte Boolean through out. C#
        /// forces the implementation to assign the out value before returning, and the marshaller
        /// copies that byte back to the caller. The interface does not say what the return value
        /// means compared with the out value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean ExpressionResults_Get(System.Int32 argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out System.Boolean argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Export and Import for the custom pad shape both take a parameter-list interface pointer
        /// marked [In]. The pointer itself does not change, but the object behind it can still be
        /// read or written through its own methods.
        /// </summary>
        new void Export_ToParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_CustomPadShape([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Init([In] [MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The Modify family occupies eight consecutive slots. Begin, Cancel and CheckBegin take
        /// one flag, and EndModify and CheckEndModify take an IntPtr. EndCancelModify and
        /// CheckEndOrCancelModify take two flags.
        /// </summary>
        new void BeginModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
        /// <summary>
        /// The event data is an opaque IntPtr, so whatever it points to is not marshalled or
        /// checked at the boundary.
        /// </summary>
        new void EndModify([In] System.IntPtr argEventData);
        new void CancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        /// <summary>
        /// Both Boolean arguments are single bytes passed by position. Swapping the two at a call
        /// site compiles without complaint but changes which flag the callee sees.
        /// </summary>
        new void EndCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoFinishModify, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        new void CheckBeginModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPushState);
        new void CheckCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        new void CheckEndOrCancelModify([In] [MarshalAs(UnmanagedType.I1)] System.Boolean argIsFinishModify, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argDoPopState);
        new void CheckEndModify([In] System.IntPtr argEventData);
        /// <summary>
        /// This is the IPrimitiveImplementation-typed copy that pairs with Replicate above. Its
        /// name suffix is what lets it exist next to Replicate, which has the same parameter list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        new RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        /// <summary>
        /// Returns the location as one wrapper value. Getstate_x and Getstate_y return the same
        /// coordinates as separate Int32 values, and the three matching setters follow in the same
        /// order.
        /// </summary>
        new RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The lowercase s in Getstate_x and Setstate_x is part of the C# name, so calls must use
        /// it exactly. Native callers bind by slot position and never see the spelling.
        /// </summary>
        new System.Int32 Getstate_x();
        new System.Int32 Getstate_y();
        new void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        new void Setstate_x(System.Int32 argx);
        new void Setstate_y(System.Int32 argy);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_StrictHitTest(System.Int32 argHitX, System.Int32 argHitY);
        /// <summary>
        /// Returns a plain Int32 count with no Boolean or error channel beside it.
        /// </summary>
        new System.Int32 ViolationCount();
        /// <summary>
        /// Four more rectangle queries follow this one with the same four-ref-integer shape. Each
        /// is a separate slot, so the caller chooses among them by name.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleForSelection(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleChildren(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleForPainting(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        new void GetState_BoundingRectangleWithSolderMask(ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is an Object marshalled as an interface pointer.
        /// Import_FromUser and Import_FromUser_Execute take it and return a TChangeScope, while
        /// PreProcess and PostProcess take nothing.
        /// </summary>
        new RT_PCB.TChangeScope Import_FromUser([In] [MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
        new void Import_FromUser_PreProcess();
        new RT_PCB.TChangeScope Import_FromUser_Execute([In] [MarshalAs(UnmanagedType.Interface)] System.Object argGraphicalInterface);
        new void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsFreePrimitive();
        new void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean SetState_XSizeYSize();
        new void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsRedundent();
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        new void On_CancelSpatialWarehouseRegistration([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean ClosestHotSpot(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean ClosestAnchor_Coord(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean ClosestAnchor_Index(System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean AnchorIndexToCoord(System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY);
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean SetState_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean PrepareForParametricPlacement([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move and rotate members take Int32 coordinates. The angle arguments in
        /// SetState_RotateBy and SetState_RotateAroundXY are doubles.
        /// </summary>
        new void FreeRotate(System.Int32 argx, System.Int32 argy);
        new void MoveByXY(System.Int32 argx, System.Int32 argy);
        new void FastMoveByXY(System.Int32 argx, System.Int32 argy);
        new void MoveToXY(System.Int32 argx, System.Int32 argy);
        new void SetState_RotateBy(System.Double argRotationAngle);
        /// <summary>
        /// The axis is a plain Int32 and the mirror operation is an enum, both by value.
        /// SetState_Mirror below takes the same two arguments in the same order.
        /// </summary>
        new void SetState_SwapToOtherSide(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_Mirror(System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(System.Int32 argx, System.Int32 argy, System.Double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_DragTest(System.Int32 argPntX, System.Int32 argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        new void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_ShortDescriptorString();
        /// <summary>
        /// The versioned Import and Export pairs for 4, 6 and 7 all take the same parameter-list
        /// pointer and return nothing. Version 3 is declared after RequiredParamterSpace, and its
        /// Export returns a one-byte Boolean where the others return nothing.
        /// </summary>
        new void Import_FromParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version4([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version6([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Import_FromParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        new void Export_ToParameters_Version7([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The name RequiredParamterSpace is spelled this way in the declaration. It returns an
        /// Int32 and takes no arguments.
        /// </summary>
        new System.Int32 RequiredParamterSpace();
        new void Import_FromParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean Export_ToParameters_Version3([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] System.Boolean argAplyExtendData);
        new void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsRoom();
        new RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_LockedUseOwner();
        /// <summary>
        /// Takes the mask layer by value and returns the expansion as an Int32. HasMaskExpansion
        /// below takes the same layer argument and returns only a Boolean.
        /// </summary>
        new System.Int32 MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean HasSolderMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetTouchingTracksArcs([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argIsLastState, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argTreatViasAsTracks);
        new void GetTouchedPadVia([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        new void SetState_Board([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters take no arguments and return Int32 values. The exceptions are the
        /// topology and plane connect style, which return enums, and PasteMaskEnabled, which
        /// returns a one-byte Boolean.
        /// </summary>
        new System.Int32 GetState_Calculated_RoutingMinWidth();
        new RT_PCB.TNetTopology GetState_Calculated_Topology();
        new System.Int32 GetState_Calculated_RoutingViaWidth();
        new System.Int32 GetState_Calculated_ReliefConductorWidth();
        new System.Int32 GetState_Calculated_ReliefEntries();
        new System.Int32 GetState_Calculated_ReliefAirGap();
        new System.Int32 GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetState_Calculated_PasteMaskEnabled();
        new System.Int32 GetState_Calculated_SolderMaskExpansion();
        new System.Int32 GetState_Calculated_PowerPlaneClearance();
        new System.Int32 GetState_Calculated_PowerPlaneReliefExpansion();
        new RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two are inverse-shaped conversions on a layer. One maps a double percentage to an
        /// Int32 expansion, and the other maps an Int32 expansion to a double percentage. The
        /// interface does not say whether a round trip returns the starting value.
        /// </summary>
        new System.Int32 GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Double argMaskPercentage);
        new System.Double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetProperty_Selected();
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte Boolean but are
        /// separate slots. The interface does not say whether they have the same effect.
        /// </summary>
        new void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        new void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DisplayOnHiddenLayers();
        /// <summary>
        /// From here down to SetInPolygonUnshelving, most flags are exposed as a getter named after
        /// the flag and a setter with a Set prefix, each taking a one-byte Boolean. IsGroup and
        /// IsSmartUnion have getters only.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean PrimUsed();
        new void SetPrimUsed([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DRCError();
        new void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean MiscFlag1();
        new void SetMiscFlag1([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean MiscFlag2();
        new void SetMiscFlag2([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean MiscFlag3();
        new void SetMiscFlag3([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean EnableDraw();
        new void SetEnableDraw([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean Moveable();
        new void SetMoveable([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetUserRouted();
        new void SetUserRouted([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean TearDrop();
        new void SetTearDrop([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTenting();
        new void SetIsTenting([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTenting_Top();
        new void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTenting_Bottom();
        new void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTestPoint_Top();
        new void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsKeepout();
        new void SetIsKeepout([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean AllowGlobalEdit();
        new void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean PolygonOutline();
        new void SetPolygonOutline([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean TempLocked();
        new void SetTempLocked([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InBoard();
        new void SetInBoard([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InPolygon();
        new void SetInPolygon([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InComponent();
        new void SetInComponent([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InNet();
        new void SetInNet([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InCoordinate();
        new void SetInCoordinate([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InDimension();
        new void SetInDimension([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InPolygonUnshelving();
        new void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)] System.Boolean argB);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsElectricalPrim();
        /// <summary>
        /// The required file-format version is passed by value as an enum, and the answer comes
        /// back as a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        new System.UInt32 GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        /// <summary>
        /// The board origin comes back as two separate Int32 calls rather than as one point value.
        /// </summary>
        new System.Int32 GetBoardOriginX();
        new System.Int32 GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean HandleNeeded();
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// Eight positional arguments are passed by value. They are a one-byte flag, an unsigned
        /// colour, a float opacity, two Int32 values and three floats. Any reordering at a call
        /// site compiles only where the types happen to line up, so the order must be checked by
        /// hand.
        /// </summary>
        new void SetState_Preview([MarshalAs(UnmanagedType.I1)] System.Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ);
        new void GatherConnectedNets([In] [MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsEqualTo([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        new RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// Both TryReplaceLayerByKind and TryReplaceLayerByKindMap take the board last and return a
        /// one-byte Boolean. TryReplaceLayerByLayer, below them, takes the board first and returns
        /// nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean TryReplaceLayerByKind([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean TryReplaceLayerByKindMap([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        new void TryReplaceLayerByLayer([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard, [In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        new void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        new PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        new void ApplyPadSpecificProperties([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsData3DDefined();
        new void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure is passed as an IProcPrimitive interface pointer, a type used nowhere else
        /// in this interface.
        /// </summary>
        new void ExpandPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        new void HandleBeforeClear();
        new void HandleClear();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetRule();
        new void SetRule([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule);
        new RT_PCB.TRuleKind GetRuleKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetProperty_Name();
        new void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] System.String argValue);
        new void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsCustomDrawViolation();
        /// <summary>
        /// This slot is separate from the parameterless HighLight declared earlier. It takes a
        /// highlight manager interface pointer and a one-byte masking flag.
        /// </summary>
        new void Highlight_IAbstractViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager, [In] [MarshalAs(UnmanagedType.I1)] System.Boolean argMasking);
        new void MakeViolationLayerCurrent();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsForRuleKind(RT_PCB.TRuleKind argRuleKind);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        new void ClearAndRemoveLinkFromRelatedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void UnlinkPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void LinkToPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void FillHighlightParameters([In] [MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Takes the rule followed by two primitives, all as interface pointers. The name suffix
        /// keeps it in a separate slot from both InitAfterCreation overloads.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2 further down. Callers reach only the slot they name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        new void SetPrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        new void SetPrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rectangle is returned and set as a wrapper value by value. GetInvolvedPrims
        /// sits between the getter and the setter in slot order.
        /// </summary>
        new RT_PCB.TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// Waivability and the waived state are two separate one-byte Booleans. The waiver details
        /// travel separately as an IPCB_WaivedViolationInfo interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean GetIsWaived();
        new System.UInt32 GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo([In] [MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        new void SetState_Description([In] [MarshalAs(UnmanagedType.BStr)] System.String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_Description();
        /// <summary>
        /// The two sub-poly indices are plain Int32 values, with both getters declared before both
        /// setters.
        /// </summary>
        new System.Int32 GetSubPolyIndex1();
        new System.Int32 GetSubPolyIndex2();
        new void SetSubPolyIndex1(System.Int32 argValue);
        new void SetSubPolyIndex2(System.Int32 argValue);
        /// <summary>
        /// Takes no arguments and sits in its own slot, separate from Init, which takes a
        /// data-model primitive.
        /// </summary>
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// Takes two primitives explicitly, whereas UpdateDisplayForAssociatedPrimitives above
        /// takes none.
        /// </summary>
        new void UpdateDisplayForAssociatedPrimitivesWithParams([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetState_SpecificDetailsString();
        new void DoHighlight();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetPrimitiveDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetPrimitiveKindDescription([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void RemovePrimitiveFromViolation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsValid();
        /// <summary>
        /// Compares against another violation passed as an IViolationImplementation pointer and
        /// returns a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsTheSameViolation([In] [MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1, ReplacePrimitive2 and AddInvolvedPrimitive each take one primitive
        /// interface pointer and return nothing.
        /// </summary>
        new void ReplacePrimitive1([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void ReplacePrimitive2([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        new void AddInvolvedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        new System.Boolean IsDirectlyConnectedPrimitive([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// GetBoundingRect and SetBoundingRect are separate slots from the
        /// GetState_BoundingRectangle queries declared earlier.
        /// </summary>
        new RT_PCB.TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        new System.Int32 GetProperty_CircleRadius();
        /// <summary>
        /// GetProperty_Location is a separate slot from GetState_Location, although both return the
        /// same wrapper type.
        /// </summary>
        new RT_PCB.TCoordPointWrapper GetProperty_Location();
        new void SetProperty_CircleRadius([In] System.Int32 argValue);
        new void SetProperty_Location([In] RT_PCB.TCoordPointWrapper argValue);
        /// <summary>
        /// Takes five positional arguments: the rule, two primitives, the layer by value and a
        /// helper primitive. This fills a separate slot from the other two InitAfterCreation
        /// variants.
        /// </summary>
        new void InitAfterCreation_ITestpointViolation_BaseImplementation([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim1, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim2, RT_PCB.TV7_LayerWrapper argViolLayer, [In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argHelperPrim);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
        /// <summary>
        /// The text height is an Int32 and the text location is a point wrapper. The violation text
        /// is a BSTR string and is read-only in this interface.
        /// </summary>
        new System.Int32 GetProperty_TextHeight();
        new RT_PCB.TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.BStr)]
        new System.String GetProperty_ViolationText();
        /// <summary>
        /// This is the last slot in the layout. A new member added after it leaves every existing
        /// slot where it is, while a member inserted earlier moves every slot that follows.
        /// </summary>
        new void SetProperty_HelperPrim([In] [MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        #endregion
    }
    #endregion


    
}
