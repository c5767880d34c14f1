/*
 * Declares a COM-visible contract for one primitive object, made entirely of explicit methods that
 * an implementing object supplies; it holds no state and runs no code itself. The members fall
 * into groups: links to a native and a managed wrapper, saved-state and modify operations,
 * geometry, bounding and hit queries, many flag getters and setters, parameter-list import and
 * export, and management of members by name, object and layer. A native caller obtains it through
 * QueryInterface with the fixed IID and then calls by vtable position, so declaration order is
 * part of the binary contract. Values cross as interface pointers, BSTR strings, one-byte
 * booleans, raw IntPtr addresses and plain numbers.
 */
using System;
using System.Runtime.InteropServices;
using RT_PCB;
using RT_ParameterList;
using PCBDataModel.Interfaces;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;
using Datalib0_intf;
using BaseImplementation_intf;
using ContainedObject_intf;
using Coordinates_intf;
using AdditionalPrimitive3DInformation_intf;
using StringListContainer_intf;
using PCBDataModel.Interfaces.SafeStringList;

namespace Datalib0_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM whatever the assembly-wide default is.
    /// InterfaceIsIUnknown gives it a vtable-only layout with no IDispatch, so nothing binds by
    /// name at run time: the first method declared below takes the slot right after QueryInterface,
    /// AddRef and Release, and each later method takes the next slot. The Guid is the IID callers
    /// request; changing it stops existing callers from obtaining the interface. COM interop does
    /// not fold the listed base interfaces' members into this vtable, so a base member that a COM
    /// caller needs through this IID must be declared in this body.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("6ffc2aa8-a444-53c0-b484-a850025a758d")]
    public interface IObjectClassClusterImplementation : IObjectClassBaseImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation
    {
        /// <summary>
        /// The native wrapper crosses as a bare IntPtr: the marshaler copies the address only, adds
        /// no reference count and does not track the target's lifetime, so holding this value keeps
        /// nothing alive.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(IntPtr argValue);
        /// <summary>
        /// For System.Object, UnmanagedType.Interface behaves like IUnknown, so the managed wrapper
        /// crosses as a reference-counted COM pointer, unlike the raw native wrapper above; a
        /// native caller must QueryInterface it for any more specific interface, and a null
        /// reference crosses as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper([In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// UnmanagedType.I1 makes the flag one byte, overriding the two-byte VARIANT_BOOL that COM
        /// interop uses for bool by default; the bools below carry the same marking, so a native
        /// counterpart must declare them as one-byte values. With no ref or out, the flag is
        /// in-only even without [In].
        /// </summary>
        void DoDispose([MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);

        /// <summary>
        /// The result is typed to IContainedObjectImplementation, so a native caller receives that
        /// interface's pointer directly with no extra QueryInterface; a null reference comes back
        /// as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The vQuadTreeNode value passes through as a raw IntPtr in both directions, neither
        /// checked nor dereferenced by the marshaler. IntPtr is pointer-sized, 4 bytes in a 32-bit
        /// process and 8 in a 64-bit one, so a native declaration with a fixed 32-bit integer would
        /// lose the upper half under 64-bit.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode([In] IntPtr argValue);
        /// <summary>
        /// Replicate and Replicate_IPrimitiveImplementation take the same TCopyMode and differ only
        /// in the interface returned; C# cannot overload on return type alone, so the second
        /// carries its own name, and each has its own slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IContainedObjectImplementation Replicate(TCopyMode argCopyMode);
        /// <summary>
        /// The target is passed as an interface pointer with [In]: the callee works on the caller's
        /// object through its methods but cannot swap the caller's reference for another, as it
        /// could if the parameter were ref.
        /// </summary>
        void CopyTo([In, MarshalAs(UnmanagedType.Interface)] IContainedObjectImplementation argP, TCopyMode argCopyMode);
        /// <summary>
        /// No member sets PreserveSig, so each is exported as a native method returning an HRESULT,
        /// with any managed return value moved to a trailing out parameter; an exception thrown by
        /// a managed implementation of a void method such as this reaches a native caller only as a
        /// failure HRESULT.
        /// </summary>
        void PushSelfOnly();
        void PushState(TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four ref edges are marshaled both ways: the caller's current values go in and are
        /// replaced by whatever the callee leaves there, and C# requires each variable to be
        /// assigned before the call. Each edge is a 32-bit int, -2147483648 to 2147483647, the same
        /// range as the other rectangle and point queries below.
        /// </summary>
        void GetState_BoundingRectangle(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        TCoordRectWrapper Get_BoundingRectangle();

        /// <summary>
        /// COM has no overloading: these two InitAfterCreation methods occupy separate consecutive
        /// slots, the parameterless one first, and a type-library export gives the second a numeric
        /// suffix such as _2. A native caller tells them apart by position only, so their relative
        /// order must not change.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a 16-byte blittable struct, so the identifier crosses by value unchanged,
        /// with no string conversion.
        /// </summary>
        Guid GetGuid();
        void SetGuid([In] Guid argGuid);
        /// <summary>
        /// Each mask setter takes exactly the width its getter returns further down: 16 bits for
        /// GetBitField1, 8 for GetState_BitField2, 16 for GetState_BitField3. A caller holding a
        /// wider value must narrow it; an unchecked cast keeps only the low bits, so 0x10001 cast
        /// to UInt16 becomes 0x0001.
        /// </summary>
        void SetBitField1(UInt16 argMask);
        void SetBitField2(byte argMask);
        void SetBitField3(UInt16 argMask);
        /// <summary>
        /// Nothing in the signature limits argMemoryIndex; any int, including a negative one,
        /// crosses unchanged.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(int argMemoryIndex);
        void SetProperty_InSelectionMemory(int argMemoryIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        /// <summary>
        /// [In] on a by-value parameter restates the default direction, so setters written with it,
        /// like this one, marshal the same as those without it, such as SetQueuedForRedraw.
        /// </summary>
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
        /// <summary>
        /// WasInBoard is read-only here: no setter is declared, whereas InBackground just below has
        /// one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argValue);
        UInt16 GetBitField1();
        byte GetState_BitField2();
        UInt16 GetState_BitField3();
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        uint GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag are 16-bit unsigned, 0 to 65535, and their setters take the same width,
        /// so a caller holding an int must narrow it first; for example 65536 cast unchecked to
        /// UInt16 gives 0.
        /// </summary>
        UInt16 GetState_vIndex();
        UInt16 GetState_vTag();
        void SetState_IndexForSave([In] int argValue);
        void SetState_vIndex([In] UInt16 argValue);
        void SetState_vTag([In] UInt16 argValue);
        void SetState_InDRCCheck([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste and solder mask quantities each appear twice: here as Direct get/set pairs and
        /// further down as plain pairs with matching names. Both families use TMaskExpansionMode
        /// for the mode and int for the expansion, so the types alone cannot tell a call to one
        /// family from a call to the other.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect([In] int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect([In] TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect([In] int argValue);
        /// <summary>
        /// The same IPCBDM_Primitive type returned here is the argument to Init and to the
        /// one-argument InitAfterCreation overload.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(int argValue);
        void SetState_PasteMaskManualExpansion(int argValue);
        void SetState_PasteMaskExpansionMode(TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(int argValue);
        void SetState_SolderMaskManualExpansion(int argValue);
        void SetState_SolderMaskExpansionMode(TMaskExpansionMode argValue);
        /// <summary>
        /// Seven Enabled flags, the plain one, a Direct one and five with v-prefixed suffixes, each
        /// have a one-byte getter here and a matching setter below, paired by suffix.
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
        /// The unique ID crosses as a BSTR: the marshaler converts a returned BSTR into a managed
        /// string and frees the native copy, and for the setter allocates a BSTR for the call and
        /// frees it afterwards; a null string crosses as a null BSTR.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        void SetProperty_UniqueID([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PropagationDelay();
        void SetState_PropagationDelay([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// TV7_LayerWrapper, like TCoordRectWrapper, TCoordPointWrapper and the other T-types here,
        /// carries no MarshalAs attribute, so it uses its type's default marshaling.
        /// </summary>
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(TV7_LayerWrapper argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// This color and the preview and highlight colors further down are plain 32-bit unsigned
        /// values; no channel layout for them is set out in these signatures.
        /// </summary>
        uint GetDRCErrorColor();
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
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent([In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying([MarshalAs(UnmanagedType.I1)] bool argValue);
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(byte argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node and the FFPGAPin value are raw IntPtr addresses like the native
        /// wrapper, passed through without reference counting, so the pointers carry no ownership
        /// with them.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(IntPtr argValue);
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(float argValue);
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
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(int argValue);
        /// <summary>
        /// Both timestamps are 32-bit unsigned: a counter stored here wraps from 4294967295 to 0,
        /// after which a plain less-than comparison between an older and a newer stamp gives the
        /// opposite answer.
        /// </summary>
        UInt32 GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(UInt32 argValue);
        UInt32 GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(UInt32 argValue);
        /// <summary>
        /// AbstractContainer_intf has no using directive above, so its container type is named with
        /// the namespace in full here and at every other container parameter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion([In, MarshalAs(UnmanagedType.Interface)] IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        /// <summary>
        /// Slots follow declaration order, so GetProperty_3DData sits between the VTail getter and
        /// the VNext setter; inserting or moving a member anywhere shifts every later slot and
        /// breaks native callers built against the current layout.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VPrev([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        void SetProperty_VTail([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(uint argValue);
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions([In] TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        void ExpressionResults_Set(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two separate one-byte bools come back: the method result and argExpressionResult through
        /// out. Being out, nothing is sent in, the caller need not initialize it, and a C#
        /// implementation must assign it before returning normally.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(int argExpressionIndex, [MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        void Export_ToParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_CustomPadShape([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Init([In, MarshalAs(UnmanagedType.Interface)] IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// The modify family takes its options as one-byte flags: push-state for the two begin
        /// methods, pop-state for the two cancel methods. EndCancelModify and
        /// CheckEndOrCancelModify take two bools in a fixed order, finish first and pop second;
        /// since both have the same type, the compiler cannot catch a swapped pair.
        /// </summary>
        void BeginModify([In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        /// <summary>
        /// The event data arrives as a raw address, passed unchanged to the implementation;
        /// CheckEndModify takes the same kind of value.
        /// </summary>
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
        int Getstate_x();
        int Getstate_y();
        void SetState_Location([In] TCoordPointWrapper argLocation);
        void Setstate_x(int argx);
        void Setstate_y(int argy);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(int argHitX, int argHitY);
        int ViolationCount();
        void GetState_BoundingRectangle_ForJumping(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForSelection(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleChildren(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleForPainting(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        /// <summary>
        /// Unlike the other rectangle queries, the on-layer form also returns a bool; the four ref
        /// edges are copied back whatever that result is, so the caller sees exactly the values the
        /// callee left in them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(TV7_LayerWrapper argL, ref int argLowX, ref int argLowY, ref int argHighX, ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share the same signature and result type;
        /// the graphical interface is typed object and crosses as IUnknown, so the type system does
        /// not check which kind of object is passed.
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
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinate collection is passed by ref, so the callee may replace it with a
        /// different collection object and the caller's variable then refers to that one; the same
        /// holds for the other Fill methods.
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
        /// The located point comes back through ref ints alongside a bool; the input location is
        /// passed by value and stays unchanged for the caller.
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
        bool SetState_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        /// <summary>
        /// Moves and rotations take integer coordinates and, where present, a double angle; no
        /// angle unit is stated in these signatures.
        /// </summary>
        void FreeRotate(int argx, int argy);
        void MoveByXY(int argx, int argy);
        void FastMoveByXY(int argx, int argy);
        void MoveToXY(int argx, int argy);
        void SetState_RotateBy(double argRotationAngle);
        void SetState_SwapToOtherSide(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_Mirror(int argAxis, TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(int argx, int argy, double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(int argPntX, int argPntY);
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
        /// The plain, Version3, Version4, Version6 and Version7 forms each take one IParameterList;
        /// only Export_ToParameters_Version3 returns a bool, while every other export returns
        /// nothing.
        /// </summary>
        void Import_FromParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version4([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version6([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Import_FromParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        void Export_ToParameters_Version7([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        int RequiredParamterSpace();
        void Import_FromParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3([In, MarshalAs(UnmanagedType.Interface)] IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPrimitiveImplementation ApplyPadTransformation([MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        int MaskExpansion(TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The container is passed with [In]: the callee can read and change the caller's container
        /// through its methods but cannot replace it with another object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims, [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState, [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck, TV7_LayerWrapper argLayer);
        void SetState_Board([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters are read-only through this interface; no matching setters are
        /// declared.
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
        /// The two conversions are opposite in type: percentage in as double with expansion out as
        /// int, and the reverse. The int result holds no fraction, so a value computed as 12.5
        /// arrives as a whole number, and converting it back need not return the original
        /// percentage.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(TV7_LayerWrapper argLayer, double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(TV7_LayerWrapper argLayer, int argMaskExpansion);
        /// <summary>
        /// Selection has one getter and two setters, SetProperty_Selected and SetSelectedBitField,
        /// both taking a one-byte flag.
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
        /// The top and bottom test-point and assembly test-point flags each have their own getter
        /// and setter; SwapFabricationTestPoint and SwapAssemblyTestPoint further down take no
        /// arguments.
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
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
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
        /// All eight preview settings go in one call: the enable flag as one byte, color as a
        /// 32-bit unsigned value, opacity and the three scale factors as 32-bit floats, and Z and
        /// height as ints.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argZ, int argHeight, float argSX, float argSY, float argSZ);
        void GatherConnectedNets([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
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
        /// The board argument comes last in the two kind-based replacements but first in
        /// TryReplaceLayerByLayer, which also returns nothing where the other two return a bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, TMechanicalLayerKind argKind, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap([In, MarshalAs(UnmanagedType.Interface)] IMechanicalLayerKindMap argLayerMap, [In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argBoard, [In, MarshalAs(UnmanagedType.Interface)] ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(TV7_LayerWrapper argLayer);
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCBDM_GeometricPrimitive DMGeometricPrimitive();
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
        void ExpandPrimitive([In, MarshalAs(UnmanagedType.Interface)] IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// These two overloads repeat InitAfterCreation under a name suffixed with
        /// IObjectClassBaseImplementation, which keeps them distinct from the InitAfterCreation
        /// pair above; the second takes a TClassMemberKind.
        /// </summary>
        void InitAfterCreation_IObjectClassBaseImplementation();
        void InitAfterCreation_IObjectClassBaseImplementation(TClassMemberKind argKind);
        TClassMemberKind GetProperty_MemberKind();
        void SetProperty_MemberKind([In] TClassMemberKind argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Name();
        void SetProperty_Name([In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_DisplayName();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SuperClass();
        void SetProperty_SuperClass([In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_SchAutoGeneratedClass();
        void SetProperty_SchAutoGeneratedClass([MarshalAs(UnmanagedType.I1)] bool argAutoGenerated);
        int GetProperty_MembersCount();
        void AddMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void RemoveMemberByName([In, MarshalAs(UnmanagedType.BStr)] string argName);
        void AddMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        void RemoveAllMembers();
        /// <summary>
        /// IsMember has three overloads, by name as a BSTR, by primitive, and by primitive with a
        /// predicate; as with InitAfterCreation, each holds its own slot in this order.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.BStr)] string argS);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argPredicateToCheck);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsClusterMember([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsLayerMember(TV7_LayerWrapper argL);
        void AddLayerMember(TV7_LayerWrapper argL);
        void RemoveLayerMember(TV7_LayerWrapper argL);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsValidObjectKind([In, MarshalAs(UnmanagedType.Interface)] IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AreAllMembers([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimitives, [MarshalAs(UnmanagedType.I1)] bool argnExactMatch);
        /// <summary>
        /// The three AddMemberPrimitivesToContainer overloads differ in target and filter: a group
        /// with a members-only flag and an IAddMemberPredicateProcedure, a container with the flag
        /// and an IAddMemberPredicateProcedure2, and a container with an IPredicateFunction only.
        /// </summary>
        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] IGroupImplementation argGroup, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure argPredicateToCheck);
        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [MarshalAs(UnmanagedType.I1)] bool argMembersOnly, [In, MarshalAs(UnmanagedType.Interface)] IAddMemberPredicateProcedure2 argPredicateToCheck);
        void AddMemberPrimitivesToContainer([In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argPrimsList, [In, MarshalAs(UnmanagedType.Interface)] IPredicateFunction argFilterFunc);
        [return: MarshalAs(UnmanagedType.Interface)]
        PrimitiveImplementationEnumerable_intf.IPrimitiveImplementationEnumerable GetClassMembersByLayers([In, MarshalAs(UnmanagedType.Interface)] IPCB_LayerSet argLayers);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.SafeStringList.IPCBDM_SafeStringList MembersAsList();
        [return: MarshalAs(UnmanagedType.Interface)]
        IStringListContainerImplementation GetState_MemberClasses(TClassMemberKind argKind);
        /// <summary>
        /// Differs from AddMemberByName above by taking a TClassMemberKind before the name; the
        /// suffix keeps the two names distinct.
        /// </summary>
        void AddMemberByName_IObjectClassClusterImplementation(TClassMemberKind argKind, [In, MarshalAs(UnmanagedType.BStr)] string argName);
    }
}
