/*
 * Declares one COM interface that exposes, as a single flat vtable, the whole surface of an object
 * that is at once a rule, a primitive, a contained object and a base implementation. That surface
 * covers wrapper hand-off between the native and managed sides, state snapshots, geometry and
 * bounding rectangles, mask expansion settings, many one-bit flags, parameter-list import and
 * export, and rule scope evaluation and checking. Native callers bind to it by interface
 * identifier and slot position, never by member name, so declaration order is the real contract.
 * Marshaling attributes on each member fix how booleans, strings, interface pointers and raw
 * pointers cross the boundary.
 */
using System;
using System.Runtime.InteropServices;

namespace Rule_ReturnPath_intf
{
    /// <summary>
    /// The Guid is the interface identifier that QueryInterface requests are matched against, so
    /// changing it breaks every existing binding. InterfaceIsIUnknown gives an early-bound vtable
    /// with no IDispatch, so late-bound script callers cannot reach these members. Slots follow
    /// declaration order after QueryInterface, AddRef and Release: counting from zero,
    /// GetOrCreateNativeWrapper is slot 3, SetNativeWrapper slot 4 and GetOrCreateManagedWrapper
    /// slot 5. The listed base interfaces add no slots to this vtable, so inserting, removing or
    /// reordering a member here shifts every later slot.
    /// </summary>
    [ComVisible ( true ), Guid ( "b670e995-ba97-5b60-80be-0a5ab03ff9d7" ), InterfaceType ( ComInterfaceType.InterfaceIsIUnknown )]
    public interface IReturnPathRuleImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// Returns a raw native pointer. The marshaler does no reference counting or lifetime
        /// tracking for IntPtr, so the receiver must rely on the implementation for how long the
        /// pointer stays valid. SetNativeWrapper takes the same pointer type.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper (  );

        /// <summary>
        /// The pointer value is passed through unchanged; IntPtr.Zero reaches the callee as a null
        /// pointer with no check at the boundary.
        /// </summary>
        void SetNativeWrapper ( IntPtr argValue );

        /// <summary>
        /// UnmanagedType.Interface applied to Object marshals as a plain IUnknown pointer. A null
        /// pointer arrives as null, and a non-null one arrives wrapped, so callers must cast or
        /// query for the interface they need.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Object GetOrCreateManagedWrapper (  );

        /// <summary>
        /// Takes the same IUnknown-typed value the getter above returns, so a wrapper obtained from
        /// GetOrCreateManagedWrapper can be handed back here unchanged.
        /// </summary>
        void SetManagedWrapper ( [MarshalAs ( UnmanagedType.Interface ), In] Object argValue );

        /// <summary>
        /// The Boolean is marshaled as a single byte (I1) rather than the two-byte VARIANT_BOOL
        /// that COM interop uses for bool by default. The native side must read one byte, and a
        /// nonzero byte arriving from native code becomes true.
        /// </summary>
        void DoDispose ( [MarshalAs ( UnmanagedType.I1 )] Boolean argDestroyNativeWrapper );

        /// <summary>
        /// Returns an interface pointer typed to the contained-object contract, the same type that
        /// Replicate returns and that CopyTo accepts as its target.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState (  );

        /// <summary>
        /// Like the wrapper accessors, this property travels as an untyped native pointer, so the
        /// marshaler cannot check what it points to.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode (  );

        /// <summary>
        /// [In] on a by-value IntPtr changes nothing, because by-value arguments are marshaled
        /// inward anyway; it only matches the form of the neighbouring setters.
        /// </summary>
        void SetProperty_vQuadTreeNode ( [In] IntPtr argValue );

        /// <summary>
        /// Returns the contained-object contract and takes the same TCopyMode that CopyTo and
        /// PushState take.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        ContainedObject_intf.IContainedObjectImplementation Replicate ( RT_PCB.TCopyMode argCopyMode );

        /// <summary>
        /// The target object is supplied by the caller and nothing is returned, whereas Replicate
        /// hands back an interface pointer.
        /// </summary>
        void CopyTo ( [MarshalAs ( UnmanagedType.Interface ), In] ContainedObject_intf.IContainedObjectImplementation argP, RT_PCB.TCopyMode argCopyMode );

        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState below takes one; PopState and
        /// ClearLastState take no arguments at all.
        /// </summary>
        void PushSelfOnly (  );

        void PushState ( RT_PCB.TCopyMode argCopyMode );

        void PopState (  );

        void ClearLastState (  );

        /// <summary>
        /// Each of the four coordinates is passed by reference and marshaled both in and out. In C#
        /// the caller must assign all four before the call, even though the callee may overwrite
        /// them. The low pair comes first, then the high pair, and the other bounding-rectangle
        /// queries below share this exact shape.
        /// </summary>
        void GetState_BoundingRectangle ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        /// <summary>
        /// Returns the rectangle as a single TCoordRectWrapper value instead of through four ref
        /// arguments.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle (  );

        /// <summary>
        /// The two InitAfterCreation overloads occupy two consecutive slots. COM has no
        /// overloading, so a type library exported from this interface renames the second one with
        /// a numeric suffix such as InitAfterCreation_2, while the slot order stays the same.
        /// </summary>
        void InitAfterCreation (  );

        /// <summary>
        /// Takes the data-model primitive as an interface pointer, the same type Init accepts
        /// further down; the parameterless overload above has no such input.
        /// </summary>
        void InitAfterCreation ( [MarshalAs ( UnmanagedType.Interface ), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );

        /// <summary>
        /// The owner board is exchanged as the generic primitive contract, the same type used below
        /// for the pad owner, the connected primitives and the shared-union owner.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard (  );

        void SetInstance_OwnerBoard ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        /// <summary>
        /// System.Guid crosses as the 16-byte GUID structure; the [In] on the setter has no effect
        /// for a by-value struct.
        /// </summary>
        System.Guid GetGuid (  );

        void SetGuid ( [In] System.Guid argGuid );

        /// <summary>
        /// The three bit-field setters take 16-, 8- and 16-bit masks. The matching getters further
        /// down, GetBitField1, GetState_BitField2 and GetState_BitField3, return the same widths,
        /// so a value read from one passes to its setter without truncation.
        /// </summary>
        void SetBitField1 ( System.UInt16 argMask );

        void SetBitField2 ( System.Byte argMask );

        void SetBitField3 ( System.UInt16 argMask );

        /// <summary>
        /// argMemoryIndex is a plain Int32 with no range stated at the boundary; the setter takes
        /// the same index followed by the flag.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_InSelectionMemory ( System.Int32 argMemoryIndex );

        void SetProperty_InSelectionMemory ( System.Int32 argMemoryIndex, [MarshalAs ( UnmanagedType.I1 )] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_IsPreRoute (  );

        void SetProperty_IsPreRoute ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// Both DanglingEnd getters are grouped before both setters; that grouping is the slot
        /// order and must be kept.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_DanglingEnd1 (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_DanglingEnd2 (  );

        void SetProperty_DanglingEnd1 ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_DanglingEnd2 ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_ForceHollowDashedDraw (  );

        void SetProperty_ForceHollowDashedDraw ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_ForceHollowHatchedDraw (  );

        void SetProperty_ForceHollowHatchedDraw ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// WasInBoard is read-only through this interface, unlike InBackground, which is followed
        /// by a setter.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_WasInBoard (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_InBackground (  );

        void SetProperty_InBackground ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// The layer-kind map crosses as an interface pointer, so what passes in either direction
        /// is a reference to an object, not its contents.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap (  );

        void SetState_LayerKindMap ( [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IMechanicalLayerKindMap argValue );

        System.UInt16 GetBitField1 (  );

        System.Byte GetState_BitField2 (  );

        System.UInt16 GetState_BitField3 (  );

        /// <summary>
        /// IndexForSave is a signed 32-bit value, while vIndex and vTag below are unsigned 16-bit
        /// and hold 0 to 65535. An int above 65535 needs a cast to reach SetState_vIndex, and in
        /// unchecked C# that cast drops the high bits, so 65536 becomes 0.
        /// </summary>
        System.Int32 GetState_IndexForSave (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_InDRCCheck (  );

        /// <summary>
        /// LocalUniqueID is read-only through this interface; the UniqueID property further down is
        /// a separate string.
        /// </summary>
        System.UInt32 GetState_LocalUniqueID (  );

        System.UInt16 GetState_vIndex (  );

        System.UInt16 GetState_vTag (  );

        void SetState_IndexForSave ( [In] System.Int32 argValue );

        void SetState_vIndex ( [In] System.UInt16 argValue );

        void SetState_vTag ( [In] System.UInt16 argValue );

        void SetState_InDRCCheck ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// The Direct accessors for paste and solder mask carry [In] on their arguments, while the
        /// similarly named accessors from GetState_PasteMaskExpansion onward do not. For by-value
        /// Int32 and enum arguments both forms marshal identically, so the attribute does not tell
        /// them apart.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect (  );

        void SetState_PasteMaskExpansionModeDirect ( [In] RT_PCB.TMaskExpansionMode argValue );

        /// <summary>
        /// Manual expansion values are signed 32-bit integers, so negative values pass the boundary
        /// unchanged.
        /// </summary>
        System.Int32 GetState_PasteMaskManualExpansionDirect (  );

        void SetState_PasteMaskManualExpansionDirect ( [In] System.Int32 argValue );

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect (  );

        void SetState_SolderMaskExpansionModeDirect ( [In] RT_PCB.TMaskExpansionMode argValue );

        System.Int32 GetState_SolderMaskManualExpansionDirect (  );

        void SetState_SolderMaskManualExpansionDirect ( [In] System.Int32 argValue );

        /// <summary>
        /// Returns the same data-model interface type that InitAfterCreation and Init accept.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive (  );

        /// <summary>
        /// Six getters come before six setters in this block, mirrored one to one: expansion and
        /// manual expansion as Int32, and mode as TMaskExpansionMode.
        /// </summary>
        System.Int32 GetState_PasteMaskExpansion (  );

        System.Int32 GetState_PasteMaskManualExpansion (  );

        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode (  );

        System.Int32 GetState_SolderMaskExpansion (  );

        System.Int32 GetState_SolderMaskManualExpansion (  );

        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode (  );

        void SetState_PasteMaskExpansion ( System.Int32 argValue );

        void SetState_PasteMaskManualExpansion ( System.Int32 argValue );

        void SetState_PasteMaskExpansionMode ( RT_PCB.TMaskExpansionMode argValue );

        void SetState_SolderMaskExpansion ( System.Int32 argValue );

        void SetState_SolderMaskManualExpansion ( System.Int32 argValue );

        void SetState_SolderMaskExpansionMode ( RT_PCB.TMaskExpansionMode argValue );

        /// <summary>
        /// The Enabled flag comes in a base form, a Direct form and one form each for net, polygon,
        /// component, coordinate and dimension. All seven getters precede all seven setters, in the
        /// same order.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_Direct (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_vNet (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_vPolygon (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_vComponent (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_vCoordinate (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Enabled_vDimension (  );

        void SetProperty_Enabled ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_Direct ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_vNet ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_vPolygon ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_vComponent ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_vCoordinate ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_Enabled_vDimension ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// The Get_ and Set_ prefix without Property or State has no effect on binding, which is by
        /// slot.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Get_DynamicDraw (  );

        void Set_DynamicDraw ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// Strings cross as BSTR, a length-prefixed UTF-16 buffer. The marshaler frees a returned
        /// BSTR after copying it into a managed string, and a null BSTR arrives as null rather than
        /// as an empty string.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_UniqueID (  );

        void SetProperty_UniqueID ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Get_DrawAsPreview (  );

        void Set_DrawAsPreview ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// The delay is a 64-bit floating-point value; NaN and infinity pass the boundary
        /// unchanged.
        /// </summary>
        Double GetState_PropagationDelay (  );

        void SetState_PropagationDelay ( [In] Double argValue );

        /// <summary>
        /// IsEmbeddedComponentCavity is read-only through this interface.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_IsEmbeddedComponentCavity (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner (  );

        void SetState_PadOwner ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        /// <summary>
        /// Returned by value; GetState_ObjectIdUseOwner further down returns the same type.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID (  );

        /// <summary>
        /// The redraw setter has no [In]; for a by-value Boolean this marshals the same as the
        /// setters that carry it.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetQueuedForRedraw (  );

        void SetQueuedForRedraw ( [MarshalAs ( UnmanagedType.I1 )] Boolean argValue );

        /// <summary>
        /// The layer is passed without ref, so the callee cannot replace the caller's variable;
        /// layer arguments further down are passed the same way.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer (  );

        void SetInstance_Layer ( RT_PCB.TV7_LayerWrapper argValue );

        /// <summary>
        /// GetIsModified is read-only through this interface.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetIsModified (  );

        /// <summary>
        /// The colour is an unsigned 32-bit value, the same type as GetHighLightColor, the preview
        /// colour accessors and the colour argument of SetState_Preview.
        /// </summary>
        System.UInt32 GetDRCErrorColor (  );

        RT_PCB.TDRCState GetDRCState (  );

        /// <summary>
        /// The paste mask enable flags are one-byte Booleans, each getter followed directly by its
        /// setter.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_PasteMaskEnabled (  );

        void SetState_PasteMaskEnabled ( [MarshalAs ( UnmanagedType.I1 )] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_PasteMaskManualEnabled (  );

        void SetState_PasteMaskManualEnabled ( [MarshalAs ( UnmanagedType.I1 )] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_PasteMaskUsePercent (  );

        void SetState_PasteMaskUsePercent ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// Percent values are Double, unlike the Int32 expansions.
        /// GetState_MaskExpansionFromPercentageOnLayer further down takes a layer and a Double and
        /// returns an Int32, and its companion goes the other way.
        /// </summary>
        Double GetState_PasteMaskPercent (  );

        void SetState_PasteMaskPercent ( [In] Double argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_PasteMaskManualUsePercent (  );

        void SetState_PasteMaskManualUsePercent ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        Double GetState_PasteMaskManualPercent (  );

        void SetState_PasteMaskManualPercent ( [In] Double argValue );

        /// <summary>
        /// The OperState setters here take their values without [In], which makes no marshaling
        /// difference for by-value arguments.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetOperState_IsModifying (  );

        void SetOperState_IsModifying ( [MarshalAs ( UnmanagedType.I1 )] Boolean argValue );

        /// <summary>
        /// The selection-memory flags fit in one byte, so at most eight separate bits can be
        /// carried.
        /// </summary>
        System.Byte GetOperState_SelectionMemoryFlags (  );

        void SetOperState_SelectionMemoryFlags ( System.Byte argValue );

        /// <summary>
        /// Passing null to either connected-primitive setter marshals as a null interface pointer.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim (  );

        void SetOperState_BackConnectedPrim ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim (  );

        void SetOperState_ForwardConnectedPrim ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        /// <summary>
        /// ConnectiveNode, like vQuadTreeNode and FFPGAPin, crosses as an untyped native pointer.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode (  );

        void SetOperState_ConnectiveNode ( IntPtr argValue );

        System.UInt32 GetOperState_PreviewColor (  );

        void SetOperState_PreviewColor ( System.UInt32 argValue );

        /// <summary>
        /// Opacity is single precision, matching argOpacity in SetState_Preview.
        /// </summary>
        System.Single GetOperState_PreviewOpacity (  );

        void SetOperState_PreviewOpacity ( System.Single argValue );

        /// <summary>
        /// The vPolygon, vComponent, vCoordinate, vDimension and vLibComponent accessors, and vNet
        /// further down, all use IGroupImplementation. Each getter here is followed directly by its
        /// setter, unlike the grouped Enabled block.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon (  );

        void SetOperState_vPolygon ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent (  );

        void SetOperState_vComponent ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate (  );

        void SetOperState_vCoordinate ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension (  );

        void SetOperState_vDimension ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent (  );

        void SetOperState_vLibComponent ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        IntPtr GetOperState_FFPGAPin (  );

        void SetOperState_FFPGAPin ( IntPtr argValue );

        /// <summary>
        /// SubPolyIndex and UnionIndex are signed 32-bit, so negative values can be stored and
        /// passed.
        /// </summary>
        System.Int32 GetOperState_SubPolyIndex (  );

        void SetOperState_SubPolyIndex ( System.Int32 argValue );

        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit. Arithmetic on them
        /// wraps after 4294967295, so 4294967295 + 1 yields 0 in unchecked C#.
        /// </summary>
        System.UInt32 GetOperState_DeletionTimestamp (  );

        void SetOperState_DeletionTimestamp ( System.UInt32 argValue );

        System.UInt32 GetOperState_TouchTimestamp (  );

        void SetOperState_TouchTimestamp ( System.UInt32 argValue );

        /// <summary>
        /// Violations are exchanged as a container interface; ViolationCount further down is a
        /// separate Int32 getter.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations (  );

        void SetOperState_Violations ( [MarshalAs ( UnmanagedType.Interface ), In] AbstractContainer_intf.IContainerImplementation argValue );

        /// <summary>
        /// The shared union and its owner have independent setters; NewSharedUnion and
        /// NeedsToProcessSharedUnion further down take no arguments.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion (  );

        void SetOperState_vSharedUnion ( [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IPCB_SharedUnion argValue );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner (  );

        void SetOperState_SharedUnionOwner ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        /// <summary>
        /// The VNext, VPrev and VTail getters, plus 3DData, come before the three setters. 3DData
        /// is read-only through this interface.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData (  );

        void SetProperty_VNext ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        void SetProperty_VPrev ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        void SetProperty_VTail ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argValue );

        /// <summary>
        /// vNet sits here, apart from the other group accessors above, and must stay at this slot
        /// position.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetOperState_vNet (  );

        void SetOperState_vNet ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IGroupImplementation argValue );

        System.Int32 GetOperState_UnionIndex (  );

        void SetOperState_UnionIndex ( System.Int32 argValue );

        System.UInt32 GetOperState_CreationTimestamp (  );

        void SetOperState_CreationTimestamp ( System.UInt32 argValue );

        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value; the same type is the argument of
        /// InKeepoutRestriction further down.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions (  );

        void SetProperty_KeepoutRestrictions ( [In] RT_PCB.TKeepoutRestrictionsSet argValue );

        /// <summary>
        /// Get_KeepoutEnabled is read-only; IsKeepout and SetIsKeepout further down are separate
        /// members.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Get_KeepoutEnabled (  );

        /// <summary>
        /// Results are addressed by a signed 32-bit index, and Set stores a one-byte Boolean
        /// against it.
        /// </summary>
        void ExpressionResults_Set ( System.Int32 argExpressionIndex, [MarshalAs ( UnmanagedType.I1 )] Boolean argExpressionResult );

        /// <summary>
        /// Yields two Booleans: the method's own I1 result and the out argument. Because the
        /// parameter is out, the caller need not initialize it, and a managed implementation must
        /// assign it on every normal return. The marshaler copies it only from callee to caller.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ExpressionResults_Get ( System.Int32 argExpressionIndex, [MarshalAs ( UnmanagedType.I1 )] out Boolean argExpressionResult );

        /// <summary>
        /// Clear takes no index and returns a one-byte Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ExpressionResults_Clear (  );

        void SwapLayerPairsForCustomMaskLayers (  );

        /// <summary>
        /// Export and import for the custom pad shape take the same parameter-list interface, and
        /// neither returns a status.
        /// </summary>
        void Export_ToParameters_CustomPadShape ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Import_FromParameters_CustomPadShape ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        /// <summary>
        /// Takes the same data-model primitive as the second InitAfterCreation overload but
        /// occupies a different slot.
        /// </summary>
        void Init ( [MarshalAs ( UnmanagedType.Interface ), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive );

        /// <summary>
        /// BeginModify, CancelModify, EndCancelModify and their Check forms take one-byte Booleans
        /// for the push and pop choices. EndModify and CheckEndModify take a raw IntPtr for event
        /// data, which the marshaler passes without inspection.
        /// </summary>
        void BeginModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPushState );

        void EndModify ( [In] IntPtr argEventData );

        void CancelModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPopState );

        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify take their two flags in the same order: the
        /// finish flag first, the pop flag second.
        /// </summary>
        void EndCancelModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoFinishModify, [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPopState );

        void CheckBeginModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPushState );

        void CheckCancelModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPopState );

        void CheckEndOrCancelModify ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argIsFinishModify, [MarshalAs ( UnmanagedType.I1 ), In] Boolean argDoPopState );

        void CheckEndModify ( [In] IntPtr argEventData );

        /// <summary>
        /// Takes the same argument as Replicate but returns a different type; C# rejects overloads
        /// that differ only in return type, hence the separate name.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation ( RT_PCB.TCopyMode argCopyMode );

        RT_PCB.TViewableObjectID GetState_ViewableObjectID (  );

        void SetState_Default (  );

        /// <summary>
        /// The location is available as one TCoordPointWrapper and as separate x and y Int32
        /// accessors. SetState_Location carries [In] and Setstate_x and Setstate_y do not, which
        /// makes no marshaling difference for by-value arguments.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location (  );

        System.Int32 Getstate_x (  );

        System.Int32 Getstate_y (  );

        void SetState_Location ( [In] RT_PCB.TCoordPointWrapper argLocation );

        void Setstate_x ( System.Int32 argx );

        void Setstate_y ( System.Int32 argy );

        /// <summary>
        /// The hit test takes a point as two Int32 coordinates and returns a one-byte Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_StrictHitTest ( System.Int32 argHitX, System.Int32 argHitY );

        System.Int32 ViolationCount (  );

        /// <summary>
        /// These four queries share the four-ref shape of GetState_BoundingRectangle. One set of
        /// variables can be reused across them, but each call lets the callee overwrite all four.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        void GetState_BoundingRectangleForSelection ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        void GetState_BoundingRectangleChildren ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        void GetState_BoundingRectangleForPainting ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        void GetState_BoundingRectangleWithSolderMask ( ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        /// <summary>
        /// Unlike the other rectangle queries, this one also returns a Boolean and takes the layer
        /// before the four coordinates.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_BoundingRectangle_OnLayer ( RT_PCB.TV7_LayerWrapper argL, ref System.Int32 argLowX, ref System.Int32 argLowY, ref System.Int32 argHighX, ref System.Int32 argHighY );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_ObjectIDString (  );

        /// <summary>
        /// Import_FromUser takes the graphical interface as an IUnknown-typed Object. Of the three
        /// suffixed members below, only Execute takes that interface and returns a TChangeScope;
        /// PreProcess and PostProcess take nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser ( [MarshalAs ( UnmanagedType.Interface ), In] Object argGraphicalInterface );

        void Import_FromUser_PreProcess (  );

        RT_PCB.TChangeScope Import_FromUser_Execute ( [MarshalAs ( UnmanagedType.Interface ), In] Object argGraphicalInterface );

        void Import_FromUser_PostProcess (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsHidden (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsFreePrimitive (  );

        void RepositionInSpatialTree (  );

        /// <summary>
        /// Returns a Boolean and takes no arguments, unlike most SetState_ members, which take the
        /// value to set.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean SetState_XSizeYSize (  );

        void SetState_LayersUsed (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsRedundent (  );

        /// <summary>
        /// The registration members come in pairs: the spatial-warehouse pair takes the board
        /// primitive, and the primary pair takes nothing.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse (  );

        void On_CancelPrimaryWarehouseRegistration (  );

        void On_RegisterWithSpatialWarehouse ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard );

        void On_CancelSpatialWarehouseRegistration ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard );

        /// <summary>
        /// The coordinate collection is an interface pointer passed by reference and marshaled in
        /// both directions. The callee may replace the object, so after the call the caller's
        /// variable can refer to a different object than before.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean FillCoordinateCollection ( [MarshalAs ( UnmanagedType.Interface )] ref Coordinates_intf.ICoordinatesImplementation argCoordinates );

        /// <summary>
        /// The InRect variants add a TCoordRectWrapper marked [In] after the same by-reference
        /// collection.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean FillCoordinateCollectionInRect ( [MarshalAs ( UnmanagedType.Interface )] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean FillAnchorCoordinateCollection ( [MarshalAs ( UnmanagedType.Interface )] ref Coordinates_intf.ICoordinatesImplementation argCoordinates );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean FillAnchorCoordinateCollectionInRect ( [MarshalAs ( UnmanagedType.Interface )] ref Coordinates_intf.ICoordinatesImplementation argCoordinates, [In] RT_PCB.TCoordRectWrapper argRect );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean FillCoordinateCollectionForHotspot ( [MarshalAs ( UnmanagedType.Interface )] ref Coordinates_intf.ICoordinatesImplementation argCoordinates );

        /// <summary>
        /// Each Closest method takes the query point by value and reports through ref arguments. A
        /// callee may leave those as the caller set them, so initialize them and check the returned
        /// Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ClosestHotSpot ( System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argHotSpotX, ref System.Int32 argHotSpotY );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ClosestAnchor_Coord ( System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ClosestAnchor_Index ( System.Int32 argLocX, System.Int32 argLocY, ref System.Int32 argAnchorIndex );

        /// <summary>
        /// Takes an anchor index and reports an x and y pair through ref, the opposite direction to
        /// ClosestAnchor_Index.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean AnchorIndexToCoord ( System.Int32 argAnchorIndex, ref System.Int32 argAnchorX, ref System.Int32 argAnchorY );

        void HighLight (  );

        void ConnectivelyInValidate (  );

        void HideNetConnects (  );

        void ShowNetConnects (  );

        void HideNetJumpers (  );

        void ShowNetJumpers (  );

        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both take a parameter list and
        /// return a one-byte Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean SetState_FromParameters ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean PrepareForParametricPlacement ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        /// <summary>
        /// Coordinates here are Int32. MoveByXY and FastMoveByXY share one signature and differ
        /// only by slot.
        /// </summary>
        void FreeRotate ( System.Int32 argx, System.Int32 argy );

        void MoveByXY ( System.Int32 argx, System.Int32 argy );

        void FastMoveByXY ( System.Int32 argx, System.Int32 argy );

        void MoveToXY ( System.Int32 argx, System.Int32 argy );

        /// <summary>
        /// The rotation angle is a Double; SetState_RotateAroundXY takes the centre as two Int32
        /// values before the angle.
        /// </summary>
        void SetState_RotateBy ( Double argRotationAngle );

        /// <summary>
        /// SwapToOtherSide and Mirror share a signature: the axis as Int32, then a
        /// TMirrorOperation.
        /// </summary>
        void SetState_SwapToOtherSide ( System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation );

        void SetState_Mirror ( System.Int32 argAxis, RT_PCB.TMirrorOperation argMirrorOperation );

        void SetState_SwapLayerPairs (  );

        void SetState_RotateAroundXY ( System.Int32 argx, System.Int32 argy, Double argRotationAngle );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_DragTest ( System.Int32 argPntX, System.Int32 argPntY );

        /// <summary>
        /// Descriptive strings come back as BSTR and are copied into managed strings, after which
        /// the marshaler frees the native buffer.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_Identifier (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_DescriptorString (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_DetailString (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_Handle (  );

        /// <summary>
        /// MaskIsDefinedOnLayer carries [In] on its layer and MaskExpansion further down does not;
        /// the two forms marshal the same for a by-value argument.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean MaskIsDefinedOnLayer ( [In] RT_PCB.TV7_LayerWrapper argLayer );

        void ResetIndex (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_ShortDescriptorString (  );

        /// <summary>
        /// Parameter-list import and export come in pairs, unversioned and then for versions 4, 6
        /// and 7, followed by RequiredParamterSpace and version 3. This order is the slot order,
        /// not numeric order, so inserting a member between them would shift every later slot.
        /// </summary>
        void Import_FromParameters ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Export_ToParameters ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Import_FromParameters_Version4 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Export_ToParameters_Version4 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Import_FromParameters_Version6 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Export_ToParameters_Version6 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Import_FromParameters_Version7 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        void Export_ToParameters_Version7 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        /// <summary>
        /// Returns an Int32 and takes no arguments.
        /// </summary>
        System.Int32 RequiredParamterSpace (  );

        void Import_FromParameters_Version3 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        /// <summary>
        /// Among the exports in this interface, only the version 3 export returns a Boolean; the
        /// rest return nothing.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Export_ToParameters_Version3 ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters );

        /// <summary>
        /// ApplyPadTransformation takes a one-byte Boolean and returns a primitive;
        /// RevertPadTransformation takes and returns nothing.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation ( [MarshalAs ( UnmanagedType.I1 )] Boolean argAplyExtendData );

        void RevertPadTransformation (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsRoom (  );

        /// <summary>
        /// The UseOwner getters return an object id and a one-byte locked flag.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_LockedUseOwner (  );

        /// <summary>
        /// MaskExpansion returns an Int32 for a layer, and HasMaskExpansion takes the same layer
        /// argument. HasPasteMaskExpansion and HasSolderMaskExpansion below take no layer.
        /// </summary>
        System.Int32 MaskExpansion ( RT_PCB.TV7_LayerWrapper argMaskLayer );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean HasMaskExpansion ( RT_PCB.TV7_LayerWrapper argMaskLayer );

        void NormalizeComponentRotation (  );

        void RemoveFromGraphicalView (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean HasPasteMaskExpansion (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean HasSolderMaskExpansion (  );

        /// <summary>
        /// The container is supplied by the caller rather than returned, followed by two one-byte
        /// flags; the Boolean result is separate from the container.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetTouchingTracksArcs ( [MarshalAs ( UnmanagedType.Interface ), In] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [MarshalAs ( UnmanagedType.I1 ), In] Boolean argIsLastState, [MarshalAs ( UnmanagedType.I1 ), In] Boolean argTreatViasAsTracks );

        /// <summary>
        /// Returns nothing; the container and the layer are both inputs.
        /// </summary>
        void GetTouchedPadVia ( [MarshalAs ( UnmanagedType.Interface ), In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer );

        void SetState_Board ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard );

        /// <summary>
        /// The Calculated getters take no arguments and return Int32, except Topology,
        /// PasteMaskEnabled and PowerPlaneConnectStyle, which return TNetTopology, a Boolean and
        /// TPlaneConnectStyle.
        /// </summary>
        System.Int32 GetState_Calculated_RoutingMinWidth (  );

        RT_PCB.TNetTopology GetState_Calculated_Topology (  );

        System.Int32 GetState_Calculated_RoutingViaWidth (  );

        System.Int32 GetState_Calculated_ReliefConductorWidth (  );

        System.Int32 GetState_Calculated_ReliefEntries (  );

        System.Int32 GetState_Calculated_ReliefAirGap (  );

        System.Int32 GetState_Calculated_PasteMaskExpansion (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_Calculated_PasteMaskEnabled (  );

        System.Int32 GetState_Calculated_SolderMaskExpansion (  );

        System.Int32 GetState_Calculated_PowerPlaneClearance (  );

        System.Int32 GetState_Calculated_PowerPlaneReliefExpansion (  );

        RT_PCB.TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle (  );

        /// <summary>
        /// Takes a Double and returns an Int32, so no fractional part survives in the result. The
        /// companion below goes from Int32 back to Double, and a round trip through both cannot
        /// bring back a fraction that was dropped.
        /// </summary>
        System.Int32 GetState_MaskExpansionFromPercentageOnLayer ( RT_PCB.TV7_LayerWrapper argLayer, Double argMaskPercentage );

        Double GetState_MaskPercentageFromExpansionOnLayer ( RT_PCB.TV7_LayerWrapper argLayer, System.Int32 argMaskExpansion );

        /// <summary>
        /// Selected has a property setter plus a separate SetSelectedBitField with the same
        /// one-byte argument.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_Selected (  );

        void SetProperty_Selected ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        void SetSelectedBitField ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean DisplayOnHiddenLayers (  );

        /// <summary>
        /// From here to InPolygonUnshelving, most flags are a getter followed directly by a setter
        /// that takes one I1 Boolean named argB. IsGroup and IsSmartUnion are read-only.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean PrimUsed (  );

        void SetPrimUsed ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        /// <summary>
        /// The setter following DRCError is named SetRealTimeDRCError.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean DRCError (  );

        void SetRealTimeDRCError ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean MiscFlag1 (  );

        void SetMiscFlag1 ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean MiscFlag2 (  );

        void SetMiscFlag2 ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean MiscFlag3 (  );

        void SetMiscFlag3 ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean EnableDraw (  );

        void SetEnableDraw ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Moveable (  );

        void SetMoveable ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetUserRouted (  );

        void SetUserRouted ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean TearDrop (  );

        void SetTearDrop ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        /// <summary>
        /// Tenting has a combined flag plus top and bottom flags; SwapTenting further down takes no
        /// arguments.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsTenting (  );

        void SetIsTenting ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsTenting_Top (  );

        void SetIsTenting_Top ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsTenting_Bottom (  );

        void SetIsTenting_Bottom ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsPasteEnabled_Top (  );

        void SetIsPasteEnabled_Top ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsPasteEnabled_Bottom (  );

        void SetIsPasteEnabled_Bottom ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        /// <summary>
        /// The fabrication and assembly test-point flags each have top and bottom forms;
        /// SwapFabricationTestPoint and SwapAssemblyTestPoint further down take no arguments.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsTestPoint_Top (  );

        void SetIsTestPoint_Top ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsTestPoint_Bottom (  );

        void SetIsTestPoint_Bottom ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsAssyTestPoint_Top (  );

        void SetIsAssyTestPoint_Top ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsAssyTestPoint_Bottom (  );

        void SetIsAssyTestPoint_Bottom ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsGroup (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsKeepout (  );

        void SetIsKeepout ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsSmartUnion (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean AllowGlobalEdit (  );

        void SetAllowGlobalEdit ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean PolygonOutline (  );

        void SetPolygonOutline ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean TempLocked (  );

        void SetTempLocked ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        /// <summary>
        /// The membership flags from InBoard to InDimension each take and return a single one-byte
        /// Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InBoard (  );

        void SetInBoard ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InPolygon (  );

        void SetInPolygon ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InComponent (  );

        void SetInComponent ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InNet (  );

        void SetInNet ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InCoordinate (  );

        void SetInCoordinate ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InDimension (  );

        void SetInDimension ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InPolygonUnshelving (  );

        void SetInPolygonUnshelving ( [MarshalAs ( UnmanagedType.I1 )] Boolean argB );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsElectricalPrim (  );

        /// <summary>
        /// The required file format version is passed by value.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsSaveable ( RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion );

        System.UInt32 GetHighLightColor (  );

        /// <summary>
        /// Logical net, component and polygon come back as IGroupImplementation, but the
        /// differential pair comes back as IPrimitiveImplementation.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetLogicalNet (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetLogicalComponent (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IGroupImplementation GetLogicalPolygon (  );

        [return: MarshalAs ( UnmanagedType.Interface )]
        Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair (  );

        /// <summary>
        /// The board origin is read as two separate Int32 getters rather than as a point wrapper.
        /// </summary>
        System.Int32 GetBoardOriginX (  );

        System.Int32 GetBoardOriginY (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean DrawUsingViolationColor (  );

        /// <summary>
        /// HandleNeeded, CreateHandle and DestroyHandle take no arguments; GetState_Handle above
        /// returns a string.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean HandleNeeded (  );

        void CreateHandle (  );

        void DestroyHandle (  );

        void ResetUniqueIds (  );

        void ResetGuids (  );

        /// <summary>
        /// Takes eight arguments in fixed order: the enable flag, the colour (UInt32), the opacity
        /// (Single), z and height (Int32), then three Single values. The colour and opacity types
        /// match the preview accessors above.
        /// </summary>
        void SetState_Preview ( [MarshalAs ( UnmanagedType.I1 )] Boolean argEnable, System.UInt32 argColor, System.Single argOpacity, System.Int32 argZ, System.Int32 argHeight, System.Single argSX, System.Single argSY, System.Single argSZ );

        /// <summary>
        /// The net list container is supplied by the caller, and nothing is returned.
        /// </summary>
        void GatherConnectedNets ( [MarshalAs ( UnmanagedType.Interface ), In] AbstractContainer_intf.IContainerImplementation argNetList );

        void SwapAssemblyTestPoint (  );

        void SwapFabricationTestPoint (  );

        void SwapTenting (  );

        /// <summary>
        /// IsEqualTo and SameAs further down both take a primitive and return a Boolean, in
        /// distinct slots.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsEqualTo ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argPrimitive );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean HasOwnPropertiesDialog (  );

        /// <summary>
        /// Forbidden layers come back as a layer-set interface, while DefaultLayerForPlacement
        /// returns a single layer wrapper.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers (  );

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement (  );

        /// <summary>
        /// The two kind-map methods return a Boolean and take the map first and the board last.
        /// TryReplaceLayerByLayer returns nothing and takes the board first.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean TryReplaceLayerByKind ( [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean TryReplaceLayerByKindMap ( [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard );

        void TryReplaceLayerByLayer ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.ILayersMap argLayerMap );

        void SwitchOnManualExpansionMode ( RT_PCB.TV7_LayerWrapper argLayer );

        /// <summary>
        /// Returns a different data-model interface type from GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean InKeepoutRestriction ( RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet );

        void ApplyPadSpecificProperties ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argPad );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsSplitPlaneRegion (  );

        void SetKeepoutIfPrimOnKeepOutLayer (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String HelpObjectIDStrings (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsData3DDefined (  );

        void NewSharedUnion (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean NeedsToProcessSharedUnion (  );

        /// <summary>
        /// The procedure interface is supplied by the caller, and nothing is returned.
        /// </summary>
        void ExpandPrimitive ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IProcPrimitive argProc );

        /// <summary>
        /// HandleBeforeClear and HandleClear take no arguments.
        /// </summary>
        void HandleBeforeClear (  );

        void HandleClear (  );

        /// <summary>
        /// Both scope expressions are BSTR strings, and both getters precede both setters.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_Scope1Expression (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_Scope2Expression (  );

        void SetProperty_Scope1Expression ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        void SetProperty_Scope2Expression ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        /// <summary>
        /// The rule-system rule crosses as an interface pointer.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule (  );

        void SetProperty_RSRule ( [MarshalAs ( UnmanagedType.Interface ), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue );

        /// <summary>
        /// TmpPriority and Priority further down are both unsigned 16-bit, so they hold 0 to 65535
        /// and compare without conversion.
        /// </summary>
        System.UInt16 GetProperty_TmpPriority (  );

        void SetProperty_TmpPriority ( [In] System.UInt16 argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_DRCEnabled (  );

        void SetProperty_DRCEnabled ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetState_RestoringPushedState (  );

        /// <summary>
        /// Comment, DefinedByLogicalDocument, IsAdvanced, LayerKind, Name and PassedCount have all
        /// their getters first, then all their setters in the same order.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_Comment (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_DefinedByLogicalDocument (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_IsAdvanced (  );

        RT_PCB.TRuleLayerKind GetProperty_LayerKind (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_Name (  );

        System.Int32 GetProperty_PassedCount (  );

        void SetProperty_Comment ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        void SetProperty_DefinedByLogicalDocument ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_IsAdvanced ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_LayerKind ( [In] RT_PCB.TRuleLayerKind argValue );

        void SetProperty_Name ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        void SetProperty_PassedCount ( [In] System.Int32 argValue );

        /// <summary>
        /// The state data crosses in both directions as a BSTR.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_Data (  );

        void SetState_Data ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_RuleEnabled (  );

        void SetProperty_RuleEnabled ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// The custom rule set id and the import/export name are two separate string properties.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_CustomRuleSetId (  );

        void SetProperty_CustomRuleSetId ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_CustomRuleSetName_ImportExport (  );

        void SetProperty_CustomRuleSetName_ImportExport ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        /// <summary>
        /// Takes another rule typed to the base rule contract, not to this interface.
        /// </summary>
        void Initialize ( [MarshalAs ( UnmanagedType.Interface ), In] Rule_Abstract_intf.IRuleImplementation argSourceRule );

        /// <summary>
        /// Both validity checks take a TScopeKind and return a one-byte Boolean.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ScopeKindIsValid ( RT_PCB.TScopeKind argScopeKind );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean ScopeKindFrameIsValid ( RT_PCB.TScopeKind argScopeKind );

        RT_PCB.TUnit GetDisplayUnit (  );

        System.UInt16 Priority (  );

        /// <summary>
        /// BeginChange takes the rule set by plain ref, marshaled both ways, so the callee can
        /// write into the caller's variable. EndChange marks its ref [In], so for a non-blittable
        /// TRuleSet the marshaler copies it only toward the callee, and changes made there are not
        /// copied back.
        /// </summary>
        void BeginChange ( ref RT_PCB.TRuleSet argSavedOnlineDRCSet );

        void EndChange ( [In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetWhatsThisHelpString (  );

        /// <summary>
        /// Scope1Includes, Scope2Includes and CheckUnaryScope take one primitive; SubscopeMatches
        /// and CheckBinaryScope take two.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Scope1Includes ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean Scope2Includes ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean SubscopeMatches ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean CheckBinaryScope ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean CheckUnaryScope ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP );

        System.Int32 GetState_CollisionExpansion (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_DataSummaryString (  );

        /// <summary>
        /// The descriptor strings that depend on a pair take both primitives, while the scope
        /// descriptor takes none.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_DescriptorStringEx ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_ScopeDescriptorString (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_AttributesDescriptorString ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        /// <summary>
        /// Takes a violation interface pointer and returns a BSTR.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetState_ViolationDescriptorString ( [MarshalAs ( UnmanagedType.Interface ), In] GenericViolation_intf.IViolationImplementation argV );

        /// <summary>
        /// Takes a column index and two primitives typed as RT_PCB.IPCB_Primitive. The numbered
        /// GetGridEntry methods further down use the implementation contract instead.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntryValue ( System.Int32 argi, [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IPCB_Primitive argP1, [MarshalAs ( UnmanagedType.Interface ), In] RT_PCB.IPCB_Primitive argP2 );

        /// <summary>
        /// Adds argForceDialog to the argument list of Import_FromUser_Execute and occupies its own
        /// slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation ( [MarshalAs ( UnmanagedType.Interface ), In] Object argGraphicalInterface, [MarshalAs ( UnmanagedType.I1 )] Boolean argForceDialog );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean SameAs ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP );

        /// <summary>
        /// Returns a container interface for a pair of primitives; a null pointer from native code
        /// arrives as null.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.Interface )]
        AbstractContainer_intf.IContainerImplementation ActualCheck ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        void ResetCache (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetSearchKeywords (  );

        /// <summary>
        /// NetScope and RuleKind are enums passed by value, each getter followed by its setter.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope (  );

        void SetProperty_NetScope ( RT_PCB.TNetScope argValue );

        RT_PCB.TRuleKind GetProperty_RuleKind (  );

        void SetProperty_RuleKind ( RT_PCB.TRuleKind argValue );

        /// <summary>
        /// The parameter list is supplied by the caller along with the two primitives, and nothing
        /// is returned.
        /// </summary>
        void FillHighlightParameters ( [MarshalAs ( UnmanagedType.Interface ), In] RT_ParameterList.IParameterList argParameters, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean PrimitiveIsAllowedByRule ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argPrimitive );

        /// <summary>
        /// Reset takes nothing and Update takes a signed 32-bit index, each separately for scope 1
        /// and scope 2.
        /// </summary>
        void ResetScope1Evaluator (  );

        void ResetScope2Evaluator (  );

        void UpdateScope1Evaluator ( System.Int32 argPostIndex );

        void UpdateScope2Evaluator ( System.Int32 argPostIndex );

        /// <summary>
        /// Grid entries 0, 5, 6 and 7 take no arguments, while entries 1 to 4 take the two
        /// primitives, so a caller filling all eight must branch on the index.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry0Value (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry1Value ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry2Value ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry3Value ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry4Value ( [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs ( UnmanagedType.Interface ), In] Datalib0_intf.IPrimitiveImplementation argP2 );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry5Value (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry6Value (  );

        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetGridEntry7Value (  );

        /// <summary>
        /// The impedance profile id, the maximum stitch via distance, its enabled flag, the gap
        /// limit and the anti-pad flag have their getters first, then their setters in the same
        /// order.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_ImpedanceProfileId (  );

        System.Int32 GetProperty_MaxStitchViaDistance (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_MaxStitchViaDistanceEnabled (  );

        System.Int32 GetProperty_PropertyGapLimit (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean GetProperty_UseAntiPads (  );

        void SetProperty_ImpedanceProfileId ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        void SetProperty_MaxStitchViaDistance ( [In] System.Int32 argValue );

        void SetProperty_MaxStitchViaDistanceEnabled ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        void SetProperty_PropertyGapLimit ( [In] System.Int32 argValue );

        void SetProperty_UseAntiPads ( [MarshalAs ( UnmanagedType.I1 ), In] Boolean argValue );

        /// <summary>
        /// IsValid takes nothing, while the three value checks each take an Int32 candidate, so a
        /// gap, length or stitch distance can be tested before it is passed to a setter.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsValid (  );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsGapValueValid ( System.Int32 argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsLengthValueValid ( System.Int32 argValue );

        [return: MarshalAs ( UnmanagedType.I1 )]
        Boolean IsMaxStitchViaDistanceValueValid ( System.Int32 argValue );

        /// <summary>
        /// The reference net is a BSTR and its kind a TReferenceNetKind. These are the last two
        /// slots, so a member appended after them leaves every existing slot in place.
        /// </summary>
        [return: MarshalAs ( UnmanagedType.BStr )]
        String GetProperty_ReferenceNet (  );

        void SetProperty_ReferenceNet ( [MarshalAs ( UnmanagedType.BStr ), In] String argValue );

        RT_PCB.TReferenceNetKind GetProperty_ReferenceNetKind (  );

        void SetProperty_ReferenceNetKind ( [In] RT_PCB.TReferenceNetKind argValue );
    }
}
