/*
 * Defines a binary COM contract that native and managed code use to call one object as a rule, a
 * board primitive and a contained object through a single interface pointer. Because the interface
 * derives from IUnknown and not IDispatch, callers reach each member by its vtable slot, and the
 * slots follow declaration order from top to bottom. Data crosses the boundary by marshalling
 * rules set on each signature: bool parameters and results are marked as 1-byte values, strings
 * travel as BSTRs, objects travel as interface pointers, and enums and wrapper structs travel by
 * value. Bounding rectangles and coordinate collections come back through ref parameters. The
 * final pair reads and writes a double through its own slots.
 */
using System;
using System.Runtime.InteropServices;
using RT_Common;
using RT_Common_intf;
using RT_ParameterList;
using RT_ParameterList_intf;
using PCBDataModel;
using PCBDataModel.PCB_SimpleTypes;
using PCBDataModel.Interfaces.Board;
using PCBDataModel.Interfaces.Pad;
using PCBDataModel.Interfaces.Track;
using PCBDataModel.Interfaces.Via;
using PCBDataModel.Interfaces.Coordinates;
using PCBDataModel.Interfaces.Text;
using PCBDataModel.Interfaces.Arc;
using PCBDataModel.Interfaces.Fill;
using PCBDataModel.Interfaces.Region;
using PCBDataModel.Interfaces.SplitPlane;
using PCBDataModel.Interfaces.PowerPlaneConnect;
using PCBDataModel.Interfaces.FileLink;
using PCBDataModel.Interfaces.Embed;
using PCBDataModel.Interfaces.Primitive;
using Rule_Abstract_intf;
using RT_IEnumerator_intf;
using Datalib0_intf;
using AbstractContainer_intf;
using AdditionalPrimitive3DInformation_intf;
using GenericViolation_intf;
using CustomPolygon_intf;

namespace Rule_MinSignalTopValue_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM. InterfaceIsIUnknown makes it derive directly from
    /// IUnknown, so after QueryInterface, AddRef and Release every member below gets the next
    /// vtable slot in source order. Inserting, removing or reordering any member shifts each later
    /// slot, and native callers built against the current layout would then call the wrong method.
    /// </summary>
    [ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("1cf649c0-3b36-513d-9bd0-a9736632b960")]
    public interface IRuleMinSignalTopValueImplementation : Rule_Abstract_intf.IRuleImplementation,Datalib0_intf.IPrimitiveImplementation,ContainedObject_intf.IContainedObjectImplementation , BaseImplementation_intf.IBaseImplementation
    {


        /// <summary>
        /// The new modifier hides an inherited member of the same signature. A call through this
        /// interface type binds to this declaration and uses this interface's own slot. Deleting
        /// the line would remove that slot and move every member after it down by one.
        /// </summary>
        new IntPtr GetOrCreateNativeWrapper();
        new void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// An Object marked UnmanagedType.Interface crosses as a plain IUnknown pointer. On return,
        /// managed code receives a runtime wrapper around the native object, or the original
        /// managed object if the pointer came from one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Object GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] marshals the object reference from caller to callee only. The callee can use the
        /// object but cannot replace the caller's reference.
        /// </summary>
        new void SetManagedWrapper([In,MarshalAs(UnmanagedType.Interface)] Object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the flag as a single byte. Without it, COM interop would marshal
        /// bool as a 2-byte VARIANT_BOOL where true is -1, which does not match a 1-byte native
        /// parameter and would shift or misread the stack.
        /// </summary>
        new void DoDispose([MarshalAs(UnmanagedType.I1)]
        bool argDestroyNativeWrapper);
        /// <summary>
        /// A typed interface return is marshalled as a pointer to that specific interface. A null
        /// native pointer arrives as a null managed reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// An IntPtr crosses unchanged. The marshaller takes no ownership, reference count or
        /// lifetime responsibility for what it points to, so only code that knows the pointed-to
        /// type may interpret it.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// argP is [In], so on return the caller's reference is not swapped for another object. The
        /// object it points to can still be changed by the callee.
        /// </summary>
        void CopyTo([In,MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode);
        void PushSelfOnly();
        void PushState(RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// Each ref int is marshalled in both directions. The callee sees the caller's starting
        /// values and writes four coordinates back, so the caller must pass variables, not
        /// constants. For example, passing four zeroed ints leaves them holding whatever low and
        /// high corners the callee stores. The other bounding-rectangle methods further down use
        /// the same shape.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// This returns the rectangle as a single struct value instead of four ref ints. Its field
        /// layout must match the native definition exactly, or the corners arrive scrambled.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// COM has no overloading, so the two InitAfterCreation overloads occupy separate
        /// consecutive slots: the parameterless one first, then the one taking an IPCBDM_Primitive.
        /// Native code can tell them apart only by slot position.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In,MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is returned by value as a 16-byte structure. SetGuid below takes one the
        /// same way.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// The three SetBitField methods take masks of 16, 8 and 16 bits, matching the widths of
        /// the getters at 103 to 105. A larger literal must be cast to fit, which truncates it; for
        /// example, (UInt16)0x10001 becomes 1.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(Byte argMask);
        void SetBitField3(UInt16 argMask);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(int argMemoryIndex);
        /// <summary>
        /// Missing [In] on the bool changes nothing, because a by-value argument is marshalled only
        /// from caller to callee by default. The I1 attribute is what keeps it at one byte.
        /// </summary>
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        new void SetProperty_DanglingEnd2([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        /// <summary>
        /// The layer kind map travels as an interface pointer in both directions. The setter passes
        /// the caller's reference, not a copy of the map's contents.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        Byte GetState_BitField2();
        UInt16 GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// UInt32 is unsigned, so a managed caller that stores the result in an int must cast, and
        /// values above 2147483647 then read as negative.
        /// </summary>
        new UInt32 GetState_LocalUniqueID();
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        /// <summary>
        /// TMaskExpansionMode crosses as its underlying integer in both the getter and setter. This
        /// pair and the three pairs after it each have a getter and setter of matching type.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters carry no [In] attribute. Because by-value arguments are already marshalled
        /// in only, they behave the same as the [In]-marked setters above.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// The seven Enabled getters come first as a block, and the seven matching setters follow
        /// as a second block, not interleaved. Any native declaration of this interface must list
        /// them in the same grouped order to keep slots aligned.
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
        void SetProperty_Enabled([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The BSTR result is allocated by the callee. The marshaller copies it into a managed
        /// string and then frees it, so the native side must not free it again. A null BSTR arrives
        /// as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();
        /// <summary>
        /// For the call, the marshaller allocates a BSTR copy of the managed string and frees it
        /// afterwards. An implementation that needs the text later must make its own copy.
        /// </summary>
        void SetProperty_UniqueID([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In,MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The double crosses as an 8-byte IEEE value in both directions, so no precision is lost
        /// in transit.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The object id enum is returned as its underlying integer. The new modifier again gives
        /// it a slot here, in addition to its base interface.
        /// </summary>
        new RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)]
        bool argValue);
        /// <summary>
        /// TV7_LayerWrapper passes by value as a struct, so its layout must match the native
        /// struct. Any fields added on one side only would corrupt every later argument in calls
        /// that take it.
        /// </summary>
        new RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The color is a raw uint. The interface attaches no format to its bits.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        /// <summary>
        /// These percentages are doubles, while the manual expansion values above are ints. A
        /// caller must not assume one kind of value converts to the other without rounding.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)]
        bool argValue);
        Byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(Byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The node is an opaque IntPtr. As with the quad-tree node above, the marshaller neither
        /// counts references to it nor frees it.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        /// <summary>
        /// Opacity crosses as a 4-byte float, half the width of the double properties, so values
        /// read back may differ from a double the caller started with.
        /// </summary>
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(IntPtr argValue);
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// The timestamps are 32-bit unsigned integers passed by value. The interface fixes only
        /// their width, not their unit.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        UInt32 GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(UInt32 argValue);
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// The index is a plain int. The result flag for that index is stored through a separate
        /// setter, while reading it uses the out form below.
        /// </summary>
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)]
        bool argExpressionResult);
        /// <summary>
        /// An out parameter is marshalled only from callee to caller, so the callee never sees the
        /// caller's initial value. The method's own return is a second, independent 1-byte boolean,
        /// and callers have to read the two separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out
        bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Init([In,MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        void BeginModify([In,MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// EndModify takes its event data as a raw IntPtr. The marshaller passes the address as is
        /// and does not manage or validate what it points to.
        /// </summary>
        void EndModify([In] IntPtr argEventData);
        void CancelModify([In,MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void EndCancelModify([In,MarshalAs(UnmanagedType.I1)] bool argDoFinishModify, [In,MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckBeginModify([In,MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify([In,MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndOrCancelModify([In,MarshalAs(UnmanagedType.I1)] bool argIsFinishModify, [In,MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify([In] IntPtr argEventData);
        /// <summary>
        /// This has the same parameter list as Replicate at 52 but returns a different interface.
        /// C# does not allow overloads that differ only in return type, so the two methods must
        /// keep distinct names.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        RT_PCB.TCoordPointWrapper GetState_Location();
        /// <summary>
        /// The Getstate_x and Setstate_x names use a lowercase s. Native callers bind by slot and
        /// are unaffected by names, but managed callers compile against the exact spelling, so
        /// renaming would break them.
        /// </summary>
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        /// <summary>
        /// An int is blittable and needs no marshalling attribute. Native code sees a plain 32-bit
        /// signed value.
        /// </summary>
        int ViolationCount();
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument arrives as an IUnknown pointer, and the result is the
        /// TChangeScope enum as an integer. The Execute variant at 322 has the same shape.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser([In,MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute([In,MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface);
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
        void On_RegisterWithSpatialWarehouse([In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// ref on an interface pointer is marshalled both ways, so the callee may replace the
        /// caller's collection with a different object. After the call, the caller's variable may
        /// refer to something other than what it passed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection([MarshalAs(UnmanagedType.Interface)]
        ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]
        ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection([MarshalAs(UnmanagedType.Interface)]
        ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect([MarshalAs(UnmanagedType.Interface)]
        ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot([MarshalAs(UnmanagedType.Interface)]
        ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The hotspot coordinates come back through the two ref ints. The bool result is returned
        /// separately and marshalled as one byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(int argLocX, int argLocY, ref int argHotSpotX, ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(int argLocX, int argLocY, ref int argAnchorX, ref int argAnchorY);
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        /// <summary>
        /// Rotation angles are doubles, while the move and rotate-around positions are ints.
        /// </summary>
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ShortDescriptorString();
        /// <summary>
        /// Import and export come in pairs for the unversioned form and versions 4, 6 and 7.
        /// Version 3 is declared after RequiredParamterSpace, and only its export returns a bool.
        /// </summary>
        void Import_FromParameters([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The bool argument has I1 but no [In]; it is still marshalled in only, because it is
        /// passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)]
        bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        int MaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container is [In], so its reference is not replaced on return. The callee can still
        /// add to or change the container object itself, which is how the caller receives results
        /// here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In,MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In,MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board([In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        int GetState_Calculated_RoutingMinWidth();
        RT_PCB.TNetTopology GetState_Calculated_Topology();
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
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// These two methods convert in opposite type directions: a double percentage in and an int
        /// out, then an int in and a double out. Any fractional part cannot survive the int side of
        /// a round trip.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(RT_PCB.TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(RT_PCB.TV7_LayerWrapper argLayer, int argMaskExpansion);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        /// <summary>
        /// The flag methods from here down to 575 list each getter directly before its setter,
        /// unlike the grouped Enabled block above. Each flag takes or returns one byte via I1.
        /// </summary>
        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)]
        bool argB);
        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving([MarshalAs(UnmanagedType.I1)]
        bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// The file format version enum crosses as its underlying integer, so the native and
        /// managed enum values must match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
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
        /// The native signature must match these widths in order: a 1-byte flag, a 4-byte unsigned
        /// color, a 4-byte float, two 4-byte ints, then three 4-byte floats.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)]
        bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In,MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The board argument comes last here and in TryReplaceLayerByKindMap, but first in
        /// TryReplaceLayerByLayer at 612. Callers cannot rely on a shared argument order across the
        /// three methods.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap, [In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In,MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In,MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        void ExpandPrimitive([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_Scope2Expression([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// The rule object travels as an interface pointer from a rule-system namespace separate
        /// from the Datalib0_intf primitives used elsewhere in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule([In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// The temporary priority and Priority at 686 are both 16-bit unsigned, so values range
        /// from 0 to 65535.
        /// </summary>
        UInt16 GetProperty_TmpPriority();
        void SetProperty_TmpPriority([In] UInt16 argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Comment();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();
        int GetProperty_PassedCount();
        void SetProperty_Comment([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_DefinedByLogicalDocument([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        void SetProperty_IsAdvanced([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        void SetProperty_PassedCount([In] int argValue);
        /// <summary>
        /// The data string moves as a BSTR in both directions, so the ownership rules at 163 and
        /// 165 apply here as well.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Data();
        void SetState_Data([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled([In,MarshalAs(UnmanagedType.I1)]
        bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport([In,MarshalAs(UnmanagedType.BStr)] String argValue);
        /// <summary>
        /// The source rule is passed as an IRuleImplementation interface pointer, so any object
        /// implementing that interface can be supplied.
        /// </summary>
        void Initialize([In,MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);
        RT_PCB.TUnit GetDisplayUnit();
        new UInt16 Priority();
        /// <summary>
        /// A plain ref struct is marshalled both ways, so BeginChange can write back into the
        /// caller's TRuleSet. EndChange marks its ref as [In], asking for caller-to-callee
        /// marshalling only, so the caller should not rely on changes written there.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetWhatsThisHelpString();
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);

        int GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DataSummaryString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_DescriptorStringEx([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_AttributesDescriptorString([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_ViolationDescriptorString([In,MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// This indexed form takes RT_PCB.IPCB_Primitive arguments, while GetGridEntry1Value to
        /// GetGridEntry4Value below take Datalib0_intf.IPrimitiveImplementation. Entries 0, 5, 6
        /// and 7 take no arguments at all.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntryValue(int argi, [In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1, [In,MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This has the same name stem and argument as Import_FromUser_Execute at 322, plus a
        /// 1-byte bool. It needs its own name because C# cannot overload two methods that differ
        /// only in their return position.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([In,MarshalAs(UnmanagedType.Interface)] Object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)]
        bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// The container comes back as an interface pointer. A null native result arrives as null,
        /// so callers must check it before use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetSearchKeywords();
        RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);
        RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        void FillHighlightParameters([In,MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        /// <summary>
        /// The evaluator update methods take a plain int index by value. The two reset methods
        /// above take no arguments.
        /// </summary>
        void UpdateScope1Evaluator(int argPostIndex);
        void UpdateScope2Evaluator(int argPostIndex);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry1Value([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry2Value([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry3Value([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry4Value([In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In,MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetGridEntry7Value();

        /// <summary>
        /// The double pair sits in the last two slots of the vtable. Members appended after it
        /// leave every existing slot position unchanged, whereas inserting anything above would
        /// shift these two as well.
        /// </summary>
        double GetState_Minimum();
        void SetState_Minimum([In] double argValue);


    }; // IRuleMinSignalTopValueImplementation

}; // namespace Rule_MinSignalTopValue_intf
