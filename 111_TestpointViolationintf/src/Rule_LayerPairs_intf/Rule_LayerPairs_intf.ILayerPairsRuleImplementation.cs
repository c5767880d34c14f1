/*
 * Declares the COM vtable through which managed code calls a natively implemented layer-pairs rule
 * object. The object is at once a board primitive and a rule, so the slots cover several areas:
 * wrapper ownership, primitive state and flags, geometry and bounding boxes, the modify and
 * push/pop-state lifecycle, and parameter import/export in several format versions. They also
 * cover rule scope, priority and descriptor strings, plus the enforce-layer-pairs switch. Every
 * value crosses the boundary through the MarshalAs rules on each member, and the inline comments
 * name the native type each argument maps to. Declaration order is binding, because each member
 * takes the next vtable slot in the order written.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_LayerPairs_intf
{
    /// <summary>
    /// The Guid is the interface identifier used when the runtime queries the native object for
    /// this interface. InterfaceIsIUnknown means the vtable begins right after QueryInterface,
    /// AddRef and Release, with no IDispatch slots, so only early-bound callers can use it. In COM
    /// interop, members inherited from Rule_Abstract_intf.IRuleImplementation do not add slots
    /// here. That is why every member is declared in this body, and moving, adding or removing one
    /// shifts every later slot out of line with the native object.
    /// </summary>
    [Guid("ff7a7bbf-d309-5f24-bed7-d995c9c1cff6"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface
    ILayerPairsRuleImplementation :
        Rule_Abstract_intf.IRuleImplementation
    {
        // virtuals

        #region Comment: keep - these are the attribute methods of the base COM interface every primitive is derived from
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOrCreateNativeWrapper();
        /// <summary>
        /// Pairs with GetOrCreateNativeWrapper just above. The handle is marshaled as SysInt, so it
        /// is pointer-sized on both 32-bit and 64-bit processes and is passed through as an opaque
        /// value, never dereferenced by the marshaler.
        /// </summary>
        [PreserveSig()]
        void SetNativeWrapper(
            
            /* [in] */[In, MarshalAs(UnmanagedType.SysInt)]  IntPtr argValue /* SystemIntType -> int */ );
        /// <summary>
        /// The result is marshaled as a COM interface pointer. A null pointer from the native side
        /// arrives as null, so callers must check before casting.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        /// <summary>
        /// Sets the managed-side counterpart that GetOrCreateManagedWrapper hands back. It is
        /// passed as an interface pointer, so the object must be COM-callable from the native side.
        /// </summary>
        [PreserveSig()]
        void SetManagedWrapper(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  object argValue /* SystemObjectType -> object */ );
        /// <summary>
        /// The flag is marshaled as a single byte (I1) rather than the two-byte VARIANT_BOOL that
        /// COM interfaces use by default. The same rule applies to every bool in this interface
        /// that carries I1, so changing one would misalign what the native side reads.
        /// </summary>
        [PreserveSig()]
        void DoDispose(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDestroyNativeWrapper /* SystemBooleanType -> bool */ );

        #endregion
        #region Comment: keep - these are the virtual attribute methods of the base C++ interface every primitive is derived from (except IOleItemContainer) - note that IHistoryManagement is only an interface; it has no COM interface of its own.
        /// <summary>
        /// Returns the saved state as the general contained-object interface, not as this
        /// interface. A caller that needs rule members must query the result for a richer
        /// interface. Null comes back as null when nothing is stored.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is an opaque native pointer (void* per the inline comment). Managed
        /// code can store it and pass it back, but has no layout with which to read it.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetProperty_vQuadTreeNode();
        /// <summary>
        /// Stores the same opaque node handle that GetProperty_vQuadTreeNode returns. Whatever
        /// value is written is what later reads see on the native side.
        /// </summary>
        [PreserveSig()]
        void SetProperty_vQuadTreeNode(
            
            /* [in] */[In, MarshalAs(UnmanagedType.SysInt)]  IntPtr argValue /* RT_PCB.TQuadTreeNode -> void* */ );

        /// <summary>
        /// TCopyMode has no MarshalAs, so as an enum it crosses as its underlying integer value.
        /// The copy comes back typed as a contained object; Replicate_IPrimitiveImplementation
        /// further down returns a primitive-typed copy instead.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
            
            /* [in] */ RT_PCB.TCopyMode argCopyMode );
        /// <summary>
        /// Writes this object's data into argP under the chosen copy mode. argP is passed as an
        /// interface pointer, so the target must already exist before the call.
        /// </summary>
        [PreserveSig()]
        void CopyTo(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  ContainedObject_intf.IContainedObjectImplementation argP, 
            /* [in] */ RT_PCB.TCopyMode argCopyMode );
        /// <summary>
        /// PushSelfOnly, PushState, PopState and ClearLastState act on the saved state that
        /// GetProperty_LastState exposes. BeginModify and CancelModify take flags named for pushing
        /// and popping, so the same store is reached through either route.
        /// </summary>
        [PreserveSig()]
        void PushSelfOnly();
        /// <summary>
        /// Takes a copy mode like Replicate, which controls how much of the current state is saved.
        /// </summary>
        [PreserveSig()]
        void PushState(
            
            /* [in] */ RT_PCB.TCopyMode argCopyMode );
        [PreserveSig()]
        void PopState();
        [PreserveSig()]
        void ClearLastState();
        /// <summary>
        /// Each corner is an [In][Out] ref Int32. The caller's current values are passed in and the
        /// callee's values are copied back into the same variables, so callers must pass
        /// initialised locals. The inline comments give the units as TCoord board coordinates.
        /// </summary>
        [PreserveSig()]
        void GetState_BoundingRectangle(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );

        /// <summary>
        /// Returns the bounds as a single wrapper struct by value, instead of through four ref
        /// integers like GetState_BoundingRectangle above.
        /// </summary>
        [PreserveSig()]

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        #endregion

        /// <summary>
        /// COM has no overloading. This parameterless InitAfterCreation and the overload that
        /// follows each take their own slot, in the order written.
        /// </summary>
        [PreserveSig()]
        void InitAfterCreation();

        /// <summary>
        /// Takes the data-model primitive, the same type that Init and GetProperty_DMPrimitive use.
        /// Swapping the order of the two overloads would swap their slots.
        /// </summary>
        [PreserveSig()]
        void InitAfterCreation(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );
        #region properties
        /// <summary>
        /// The owner board is typed as a generic primitive interface. The setter's inline comment
        /// maps it to the native board type, so only board objects are meaningful here.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        [PreserveSig()]
        void SetInstance_OwnerBoard(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBBoard -> T_Board */ );

        /// <summary>
        /// System.Guid crosses as a 16-byte struct by value, with no allocation. The setter takes
        /// the same struct marked [In].
        /// </summary>
        [PreserveSig()]

        System.Guid GetGuid();
        [PreserveSig()]
        void SetGuid(
            
            /* [in] */[In]  System.Guid argGuid );

        /// <summary>
        /// The three bit-field setters take masks of different widths: 16 bits, 8 bits and 16 bits.
        /// Their getters appear later under different names (GetBitField1, GetState_BitField2,
        /// GetState_BitField3), and each pair must keep the same width.
        /// </summary>
        [PreserveSig()]
        void SetBitField1(
            
            /* [in] */[In]  ushort argMask /* SystemWORDType -> ushort */ );
        [PreserveSig()]
        void SetBitField2(
            
            /* [in] */[In]  byte argMask /* SystemBYTEType -> byte */ );
        [PreserveSig()]
        void SetBitField3(
            
            /* [in] */[In]  ushort argMask /* SystemWORDType -> ushort */ );
        /// <summary>
        /// Selection memory is addressed by an int index. This interface does not declare a valid
        /// range, so callers must stay within whatever range the native object accepts.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
            
            /* [in] */[In]  int argMemoryIndex /* SystemInt32Type -> int */ );
        /// <summary>
        /// Sets or clears membership in one selection memory. The index comes first and the flag is
        /// a one-byte bool.
        /// </summary>
        [PreserveSig()]
        void SetProperty_InSelectionMemory(
            
            /* [in] */[In]  int argMemoryIndex /* SystemInt32Type -> int */ ,
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The boolean property pairs that start here follow one pattern: the getter returns a
        /// one-byte bool and the setter takes one. The getter/setter order within each group fixes
        /// the slot order.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        [PreserveSig()]
        void SetProperty_IsPreRoute(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// Both DanglingEnd getters are declared before both setters. This grouping is part of the
        /// slot layout and must not be rearranged into getter/setter pairs.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        [PreserveSig()]
        void SetProperty_DanglingEnd1(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_DanglingEnd2(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        [PreserveSig()]
        void SetProperty_ForceHollowDashedDraw(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        [PreserveSig()]
        void SetProperty_ForceHollowHatchedDraw(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// WasInBoard has a getter only in this interface. InBoard and SetInBoard further down are
        /// separate slots.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        [PreserveSig()]
        void SetProperty_InBackground(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The mechanical layer-kind map crosses as an interface pointer. Storing one through
        /// SetState_LayerKindMap hands the native object a reference to the caller's map, not a
        /// copy made by the marshaler.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        [PreserveSig()]
        void SetState_LayerKindMap(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argValue /* T_LayerKindMap -> T_LayerKindMap */ );

        /// <summary>
        /// GetBitField1 returns the 16-bit field written by SetBitField1. GetState_BitField2
        /// returns a byte and GetState_BitField3 a ushort, matching their setters' widths.
        /// </summary>
        [PreserveSig()]

        ushort GetBitField1();
        [PreserveSig()]

        byte GetState_BitField2();
        [PreserveSig()]

        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is an int (TPrimIndex), while vIndex and vTag below are 16-bit. These are
        /// different values and cannot be stored in each other without range loss above 65535.
        /// </summary>
        [PreserveSig()]

        int GetState_IndexForSave();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local unique ID is a 32-bit unsigned value, unlike the BSTR UniqueID property
        /// further down.
        /// </summary>
        [PreserveSig()]

        uint GetState_LocalUniqueID();
        [PreserveSig()]

        ushort GetState_vIndex();
        [PreserveSig()]

        ushort GetState_vTag();
        /// <summary>
        /// These setters mirror the getters just above. The IndexForSave value is TPrimIndex per
        /// the inline comment, and vIndex and vTag are WORDs.
        /// </summary>
        [PreserveSig()]
        void SetState_IndexForSave(
            
            /* [in] */[In]  int argValue /* RT_PCB.TPrimIndex -> int */ );
        [PreserveSig()]
        void SetState_vIndex(
            
            /* [in] */[In]  ushort argValue /* SystemWORDType -> ushort */ );
        [PreserveSig()]
        void SetState_vTag(
            
            /* [in] */[In]  ushort argValue /* SystemWORDType -> ushort */ );
        [PreserveSig()]
        void SetState_InDRCCheck(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The "Direct" paste and solder mask accessors are separate slots from the non-Direct ones
        /// further down. Both sets exist in the vtable, and neither set stands in for the other in
        /// this interface.
        /// </summary>
        [PreserveSig()]

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        [PreserveSig()]
        void SetState_PasteMaskExpansionModeDirect(
            
            /* [in] */[In]  RT_PCB.TMaskExpansionMode argValue /* TMaskExpansionMode -> TMaskExpansionMode */ );

        /// <summary>
        /// The manual paste expansion is a TCoord in board units, passed as a 32-bit int.
        /// </summary>
        [PreserveSig()]

        int GetState_PasteMaskManualExpansionDirect();
        [PreserveSig()]
        void SetState_PasteMaskManualExpansionDirect(
            
            /* [in] */[In]  int argValue /* TCoord -> int */ );

        [PreserveSig()]

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        [PreserveSig()]
        void SetState_SolderMaskExpansionModeDirect(
            
            /* [in] */[In]  RT_PCB.TMaskExpansionMode argValue /* TMaskExpansionMode -> TMaskExpansionMode */ );

        [PreserveSig()]

        int GetState_SolderMaskManualExpansionDirect();
        [PreserveSig()]
        void SetState_SolderMaskManualExpansionDirect(
            
            /* [in] */[In]  int argValue /* TCoord -> int */ );

        /// <summary>
        /// Returns the data-model primitive as an interface pointer. This is presumably the one
        /// given to Init or InitAfterCreation, but the interface itself does not say so.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Non-Direct paste and solder mask getters. Their setters further down type the expansion
        /// as TSignedCoord and the manual expansion as TCoord, so only the plain expansion may be
        /// negative by its declared type.
        /// </summary>
        [PreserveSig()]

        int GetState_PasteMaskExpansion();
        [PreserveSig()]

        int GetState_PasteMaskManualExpansion();
        [PreserveSig()]

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        [PreserveSig()]

        int GetState_SolderMaskExpansion();
        [PreserveSig()]

        int GetState_SolderMaskManualExpansion();
        [PreserveSig()]

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// The inline comment marks this value as signed, unlike the manual expansion setter below.
        /// </summary>
        [PreserveSig()]
        void SetState_PasteMaskExpansion(
            
            /* [in] */[In]  int argValue /* TSignedCoord -> int */ );
        [PreserveSig()]
        void SetState_PasteMaskManualExpansion(
            
            /* [in] */[In]  int argValue /* TCoord -> int */ );
        [PreserveSig()]
        void SetState_PasteMaskExpansionMode(
            
            /* [in] */[In]  RT_PCB.TMaskExpansionMode argValue /* TMaskExpansionMode -> TMaskExpansionMode */ );
        [PreserveSig()]
        void SetState_SolderMaskExpansion(
            
            /* [in] */[In]  int argValue /* TSignedCoord -> int */ );
        [PreserveSig()]
        void SetState_SolderMaskManualExpansion(
            
            /* [in] */[In]  int argValue /* TCoord -> int */ );
        [PreserveSig()]
        void SetState_SolderMaskExpansionMode(
            
            /* [in] */[In]  RT_PCB.TMaskExpansionMode argValue /* TMaskExpansionMode -> TMaskExpansionMode */ );

        /// <summary>
        /// Enabled has a plain form, a Direct form and five forms named after owner kinds (net,
        /// polygon, component, coordinate, dimension), each a separate slot with its own setter
        /// below in the same order.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_Direct();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vNet();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vPolygon();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vComponent();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vCoordinate();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Enabled_vDimension();
        /// <summary>
        /// The setters repeat the getters' order exactly: plain, Direct, vNet, vPolygon,
        /// vComponent, vCoordinate, vDimension.
        /// </summary>
        [PreserveSig()]
        void SetProperty_Enabled(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_Direct(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_vNet(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_vPolygon(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_vComponent(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_vCoordinate(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetProperty_Enabled_vDimension(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        [PreserveSig()]
        void Set_DynamicDraw(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The unique ID crosses as a BSTR. The marshaler copies the returned BSTR into a managed
        /// string and frees the native one, so the callee must allocate it with the system BSTR
        /// allocator.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// The string is marshaled to a BSTR for the call only. A null managed string arrives as a
        /// null BSTR.
        /// </summary>
        [PreserveSig()]
        void SetProperty_UniqueID(
            
            /* [in] */[In, MarshalAs(UnmanagedType.BStr)]  string argValue /* SystemStringType -> string */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        [PreserveSig()]
        void Set_DrawAsPreview(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// Propagation delay is a plain double; the interface states no unit.
        /// </summary>
        [PreserveSig()]

        double GetState_PropagationDelay();
        [PreserveSig()]
        void SetState_PropagationDelay(
            
            /* [in] */[In]  double argValue /* SystemDoubleType -> double */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        /// <summary>
        /// The pad owner is typed as a generic primitive. The setter's inline comment maps it to
        /// the native pad type.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        [PreserveSig()]
        void SetState_PadOwner(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* T_Pad -> T_Pad */ );

        /// <summary>
        /// TObjectId is returned as an enum, so it crosses as its underlying integer.
        /// </summary>
        [PreserveSig()]

        RT_PCB.TObjectId GetInstance_ObjectID();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        /// <summary>
        /// This parameter lacks [In]; by-value parameters are inbound by default, so it behaves
        /// like the others.
        /// </summary>
        [PreserveSig()]
        void SetQueuedForRedraw(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The layer crosses as a TV7_LayerWrapper struct by value, both on return and in the
        /// setter below.
        /// </summary>
        [PreserveSig()]

        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        [PreserveSig()]
        void SetInstance_Layer(

            /* [in] */ RT_PCB.TV7_LayerWrapper argValue /* RT_PCB.TV7_Layer -> TV7_Layer */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour is returned as a 32-bit unsigned value, the same representation the
        /// preview colour uses (SystemColorType in the inline comments).
        /// </summary>
        [PreserveSig()]

        uint GetDRCErrorColor();
        [PreserveSig()]

        RT_PCB.TDRCState GetDRCState();
        /// <summary>
        /// The paste mask enabled, manual enabled, use-percent and percent values each have a plain
        /// and a manual variant. The percentages are doubles and the flags one-byte bools.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        [PreserveSig()]
        void SetState_PasteMaskEnabled(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        [PreserveSig()]
        void SetState_PasteMaskManualEnabled(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        [PreserveSig()]
        void SetState_PasteMaskUsePercent(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        double GetState_PasteMaskPercent();
        [PreserveSig()]
        void SetState_PasteMaskPercent(
            
            /* [in] */[In]  double argValue /* SystemDoubleType -> double */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        [PreserveSig()]
        void SetState_PasteMaskManualUsePercent(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        [PreserveSig()]

        double GetState_PasteMaskManualPercent();
        [PreserveSig()]
        void SetState_PasteMaskManualPercent(
            
            /* [in] */[In]  double argValue /* SystemDoubleType -> double */ );
        /// <summary>
        /// IsModifying is an operational flag. The interface does not tie it to BeginModify or
        /// EndModify, so callers should not assume those calls set it.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        [PreserveSig()]
        void SetOperState_IsModifying(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argValue /* SystemBooleanType -> bool */ );

        /// <summary>
        /// The selection memory flags are packed into one byte, read and written whole.
        /// </summary>
        [PreserveSig()]

        byte GetOperState_SelectionMemoryFlags();
        [PreserveSig()]
        void SetOperState_SelectionMemoryFlags(

            /* [in] */ byte argValue /* SystemByteType -> byte */ );

        /// <summary>
        /// The back- and forward-connected primitives are interface pointers typed as generic
        /// primitives. Null is returned as null when no neighbour is stored.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        [PreserveSig()]
        void SetOperState_BackConnectedPrim(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        [PreserveSig()]
        void SetOperState_ForwardConnectedPrim(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );

        /// <summary>
        /// The connective node is an opaque native pointer (TLocalNodePrim per the inline comment),
        /// stored and returned as given.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOperState_ConnectiveNode();
        [PreserveSig()]
        void SetOperState_ConnectiveNode(

            /* [in] */[MarshalAs(UnmanagedType.SysInt)]  IntPtr argValue /* RT_PCB.TLocalNodePrim -> void* */ );

        /// <summary>
        /// Preview colour and opacity each have their own accessors. SetState_Preview further down
        /// takes both along with other preview values in a single call.
        /// </summary>
        [PreserveSig()]

        uint GetOperState_PreviewColor();
        [PreserveSig()]
        void SetOperState_PreviewColor(

            /* [in] */ uint argValue /* SystemColorType -> uint */ );

        /// <summary>
        /// Opacity is a 32-bit float.
        /// </summary>
        [PreserveSig()]

        float GetOperState_PreviewOpacity();
        [PreserveSig()]
        void SetOperState_PreviewOpacity(

            /* [in] */ float argValue /* SystemSingleType -> float */ );

        /// <summary>
        /// The owning polygon, component, coordinate, dimension and library component are all typed
        /// as IGroupImplementation. The inline comments name the concrete native group type for
        /// each.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        [PreserveSig()]
        void SetOperState_vPolygon(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBPolygon -> T_Polygon */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        [PreserveSig()]
        void SetOperState_vComponent(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBComponent -> T_Component */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        [PreserveSig()]
        void SetOperState_vCoordinate(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBCoordinate -> T_Coordinate */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        [PreserveSig()]
        void SetOperState_vDimension(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBDimension -> T_Dimension */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        [PreserveSig()]
        void SetOperState_vLibComponent(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBLibComponent -> T_LibComponent */ );

        /// <summary>
        /// The FPGA pin is another opaque native pointer, stored as SysInt.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.SysInt)]
        IntPtr GetOperState_FFPGAPin();
        [PreserveSig()]
        void SetOperState_FFPGAPin(

            /* [in] */[MarshalAs(UnmanagedType.SysInt)]  IntPtr argValue /* RT_PCB.TFFPGAPin -> void* */ );

        /// <summary>
        /// The sub-polygon index is an int (TSubPolySelectedIndex).
        /// </summary>
        [PreserveSig()]

        int GetOperState_SubPolyIndex();
        [PreserveSig()]
        void SetOperState_SubPolyIndex(

            /* [in] */ int argValue /* RT_PCB.TSubPolySelectedIndex -> int */ );

        /// <summary>
        /// Deletion, touch and creation timestamps are 32-bit unsigned counters; the interface does
        /// not define their unit.
        /// </summary>
        [PreserveSig()]

        uint GetOperState_DeletionTimestamp();
        [PreserveSig()]
        void SetOperState_DeletionTimestamp(

            /* [in] */ uint argValue /* SystemUInt32Type -> uint */ );

        [PreserveSig()]

        uint GetOperState_TouchTimestamp();
        [PreserveSig()]
        void SetOperState_TouchTimestamp(

            /* [in] */ uint argValue /* SystemUInt32Type -> uint */ );

        /// <summary>
        /// The violations container is returned as a generic container interface; ViolationCount
        /// further down gives a count as an int.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        [PreserveSig()]
        void SetOperState_Violations(

            /* [in] */[MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argValue /* RT_PCB.TPCBViolationContainer -> AbstractContainer_intf.IAbstractContainerImplementation */ );

        /// <summary>
        /// The shared union and its owner are separate slots. NewSharedUnion and
        /// NeedsToProcessSharedUnion further down are the only other members here that refer to
        /// shared unions.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        [PreserveSig()]
        void SetOperState_vSharedUnion(

            /* [in] */[MarshalAs(UnmanagedType.Interface)]  RT_PCB.IPCB_SharedUnion argValue /* RT_PCB.TPCB_SharedUnion -> TPCB_SharedUnion */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        [PreserveSig()]
        void SetOperState_SharedUnionOwner(

            /* [in] */[MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );

        /// <summary>
        /// The VNext, VPrev and VTail getters come first, then GetProperty_3DData, then the three
        /// setters. 3DData sits between them in slot order and has no setter here.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        [PreserveSig()]
        void SetProperty_VNext(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );
        [PreserveSig()]
        void SetProperty_VPrev(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );
        [PreserveSig()]
        void SetProperty_VTail(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argValue /* RT_PCB.TPCBPrimitive -> T_Primitive */ );

        /// <summary>
        /// The owning net is a group interface, like the other owner accessors.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        [PreserveSig()]
        void SetOperState_vNet(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IGroupImplementation argValue /* RT_PCB.TPCBNet -> T_Net */ );

        /// <summary>
        /// The union index is an int (TUnionIndex).
        /// </summary>
        [PreserveSig()]

        int GetOperState_UnionIndex();
        [PreserveSig()]
        void SetOperState_UnionIndex(
            
            /* [in] */[In]  int argValue /* RT_PCB.TUnionIndex -> int */ );

        [PreserveSig()]

        uint GetOperState_CreationTimestamp();
        [PreserveSig()]
        void SetOperState_CreationTimestamp(
            
            /* [in] */[In]  uint argValue /* SystemUInt32Type -> uint */ );

        /// <summary>
        /// The keepout restrictions cross as a TKeepoutRestrictionsSet value. Get_KeepoutEnabled
        /// below is a separate read-only slot, and InKeepoutRestriction further down tests a given
        /// set.
        /// </summary>
        [PreserveSig()]

        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        [PreserveSig()]
        void SetProperty_KeepoutRestrictions(
            
            /* [in] */[In]  RT_PCB.TKeepoutRestrictionsSet argValue /* RT_PCB.TKeepoutRestrictions -> TKeepoutRestrictions */ );

        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        #endregion
        #region Specialised methods
        /// <summary>
        /// Stores a boolean result against an integer expression index.
        /// </summary>
        [PreserveSig()]
        void ExpressionResults_Set(

            /* [in] */[In]  int argExpressionIndex /* SystemInt32Type -> int */ ,
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argExpressionResult /* SystemBooleanType -> bool */ );

        /// <summary>
        /// Returns a bool and also writes a bool through the out parameter, so the method yields
        /// two separate values. The out value is only copied back to the caller, not passed in.
        /// </summary>
        [PreserveSig()]

        [return : MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
            
            /* [in] */[In]  int argExpressionIndex /* SystemInt32Type -> int */ ,
            
            /* [out] */[Out, MarshalAs(UnmanagedType.I1)]  out bool argExpressionResult /* SystemBooleanType -> bool */ );

        /// <summary>
        /// Returns a one-byte bool after clearing the stored expression results.
        /// </summary>
        [PreserveSig()]

        [return : MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        /// <summary>
        /// A separate slot from SetState_SwapLayerPairs further down, although both are named for
        /// swapping layer pairs.
        /// </summary>
        [PreserveSig()]
        void SwapLayerPairsForCustomMaskLayers();
        #endregion

        #region COM Interface
        /// <summary>
        /// Exports to and imports from a caller-supplied parameter list. The list is passed as an
        /// interface pointer, and the callee fills it or reads it in place.
        /// </summary>
        [PreserveSig()]
        void Export_ToParameters_CustomPadShape(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Import_FromParameters_CustomPadShape(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        #endregion
        #region virtual methods
        /// <summary>
        /// Init takes the same data-model primitive type as the second InitAfterCreation overload,
        /// but is its own slot.
        /// </summary>
        [PreserveSig()]
        
        void Init(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );

        /// <summary>
        /// BeginModify, EndModify and CancelModify form the modify lifecycle. The push and pop
        /// flags let a caller choose whether state is saved at the start and restored on cancel.
        /// </summary>
        [PreserveSig()]
        void BeginModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPushState /* SystemBooleanType -> bool */ );
        /// <summary>
        /// The event data is an untyped native pointer (void*), passed through without marshaling
        /// of its contents; IntPtr.Zero passes a null pointer.
        /// </summary>
        [PreserveSig()]
        void EndModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.SysInt)]  IntPtr argEventData /* SystemIntPtrType -> void* */ );
        [PreserveSig()]
        void CancelModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPopState /* SystemBooleanType -> bool */ );
        /// <summary>
        /// Takes both a finish flag and a pop flag, so one slot covers both ending and cancelling.
        /// </summary>
        [PreserveSig()]
        void EndCancelModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoFinishModify /* SystemBooleanType -> bool */ ,
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPopState /* SystemBooleanType -> bool */ );
        /// <summary>
        /// The Check variants repeat the BeginModify, CancelModify, EndOrCancel and EndModify
        /// signatures as separate slots with the same argument types.
        /// </summary>
        [PreserveSig()]
        void CheckBeginModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPushState /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void CheckCancelModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPopState /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void CheckEndOrCancelModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argIsFinishModify /* SystemBooleanType -> bool */ ,
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argDoPopState /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void CheckEndModify(
            
            /* [in] */[In, MarshalAs(UnmanagedType.SysInt)]  IntPtr argEventData /* SystemIntPtrType -> void* */ );

        #region Comment: keep - Moved these methods here from abstract IDM_Primitive interface (on the managed side), and redefined these methods as COM based functions.
        /// <summary>
        /// Unlike Replicate near the top, this returns a primitive-typed copy, and TCopyMode is
        /// explicitly marked [In].
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(

            /* [in] */[In]  RT_PCB.TCopyMode argCopyMode /* TCopyMode -> TCopyMode */ );

        /// <summary> Get the ID for this primitive. </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        [PreserveSig()]
        void SetState_Default();

        /// <summary>
        /// This member, Getstate_x and Getstate_y carry no PreserveSig. The runtime therefore
        /// expects the native method to return an HRESULT and to write the struct or int through a
        /// trailing out pointer, and a failing HRESULT is thrown as an exception instead of being
        /// returned.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();

        int Getstate_x();

        int Getstate_y();

        /// <summary>
        /// SetState_Location and the two single-axis setters below do use PreserveSig. They are
        /// called with the plain native signature, unlike the three getters above.
        /// </summary>
        [PreserveSig()]
        void SetState_Location(

            /* [in] */[In]  RT_PCB.TCoordPointWrapper argLocation /* RT_PCB.TPoint() -> TPoint() */ );

        [PreserveSig()]
        void Setstate_x(
            
            /* [in] */[In]  int argx /* TCoord */ );

        [PreserveSig()]
        void Setstate_y(
            
            /* [in] */[In]  int argy /* TCoord */ );
        #endregion

        #endregion
        #region Comment: keep - these are the functions defined in interface IDM_Primitive (Also includes those in IDM_GeometricPrimitive)

        /// <summary>
        /// Takes a hit point in board coordinates and returns a one-byte bool.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
            
            /* [in] */[In]  int argHitX /* TCoord */ , 
            
            /* [in] */[In]  int argHitY /* TCoord */ );

        /// <summary>
        /// Returns an int count. The violations container itself is reached through
        /// GetOperState_Violations.
        /// </summary>
        [PreserveSig()]
        int ViolationCount();

        /// <summary>
        /// Each bounding-rectangle variant (for jumping, selection, children, painting and with
        /// solder mask) uses the same four [In][Out] ref Int32 pattern. Callers must pass
        /// initialised locals, and the results come back in them.
        /// </summary>
        [PreserveSig()]
        void GetState_BoundingRectangle_ForJumping(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );
        [PreserveSig()]
        void GetState_BoundingRectangleForSelection(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );

        [PreserveSig()]
        void GetState_BoundingRectangleChildren(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );
        [PreserveSig()]
        void GetState_BoundingRectangleForPainting(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );
        [PreserveSig()]
        void GetState_BoundingRectangleWithSolderMask(
            /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );
        /// <summary>
        /// The on-layer variant puts the layer first and also returns a bool, so a caller should
        /// check it before using the four coordinates.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
            
            /* [in] */[In]  RT_PCB.TV7_LayerWrapper argL /* RT_PCB.TLayer -> TLayer */ ,
             /* [in] */[In] [Out]  ref Int32 argLowX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argLowY /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighX /* RT_PCB.TCoord -> int */ , 
            /* [in] */[In] [Out]  ref Int32 argHighY /* RT_PCB.TCoord -> int */ );

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();

        /// <summary>
        /// Import_FromUser takes an untyped interface object and returns a TChangeScope.
        /// PreProcess, Execute and PostProcess below split the same work into three slots, and only
        /// Execute takes the object and returns the scope.
        /// </summary>
        [PreserveSig()]
        RT_PCB.TChangeScope Import_FromUser(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  object argGraphicalInterface /* SystemObjectType -> object */ );
        [PreserveSig()]
        void Import_FromUser_PreProcess();
        [PreserveSig()]
        RT_PCB.TChangeScope Import_FromUser_Execute(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  object argGraphicalInterface /* SystemObjectType -> object */ );
        [PreserveSig()]
        void Import_FromUser_PostProcess();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// RepositionInSpatialTree is declared between IsFreePrimitive and SetState_XSizeYSize and
        /// takes its slot there.
        /// </summary>
        [PreserveSig()]
        void RepositionInSpatialTree();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        [PreserveSig()]
        void SetState_LayersUsed();
        /// <summary>
        /// IsRedundent returns a one-byte bool.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Primary warehouse registration and its cancel take no arguments. The spatial ones below
        /// take the board they register with, typed as a generic primitive.
        /// </summary>
        [PreserveSig()]
        void On_RegisterWithPrimaryWarehouse();
        [PreserveSig()]
        void On_CancelPrimaryWarehouseRegistration();
        [PreserveSig()]
        void On_RegisterWithSpatialWarehouse(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard /* RT_PCB.TPCBBoard -> T_Board */ );
        [PreserveSig()]
        void On_CancelSpatialWarehouseRegistration(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard /* RT_PCB.TPCBBoard -> T_Board */ );
        /// <summary>
        /// The collection is passed by reference to an interface pointer, so the callee receives
        /// the caller's collection and may hand back a different one, which then replaces the
        /// caller's variable. The bool result is separate from whatever is written to the
        /// collection.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
            
            /* [in, out, ptr]  */[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates /* RT_PCB.TPCBCoordinateCollection -> RT_PCB.TPCBCoordinateCollection */ );
        /// <summary>
        /// Same as FillCoordinateCollection but limited by a rectangle passed in as a
        /// TCoordRectWrapper struct.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
            
            /* [in, out, ptr]  */[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates /* RT_PCB.TPCBCoordinateCollection -> RT_PCB.TPCBCoordinateCollection */ , 
            
            /* [in]  */[In]  RT_PCB.TCoordRectWrapper argRect /* RT_PCB.TCoordRect() -> TCoordRect() */ );
        /// <summary>
        /// The anchor variants and the hotspot variant below use the same ref-interface pattern, so
        /// callers must reread their collection variable after each call.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
            
            /* [in, out, ptr]  */[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates /* RT_PCB.TPCBCoordinateCollection -> RT_PCB.TPCBCoordinateCollection */ );
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
            
            /* [in, out, ptr]  */[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates /* RT_PCB.TPCBCoordinateCollection -> RT_PCB.TPCBCoordinateCollection */ , 
            
            /* [in]  */[In]  RT_PCB.TCoordRectWrapper argRect /* RT_PCB.TCoordRect() -> TCoordRect() */ );
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
            
            /* [in, out, ptr]  */[MarshalAs(UnmanagedType.Interface)]  ref Coordinates_intf.ICoordinatesImplementation argCoordinates /* RT_PCB.TPCBCoordinateCollection -> RT_PCB.TPCBCoordinateCollection */ );
        /// <summary>
        /// Takes a location in and returns the nearest hotspot through the two [In][Out] refs. The
        /// bool result should be checked before using the written coordinates, because the refs
        /// keep whatever was passed in if the callee does not write them.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
            
            /* [in] */[In]  int argLocX /* TCoord */ , 
            
            /* [in] */[In]  int argLocY /* TCoord */ , 
            
            /* [in] */[In] [Out]  ref int argHotSpotX /* RT_PCB.TCoord -> int */ , 
            
            /* [in] */[In] [Out]  ref int argHotSpotY /* RT_PCB.TCoord -> int */ );
        /// <summary>
        /// Same pattern as ClosestHotSpot but for anchors, returning coordinates.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
            
            /* [in] */[In]  int argLocX /* TCoord */ , 
            
            /* [in] */[In]  int argLocY /* TCoord */ , 
            
            /* [in] */[In] [Out]  ref int argAnchorX /* RT_PCB.TCoord -> int */ , 
            
            /* [in] */[In] [Out]  ref int argAnchorY /* RT_PCB.TCoord -> int */ );
        /// <summary>
        /// Returns the nearest anchor as an index (TCoordIndex) rather than coordinates.
        /// AnchorIndexToCoord below turns that index back into coordinates.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
            
            /* [in] */[In]  int argLocX /* TCoord */ , 
            
            /* [in] */[In]  int argLocY /* TCoord */ , 
            
            /* [in] */[In] [Out]  ref int argAnchorIndex /* RT_PCB.TCoordIndex -> int */ );
        /// <summary>
        /// The index is input only, and X and Y are [In][Out] refs; the bool result says whether
        /// they are to be used.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
            
            /* [in] */[In]  int argAnchorIndex /* RT_PCB.TCoordIndex -> int */ , 
            
            /* [in] */[In]  [Out] ref int argAnchorX /* RT_PCB.TCoord -> int */ , 
            
            /* [in] */[In]  [Out] ref int argAnchorY /* RT_PCB.TCoord -> int */ );
        /// <summary>
        /// HighLight and the show/hide pairs for net connects and jumpers take no arguments and
        /// return nothing, so any failure cannot be seen through these signatures.
        /// </summary>
        [PreserveSig()]
        void HighLight();
        [PreserveSig()]
        void ConnectivelyInValidate();
        [PreserveSig()]
        void HideNetConnects();
        [PreserveSig()]
        void ShowNetConnects();
        [PreserveSig()]
        void HideNetJumpers();
        [PreserveSig()]
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement read a parameter list and
        /// return a one-byte bool.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );

        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        /// <summary>
        /// FreeRotate takes only a point and no angle. SetState_RotateBy and
        /// SetState_RotateAroundXY below are the members that take an angle as a double.
        /// </summary>
        [PreserveSig()]
        void FreeRotate(
            
            /* [in] */[In]  int argx /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argy /* T_Coord -> int */ );
        /// <summary>
        /// MoveByXY and FastMoveByXY take offsets, and MoveToXY below takes an absolute point, all
        /// as 32-bit board coordinates.
        /// </summary>
        [PreserveSig()]
        void MoveByXY(
            
            /* [in] */[In]  int argx /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argy /* T_Coord -> int */ );
        [PreserveSig()]
        void FastMoveByXY(
            
            /* [in] */[In]  int argx /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argy /* T_Coord -> int */ );
        [PreserveSig()]
        void MoveToXY(
            
            /* [in] */[In]  int argx /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argy /* T_Coord -> int */ );
        [PreserveSig()]
        void SetState_RotateBy(
            
            /* [in] */[In]  double argRotationAngle /* T_Angle -> double */ );
        /// <summary>
        /// The mirror axis is a plain int (T_MirrorAxis) while the operation is an enum.
        /// SetState_Mirror below takes the same pair.
        /// </summary>
        [PreserveSig()]
        void SetState_SwapToOtherSide(
            
            /* [in] */[In]  int argAxis /* T_MirrorAxis -> int */ , 
            
            /* [in] */[In]  RT_PCB.TMirrorOperation argMirrorOperation /* T_MirrorOperation -> T_MirrorOperation */ );
        [PreserveSig()]
        void SetState_Mirror(
            
            /* [in] */[In]  int argAxis /* T_MirrorAxis -> int */ , 
            
            /* [in] */[In]  RT_PCB.TMirrorOperation argMirrorOperation /* T_MirrorOperation -> T_MirrorOperation */ );
        [PreserveSig()]
        void SetState_SwapLayerPairs();
        [PreserveSig()]
        void SetState_RotateAroundXY(
            
            /* [in] */[In]  int argx /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argy /* T_Coord -> int */ , 
            
            /* [in] */[In]  double argRotationAngle /* T_Angle -> double */ );
        /// <summary>
        /// Tests a point in board coordinates and returns a one-byte bool.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
            
            /* [in] */[In]  int argPntX /* T_Coord -> int */ , 
            
            /* [in] */[In]  int argPntY /* T_Coord -> int */ );
        /// <summary>
        /// These descriptor and identifier strings are all returned as BSTRs, which the marshaler
        /// copies into managed strings and then frees.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        /// <summary>
        /// The layer crosses as a struct by value.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
            
            /* [in] */[In]  RT_PCB.TV7_LayerWrapper argLayer /* RT_PCB.T_Layer -> T_Layer */ );
        [PreserveSig()]
        void ResetIndex();
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The unversioned Import/Export_ToParameters are separate slots from the Version3 to
        /// Version7 variants that follow.
        /// </summary>
        [PreserveSig()]
        void Import_FromParameters(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Export_ToParameters(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );

        #endregion

        /// <summary>
        /// The versioned import/export pairs run Version4, 6 and 7, then RequiredParamterSpace,
        /// then Version3. That order is the slot order and not numeric order.
        /// </summary>
        [PreserveSig()]
        void Import_FromParameters_Version4(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Export_ToParameters_Version4(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Import_FromParameters_Version6(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Export_ToParameters_Version6(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Import_FromParameters_Version7(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        [PreserveSig()]
        void Export_ToParameters_Version7(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );

        /// <summary>
        /// Returns an int, declared between the Version7 and Version3 pairs.
        /// </summary>
        [PreserveSig()]
        int RequiredParamterSpace();
        [PreserveSig()]
        void Import_FromParameters_Version3(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );
        /// <summary>
        /// Unlike the other Export_ToParameters variants, the Version3 export returns a one-byte
        /// bool.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
            
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_ParameterList.IParameterList argParameters /* RT_ParameterList.TParameterList -> T_ParameterList */ );

        /// <summary>
        /// Returns a primitive-typed result and takes a one-byte flag. RevertPadTransformation
        /// below is the paired slot with no arguments.
        /// </summary>
        [PreserveSig()]
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argAplyExtendData /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void RevertPadTransformation();

        /// <summary>
        /// From here to GetState_LockedUseOwner the attribute is written [PreserveSig] without
        /// parentheses. This is the same attribute with the same effect.
        /// </summary>
        [PreserveSig]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();

        /// <summary>
        /// The ObjectId and Locked values here are the "UseOwner" variants, separate from
        /// GetInstance_ObjectID above.
        /// </summary>
        [PreserveSig]
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();

        [PreserveSig]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();

        /// <summary>
        /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion below
        /// returns whether one applies.
        /// </summary>
        [PreserveSig]
        int MaskExpansion(

            /* [in] */ RT_PCB.TV7_LayerWrapper argMaskLayer );

        [PreserveSig]
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(

            /* [in] */ RT_PCB.TV7_LayerWrapper argMaskLayer );

        [PreserveSig()]
        void NormalizeComponentRotation();

        [PreserveSig()]
        void RemoveFromGraphicalView();

        /// <summary>
        /// The paste and solder HasMaskExpansion checks take no layer, unlike HasMaskExpansion
        /// above.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();

        /// <summary>
        /// Fills a caller-supplied container with touching primitives. The two flags select the
        /// last saved state and whether vias count as tracks, and the bool result is separate from
        /// the container contents.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argTouchingPrims, 
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argIsLastState, 
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argTreatViasAsTracks
        );
        /// <summary>
        /// Takes a container of primitives to check and a layer, and returns nothing; any results
        /// can only be seen through the container.
        /// </summary>
        [PreserveSig()]
        void GetTouchedPadVia(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, 
            /* [in] */ RT_PCB.TV7_LayerWrapper argLayer
        );

        /// <summary>
        /// Takes the board as a generic primitive, the same type as the owner-board setter.
        /// </summary>
        [PreserveSig()]
        void SetState_Board(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard/* RT_PCB.TPCBBoard -> T_Board */ 
        );

        /// <summary>
        /// The Calculated getters return values derived for this object: widths, relief and mask
        /// settings as ints, topology and plane connect style as enums, and PasteMaskEnabled as a
        /// bool.
        /// </summary>
        [PreserveSig()]
        int GetState_Calculated_RoutingMinWidth();
        [PreserveSig()]
        RT_PCB.TNetTopology GetState_Calculated_Topology();
        [PreserveSig()]
        int GetState_Calculated_RoutingViaWidth();
        [PreserveSig()]
        int GetState_Calculated_ReliefConductorWidth();
        [PreserveSig()]
        int GetState_Calculated_ReliefEntries();
        [PreserveSig()]
        int GetState_Calculated_ReliefAirGap();
        [PreserveSig()]
        int GetState_Calculated_PasteMaskExpansion();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Calculated_PasteMaskEnabled();
        [PreserveSig()]
        int GetState_Calculated_SolderMaskExpansion();
        [PreserveSig()]
        int GetState_Calculated_PowerPlaneClearance();
        [PreserveSig()]
        int GetState_Calculated_PowerPlaneReliefExpansion();
        [PreserveSig()]
        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();            

        /// <summary>
        /// These two convert in opposite directions on one layer: a percentage to an expansion in
        /// coordinates, and an expansion back to a percentage.
        /// </summary>
        [PreserveSig()]
        int GetState_MaskExpansionFromPercentageOnLayer(

            /* [in] */ RT_PCB.TV7_LayerWrapper argLayer, 
            /* [in] */[In]  double argMaskPercentage /* SystemDoubleType -> double */ );

        [PreserveSig()]
        double GetState_MaskPercentageFromExpansionOnLayer(
            /* [in] */ RT_PCB.TV7_LayerWrapper argLayer, 
            /* [in] */[In]  int argMaskExpansion /* RT_PCB.TCoord -> int */ );

        /// <summary>
        /// Selected has a setter; SetSelectedBitField below is a separate slot taking the same
        /// one-byte bool.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        [PreserveSig()]
        void SetProperty_Selected(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]
        void SetSelectedBitField(
            
            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        [PreserveSig()]
        void SetPrimUsed(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        /// <summary>
        /// The getter is named DRCError while the setter is SetRealTimeDRCError; the names differ,
        /// but the two are declared as a pair here.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        [PreserveSig()]
        void SetRealTimeDRCError(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        /// <summary>
        /// MiscFlag1 to MiscFlag3 are plain boolean getter/setter pairs with no further meaning
        /// stated in this interface.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        [PreserveSig()]
        void SetMiscFlag1(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        [PreserveSig()]
        void SetMiscFlag2(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        [PreserveSig()]
        void SetMiscFlag3(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        [PreserveSig()]
        void SetEnableDraw(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        [PreserveSig()]
        void SetMoveable(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        [PreserveSig()]
        void SetUserRouted(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        [PreserveSig()]
        void SetTearDrop(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        /// <summary>
        /// Tenting has a general flag plus top and bottom flags, and paste enable, fabrication test
        /// point and assembly test point each have top and bottom flags. Each is its own
        /// getter/setter slot pair in the order shown.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        [PreserveSig()]
        void SetIsTenting(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        [PreserveSig()]
        void SetIsTenting_Top(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        [PreserveSig()]
        void SetIsTenting_Bottom(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        [PreserveSig()]
        void SetIsPasteEnabled_Top(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        [PreserveSig()]
        void SetIsPasteEnabled_Bottom(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        [PreserveSig()]
        void SetIsTestPoint_Top(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        [PreserveSig()]
        void SetIsTestPoint_Bottom(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        [PreserveSig()]
        void SetIsAssyTestPoint_Top(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        [PreserveSig()]
        void SetIsAssyTestPoint_Bottom(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        /// <summary>
        /// IsGroup, IsSmartUnion and IsElectricalPrim have getters only here, while IsKeepout and
        /// the following flags have setters.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        [PreserveSig()]
        void SetIsKeepout(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        [PreserveSig()]
        void SetAllowGlobalEdit(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        [PreserveSig()]
        void SetPolygonOutline(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        [PreserveSig()]
        void SetTempLocked(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        /// <summary>
        /// InBoard, InPolygon, InComponent, InNet, InCoordinate, InDimension and
        /// InPolygonUnshelving are membership flags, each with a one-byte getter and setter.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        [PreserveSig()]
        void SetInBoard(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        [PreserveSig()]
        void SetInPolygon(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        [PreserveSig()]
        void SetInComponent(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        [PreserveSig()]
        void SetInNet(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        [PreserveSig()]
        void SetInCoordinate(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        [PreserveSig()]
        void SetInDimension(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        [PreserveSig()]
        void SetInPolygonUnshelving(

            /* [in] */[MarshalAs(UnmanagedType.I1)]  bool argB /* SystemBooleanType -> bool */ );
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();

        /// <summary>
        /// Takes the required file format version as an enum and returns a one-byte bool.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(

            /* [in] */[In]  RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion /* RT_PCB.TAdvPCBFileFormatVersion -> TAdvPCBFileFormatVersion */ );

        /// <summary>
        /// The highlight colour is a 32-bit unsigned value, like the DRC error colour.
        /// </summary>
        [PreserveSig()]
        uint GetHighLightColor();

        /// <summary>
        /// The logical net, component and polygon are groups, while the logical differential pair
        /// is typed as a primitive.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalNet();

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalComponent();

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon();

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();

        /// <summary>
        /// The board origin is returned one axis at a time as ints.
        /// </summary>
        [PreserveSig()]
        int GetBoardOriginX();
        [PreserveSig()]
        int GetBoardOriginY();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle manage a handle. The interface gives no
        /// handle type, since none is returned here.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        [PreserveSig()]
        void CreateHandle();
        [PreserveSig()]
        void DestroyHandle();
        [PreserveSig()]
        void ResetUniqueIds();
        
        [PreserveSig()]
        void ResetGuids();

        /// <summary>
        /// Sets the whole preview in one call: a one-byte enable flag, colour as uint, opacity as
        /// float, Z and height as board coordinates, and three float scale factors. The separate
        /// preview colour and opacity setters above are other slots.
        /// </summary>
        [PreserveSig()]
        void SetState_Preview(

            /* [in] */[In, MarshalAs(UnmanagedType.I1)]  bool argEnable /* SystemBooleanType -> bool */ ,
            
            /* [in] */ uint argColor /* SystemColorType -> uint */ ,
            
            /* [in] */ float argOpacity /* SystemSingleType -> float */ ,
            
            /* [in] */[In]  int argZ /* RT_PCB.TCoord -> int */ ,
            
            /* [in] */[In]  int argHeight /* RT_PCB.TCoord -> int */ ,
            
            /* [in] */ float argSX /* SystemSingleType -> float */ ,
            
            /* [in] */ float argSY /* SystemSingleType -> float */ ,
            
            /* [in] */ float argSZ /* SystemSingleType -> float */ );
        /// <summary>
        /// Fills the caller's net container in place.
        /// </summary>
        [PreserveSig()]
        void GatherConnectedNets(

            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  AbstractContainer_intf.IContainerImplementation argNetList /* RT_PCB.TPCBNetContainer -> IAbstractContainerImplementation */ );
        [PreserveSig()]
        void SwapAssemblyTestPoint();
        [PreserveSig()]
        void SwapFabricationTestPoint();
        [PreserveSig()]
        void SwapTenting();

        /// <summary>
        /// IsEqualTo compares against another primitive. SameAs further down is a separate slot
        /// with the same argument type.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        /// <summary>
        /// Returns the forbidden layers as a layer-set interface pointer.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        [PreserveSig()]

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte bool, while
        /// TryReplaceLayerByLayer below returns nothing and takes the board first, then a layers
        /// map.
        /// </summary>
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argLayerMap, 
            /* [in] */ RT_PCB.TMechanicalLayerKind argKind, 
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);
        [PreserveSig()]

        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.IMechanicalLayerKindMap argLayerMap, 
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard);
        [PreserveSig()]
        void TryReplaceLayerByLayer(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argBoard, 
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  RT_PCB.ILayersMap argLayerMap);

        [PreserveSig()]
        void SwitchOnManualExpansionMode(
            /* [in] */ RT_PCB.TV7_LayerWrapper argLayer);

        /// <summary>
        /// Returns the geometric data-model interface, distinct from the plain data-model primitive
        /// returned by GetProperty_DMPrimitive.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
            /* [in] */ RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);

        [PreserveSig()]
        void ApplyPadSpecificProperties(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IPrimitiveImplementation argPad);

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        [PreserveSig()]
        void SetKeepoutIfPrimOnKeepOutLayer();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        [PreserveSig()]
        void NewSharedUnion();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        /// <summary>
        /// The procedure argument is typed IProcPrimitive, an interface pointer that the callee may
        /// call back through.
        /// </summary>
        [PreserveSig()]
        void ExpandPrimitive(
            /* [in] */[In, MarshalAs(UnmanagedType.Interface)]  Datalib0_intf.IProcPrimitive argProc
        );
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate slots, declared in that order.
        /// </summary>
        [PreserveSig()]
        void HandleBeforeClear();
        [PreserveSig()]
        void HandleClear();

        /// <summary>
        /// Scope1 and Scope2 expressions are BSTR properties. Both getters come before both
        /// setters, and the setters take [In] strings.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetProperty_Scope1Expression();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetProperty_Scope2Expression();
        [PreserveSig()]
        void
        SetProperty_Scope1Expression(
                [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [PreserveSig()]
        void
        SetProperty_Scope2Expression(
                [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The rule-system rule crosses as an interface pointer in both directions.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule
        GetProperty_RSRule();
        [PreserveSig()]
        void
        SetProperty_RSRule(
                [In] [MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority is a ushort with its own setter; Priority further down is a separate
        /// read-only ushort slot.
        /// </summary>
        [PreserveSig()]
        ushort
        GetProperty_TmpPriority();
        [PreserveSig()]
        void
        SetProperty_TmpPriority(
                [In] ushort argValue);
        /// <summary>
        /// DRCEnabled here and RuleEnabled further down are separate boolean properties.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        GetProperty_DRCEnabled();
        [PreserveSig()]
        void
        SetProperty_DRCEnabled(
                [In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        GetState_RestoringPushedState();

        /// <summary>
        /// All descriptive rule getters (Comment, DefinedByLogicalDocument, IsAdvanced, LayerKind,
        /// Name, PassedCount) come first, then their setters in the same order.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetProperty_Comment();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        GetProperty_DefinedByLogicalDocument();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool
        GetProperty_IsAdvanced();
        [PreserveSig()]
        RT_PCB.TRuleLayerKind
        GetProperty_LayerKind();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
        GetProperty_Name();
        [PreserveSig()]
        int
        GetProperty_PassedCount();
        [PreserveSig()]
        void
        SetProperty_Comment(
                [In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [PreserveSig()]
        void
        SetProperty_DefinedByLogicalDocument(
                [In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [PreserveSig()]
        void
        SetProperty_IsAdvanced(
                [In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        [PreserveSig()]
        void
        SetProperty_LayerKind(
                [In] RT_PCB.TRuleLayerKind argValue);
        [PreserveSig()]
        void SetProperty_Name([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [PreserveSig()]
        void
        SetProperty_PassedCount(
                [In] int argValue);

        /// <summary>
        /// The rule data is exchanged as a single BSTR in both directions.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();
        [PreserveSig()]
        void SetState_Data([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        [PreserveSig()]
        void SetProperty_RuleEnabled([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The custom rule set ID and the import/export name are both BSTR properties with setters.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        [PreserveSig()]
        void SetProperty_CustomRuleSetId([In] [MarshalAs(UnmanagedType.BStr)] string argValue);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        [PreserveSig()]
        void SetProperty_CustomRuleSetName_ImportExport([In] [MarshalAs(UnmanagedType.BStr)] string argValue);

        /// <summary>
        /// The source rule is typed as the base rule interface, so any rule object may be passed,
        /// not only a layer-pairs one.
        /// </summary>
        [PreserveSig()]
        void Initialize(
                [In] [MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        /// <summary>
        /// Both scope-kind checks take a TScopeKind enum by value and return a one-byte bool.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(RT_PCB.TScopeKind argScopeKind);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(RT_PCB.TScopeKind argScopeKind);

        [PreserveSig()]
        RT_PCB.TUnit GetDisplayUnit();
        [PreserveSig()]
        ushort Priority();
        /// <summary>
        /// BeginChange takes a TRuleSet by plain ref, so the callee can write back into the
        /// caller's variable. EndChange below marks its ref [In], which asks the marshaler for an
        /// inbound copy only.
        /// </summary>
        [PreserveSig()]
        void BeginChange(
            ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [PreserveSig()]
        void EndChange(
            [In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
       
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();

        /// <summary>
        /// Scope1Includes and Scope2Includes test one primitive. SubscopeMatches and
        /// CheckBinaryScope test a pair, and CheckUnaryScope tests one; all return one-byte bools.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// Returns the collision expansion as an int.
        /// </summary>
        [PreserveSig()]
        int GetState_CollisionExpansion();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string
            GetState_DataSummaryString();
        /// <summary>
        /// Several descriptor strings take the pair of primitives involved, and the violation
        /// descriptor takes a violation interface instead.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
            [In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// Takes a plain int index and primitives typed as RT_PCB.IPCB_Primitive. The
        /// GetGridEntryNValue members at the end use IPrimitiveImplementation instead.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
            int argi,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1,
            [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// argForceDialog is a one-byte bool without [In], which by-value parameters imply anyway.
        /// </summary>
        [PreserveSig()]
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
            [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface,
            [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// Returns a container for the checked pair as an interface pointer; null is returned as
        /// null.
        /// </summary>
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        void ResetCache();
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();

        /// <summary>
        /// NetScope and RuleKind are enum properties passed by value.
        /// </summary>
        [PreserveSig()]
        RT_PCB.TNetScope GetProperty_NetScope();
        [PreserveSig()]
        void SetProperty_NetScope(RT_PCB.TNetScope argValue);

        [PreserveSig()]
        RT_PCB.TRuleKind GetProperty_RuleKind();
        [PreserveSig()]
        void SetProperty_RuleKind(RT_PCB.TRuleKind argValue);
        /// <summary>
        /// Fills a caller-supplied parameter list for the given pair of primitives.
        /// </summary>
        [PreserveSig()]
        void FillHighlightParameters(
            [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [PreserveSig()]
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Each scope evaluator has a reset slot and an update slot that takes an int post index.
        /// </summary>
        [PreserveSig()]
        void ResetScope1Evaluator();
        [PreserveSig()]
        void ResetScope2Evaluator();
        [PreserveSig()]
        void UpdateScope1Evaluator(int argPostIndex);
        [PreserveSig()]
        void UpdateScope2Evaluator(int argPostIndex);

        /// <summary>
        /// The GetGridEntryNValue members carry no PreserveSig. The native methods are therefore
        /// expected to return HRESULTs with the BSTR as a trailing out pointer, and a failure
        /// surfaces as an exception. Entries 0, 5, 6 and 7 take no arguments, while 1 to 4 take two
        /// primitives.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value(
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        #region Comment: keep - enables/disables the enforcement of layer pairs mechanism (for every VIA only at DRC time (665)
        /// <summary>
        /// Neither enforce-layer-pairs member has PreserveSig, so both are called through
        /// HRESULT-returning native signatures. The getter's bool is read from an out pointer as
        /// one byte, and a failure throws.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnforceLayerPairs();

        /// <summary>
        /// The last slot in the vtable. The flag is a one-byte bool, and anything added after it
        /// takes a new slot at the end.
        /// </summary>
        void SetState_EnforceLayerPairs([In] [MarshalAs(UnmanagedType.I1)] bool argValue);
        #endregion
    }
}
