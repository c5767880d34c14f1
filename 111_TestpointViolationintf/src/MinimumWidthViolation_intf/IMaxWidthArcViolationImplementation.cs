/*
 * Declares a COM-visible contract through which native and managed code call one arc violation
 * object by vtable slot rather than by name. It covers generic primitive state, paste and solder
 * mask settings, the modify and push/pop state calls, parameter-list import and export, and
 * violation links to rules and primitives. It also covers the width-stub drawing data: arrow
 * lines, helper primitive, midpoint and violation text. No bodies are shown, so any state the
 * members share and any order of calls lives in the implementing class. Each signature fixes
 * marshalling: bool as one byte, strings as BSTR, objects as interface pointers and native
 * addresses as IntPtr.
 */
using System;
using System.Runtime.InteropServices;

namespace MinimumWidthViolation_intf
{
    /// <summary>
    /// InterfaceIsIUnknown gives an early-bound vtable with no IDispatch, so late-bound callers
    /// that look members up by name cannot reach it. The Guid is the IID that native code passes to
    /// QueryInterface, so changing it breaks existing binaries. Native callers index members by
    /// declaration position, so reordering or inserting members shifts every later slot; new
    /// members belong after the last one.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e1f743fb-1837-5c88-935d-2f96de9fab2d")]
    public interface IMaxWidthArcViolationImplementation : IMinWidthStubArcViolationImplementation
    {                                                            
        /// <summary>
        /// The IntPtr travels as a raw address that the marshaller copies bit for bit, with no
        /// ownership or lifetime tracking. It is 4 bytes in a 32-bit process and 8 bytes in a
        /// 64-bit one.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper( IntPtr /* DWORD */  argValue);

        /// <summary>
        /// MarshalAs Interface on Object sends an IUnknown pointer. If that pointer came from a
        /// managed object, the runtime hands back that object; otherwise the caller gets a runtime
        /// callable wrapper.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Object GetOrCreateManagedWrapper();

        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] Object  argValue);

        /// <summary>
        /// Without I1, a COM bool would marshal as a 2-byte VARIANT_BOOL in which true is -1. With
        /// I1, true crosses as the single byte 1, matching a native one-byte boolean. Dropping the
        /// attribute here or on any other bool in this interface changes the size and value the
        /// native side sees.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool  argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The comment names the native type behind the pointer, but managed code sees only an
        /// address. Reading or freeing it needs native knowledge the signature does not give.
        /// </summary>
        IntPtr  /* CTdbVirtualQuadTreeNode* */  GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In]  IntPtr /* CTdbVirtualQuadTreeNode* */  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(RT_PCB.TCopyMode  argCopyMode);

        /// <summary>
        /// The target is supplied by the caller instead of being created, and it is passed in only.
        /// The caller keeps its reference and the callee writes into that object.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)]  ContainedObject_intf.IContainedObjectImplementation  argP, RT_PCB.TCopyMode  argCopyMode);

        void PushSelfOnly();

        /// <summary>
        /// Only the push side takes a copy mode. PopState and ClearLastState take no arguments, so
        /// whatever PushState captured under the chosen mode is what they act on.
        /// </summary>
        void PushState(RT_PCB.TCopyMode  argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// C# requires the four ref ints to be assigned before the call. The callee writes the low
        /// and high corners back through the same variables.
        /// </summary>
        void GetState_BoundingRectangle(ref int  argLowX, ref int  argLowY, ref int  argHighX, ref int  argHighY);

        /// <summary>
        /// Returns a rectangle as one wrapper struct by value, instead of through the four ref ints
        /// that the method above uses.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// This name has two overloads. Type-library export gives overloaded names a numeric
        /// suffix, so native code sees this pair under distinct names.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive  argDMPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetInstance_OwnerBoard();
                                    
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argValue);

        /// <summary>
        /// The Guid is a 16-byte struct passed by value in both directions, and the TId comment
        /// gives its native name.
        /// </summary>
        Guid  /* TId */  GetGuid();

        void SetGuid([In]  Guid /* TId */  argGuid);

        /// <summary>
        /// Setter and getter widths match: BitField1 and BitField3 are 16 bits and BitField2 is 8
        /// bits. A value wider than the slot cannot be passed without a cast in C#, and that cast
        /// truncates the high bits.
        /// </summary>
        void SetBitField1(UInt16  argMask);

        void SetBitField2(byte  argMask);

        void SetBitField3(UInt16  argMask);

        /// <summary>
        /// The selection memory is addressed by a signed int index. No range check is visible in
        /// the signature, so valid indexes are fixed by the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int  argMemoryIndex);

        void SetProperty_InSelectionMemory(int  argMemoryIndex,
        [MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_DanglingEnd2([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();

        void SetProperty_ForceHollowDashedDraw([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();

        void SetProperty_ForceHollowHatchedDraw([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();

        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
                                    
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap  argValue);

        UInt16  /* TPrimBitField1 */  GetBitField1();

        byte  /* TPrimBitField2 */  GetState_BitField2();

        UInt16  /* TPrimBitField3 */  GetState_BitField3();

        /// <summary>
        /// IndexForSave is a signed 32-bit value. LocalUniqueID is an unsigned 32-bit value. vIndex
        /// and vTag are unsigned 16-bit values limited to 0..65535.
        /// </summary>
        int /* MdInt32 */   GetState_IndexForSave();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();

        uint /* MdUInt32 */    GetState_LocalUniqueID();

        UInt16  /* MdUInt16 */  GetState_vIndex();
                                    
        UInt16  /* MdUInt16 */  GetState_vTag();

        void SetState_IndexForSave([In]  int /* MdInt32 */   argValue);

        void SetState_vIndex([In]  UInt16 /* MdUInt16 */  argValue);

        void SetState_vTag([In]  UInt16 /* MdUInt16 */  argValue);

        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        /// <summary>
        /// Paste and solder mask each expose a mode, an expansion and a manual expansion. Mode and
        /// manual expansion appear both with a Direct suffix and without it; these are separate
        /// slots whose results may differ by implementation.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();

        void SetState_PasteMaskExpansionModeDirect([In]  RT_PCB.TMaskExpansionMode  argValue);

        /// <summary>
        /// The TCoord comment marks this int as a board coordinate or distance. The unit is not
        /// fixed by this signature.
        /// </summary>
        int /* TCoord */  GetState_PasteMaskManualExpansionDirect();

        void SetState_PasteMaskManualExpansionDirect([In]  int /* TCoord */  argValue);

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();

        void SetState_SolderMaskExpansionModeDirect([In]  RT_PCB.TMaskExpansionMode  argValue);

        int /* TCoord */  GetState_SolderMaskManualExpansionDirect();

        void SetState_SolderMaskManualExpansionDirect([In]  int /* TCoord */  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();

        int /* TCoord */  GetState_PasteMaskExpansion();

        int /* TCoord */  GetState_PasteMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();

        int /* TCoord */  GetState_SolderMaskExpansion();

        int /* TCoord */  GetState_SolderMaskManualExpansion();

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        void SetState_PasteMaskExpansion([In]  int /* TCoord */  argValue);

        void SetState_PasteMaskManualExpansion([In]  int /* TCoord */  argValue);

        void SetState_PasteMaskExpansionMode([In]  RT_PCB.TMaskExpansionMode  argValue);

        void SetState_SolderMaskExpansion([In]  int /* TCoord */  argValue);

        void SetState_SolderMaskManualExpansion([In]  int /* TCoord */  argValue);

        void SetState_SolderMaskExpansionMode([In]  RT_PCB.TMaskExpansionMode  argValue);

        /// <summary>
        /// The plain Enabled flag sits beside five variants whose suffixes (vNet, vPolygon,
        /// vComponent, vCoordinate, vDimension) match the names of the group accessors further
        /// down. Each variant has its own getter and setter pair.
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

        void SetProperty_Enabled([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_Direct([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_vNet([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_vPolygon([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_vComponent([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_vCoordinate([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        void SetProperty_Enabled_vDimension([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();

        void Set_DynamicDraw([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        /// <summary>
        /// BSTR marshalling converts the returned native string to a String and frees the native
        /// copy afterwards. A null String crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_UniqueID();

        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] String  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        /// <summary>
        /// The delay is a double whose unit is not stated in the signature.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In]  double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetState_PadOwner();
                                    
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argValue);

        RT_PCB.TObjectId GetInstance_ObjectID();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetQueuedForRedraw();

        void   SetQueuedForRedraw(
        [MarshalAs(UnmanagedType.I1)] bool   argValue);

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetIsModified();

        /// <summary>
        /// The colour is a plain unsigned 32-bit value; its channel layout is left to the
        /// implementation.
        /// </summary>
        UInt32  GetDRCErrorColor();

        RT_PCB.TDRCState GetDRCState();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
                                    
        void SetState_PasteMaskEnabled(
        [MarshalAs(UnmanagedType.I1)] bool  argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
                                    
        void SetState_PasteMaskManualEnabled(
        [MarshalAs(UnmanagedType.I1)] bool  argValue);

        /// <summary>
        /// Paste mask has two percent settings, automatic and manual. Each pairs a UsePercent flag
        /// with a double percentage, so a percentage and a fixed expansion can both be stored while
        /// the flag chooses between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In]  double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool  argValue);

        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In]  double argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
                                    
        void SetOperState_IsModifying(
        [MarshalAs(UnmanagedType.I1)] bool  argValue);

        /// <summary>
        /// Selection memory flags fit in one byte, so at most 8 separate flags can be held in this
        /// value.
        /// </summary>
        byte  /* MdUInt8 */  GetOperState_SelectionMemoryFlags();
                                    
        void SetOperState_SelectionMemoryFlags([In]  byte /* MdUInt8 */  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetOperState_BackConnectedPrim();
                                    
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetOperState_ForwardConnectedPrim();
                                    
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argValue);

        /// <summary>
        /// Another native node address, with the same raw-pointer rules as the quad-tree node
        /// property.
        /// </summary>
        IntPtr  /* CTdbVirtualQuadTreeNode* */  GetOperState_ConnectiveNode();
                                    
        void SetOperState_ConnectiveNode(
        IntPtr /* CTdbVirtualQuadTreeNode* */  argValue);

        /// <summary>
        /// Colour and opacity use the same UInt32 and float types as SetState_Preview's argColor
        /// and argOpacity.
        /// </summary>
        UInt32  /* DWORD */  GetOperState_PreviewColor();

        void SetOperState_PreviewColor([In]  UInt32 /* DWORD */  argValue);

        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity([In]  float argValue);

        /// <summary>
        /// Each group accessor passes an interface pointer. Passing null sets a null pointer, and a
        /// non-null value must support the group interface, or the marshaller's QueryInterface
        /// fails.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vPolygon();

        void SetOperState_vPolygon([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vComponent();

        void SetOperState_vComponent([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vCoordinate();

        void SetOperState_vCoordinate([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vDimension();

        void SetOperState_vDimension([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vLibComponent();

        void SetOperState_vLibComponent([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        /// <summary>
        /// The CTdbPin comment names the native type. Only the address crosses, so managed code
        /// cannot inspect the pin.
        /// </summary>
        IntPtr  /* CTdbPin* */  GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr /* CTdbPin* */  argValue);

        int /* TIndex */  GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex([In]  int /* TIndex */  argValue);

        /// <summary>
        /// Timestamps are unsigned 32-bit values marked TTime, covering 0..4294967295. Deletion,
        /// touch and creation times all share this type.
        /// </summary>
        UInt32  /* TTime */  GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp([In]  UInt32 /* TTime */  argValue);

        UInt32  /* TTime */  GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp([In]  UInt32 /* TTime */  argValue);

        /// <summary>
        /// Violations are held as an abstract container interface, so callers work through
        /// container members, not a typed list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
                                    
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.IPCB_SharedUnion  argValue);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argValue);

        /// <summary>
        /// VNext, VPrev and VTail have getters here and setters a few members below, all exchanging
        /// primitive interface pointers. Setting one does not, through this signature, update the
        /// others.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation  argValue);

        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation  argValue);

        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation  argValue);
                                    
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation
        GetOperState_vNet();

        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation  argValue);

        int /* MdInt32 */   GetOperState_UnionIndex();

        void SetOperState_UnionIndex([In]  int /* MdInt32 */   argValue);

        UInt32  /* TTime */  GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp([In]  UInt32 /* TTime */  argValue);

        /// <summary>
        /// The keepout restriction set is passed by value, and InKeepoutRestriction takes the same
        /// set type for its membership test.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions(RT_PCB.TKeepoutRestrictionsSet   argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Expression results are keyed by an int index. Set writes one bool; Get and Clear each
        /// report a bool result of their own.
        /// </summary>
        void ExpressionResults_Set(
        int /* MdInt32 */  argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] bool   argExpressionResult);

        /// <summary>
        /// Get returns two separate one-byte bools: the method result and the out value. C# does
        /// not require the out variable to be assigned before the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   ExpressionResults_Get(
        int /* MdInt32 */  argExpressionIndex,
        [MarshalAs(UnmanagedType.I1)] out bool   argExpressionResult);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        /// <summary>
        /// The parameter list is passed as an interface, and the comment names its native pointer
        /// type TParameterList2.
        /// </summary>
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList /* TParameterList2* */  argParameters);

        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList /* TParameterList2* */  argParameters);

        void Init([In, MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive  argDMPrimitive);

        /// <summary>
        /// The flag names link BeginModify to PushState and CancelModify to PopState. Each flag is
        /// a one-byte bool in the same position.
        /// </summary>
        void BeginModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPushState);

        /// <summary>
        /// The event data is a raw native address. Passing IntPtr.Zero sends a null pointer.
        /// </summary>
        void EndModify([In]  IntPtr /* TEventData* */  argEventData);

        void CancelModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPopState);

        /// <summary>
        /// EndCancelModify takes two flags. CheckEndOrCancelModify below takes the same two bool
        /// slots, but its first is named argIsFinishModify instead of argDoFinishModify.
        /// </summary>
        void EndCancelModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoFinishModify,
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPopState);

        /// <summary>
        /// The Check variants repeat the parameter lists of BeginModify, CancelModify and
        /// EndModify, so each check call takes the same arguments as its counterpart.
        /// </summary>
        void CheckBeginModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPushState);

        void CheckCancelModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPopState);

        void CheckEndOrCancelModify(
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argIsFinishModify,
        [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argDoPopState);

        void CheckEndModify([In]  IntPtr /* TEventData* */  argEventData);

        /// <summary>
        /// C# cannot overload on return type alone, so this Replicate needs a separate name to
        /// return the primitive interface instead of the contained-object interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        Replicate_IPrimitiveImplementation(RT_PCB.TCopyMode  argCopyMode);

        RT_PCB.TViewableObjectID   GetState_ViewableObjectID();
        void SetState_Default();

        /// <summary>
        /// Location is available as one wrapper point and as separate x and y ints. Getstate_x and
        /// its siblings keep their mixed casing; native callers bind by slot, but managed callers
        /// must match the exact case.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        void SetState_Location(RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x(int argx);

        void Setstate_y(int argy);

        /// <summary>
        /// The hit point is given as two ints by value and the answer comes back as a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);

        int ViolationCount();

        /// <summary>
        /// Each bounding-rectangle variant uses the same four ref ints in the order low X, low Y,
        /// high X, high Y. A caller can reuse one set of variables across them, but each call
        /// overwrites them.
        /// </summary>
        void   GetState_BoundingRectangle_ForJumping(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void   GetState_BoundingRectangleForPainting(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

        void   GetState_BoundingRectangleWithSolderMask(
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

        /// <summary>
        /// This variant also returns a bool besides filling the rectangle. When it returns false,
        /// the ref values carry whatever the callee left there, which may be the caller's own
        /// input.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetState_BoundingRectangle_OnLayer(
        RT_PCB.TV7_LayerWrapper argL,
        ref int argLowX,
        ref int argLowY,
        ref int argHighX,
        ref int argHighY);

        [return: MarshalAs(UnmanagedType.BStr)]
        String   GetState_ObjectIDString();

        /// <summary>
        /// The graphical interface is sent as IUnknown. The result is a TChangeScope value, which
        /// Import_FromUser_Execute also returns.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
        [In, MarshalAs(UnmanagedType.Interface)]
        Object argGraphicalInterface);

        /// <summary>
        /// The import is split into PreProcess, Execute and PostProcess slots next to the single
        /// Import_FromUser call. The required sequence between them is set by the implementation.
        /// </summary>
        void   Import_FromUser_PreProcess();

        RT_PCB.TChangeScope Import_FromUser_Execute(
        [In, MarshalAs(UnmanagedType.Interface)]
        Object   argGraphicalInterface);
                                    
        void   Import_FromUser_PostProcess();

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
        /// Registration calls come in pairs: primary registration with its cancel, and spatial
        /// registration with its cancel. The spatial pair receives the board as a primitive
        /// interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argBoard);

        /// <summary>
        /// The collection is passed by ref, so the callee may replace the caller's reference. Read
        /// the variable again after the call instead of relying on the object passed in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation   argCoordinates);

        /// <summary>
        /// The rectangle variants add a TCoordRectWrapper passed in only. The collection parameter
        /// is still by ref with the same rule.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]  RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
        [MarshalAs(UnmanagedType.Interface)] ref  Coordinates_intf.ICoordinatesImplementation   argCoordinates);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   FillAnchorCoordinateCollectionInRect(
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In]  RT_PCB.TCoordRectWrapper argRect);

        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
        [MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);

        /// <summary>
        /// The location goes in by value and the found point comes back through the ref ints. The
        /// bool result reports whether a point was found, and the ref values should be read only
        /// then.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
        int argLocX,
        int argLocY,
        ref int argHotSpotX,
        ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
        int argLocX,
        int argLocY,
        ref int argAnchorX,
        ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index returns an index, and AnchorIndexToCoord turns an index back into
        /// coordinates. The two can be chained through the same int variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
        int argLocX,
        int argLocY,
        ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
        int argAnchorIndex,
        ref int argAnchorX,
        ref int argAnchorY);

        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Moves and rotations take int coordinates, while the rotation angle is a double; its unit
        /// is not stated in these signatures.
        /// </summary>
        void FreeRotate(int argx, int argy);

        void MoveByXY(int argx, int argy);

        void FastMoveByXY(int argx, int argy);

        void MoveToXY(int argx, int argy);

        void SetState_RotateBy(double argRotationAngle);

        /// <summary>
        /// Swap-to-other-side and Mirror take the same int axis and TMirrorOperation in the same
        /// order.
        /// </summary>
        void SetState_SwapToOtherSide(
        int argAxis,
        RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror(
        int argAxis,
        RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY(
        int argx,
        int argy,
        double argRotationAngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
        int argPntX,
        int argPntY);

        /// <summary>
        /// Identifier, descriptor, detail, handle and short descriptor strings all cross as BSTR
        /// with the same conversion and freeing rules.
        /// </summary>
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
        /// The parameter-list import and export come in versions. Export_ToParameters_Version3
        /// returns a bool, while the other exports return nothing.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList  argParameters);

        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList  argParameters);

        void Import_FromParameters_Version4(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
                                    
        void Export_ToParameters_Version4(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList  argParameters);

        void Import_FromParameters_Version6(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
                                    
        void Export_ToParameters_Version6(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList  argParameters);
                                    
        void Export_ToParameters_Version7(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);
                                    
        /// <summary>
        /// RequiredParamterSpace keeps its spelling as declared. It sits between the Version7 pair
        /// and the Version3 import, and that position is part of the vtable layout.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// The Boolean flag is marshalled as one byte. RevertPadTransformation takes no arguments,
        /// so it cannot be told which result of ApplyPadTransformation to revert.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
        [MarshalAs(UnmanagedType.I1)] Boolean   argAplyExtendData);
                                    
        void   RevertPadTransformation();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for a given layer, and HasMaskExpansion answers a bool for
        /// the same layer argument.
        /// </summary>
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
        /// The caller supplies the container that receives touching primitives, plus two one-byte
        /// flags. The bool result is separate from what ends up in the container.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation  argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argIsLastState, [In, MarshalAs(UnmanagedType.I1)]
        Boolean   /* TBoolean */   argTreatViasAsTracks);

        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation  argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argBoard);

        /// <summary>
        /// The Calculated getters return values computed by the implementation: ints for widths,
        /// gaps and expansions, plus enums for topology and plane connect style.
        /// </summary>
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
        /// These two convert in opposite directions between a double percentage and an int
        /// expansion on a layer. Because the int holds no fraction, converting a percentage to an
        /// expansion and back need not give the starting percentage.
        /// </summary>
        int   GetState_MaskExpansionFromPercentageOnLayer(
        RT_PCB.TV7_LayerWrapper argLayer,
        double   argMaskPercentage);

        double   GetState_MaskPercentageFromExpansionOnLayer(
        RT_PCB.TV7_LayerWrapper argLayer,
        int   argMaskExpansion);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetProperty_Selected();

        /// <summary>
        /// Selection has a property setter and a separate SetSelectedBitField slot, both taking one
        /// byte.
        /// </summary>
        void   SetProperty_Selected(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        void SetSelectedBitField(
        [In, MarshalAs(UnmanagedType.I1)]
        bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   PrimUsed();

        void   SetPrimUsed(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        /// <summary>
        /// DRCError is read through its own getter, while the setter is named SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   DRCError();

        void   SetRealTimeDRCError(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();

        void SetMiscFlag1([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();

        void SetMiscFlag2([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();

        void SetMiscFlag3([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   EnableDraw();

        void   SetEnableDraw(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();

        void SetMoveable([In, MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   GetUserRouted();

        void   SetUserRouted(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   TearDrop();

        void   SetTearDrop(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        /// <summary>
        /// Tenting, paste and test point flags come as combined, top and bottom getter and setter
        /// pairs. Each is a separate slot, so setting one side does not, by signature, set the
        /// other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsTenting();

        void   SetIsTenting(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsTenting_Top();

        void   SetIsTenting_Top(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsTenting_Bottom();

        void   SetIsTenting_Bottom(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsPasteEnabled_Top();

        void   SetIsPasteEnabled_Top(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsPasteEnabled_Bottom();

        void   SetIsPasteEnabled_Bottom(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsTestPoint_Top();

        void   SetIsTestPoint_Top(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsTestPoint_Bottom();

        void   SetIsTestPoint_Bottom(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsAssyTestPoint_Top();

        void   SetIsAssyTestPoint_Top(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsAssyTestPoint_Bottom();

        void   SetIsAssyTestPoint_Bottom(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsGroup();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsKeepout();

        void   SetIsKeepout(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsSmartUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   AllowGlobalEdit();

        void   SetAllowGlobalEdit(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();

        void SetPolygonOutline([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();

        void SetTempLocked([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();

        void SetInBoard([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();

        void SetInPolygon([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();

        void SetInComponent([In, MarshalAs(UnmanagedType.I1)] bool  argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   InNet();

        void   SetInNet(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   InCoordinate();

        void   SetInCoordinate(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   InDimension();

        void   SetInDimension(
        [In, MarshalAs(UnmanagedType.I1)]
        bool   argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();

        void SetInPolygonUnshelving([In, MarshalAs(UnmanagedType.I1)] bool argB);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsElectricalPrim();

        /// <summary>
        /// IsSaveable answers for a given file format version passed by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool   IsSaveable(
        RT_PCB.TAdvPCBFileFormatVersion   argRequiredVersion);

        UInt32  /* DWORD */  GetHighLightColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetLogicalDifferentialPair();
                                    
        int GetBoardOriginX();

        int GetBoardOriginY();

        [return: MarshalAs(UnmanagedType.I1)]
        bool   DrawUsingViolationColor();


        [return: MarshalAs(UnmanagedType.I1)]
        bool   HandleNeeded();

        void   CreateHandle();

        void   DestroyHandle();

        void   ResetUniqueIds();

        void   ResetGuids();

        /// <summary>
        /// All nine arguments are passed by value and by position: one byte bool, UInt32 colour,
        /// float opacity, int z, int height and three float scale factors. A native caller must
        /// match this order exactly, because nothing checks names across the boundary.
        /// </summary>
        void SetState_Preview(
        [In, MarshalAs(UnmanagedType.I1)]
        bool  argEnable,
        UInt32 argColor,
        float argOpacity,
        int argZ,
        int   argHeight,
        float argSX,
        float argSY,
        float argSZ);

        /// <summary>
        /// The caller supplies the container that receives the connected nets.
        /// </summary>
        void   GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation  argNetList);

        void   SwapAssemblyTestPoint();

        void   SwapFabricationTestPoint();

        void   SwapTenting();

        /// <summary>
        /// The other primitive is passed as an interface pointer; the comparison rule belongs to
        /// the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation  argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool   HasOwnPropertiesDialog();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a success bool, while
        /// TryReplaceLayerByLayer returns nothing. The map and the board argument come in a
        /// different order in the last one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap argLayerMap,
        RT_PCB.TMechanicalLayerKind argKind,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap argLayerMap,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer(
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation argBoard,
        [In, MarshalAs(UnmanagedType.Interface)]
        RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode(RT_PCB.TV7_LayerWrapper argLayer);

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive
        DMGeometricPrimitive();
                                    
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();

        [return: MarshalAs(UnmanagedType.BStr)]
        String HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        void   NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
                                    
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IProcPrimitive  argProc);

        void HandleBeforeClear();

        void HandleClear();

        /// <summary>
        /// The rule is held as a primitive interface, and GetRuleKind returns its kind as an enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetRule();

        void SetRule([In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation  argRule);

        RT_PCB.TRuleKind GetRuleKind();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_Name();

        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] String argValue);

        void DoCrossProbe();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsCustomDrawViolation();

        /// <summary>
        /// The highlight manager goes in as an interface with a one-byte masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
        [In, MarshalAs(UnmanagedType.I1)]
        bool argMasking);

        void MakeViolationLayerCurrent();

        /// <summary>
        /// The rule set is passed by reference for input only. IsForRuleKind below takes a single
        /// kind by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForAnyRuleKindInSet([In] ref RT_PCB.TRuleSet argRuleKindSet);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsForRuleKind(RT_PCB.TRuleKind argRuleKind);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation
        GetOriginalPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);

        void ClearAndRemoveLinkFromRelatedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void UnlinkPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void LinkToPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void FillHighlightParameters([In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Violation initialisation takes the rule and two primitives in that order. The min-width
        /// stub initialisation at the end of the interface starts with the same three.
        /// </summary>
        void InitAfterCreation_IViolationImplementation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argRule, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);

        /// <summary>
        /// Primitive1 and Primitive2 appear through GetPrimitive, GetState_Primitive, SetPrimitive
        /// and ReplacePrimitive slots. Each is a separate vtable entry, so which one a caller uses
        /// matters to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetPrimitive2();

        void SetPrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        void SetPrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrim);

        /// <summary>
        /// The custom rectangle is exchanged as a wrapper struct by value.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetCustomRect();

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();

        void SetCustomRect([In] RT_PCB.TCoordRectWrapper argValue);

        /// <summary>
        /// GetIsWaiveable, GetIsWaived and the waived info getter and setter are independent slots.
        /// The info travels as an interface pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaiveable();

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsWaived();

        UInt32  GetViolationColor();

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();

        void SetWaivedInfo([In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_WaivedViolationInfo argInfo);

        void SetState_Description([In, MarshalAs(UnmanagedType.BStr)] String argValue);

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_Description();

        /// <summary>
        /// Sub-poly indexes are plain ints, one for each of the two primitives.
        /// </summary>
        int GetSubPolyIndex1();

        int GetSubPolyIndex2();

        void SetSubPolyIndex1(int argValue);

        void SetSubPolyIndex2(int argValue);

        void Init_IViolationImplementation();

        void UpdateDisplayForAssociatedPrimitives();

        void UpdateDisplayForAssociatedPrimitivesWithParams([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive1, [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive2);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsViolationUnary();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetState_SpecificDetailsString();

        void DoHighlight();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetPrimitiveKindDescription([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void RemovePrimitiveFromViolation([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValid();

        /// <summary>
        /// The argument is typed as the generic violation interface, not this one. The marshaller
        /// queries the passed object for that interface, and the call fails if the object does not
        /// support it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTheSameViolation([In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argViolation);

        void ReplacePrimitive1([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void ReplacePrimitive2([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        void AddInvolvedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsDirectlyConnectedPrimitive([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// Bounding rect, circle radius and location are exchanged by value, with the radius as an
        /// int coordinate.
        /// </summary>
        RT_PCB.TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect([In] RT_PCB.TCoordRectWrapper argValue);
        int GetProperty_CircleRadius();
        RT_PCB.TCoordPointWrapper GetProperty_Location();
        void SetProperty_CircleRadius(int argValue);
        void SetProperty_Location(RT_PCB.TCoordPointWrapper argValue);

        /// <summary>
        /// This initialiser extends the rule and two primitives with a violation layer, a helper
        /// primitive and an LSID string sent as BSTR. The helper primitive and LSID both have
        /// getters below.
        /// </summary>
        void InitAfterCreation_IMinWidthStubViolation_BaseImplementation(
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation  argRule,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation  argPrim1,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation  argPrim2,
        RT_PCB.TV7_LayerWrapper  argViolLayer,
        [In, MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation  argHelperPrim,
        [In, MarshalAs(UnmanagedType.BStr)]
        String argLSID);

        /// <summary>
        /// Each arrow line is a TCoordLine value, while each V line comes back as a point array
        /// interface.
        /// </summary>
        RT_PCB.TCoordLine GetProperty_1StArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_1StVLine();

        RT_PCB.TCoordLine GetProperty_2NdArrowLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        PointArray_intf.IPointArray GetProperty_2NdVLine();

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_LSID();

        /// <summary>
        /// The text angle is a double and the text height an int; the units of both are not stated
        /// in the signature.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetProperty_MidPoint();
        double GetProperty_TextAngle();
        int GetProperty_TextHeight();
        RT_PCB.TCoordPointWrapper GetProperty_TextLocation();

        [return: MarshalAs(UnmanagedType.BStr)]
        String GetProperty_ViolationText();

        /// <summary>
        /// Among the stub drawing members, this interface declares setters only for HelperPrim and
        /// MidPoint. LSID, the text values and the lines have getters only.
        /// </summary>
        void SetProperty_HelperPrim([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_MidPoint(RT_PCB.TCoordPointWrapper argValue);
     }
}
