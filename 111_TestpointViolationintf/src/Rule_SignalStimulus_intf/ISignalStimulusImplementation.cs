/*
 * Declares the COM contract for a signal-stimulus rule object. Its members cover wrapper handles,
 * copy and state push/pop, bounding rectangles, mask and flag state, scope tests, parameter import
 * and export, and the stimulus kind, level, times and file export that close the list. No code or
 * state lives here. Each call goes through the interop marshaller, which turns I1 bools into
 * single bytes, BStr strings into length-prefixed UTF-16 buffers, and interface-typed arguments
 * into COM interface pointers. Because the interface is IUnknown-based, declaration order fixes
 * each method's vtable slot, so member order is part of the binary contract with unmanaged
 * callers.
 */
#pragma warning disable
using System;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices.ComTypes;

namespace Rule_SignalStimulus_intf
{
    /// <summary>
    /// ComVisible(true) exposes the interface to COM. InterfaceIsIUnknown gives it an IUnknown-only
    /// vtable with no IDispatch, so it cannot be reached through late-bound name lookup. The Guid
    /// is the IID that QueryInterface matches, so changing it breaks any binary that asks for the
    /// old IID. .NET does not place an inherited COM interface's members in a derived vtable, so
    /// only the three IUnknown slots and the members declared below, in order, make up this
    /// interface's layout.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("dd28ab7b-af8f-5632-ac61-bb5ae72bfe46")]
    public interface ISignalStimulusImplementation : Rule_Abstract_intf.IRuleImplementation
    {
        /// <summary>
        /// The IntPtr crosses the boundary unchanged. The runtime neither reference-counts nor
        /// frees what it points to, so whoever receives it follows the callee's own ownership
        /// rules.
        /// </summary>
        IntPtr GetOrCreateNativeWrapper();
        void SetNativeWrapper(
                [In] IntPtr argValue);
        /// <summary>
        /// A returned object is marshalled as an IUnknown pointer and wrapped for managed use. A
        /// null native pointer comes back as null rather than throwing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        object GetOrCreateManagedWrapper();
        void SetManagedWrapper(
                [In, MarshalAs(UnmanagedType.Interface)] object argValue);
        /// <summary>
        /// The flag goes over as one byte (0 for false, 1 for true). Without [In] a by-value
        /// argument is still inbound only, so nothing is copied back.
        /// </summary>
        void DoDispose(
                [MarshalAs(UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The returned pointer is wrapped so managed code sees the typed interface. Any later cast
        /// to a different interface becomes a QueryInterface call on the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The node is handed over as an opaque pointer. The getter and setter here add no
        /// validation or lifetime management.
        /// </summary>
        IntPtr GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode(
                [In] IntPtr argValue);
        /// <summary>
        /// Replicate hands back a new object for the given copy mode. CopyTo takes an existing
        /// destination as argP and returns nothing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation Replicate(
                [In] RT_PCB.TCopyMode argCopyMode);
        void CopyTo(
                [In, MarshalAs(UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation argP,
                [In] RT_PCB.TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode, while PushState takes one, so the two reach different
        /// slots even though both push.
        /// </summary>
        void PushSelfOnly();
        void PushState(
                [In] RT_PCB.TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// The four coordinates go by reference, and the callee may overwrite any of them. C#
        /// requires every ref argument to be definitely assigned before the call, so callers must
        /// initialise all four.
        /// </summary>
        void GetState_BoundingRectangle(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        /// <summary>
        /// Returns the same kind of rectangle as a single wrapper value instead of through four ref
        /// integers.
        /// </summary>
        RT_PCB.TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// The two InitAfterCreation overloads occupy separate, consecutive vtable slots. Managed
        /// callers pick one by argument count, but unmanaged callers reach them only by position,
        /// so neither can be reordered.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation(
                [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// System.Guid is a blittable 16-byte struct, so it is copied by value in both directions
        /// with no conversion.
        /// </summary>
        Guid GetGuid();
        void SetGuid(
                [In] Guid argGuid);
        /// <summary>
        /// The three mask setters differ in width. Masks 1 and 3 are 16-bit and mask 2 is 8-bit, so
        /// 0x1FF fits the first and third but needs an explicit, truncating cast for the second
        /// (giving 0xFF).
        /// </summary>
        void SetBitField1(
                [In] ushort argMask);
        void SetBitField2(
                [In] byte argMask);
        void SetBitField3(
                [In] ushort argMask);
        /// <summary>
        /// The memory index is a plain signed int. This signature declares no range check, so
        /// validating the index is left to the implementation.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InSelectionMemory(
                [In] int argMemoryIndex);
        void SetProperty_InSelectionMemory(
                [In] int argMemoryIndex,
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Every bool in this interface is marshalled as I1, one byte, rather than the four-byte
        /// Win32 BOOL default. A native side reading four bytes would see garbage in the upper
        /// three.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Both DanglingEnd getters come before both setters. Their slots follow that grouping, not
        /// a getter-setter pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_DanglingEnd2(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// WasInBoard has a getter only in this interface. InBackground just below has both
        /// directions.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_InBackground();
        void SetProperty_InBackground(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer-kind map travels as an interface pointer in both directions, so getter and
        /// setter exchange references, not copies made by the marshaller.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap(
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// These getters pair with SetBitField1/2/3 by width (16, 8 and 16 bits), though only the
        /// first uses the same name pattern as its setter.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is signed, so negative values can be passed through. vIndex and vTag below
        /// are unsigned 16-bit.
        /// </summary>
        int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDRCCheck();
        /// <summary>
        /// The local ID is a 32-bit unsigned value, ranging from 0 to 4294967295.
        /// </summary>
        uint GetState_LocalUniqueID();
        /// <summary>
        /// vIndex and vTag hold 0 to 65535. In an unchecked context, casting 65536 to ushort yields
        /// 0, and 65537 yields 1.
        /// </summary>
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave(
                [In] int argValue);
        void SetState_vIndex(
                [In] ushort argValue);
        void SetState_vTag(
                [In] ushort argValue);
        void SetState_InDRCCheck(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The Direct mask-expansion accessors are separate slots from the same-named non-Direct
        /// ones declared further down. Calling one does not select the other.
        /// </summary>
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect(
                [In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect(
                [In] int argValue);
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect(
                [In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect(
                [In] int argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// Six getters come first here, then six setters in the same order: paste expansion,
        /// manual, mode, then the solder equivalents.
        /// </summary>
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        RT_PCB.TMaskExpansionMode GetState_SolderMaskExpansionMode();
        void SetState_PasteMaskExpansion(
                [In] int argValue);
        void SetState_PasteMaskManualExpansion(
                [In] int argValue);
        void SetState_PasteMaskExpansionMode(
                [In] RT_PCB.TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(
                [In] int argValue);
        void SetState_SolderMaskManualExpansion(
                [In] int argValue);
        void SetState_SolderMaskExpansionMode(
                [In] RT_PCB.TMaskExpansionMode argValue);
        /// <summary>
        /// There are seven Enabled getters (plain, Direct and five v-suffixed scopes), followed by
        /// seven setters in the same order.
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
        void SetProperty_Enabled(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_Direct(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vNet(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vPolygon(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vComponent(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vCoordinate(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_Enabled_vDimension(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DynamicDraw();
        void Set_DynamicDraw(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// A returned BSTR is copied into a managed string, and the native buffer is then freed by
        /// the marshaller. A null BSTR becomes a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_UniqueID();
        /// <summary>
        /// For the call, the marshaller allocates a BSTR from the managed string and frees it
        /// afterwards. A null string passes a null BSTR.
        /// </summary>
        void SetProperty_UniqueID(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_DrawAsPreview();
        void Set_DrawAsPreview(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The propagation delay is an 8-byte double. The interface fixes no unit or range.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(
                [In] double argValue);
        /// <summary>
        /// IsEmbeddedComponentCavity is read-only in this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// ObjectID is read only through GetInstance_ObjectID. No setter appears in this interface.
        /// </summary>
        RT_PCB.TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetQueuedForRedraw();
        void SetQueuedForRedraw(
                [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The layer wrapper is passed by value, with no [In] or [Out] needed, because by-value
        /// arguments are inbound only.
        /// </summary>
        RT_PCB.TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(
                RT_PCB.TV7_LayerWrapper argValue);
        /// <summary>
        /// GetIsModified has no setter. It can only be observed here.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetIsModified();
        /// <summary>
        /// The DRC error colour comes back as a raw 32-bit unsigned value. Its channel layout is
        /// not defined by this interface.
        /// </summary>
        uint GetDRCErrorColor();
        RT_PCB.TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled(
                [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled(
                [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// UsePercent and Percent are separate slots, so switching the mode and setting the value
        /// are two calls. This holds for both the plain and the manual paste-mask pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The paste-mask percentage is a double. The expansion values above are int, so the two
        /// are held in different representations.
        /// </summary>
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent(
                [In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent(
                [In] double argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetOperState_IsModifying();
        void SetOperState_IsModifying(
                [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// The selection-memory flags fit in one byte, from 0 to 255. A wider value must be cast,
        /// losing its high bits.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(
                [In] byte argValue);
        /// <summary>
        /// The back- and forward-connected primitives are exchanged as interface pointers, and null
        /// passes as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node is an opaque pointer, like the quad-tree node and FPGA pin handles.
        /// None of them is marshalled or reference-counted.
        /// </summary>
        IntPtr GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(
                IntPtr argValue);
        /// <summary>
        /// The preview colour is a 32-bit unsigned value and the opacity a 4-byte float, the same
        /// types SetState_Preview takes.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(
                uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(
                float argValue);
        /// <summary>
        /// These five group getter/setter pairs cover the polygon, component, coordinate, dimension
        /// and library-component groups. vNet's pair is declared much later, at its own slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        IntPtr GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(
                IntPtr argValue);
        /// <summary>
        /// SubPolyIndex is a signed int, so values below zero are representable.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(
                int argValue);
        /// <summary>
        /// Deletion and touch timestamps are 32-bit unsigned. Unchecked arithmetic past 4294967295
        /// wraps to 0.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(
                uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(
                uint argValue);
        /// <summary>
        /// Violations is exchanged as a container interface. ViolationCount further down returns an
        /// int separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations(
                [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion(
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_SharedUnion argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The VNext, VPrev and VTail getters and the 3DData getter are grouped before the three
        /// link setters. 3DData has no setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();
        [return: MarshalAs(UnmanagedType.Interface)]
        AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IGroupImplementation argValue);
        /// <summary>
        /// UnionIndex is a signed int, like SubPolyIndex.
        /// </summary>
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(
                int argValue);
        /// <summary>
        /// The creation timestamp uses the same 32-bit unsigned type as the deletion and touch
        /// timestamps.
        /// </summary>
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(
                uint argValue);
        /// <summary>
        /// The keepout restriction set is passed and returned by value. Get_KeepoutEnabled below is
        /// a separate read-only slot.
        /// </summary>
        RT_PCB.TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions(
                [In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Get_KeepoutEnabled();
        /// <summary>
        /// Results are addressed by a signed int index. This signature imposes no bound on it.
        /// </summary>
        void ExpressionResults_Set(
                [In] int argExpressionIndex,
                [MarshalAs(UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two separate one-byte booleans come back: the method's return value and
        /// argExpressionResult. Because argExpressionResult is [Out], callers need not initialise
        /// it, and the stored result is reachable only through it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Get(
                [In] int argExpressionIndex,
                [Out, MarshalAs(UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clear returns a one-byte flag rather than void. Its meaning is not defined by this
        /// interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// Custom pad-shape export and import both work on a caller-supplied parameter list passed
        /// as an interface pointer.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Init takes the same argument type as the second InitAfterCreation overload but is a
        /// distinct slot.
        /// </summary>
        void Init(
                [In, MarshalAs(UnmanagedType.Interface)] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify takes a push flag. EndModify takes raw event data as an IntPtr, whose
        /// pointee the interface neither marshals nor frees.
        /// </summary>
        void BeginModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void EndModify(
                [In] IntPtr argEventData);
        void CancelModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// Both flags are bool, so swapping argDoFinishModify and argDoPopState compiles silently.
        /// The finish flag comes first.
        /// </summary>
        void EndCancelModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argDoFinishModify,
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// The Check variants mirror BeginModify, CancelModify, EndCancelModify and EndModify with
        /// the same parameter types, in a different slot order.
        /// </summary>
        void CheckBeginModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPushState);
        void CheckCancelModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        /// <summary>
        /// As with EndCancelModify, the finish flag precedes the pop flag, and both are plain
        /// bools.
        /// </summary>
        void CheckEndOrCancelModify(
                [In, MarshalAs(UnmanagedType.I1)] bool argIsFinishModify,
                [In, MarshalAs(UnmanagedType.I1)] bool argDoPopState);
        void CheckEndModify(
                [In] IntPtr argEventData);
        /// <summary>
        /// This takes the same copy mode as Replicate but returns a primitive interface instead of
        /// a contained-object one.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
                [In] RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// Location is available as one wrapper value or as separate int x and y through their own
        /// getters and setters.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location(
                [In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(
                [In] int argx);
        void Setstate_y(
                [In] int argy);
        /// <summary>
        /// The hit test takes a point as two signed ints and returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_StrictHitTest(
                [In] int argHitX,
                [In] int argHitY);
        int ViolationCount();
        /// <summary>
        /// Five further rectangle queries follow with the same four-ref shape. The OnLayer variant
        /// adds a layer argument and a bool result.
        /// </summary>
        void GetState_BoundingRectangle_ForJumping(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        void GetState_BoundingRectangleForSelection(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        void GetState_BoundingRectangleChildren(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        void GetState_BoundingRectangleForPainting(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        void GetState_BoundingRectangleWithSolderMask(
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        /// <summary>
        /// The bool result is returned separately from the four ref coordinates, which the callee
        /// may write regardless.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_BoundingRectangle_OnLayer(
                RT_PCB.TV7_LayerWrapper argL,
                ref int argLowX,
                ref int argLowY,
                ref int argHighX,
                ref int argHighY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser and Import_FromUser_Execute share the IUnknown-marshalled argument and
        /// the TChangeScope result. PreProcess and PostProcess take and return nothing.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
                [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute(
                [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// Although named as a setter, SetState_XSizeYSize takes no arguments and returns a
        /// one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRedundent();
        /// <summary>
        /// Primary-warehouse registration and cancellation take no arguments. The spatial pair each
        /// take the board as a primitive interface.
        /// </summary>
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        void On_RegisterWithSpatialWarehouse(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is [In, Out] by reference, so the callee may replace the
        /// caller's reference. After the call, the variable may point to a different object or be
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollection(
                [In, Out, MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants add a rectangle passed by value after the same in/out collection
        /// reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionInRect(
                [In, Out, MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollection(
                [In, Out, MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillAnchorCoordinateCollectionInRect(
                [In, Out, MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
                [In] RT_PCB.TCoordRectWrapper argRect);
        [return: MarshalAs(UnmanagedType.I1)]
        bool FillCoordinateCollectionForHotspot(
                [In, Out, MarshalAs(UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The location goes in by value and the hotspot comes back through two ref ints. The bool
        /// result is separate.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestHotSpot(
                [In] int argLocX,
                [In] int argLocY,
                ref int argHotSpotX,
                ref int argHotSpotY);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Coord(
                [In] int argLocX,
                [In] int argLocY,
                ref int argAnchorX,
                ref int argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index returns an int anchor index by reference, and AnchorIndexToCoord
        /// takes an int index and fills x and y by reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool ClosestAnchor_Index(
                [In] int argLocX,
                [In] int argLocY,
                ref int argAnchorIndex);
        [return: MarshalAs(UnmanagedType.I1)]
        bool AnchorIndexToCoord(
                [In] int argAnchorIndex,
                ref int argAnchorX,
                ref int argAnchorY);
        /// <summary>
        /// These six members all take no arguments and return nothing.
        /// </summary>
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both read a parameter list and
        /// return a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool SetState_FromParameters(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrepareForParametricPlacement(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The four move and rotate calls each take two signed int coordinates. Offsets and
        /// positions share the same range.
        /// </summary>
        void FreeRotate(
                [In] int argx,
                [In] int argy);
        void MoveByXY(
                [In] int argx,
                [In] int argy);
        void FastMoveByXY(
                [In] int argx,
                [In] int argy);
        void MoveToXY(
                [In] int argx,
                [In] int argy);
        /// <summary>
        /// The rotation angle is a double with no unit fixed by the signature. RotateAroundXY adds
        /// an int centre before the angle.
        /// </summary>
        void SetState_RotateBy(
                [In] double argRotationAngle);
        /// <summary>
        /// SwapToOtherSide and Mirror share the same axis and mirror-operation parameters, yet
        /// occupy separate slots.
        /// </summary>
        void SetState_SwapToOtherSide(
                [In] int argAxis,
                [In] RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_Mirror(
                [In] int argAxis,
                [In] RT_PCB.TMirrorOperation argMirrorOperation);
        void SetState_SwapLayerPairs();
        void SetState_RotateAroundXY(
                [In] int argx,
                [In] int argy,
                [In] double argRotationAngle);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DragTest(
                [In] int argPntX,
                [In] int argPntY);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        bool MaskIsDefinedOnLayer(
                [In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ShortDescriptorString();
        /// <summary>
        /// The unversioned and Version4/6/7 import and export calls return nothing. Version3,
        /// declared later, returns a bool from its export.
        /// </summary>
        void Import_FromParameters(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version4(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace returns a signed int, with the name spelled as declared here.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Export_ToParameters_Version3(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// ApplyPadTransformation returns a primitive interface. Its flag is marshalled as one byte
        /// without an [In] attribute, which by-value parameters do not need.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
                [MarshalAs(UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsRoom();
        RT_PCB.TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for a given mask layer. HasMaskExpansion is a separate bool
        /// query on the same layer type.
        /// </summary>
        int MaskExpansion(
                RT_PCB.TV7_LayerWrapper argMaskLayer);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasMaskExpansion(
                RT_PCB.TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasSolderMaskExpansion();
        /// <summary>
        /// The two trailing bools, argIsLastState then argTreatViasAsTracks, share a type, so their
        /// order is easy to swap unnoticed.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetTouchingTracksArcs(
                [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
                [In, MarshalAs(UnmanagedType.I1)] bool argIsLastState,
                [In, MarshalAs(UnmanagedType.I1)] bool argTreatViasAsTracks);
        void GetTouchedPadVia(
                [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
                RT_PCB.TV7_LayerWrapper argLayer);
        void SetState_Board(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters are read-only. Most return ints, except Topology,
        /// PasteMaskEnabled and PowerPlaneConnectStyle.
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
        /// One conversion yields an int and the other a double. A percentage passed through both is
        /// therefore not guaranteed to come back unchanged.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
                RT_PCB.TV7_LayerWrapper argLayer,
                double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(
                RT_PCB.TV7_LayerWrapper argLayer,
                int argMaskExpansion);
        /// <summary>
        /// Selected has two setters, SetProperty_Selected and SetSelectedBitField, in separate
        /// slots, each taking one bool.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_Selected();
        void SetProperty_Selected(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        void SetSelectedBitField(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimUsed();
        void SetPrimUsed(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The getter DRCError pairs by name with SetRealTimeDRCError, not with a SetDRCError.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool DRCError();
        void SetRealTimeDRCError(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The three miscellaneous flags each have a getter and a setter. Their meaning is not
        /// fixed by this interface.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag1();
        void SetMiscFlag1(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag2();
        void SetMiscFlag2(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool MiscFlag3();
        void SetMiscFlag3(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool EnableDraw();
        void SetEnableDraw(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Moveable();
        void SetMoveable(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetUserRouted();
        void SetUserRouted(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TearDrop();
        void SetTearDrop(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Tenting has three separate flags (general, top and bottom), each with its own setter.
        /// SwapTenting appears further down.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting();
        void SetIsTenting(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Top();
        void SetIsTenting_Top(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTenting_Bottom();
        void SetIsTenting_Bottom(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Fabrication and assembly test-point flags are split by side. SwapAssemblyTestPoint and
        /// SwapFabricationTestPoint are declared later.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Top();
        void SetIsTestPoint_Top(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// IsGroup and IsSmartUnion are read-only here, while IsKeepout between them has a setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsKeepout();
        void SetIsKeepout(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool AllowGlobalEdit();
        void SetAllowGlobalEdit(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PolygonOutline();
        void SetPolygonOutline(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TempLocked();
        void SetTempLocked(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        /// <summary>
        /// Seven membership flags follow, each a getter and a setter: board, polygon, component,
        /// net, coordinate, dimension and polygon unshelving.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool InBoard();
        void SetInBoard(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygon();
        void SetInPolygon(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InComponent();
        void SetInComponent(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InNet();
        void SetInNet(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InCoordinate();
        void SetInCoordinate(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InDimension();
        void SetInDimension(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool InPolygonUnshelving();
        void SetInPolygonUnshelving(
                [MarshalAs(UnmanagedType.I1)] bool argB);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the required file-format version and returns a one-byte flag.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(
                RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as group interfaces. The differential
        /// pair comes back as a primitive interface.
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
        /// The board origin is read as two signed ints, with no setter here.
        /// </summary>
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        bool HandleNeeded();
        /// <summary>
        /// CreateHandle and DestroyHandle take no arguments. HandleNeeded is the separate query.
        /// </summary>
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// The eight arguments are a bool, a uint, a float, two ints and three floats. The three
        /// trailing floats share a type, so swapping argSX, argSY and argSZ compiles unnoticed.
        /// </summary>
        void SetState_Preview(
                [MarshalAs(UnmanagedType.I1)] bool argEnable,
                [In] uint argColor,
                [In] float argOpacity,
                [In] int argZ,
                [In] int argHeight,
                [In] float argSX,
                [In] float argSY,
                [In] float argSZ);
        void GatherConnectedNets(
                [In, MarshalAs(UnmanagedType.Interface)] AbstractContainer_intf.IContainerImplementation argNetList);
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        /// <summary>
        /// IsEqualTo and SameAs both compare against a primitive interface and return a bool, yet
        /// are distinct slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsEqualTo(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return: MarshalAs(UnmanagedType.I1)]
        bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        RT_PCB.TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// The three layer-replacement calls differ in argument order. The two
        /// TryReplaceLayerByKind calls take the board last, while TryReplaceLayerByLayer takes it
        /// first, followed by a different map type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKind(
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                RT_PCB.TMechanicalLayerKind argKind,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return: MarshalAs(UnmanagedType.I1)]
        bool TryReplaceLayerByKindMap(
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IMechanicalLayerKindMap argLayerMap,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argBoard,
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(
                RT_PCB.TV7_LayerWrapper argLayer);
        /// <summary>
        /// Returns the geometric data-model view, separate from the primitive returned by
        /// GetProperty_DMPrimitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBDataModel.Interfaces.GeometricPrimitive.IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        bool InKeepoutRestriction(
                RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPad);
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsData3DDefined();
        /// <summary>
        /// NewSharedUnion takes and returns nothing. NeedsToProcessSharedUnion is the separate
        /// query.
        /// </summary>
        void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        bool NeedsToProcessSharedUnion();
        void ExpandPrimitive(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IProcPrimitive argProc);
        /// <summary>
        /// HandleBeforeClear and HandleClear are separate no-argument slots.
        /// </summary>
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// Both scope expressions are exchanged as BSTRs, and setting one does not touch the other.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope1Expression();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_Scope2Expression();
        void SetProperty_Scope1Expression(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_Scope2Expression(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.Interface)]
        PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule GetProperty_RSRule();
        void SetProperty_RSRule(
                [In, MarshalAs(UnmanagedType.Interface)] PCBRuleSystem.Interfaces.Rule.IPCBDM_Rule argValue);
        /// <summary>
        /// TmpPriority and Priority both use 16 bits unsigned, from 0 to 65535.
        /// </summary>
        ushort GetProperty_TmpPriority();
        void SetProperty_TmpPriority(
                [In] ushort argValue);
        /// <summary>
        /// DRCEnabled and RuleEnabled (below) are independent getter/setter pairs.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_DRCEnabled();
        void SetProperty_DRCEnabled(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_RestoringPushedState();
        /// <summary>
        /// Six getters are declared in the order comment, logical-document flag, advanced flag,
        /// layer kind, name, pass count, followed by six setters in the same order.
        /// </summary>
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
        void SetProperty_Comment(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_DefinedByLogicalDocument(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_IsAdvanced(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        void SetProperty_LayerKind(
                [In] RT_PCB.TRuleLayerKind argValue);
        void SetProperty_Name(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        void SetProperty_PassedCount(
                [In] int argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_Data();
        void SetState_Data(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetProperty_RuleEnabled();
        void SetProperty_RuleEnabled(
                [In, MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetId();
        void SetProperty_CustomRuleSetId(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetProperty_CustomRuleSetName_ImportExport();
        void SetProperty_CustomRuleSetName_ImportExport(
                [In, MarshalAs(UnmanagedType.BStr)] string argValue);
        /// <summary>
        /// The source rule is typed as the base interface, so any ISignalStimulusImplementation,
        /// which derives from it, can be passed.
        /// </summary>
        void Initialize(
                [In, MarshalAs(UnmanagedType.Interface)] Rule_Abstract_intf.IRuleImplementation argSourceRule);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindIsValid(
                RT_PCB.TScopeKind argScopeKind);
        [return: MarshalAs(UnmanagedType.I1)]
        bool ScopeKindFrameIsValid(
                RT_PCB.TScopeKind argScopeKind);
        RT_PCB.TUnit GetDisplayUnit();
        ushort Priority();
        /// <summary>
        /// BeginChange takes the rule set by plain ref, so the callee may write into it. EndChange
        /// marks it [In], so no data is asked to be copied back.
        /// </summary>
        void BeginChange(
                ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        void EndChange(
                [In] ref RT_PCB.TRuleSet argSavedOnlineDRCSet);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetWhatsThisHelpString();
        /// <summary>
        /// The Scope1 and Scope2 inclusion tests and CheckUnaryScope take one primitive.
        /// SubscopeMatches and CheckBinaryScope take two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope1Includes(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool Scope2Includes(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SubscopeMatches(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckBinaryScope(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool CheckUnaryScope(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        int GetState_CollisionExpansion();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DataSummaryString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_DescriptorStringEx(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ScopeDescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_AttributesDescriptorString(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// The violation descriptor takes a violation interface rather than primitives, unlike the
        /// descriptor calls above it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetState_ViolationDescriptorString(
                [In, MarshalAs(UnmanagedType.Interface)] GenericViolation_intf.IViolationImplementation argV);
        /// <summary>
        /// GetGridEntryValue takes an int index and two IPCB_Primitive arguments. The numbered
        /// entries 1 to 4 take IPrimitiveImplementation instead, and entries 0, 5, 6 and 7 take
        /// none.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetGridEntryValue(
                [In] int argi,
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP1,
                [In, MarshalAs(UnmanagedType.Interface)] RT_PCB.IPCB_Primitive argP2);
        /// <summary>
        /// This adds a one-byte argForceDialog after the same graphical-interface argument as
        /// Import_FromUser_Execute.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser_Execute_IRuleImplementation(
                [In, MarshalAs(UnmanagedType.Interface)] object argGraphicalInterface,
                [MarshalAs(UnmanagedType.I1)] bool argForceDialog);
        [return: MarshalAs(UnmanagedType.I1)]
        bool SameAs(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP);
        /// <summary>
        /// ActualCheck returns a container interface for two primitives. A null return arrives as
        /// null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        AbstractContainer_intf.IContainerImplementation ActualCheck(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        void ResetCache();
        [return: MarshalAs(UnmanagedType.BStr)]
        string GetSearchKeywords();
        /// <summary>
        /// Net scope and rule kind are passed by value with no [In], as inbound is the default.
        /// </summary>
        RT_PCB.TNetScope GetProperty_NetScope();
        void SetProperty_NetScope(
                RT_PCB.TNetScope argValue);
        RT_PCB.TRuleKind GetProperty_RuleKind();
        void SetProperty_RuleKind(
                RT_PCB.TRuleKind argValue);
        void FillHighlightParameters(
                [In, MarshalAs(UnmanagedType.Interface)] RT_ParameterList.IParameterList argParameters,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP1,
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argP2);
        [return: MarshalAs(UnmanagedType.I1)]
        bool PrimitiveIsAllowedByRule(
                [In, MarshalAs(UnmanagedType.Interface)] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// Each scope evaluator has a reset taking nothing and an update taking a signed int post
        /// index.
        /// </summary>
        void ResetScope1Evaluator();
        void ResetScope2Evaluator();
        void UpdateScope1Evaluator(
                [In] int argPostIndex);
        void UpdateScope2Evaluator(
                [In] int argPostIndex);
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

        /// <summary>
        /// The stimulus getters come before their setters in the same order: kind, level, period,
        /// start and stop. The three times are doubles, and the signatures put no range or order on
        /// them.
        /// </summary>
        RT_PCB.TStimulusType GetState_Kind();
        RT_PCB.TSignalLevel GetState_Level();
        double GetState_PeriodTime();
        double GetState_StartTime();
        double GetState_StopTime();
        /// <summary>
        /// Each stimulus setter is inbound only. A setter for one time does not involve the other
        /// two.
        /// </summary>
        void SetState_Kind([In] RT_PCB.TStimulusType argValue);
        void SetState_Level([In] RT_PCB.TSignalLevel argValue);
        void SetState_PeriodTime([In] double argValue);
        void SetState_StartTime([In] double argValue);
        void SetState_StopTime([In] double argValue);
        /// <summary>
        /// The file name is passed as a BSTR that the marshaller allocates and frees around the
        /// call. A null name passes a null BSTR.
        /// </summary>
        void Export_ToStmFile(
                [In, MarshalAs(UnmanagedType.BStr)] string argFilename);
    }
}
