/*
 * Declares the COM contract through which native and managed code call a clearance-rule wrapper
 * object, which also derives from four managed base interfaces for rules, primitives, contained
 * objects and a common base. The interface derives from IUnknown only, so callers bind to each
 * member by vtable slot in declaration order, not by name. That makes the order of members below
 * part of the binary layout. The marshaling attributes fix the native shape of each value:
 * one-byte booleans, BSTR strings, interface pointers and raw IntPtr handles. Members fall into
 * families that native code calls by slot: wrapper lifetime, state push and pop, modification
 * bracketing, mask and layer state, geometry and coordinates, flag pairs, parameter import and
 * export, and rule scope, checking and grid text.
 */
using System;
using System.Runtime.InteropServices;

#pragma warning disable 1591

namespace ClearanceRuleWrapper_intf
{
    /// <summary>
    /// The fixed GUID is the interface ID that native callers pass to QueryInterface, so changing
    /// it stops existing native clients from finding this interface. InterfaceIsIUnknown gives an
    /// early-bound vtable with no IDispatch. Inserting, removing or reordering any member below
    /// shifts every later slot and breaks native code built against the old layout. COM interop
    /// does not fold the members of the four base interfaces into this vtable, so only members
    /// declared here can be reached through this IID.
    /// </summary>
    [Guid("d04ec209-0ff5-55df-b098-b21f0725dfce"), ComVisible(true), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IClearanceRuleWrapperImplementation : Rule_Abstract_intf.IRuleImplementation, Datalib0_intf.IPrimitiveImplementation, ContainedObject_intf.IContainedObjectImplementation, BaseImplementation_intf.IBaseImplementation
    {
        /// <summary>
        /// The marshaler passes an IntPtr through untouched, with no reference counting and no
        /// freeing, so holding this value gives no control over the native object's lifetime.
        /// SetNativeWrapper takes a pointer of the same kind back in.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();

        void SetNativeWrapper(IntPtr argValue);

        /// <summary>
        /// UnmanagedType.Interface on object marshals as a plain IUnknown pointer with no specific
        /// IID. A caller that needs a typed interface must cast or QueryInterface the result, and
        /// SetManagedWrapper accepts the same untyped pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();

        void SetManagedWrapper([MarshalAs(UnmanagedType.Interface), In] object argValue);

        /// <summary>
        /// The flag crosses as one byte because of I1. Without it, a C# bool is marshaled as a
        /// four-byte Win32 BOOL, and a native one-byte bool would be read or written at the wrong
        /// width. The other bool parameters and returns here carry the same attribute.
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();

        /// <summary>
        /// The quad-tree node is exchanged as an opaque native pointer. The [In] on the setter
        /// changes nothing, because value types such as IntPtr are passed in only.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();

        void SetProperty_vQuadTreeNode([In] IntPtr argValue);

        /// <summary>
        /// The copy is returned under the IContainedObjectImplementation interface.
        /// Replicate_IPrimitiveImplementation further down takes the same TCopyMode but returns
        /// IPrimitiveImplementation, and because C# cannot overload on return type alone, the
        /// second method needs its own name.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate([In] RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The target is passed in as an existing interface pointer rather than returned, so the
        /// caller supplies the object and keeps its own reference to it.
        /// </summary>
        void CopyTo([MarshalAs(UnmanagedType.Interface), In] ContainedObject_intf.IContainedObjectImplementation argP, [In] RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// PushSelfOnly, PopState and ClearLastState exchange nothing through their signatures.
        /// PushState is the only one of them that takes a TCopyMode, the same enum that Replicate
        /// and CopyTo take.
        /// </summary>
        void PushSelfOnly();

        void PushState([In] RT_PCB.TCopyMode argCopyMode);

        void PopState();

        void ClearLastState();

        /// <summary>
        /// Each ref int marshals as a pointer that is read on entry and written back, so C#
        /// requires all four variables to be assigned before the call. Get_BoundingRectangle
        /// returns a TCoordRectWrapper struct by value instead of using four pointers.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// The parameterless and the one-argument InitAfterCreation are separate COM members with
        /// their own slots. Type-library export renames a repeated name with a numeric suffix, so
        /// native code built from a type library sees them under different names.
        /// </summary>
        void InitAfterCreation();

        void InitAfterCreation([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The owner board is typed only as IPrimitiveImplementation, so the getter and
        /// SetInstance_OwnerBoard accept any object that implements that interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();

        void SetInstance_OwnerBoard([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        /// <summary>
        /// The Guid struct is returned by value as 16 bytes. It has nothing to do with the
        /// interface ID in the attribute above, and SetGuid takes the same struct type.
        /// </summary>
        Guid GetGuid();

        void SetGuid([In] Guid argGuid);

        /// <summary>
        /// The mask widths match the getters below: fields 1 and 3 are 16-bit ushort and field 2 is
        /// an 8-bit byte. A wider value needs an explicit cast, which drops the high bits; for
        /// example, (byte)0x1FF becomes 0xFF.
        /// </summary>
        void SetBitField1(ushort argMask);

        void SetBitField2(byte argMask);

        void SetBitField3(ushort argMask);

        /// <summary>
        /// The selection-memory index is a plain 32-bit int. The contract puts no range on it, so
        /// any bound is enforced, if at all, by the implementing class.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);

        void SetProperty_InSelectionMemory(int argMemoryIndex, [In, MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();

        void SetProperty_IsPreRoute([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The two dangling-end getters come before both setters. That grouping is slot order and
        /// has to be kept even though it differs from the get/set pairing used elsewhere.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();

        void SetProperty_DanglingEnd1([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_DanglingEnd2([MarshalAs(UnmanagedType.I1), In] bool argValue);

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

        void SetProperty_InBackground([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The layer-kind map is exchanged as a typed interface pointer. The runtime handles
        /// reference counting on both sides, so the setter does not hand over ownership of the
        /// caller's reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();

        void SetState_LayerKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argValue);

        /// <summary>
        /// These getters return the same widths the bit-field setters above take: ushort, byte and
        /// ushort. Their names differ, though: GetBitField1 has no State_ prefix, while fields 2
        /// and 3 do.
        /// </summary>
        ushort GetBitField1();
        
        byte GetState_BitField2();
        
        ushort GetState_BitField3();

        /// <summary>
        /// GetState_IndexForSave and GetProperty_IndexForSave near the end share the same int
        /// signature under different names. Each occupies its own slot, and native code calls
        /// whichever one it was built against.
        /// </summary>
        int GetState_IndexForSave();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        
        /// <summary>
        /// The local unique ID is a 32-bit unsigned number, separate from the BSTR value returned
        /// by GetProperty_UniqueID.
        /// </summary>
        uint GetState_LocalUniqueID();
        
        ushort GetState_vIndex();
        
        ushort GetState_vTag();

        void SetState_IndexForSave([In] int argValue);

        void SetState_vIndex([In] ushort argValue);

        void SetState_vTag([In] ushort argValue);

        void SetState_InDRCCheck([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The Direct accessors and the plain PasteMask and SolderMask accessors further down form
        /// parallel sets with identical types: int amounts and a TMaskExpansionMode. The plain set
        /// also has an Expansion value for each mask, which has no Direct counterpart.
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
        /// The data-model primitive is returned as an interface pointer. It has the same type that
        /// Init and the one-argument InitAfterCreation take in.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        
        int GetState_PasteMaskExpansion();
        
        int GetState_PasteMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        
        int GetState_SolderMaskExpansion();
        
        int GetState_SolderMaskManualExpansion();
        
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();

        /// <summary>
        /// These setters leave out the [In] attribute, which changes nothing here: int and enum
        /// arguments always cross by value in one direction.
        /// </summary>
        void SetState_PasteMaskExpansion(int argValue);

        void SetState_PasteMaskManualExpansion(int argValue);

        void SetState_PasteMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);

        void SetState_SolderMaskExpansion(int argValue);

        void SetState_SolderMaskManualExpansion(int argValue);

        void SetState_SolderMaskExpansionMode(RT_PCB.TMaskExpansionMode argValue);
        
        /// <summary>
        /// Seven getters here and seven setters below cover an overall flag, a direct flag and one
        /// flag for each of five owner kinds: net, polygon, component, coordinate and dimension.
        /// Each one is a one-byte bool.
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

        void Set_DynamicDraw([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The string crosses as a BSTR. The callee allocates the returned string, and the
        /// marshaler frees it after copying it into a managed string. A null managed string crosses
        /// as a null BSTR in either direction.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();

        void SetProperty_UniqueID([MarshalAs(UnmanagedType.BStr), In] string argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();

        void Set_DrawAsPreview([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The propagation delay is an eight-byte double, unlike the int coordinates and expansions
        /// used for lengths elsewhere in this interface.
        /// </summary>
        double GetState_PropagationDelay();

        void SetState_PropagationDelay([In] double argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();

        void SetState_PadOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// TObjectId is returned by value. GetState_ObjectIdUseOwner further down returns the same
        /// type through a separate slot.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();

        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        /// <summary>
        /// The layer is passed by value as a TV7_LayerWrapper struct. The getter and setter take no
        /// [In] or MarshalAs, so the struct uses its default marshaling layout.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();

        void SetInstance_Layer(RT_PCB.TV7_LayerWrapper argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        
        /// <summary>
        /// The DRC error colour is a 32-bit unsigned value. GetHighLightColor and the preview
        /// colour accessors use the same uint type.
        /// </summary>
        uint GetDRCErrorColor();
        
        RT_PCB.TDRCState GetDRCState();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();

        void SetState_PasteMaskEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();

        void SetState_PasteMaskManualEnabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();

        void SetState_PasteMaskUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The paste-mask percentages are doubles, while the matching expansion amounts elsewhere
        /// are ints. A percentage and an expansion therefore cannot be exchanged without an
        /// explicit conversion.
        /// </summary>
        double GetState_PasteMaskPercent();

        void SetState_PasteMaskPercent([In] double argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();

        void SetState_PasteMaskManualUsePercent([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        double GetState_PasteMaskManualPercent();

        void SetState_PasteMaskManualPercent([In] double argValue);
        
        /// <summary>
        /// The OperState accessors from here on come as getter/setter pairs, each setter taking
        /// exactly the type its getter returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();

        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        
        byte GetOperState_SelectionMemoryFlags();

        void SetOperState_SelectionMemoryFlags(byte argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();

        void SetOperState_BackConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();

        void SetOperState_ForwardConnectedPrim([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The connective node is an opaque native pointer, passed through without any lifetime
        /// management, like the quad-tree node and the FPGA pin below.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();

        void SetOperState_ConnectiveNode(IntPtr argValue);
        
        uint GetOperState_PreviewColor();

        void SetOperState_PreviewColor(uint argValue);
        
        /// <summary>
        /// The preview opacity is a four-byte float. SetState_Preview below takes the opacity as a
        /// float in the same position as its third argument.
        /// </summary>
        float GetOperState_PreviewOpacity();

        void SetOperState_PreviewOpacity(float argValue);
        
        /// <summary>
        /// The five owner getters here return IGroupImplementation pointers for polygon, component,
        /// coordinate, dimension and library component. vNet is declared further down with the same
        /// type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();

        void SetOperState_vPolygon([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();

        void SetOperState_vComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();

        void SetOperState_vCoordinate([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();

        void SetOperState_vDimension([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();

        void SetOperState_vLibComponent([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// The FPGA pin is kept as a raw IntPtr rather than an interface pointer, so the marshaler
        /// does no reference counting on it.
        /// </summary>
        IntPtr GetOperState_FFPGAPin();

        void SetOperState_FFPGAPin(IntPtr argValue);
        
        /// <summary>
        /// The sub-polygon index is a plain int. The contract places no range on it, so a negative
        /// value passes through unchanged.
        /// </summary>
        int GetOperState_SubPolyIndex();

        void SetOperState_SubPolyIndex(int argValue);
        
        /// <summary>
        /// The timestamps are 32-bit unsigned. Comparisons in C# should stay in uint: casting
        /// 4,000,000,000 to int gives −294,967,296, which reverses its order against smaller
        /// stamps.
        /// </summary>
        uint GetOperState_DeletionTimestamp();

        void SetOperState_DeletionTimestamp(uint argValue);
        
        uint GetOperState_TouchTimestamp();

        void SetOperState_TouchTimestamp(uint argValue);
        
        /// <summary>
        /// The violations container is exchanged as an interface pointer. ViolationCount further
        /// down returns a plain int through a separate slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();

        void SetOperState_Violations([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argValue);
        
        /// <summary>
        /// The shared union and its owner are separate members with different types:
        /// IPCB_SharedUnion for the union and IPrimitiveImplementation for the owner.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();

        void SetOperState_vSharedUnion([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_SharedUnion argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();

        void SetOperState_SharedUnionOwner([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        
        /// <summary>
        /// The three link getters are followed by the unrelated 3D-data getter, and only then by
        /// their setters. That interleaving is slot order and has to be kept.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();

        void SetProperty_VNext([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VPrev([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);

        void SetProperty_VTail([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argValue);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();

        void SetOperState_vNet([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IGroupImplementation argValue);
        
        /// <summary>
        /// The union index is a plain int. The creation timestamp that follows is a uint, the same
        /// type as the deletion and touch timestamps above.
        /// </summary>
        int GetOperState_UnionIndex();

        void SetOperState_UnionIndex(int argValue);
        
        uint GetOperState_CreationTimestamp();

        void SetOperState_CreationTimestamp(uint argValue);
        
        /// <summary>
        /// The keepout restriction set is passed by value. InKeepoutRestriction further down takes
        /// the same set type as a query argument.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();

        void SetProperty_KeepoutRestrictions([In] RT_PCB.TKeepoutRestrictionsSet argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();

        /// <summary>
        /// Expression results are addressed by a plain int index. ExpressionResults_Get writes its
        /// answer through an [Out] one-byte bool and also returns a bool, so a C# caller does not
        /// need to initialise the out variable, and the two results are separate values.
        /// </summary>
        void ExpressionResults_Set([In] int argExpressionIndex, [In, MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get([In] int argExpressionIndex, [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();

        void SwapLayerPairsForCustomMaskLayers();

        void Export_ToParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_CustomPadShape([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// Init takes the same IPCBDM_Primitive argument as the one-argument InitAfterCreation, but
        /// it is a different member with its own slot.
        /// </summary>
        void Init([MarshalAs(UnmanagedType.Interface), In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);

        /// <summary>
        /// The modification calls take one-byte flags: BeginModify a push flag, CancelModify a pop
        /// flag, and EndCancelModify a finish flag and a pop flag in that order. EndModify alone
        /// takes an opaque event-data pointer.
        /// </summary>
        void BeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        void EndModify([In] IntPtr argEventData);

        void CancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void EndCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        /// <summary>
        /// Each Check variant has the same parameter list as the plain call above it.
        /// CheckEndOrCancelModify matches EndCancelModify, with the flag named argIsFinishModify
        /// instead of argDoFinishModify.
        /// </summary>
        void CheckBeginModify([MarshalAs(UnmanagedType.I1), In] bool argDoPushState);

        void CheckCancelModify([MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void CheckEndOrCancelModify([MarshalAs(UnmanagedType.I1), In] bool argIsFinishModify, [MarshalAs(UnmanagedType.I1), In] bool argDoPopState);

        void CheckEndModify([In] IntPtr argEventData);

        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation([In] RT_PCB.TCopyMode argCopyMode);

        /// <summary>
        /// The viewable object ID is returned by value and is a different type from the TObjectId
        /// returned by GetInstance_ObjectID.
        /// </summary>
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();

        void SetState_Default();

        /// <summary>
        /// The location is exposed both as a TCoordPointWrapper struct and as separate int x and y
        /// accessors. Native callers bind by slot, so renaming Getstate_x and the others would
        /// affect only managed callers.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        
        int Getstate_x();
        
        int Getstate_y();

        void SetState_Location([In] RT_PCB.TCoordPointWrapper argLocation);

        void Setstate_x([In] int argx);

        void Setstate_y([In] int argy);
        
        /// <summary>
        /// The hit point is passed as two ints by value, and the result is a single one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest([In] int argHitX, [In] int argHitY);

        int ViolationCount();

        /// <summary>
        /// These five variants share the four ref-int shape of GetState_BoundingRectangle. The
        /// OnLayer form below adds a layer argument and also returns a one-byte bool.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer([In] RT_PCB.TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute take the graphical interface as an untyped
        /// IUnknown pointer and return a TChangeScope. The PreProcess and PostProcess members
        /// exchange nothing through their signatures.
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
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        
        void SetState_LayersUsed();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();

        /// <summary>
        /// The primary-warehouse pair takes no arguments. The spatial-warehouse pair takes the
        /// board as an interface pointer.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();

        void On_CancelPrimaryWarehouseRegistration();

        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        /// <summary>
        /// The collection is passed by reference as a pointer to an interface pointer, so the
        /// callee may replace the caller's collection object rather than only fill it. Callers
        /// should read the variable again after the call. The InRect forms add a TCoordRectWrapper
        /// passed by value.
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
        /// The query location goes in by value, and the result comes back through two ref ints.
        /// Because ref passes the caller's variables in as well, they keep their prior values if
        /// the callee does not write them. The bool return is reported separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot([In] int argLocX, [In] int argLocY, ref int argHotSpotX, ref int argHotSpotY);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord([In] int argLocX, [In] int argLocY, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// ClosestAnchor_Index returns an index through one ref int, and AnchorIndexToCoord takes
        /// such an index in by value and writes two ref ints.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index([In] int argLocX, [In] int argLocY, ref int argAnchorIndex);

        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord([In] int argAnchorIndex, ref int argAnchorX, ref int argAnchorY);

        /// <summary>
        /// The highlight and net-connect display calls below take no arguments and return nothing,
        /// so their effects are visible only through the object's other members.
        /// </summary>
        void HighLight();

        void ConnectivelyInValidate();

        void HideNetConnects();

        void ShowNetConnects();

        void HideNetJumpers();

        void ShowNetJumpers();
        
        /// <summary>
        /// Both parameter-list members take the list as an interface pointer and return a one-byte
        /// bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        /// <summary>
        /// Coordinates are plain 32-bit ints and rotation angles are doubles.
        /// SetState_RotateAroundXY combines the two and takes the pivot x and y before the angle.
        /// </summary>
        void FreeRotate([In] int argx, [In] int argy);

        void MoveByXY([In] int argx, [In] int argy);

        void FastMoveByXY([In] int argx, [In] int argy);

        void MoveToXY([In] int argx, [In] int argy);

        void SetState_RotateBy([In] double argRotationAngle);

        /// <summary>
        /// SwapToOtherSide and Mirror have identical parameter lists, an int axis followed by a
        /// TMirrorOperation, so only the slot tells them apart.
        /// </summary>
        void SetState_SwapToOtherSide([In] int argAxis, [In] RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_Mirror([In] int argAxis, [In] RT_PCB.TMirrorOperation argMirrorOperation);

        void SetState_SwapLayerPairs();

        void SetState_RotateAroundXY([In] int argx, [In] int argy, [In] double argRotationAngle);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest([In] int argPntX, [In] int argPntY);
        
        /// <summary>
        /// The identifier and descriptor strings are returned as BSTRs that the marshaler frees
        /// after copying them into managed strings.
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
        /// Versioned import/export pairs exist for versions 3, 4, 6 and 7 alongside the unversioned
        /// pair. Export_ToParameters_Version3 returns a one-byte bool, while the other exports
        /// return nothing, and native callers rely on that return type in that slot.
        /// </summary>
        void Import_FromParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version4([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version6([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Import_FromParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        void Export_ToParameters_Version7([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The required space is reported as a plain int with no parameters.
        /// </summary>
        int RequiredParamterSpace();

        void Import_FromParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);

        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters);
        
        /// <summary>
        /// The transformed result comes back as a new IPrimitiveImplementation pointer.
        /// RevertPadTransformation takes no arguments and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);

        void RevertPadTransformation();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        
        /// <summary>
        /// The UseOwner getters return the same types as their non-owner counterparts, TObjectId
        /// and a one-byte bool, through separate slots.
        /// </summary>
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        
        /// <summary>
        /// MaskExpansion returns an int for the given layer. HasMaskExpansion takes the same layer
        /// type and returns a one-byte bool.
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
        /// The caller supplies the container as an [In] interface pointer, so the callee cannot
        /// substitute a different container. The two trailing flags are one-byte bools, given in
        /// the order last-state then vias-as-tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);

        /// <summary>
        /// The layer argument has no [In] attribute, which makes no difference for a struct passed
        /// by value.
        /// </summary>
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, RT_PCB.TV7_LayerWrapper argLayer);

        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);

        /// <summary>
        /// The Calculated getters take no parameters. They return ints, one one-byte bool and two
        /// enums, TNetTopology and TPlaneConnectStyle.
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
        /// The two conversions have mirrored signatures: one takes a double percentage and returns
        /// an int expansion, the other takes an int expansion and returns a double.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [In] double argMaskPercentage);

        double GetState_MaskPercentageFromExpansionOnLayer([In] RT_PCB.TV7_LayerWrapper argLayer, [In] int argMaskExpansion);

        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField take the same one-byte bool but are
        /// separate members with separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();

        void SetProperty_Selected([MarshalAs(UnmanagedType.I1)] bool argB);

        void SetSelectedBitField([MarshalAs(UnmanagedType.I1)] bool argB);

        /// <summary>
        /// From here on the flag accessors are mostly a getter returning a one-byte bool paired
        /// with a setter taking argB. A few, such as DisplayOnHiddenLayers, IsGroup, IsSmartUnion
        /// and IsElectricalPrim, have no setter with the same stem, and DRCError is paired with
        /// SetRealTimeDRCError.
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

        /// <summary>
        /// The tenting, paste-enabled and test-point flags come in general, top and bottom
        /// variants, each with its own getter and setter slot.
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

        /// <summary>
        /// The membership flags for board, polygon, component, net, coordinate, dimension and
        /// polygon unshelving are members separate from the owner pointer accessors above.
        /// </summary>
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
        /// The required file-format version is passed by value as an enum, and the answer is a
        /// one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable([In] RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);

        uint GetHighLightColor();
        
        /// <summary>
        /// The logical net, component and polygon are returned as IGroupImplementation pointers.
        /// The logical differential pair is returned as an IPrimitiveImplementation.
        /// </summary>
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
        
        /// <summary>
        /// HandleNeeded returns a one-byte bool. CreateHandle and DestroyHandle take no arguments
        /// and return nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();

        void CreateHandle();

        void DestroyHandle();

        void ResetUniqueIds();

        void ResetGuids();

        /// <summary>
        /// The eight arguments are positional and must arrive in exactly this order: enable flag,
        /// uint colour, float opacity, int z, int height, and three float scale factors.
        /// </summary>
        void SetState_Preview([In, MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);

        /// <summary>
        /// The net list is a caller-owned container passed in as an interface pointer.
        /// </summary>
        void GatherConnectedNets([MarshalAs(UnmanagedType.Interface), In] AbstractContainer_intf.IContainerImplementation argNetList);

        void SwapAssemblyTestPoint();

        void SwapFabricationTestPoint();

        void SwapTenting();

        /// <summary>
        /// IsEqualTo and SameAs further down take the same primitive argument and return a one-byte
        /// bool, but they are separate members with separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();

        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();

        /// <summary>
        /// The two Try forms return a one-byte bool and take the board last. TryReplaceLayerByLayer
        /// returns nothing and takes the board first, with an ILayersMap instead of an
        /// IMechanicalLayerKindMap.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, RT_PCB.TMechanicalLayerKind argKind, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([MarshalAs(UnmanagedType.Interface), In] RT_PCB.IMechanicalLayerKindMap argLayerMap, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard);

        void TryReplaceLayerByLayer([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argBoard, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.ILayersMap argLayerMap);

        void SwitchOnManualExpansionMode([In] RT_PCB.TV7_LayerWrapper argLayer);
        
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();

        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction([In] RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        
        void ApplyPadSpecificProperties([In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();

        void SetKeepoutIfPrimOnKeepOutLayer();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();

        /// <summary>
        /// NewSharedUnion returns nothing. NeedsToProcessSharedUnion returns a one-byte bool.
        /// </summary>
        void NewSharedUnion();

        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();

        /// <summary>
        /// The processing object is passed as an IProcPrimitive interface pointer, and the method
        /// returns nothing.
        /// </summary>
        void ExpandPrimitive([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IProcPrimitive argProc);

        void HandleBeforeClear();

        void HandleClear();
        
        /// <summary>
        /// The two scope expressions are BSTR strings. The scope evaluators are reset and updated
        /// through separate void members further down, one pair for each scope.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();

        void SetProperty_Scope1Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_Scope2Expression([MarshalAs(UnmanagedType.BStr), In] string argValue);
        
        /// <summary>
        /// The rule-system rule is exchanged as an IPCBDM_Rule interface pointer, a different type
        /// from the IRuleImplementation that Initialize and GetProperty_Rule use.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();

        void SetProperty_RSRule([MarshalAs(UnmanagedType.Interface), In] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        
        /// <summary>
        /// The temporary priority is a 16-bit ushort, the same width as Priority and
        /// GetProperty_RulePriority.
        /// </summary>
        ushort GetProperty_TmpPriority();

        void SetProperty_TmpPriority([In] ushort argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();

        void SetProperty_DRCEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Comment();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DefinedByLogicalDocument();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsAdvanced();
        
        RT_PCB.TRuleLayerKind GetProperty_LayerKind();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        
        int GetProperty_PassedCount();

        void SetProperty_Comment([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_DefinedByLogicalDocument([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_IsAdvanced([MarshalAs(UnmanagedType.I1), In] bool argValue);

        void SetProperty_LayerKind([In] RT_PCB.TRuleLayerKind argValue);

        void SetProperty_Name([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_PassedCount([In] int argValue);
        
        /// <summary>
        /// The rule data crosses as a BSTR in both directions. A null managed string becomes a null
        /// BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();

        void SetState_Data([MarshalAs(UnmanagedType.BStr), In] string argValue);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();

        void SetProperty_RuleEnabled([MarshalAs(UnmanagedType.I1), In] bool argValue);
        
        /// <summary>
        /// The custom rule-set ID and the import/export name are separate BSTR properties with
        /// their own getter and setter slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();

        void SetProperty_CustomRuleSetId([MarshalAs(UnmanagedType.BStr), In] string argValue);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();

        void SetProperty_CustomRuleSetName_ImportExport([MarshalAs(UnmanagedType.BStr), In] string argValue);

        /// <summary>
        /// The source rule is passed in as an IRuleImplementation pointer, the same type that
        /// PreformAction and the rule-taking InitAfterCreation overloads accept.
        /// </summary>
        void Initialize([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argSourceRule);

        /// <summary>
        /// Both scope-kind checks take a TScopeKind by value and return a one-byte bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid([In] RT_PCB.TScopeKind argScopeKind);

        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid([In] RT_PCB.TScopeKind argScopeKind);
        
        RT_PCB.TUnit GetDisplayUnit();
        
        ushort Priority();
        
        /// <summary>
        /// Both members take a TRuleSet by reference, so a caller can pass the same variable to
        /// each. EndChange marks it [In], which tells the marshaler not to copy changes back into
        /// it.
        /// </summary>
        void BeginChange(ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        void EndChange([In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        
        /// <summary>
        /// The scope tests take primitives as interface pointers and return a one-byte bool. The
        /// binary form and SubscopeMatches take two primitives, and the unary form takes one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);
        
        /// <summary>
        /// The collision expansion is a plain int with no parameters.
        /// </summary>
        int GetState_CollisionExpansion();
        
        /// <summary>
        /// The descriptor strings are BSTR returns. The Ex and attributes forms take two
        /// primitives, and the violation form takes a violation interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString([MarshalAs(UnmanagedType.Interface), In] GenericViolation_intf.IViolationImplementation argV);
        
        /// <summary>
        /// The generic grid entry takes an int index and two RT_PCB.IPCB_Primitive pointers, a
        /// different interface type from the IPrimitiveImplementation pointers taken by the
        /// numbered grid-entry members.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue([In] int argi, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP1, [MarshalAs(UnmanagedType.Interface), In] RT_PCB.IPCB_Primitive argP2);
        
        /// <summary>
        /// This form adds a one-byte force-dialog flag to the graphical interface pointer. It has a
        /// different parameter list from Import_FromUser_Execute above and its own slot.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation([MarshalAs(UnmanagedType.Interface), In] object argGraphicalInterface, [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP);
        
        /// <summary>
        /// The check result is returned as a container interface pointer. If the implementation
        /// returns a null pointer, a managed caller receives null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);

        void ResetCache();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        
        /// <summary>
        /// The net scope and the rule kind are enums passed by value through their own getter and
        /// setter slots.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();

        void SetProperty_NetScope([In] RT_PCB.TNetScope argValue);
        
        RT_PCB.TRuleKind GetProperty_RuleKind();

        void SetProperty_RuleKind([In] RT_PCB.TRuleKind argValue);

        /// <summary>
        /// The parameter list receives data from the call. The two primitives are passed in as
        /// interface pointers.
        /// </summary>
        void FillHighlightParameters([MarshalAs(UnmanagedType.Interface), In] RT_ParameterList.IParameterList argParameters, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argPrimitive);

        /// <summary>
        /// The Reset members take nothing. The Update members take an int post index, one pair for
        /// each scope.
        /// </summary>
        void ResetScope1Evaluator();

        void ResetScope2Evaluator();

        void UpdateScope1Evaluator([In] int argPostIndex);

        void UpdateScope2Evaluator([In] int argPostIndex);
        
        /// <summary>
        /// Grid entries 1 to 4 take the two primitives, while entries 0, 5, 6 and 7 take no
        /// arguments. All of them return BSTRs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry0Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry1Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry2Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry3Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry4Value([MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP1, [MarshalAs(UnmanagedType.Interface), In] Datalib0_intf.IPrimitiveImplementation argP2);
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry5Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry6Value();
        
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntry7Value();

        /// <summary>
        /// The parameterless form needs the suffix, because a second parameterless void
        /// InitAfterCreation would clash with the one above. The three overloads take nothing, a
        /// rule, or a rule plus an extended-info struct by value, and each has its own slot.
        /// </summary>
        void InitAfterCreation_IClearanceRuleWrapperImplementation();

        void InitAfterCreation_IClearanceRuleWrapperImplementation([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argRule);

        /// <summary>
        /// The global:: prefix makes ClearanceRuleWrapperDefs resolve from the root namespace, so a
        /// type or namespace of the same name nested under ClearanceRuleWrapper_intf could not
        /// capture it. GetRuleType below uses the unqualified name.
        /// </summary>
        void InitAfterCreation_IClearanceRuleWrapperImplementation([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argRule, [In] global::ClearanceRuleWrapperDefs.TRuleExtendedInfo argData);
        
        /// <summary>
        /// The rule priority here is a 16-bit ushort. The index for save is an int, the same type
        /// as GetState_IndexForSave, but it is exposed through a separate slot.
        /// </summary>
        int GetProperty_IndexForSave();
        
        ushort GetProperty_RulePriority();
        
        [return: MarshalAs(UnmanagedType.Interface)]
        Rule_Abstract_intf.IRuleImplementation GetProperty_Rule();
        
        /// <summary>
        /// The source rule ID is a BSTR. UseUniqueID is a one-byte bool with its own setter below.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_SourceRuleID();
        
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_UseUniqueID();

        void SetProperty_IndexForSave([In] int argValue);

        void SetProperty_RulePriority([In] ushort argValue);

        void SetProperty_SourceRuleID([MarshalAs(UnmanagedType.BStr), In] string argValue);

        void SetProperty_UseUniqueID([MarshalAs(UnmanagedType.I1), In] bool argValue);

        /// <summary>
        /// The rule type is an enum from the same definitions namespace as the extended-info struct
        /// taken by the last InitAfterCreation overload.
        /// </summary>
        ClearanceRuleWrapperDefs.TRuleExtendedInfoType GetRuleType();

        /// <summary>
        /// The rule is passed in as an IRuleImplementation pointer, and nothing is returned.
        /// </summary>
        void PreformAction([MarshalAs(UnmanagedType.Interface), In] Rule_Abstract_intf.IRuleImplementation argRule);

        /// <summary>
        /// As the last declared member, IsEmpty holds the final vtable slot. A member appended
        /// after it leaves earlier slots unchanged, while one inserted anywhere above shifts this
        /// slot and every slot after the insertion point.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEmpty();
    }
}
