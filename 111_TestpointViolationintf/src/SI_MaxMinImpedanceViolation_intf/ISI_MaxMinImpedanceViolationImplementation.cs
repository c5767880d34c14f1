/*
 * Declares the COM-visible interface through which native and managed code reach one violation
 * object, flattening into a single IUnknown-based vtable every slot the object answers to. Those
 * slots cover wrapper linkage, primitive state and flags, bounding rectangles, parameter import
 * and export, modification brackets, and the links from a violation to its rule and primitives.
 * Callers on either side of the interop boundary reach the object only through these slots, so the
 * order of declarations here is the binary contract. Booleans cross as one byte, strings as BSTR,
 * object references as COM interface pointers and native handles as nint.
 */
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
using PCBDataModel.Interfaces.GeometricPrimitive;
using PCBDataModel.Interfaces.Primitive;
using RT_ParameterList;
using RT_PCB;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SI_MaxMinImpedanceViolation_intf {
    /** External interface ISI_MaxMinImpedanceViolationImplementation */
    [Guid("6a9feda0-fb81-528c-a85d-1d3f7e9f6c1d")] [ComVisible(true)] [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)] public interface ISI_MaxMinImpedanceViolationImplementation : IBaseCustomDrawnViolationImplementation, IViolationImplementation,
    IAbstractViolationImplementation, IPrimitiveImplementation, IContainedObjectImplementation, IBaseImplementation {
        /// <summary>
        /// The vtable is built only from members declared directly in this interface, because .NET
        /// COM interop doesn't carry base-interface methods into a derived IUnknown interface's
        /// layout. So inherited members are listed again here, and inserting, removing or
        /// reordering any line shifts every later slot offset. The result is a pointer-sized value,
        /// 4 bytes in a 32-bit process and 8 in a 64-bit one, and the garbage collector neither
        /// tracks nor keeps alive what it points at.
        /// </summary>
        nint GetOrCreateNativeWrapper();
        /// <summary>
        /// Takes the same pointer-sized value that GetOrCreateNativeWrapper hands out. No [In]
        /// attribute is needed, since a by-value nint is already marshaled inward only.
        /// </summary>
        void SetNativeWrapper(
            nint argValue);
        /// <summary>
        /// UnmanagedType.Interface makes the marshaler return a bare interface pointer rather than
        /// a VARIANT. When the object behind it is managed, the other side receives a COM callable
        /// wrapper instead of the object itself.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] object GetOrCreateManagedWrapper();
        /// <summary>
        /// The [In] attribute only says the reference travels toward the callee. The callee can
        /// still change the object through that reference, and those changes are visible to the
        /// caller.
        /// </summary>
        void SetManagedWrapper(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] object argValue);
        /// <summary>
        /// UnmanagedType.I1 sends the flag as a single byte, 0 for false and non-zero for true.
        /// Without the attribute, a bool in a COM interface method marshals as a two-byte
        /// VARIANT_BOOL in which true is -1, which would not match a one-byte native parameter. The
        /// same attribute recurs on every boolean in this interface for that reason.
        /// </summary>
        void DoDispose(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argDestroyNativeWrapper);
        /// <summary>
        /// The result comes back typed as the broader IContainedObjectImplementation, not as this
        /// interface. A caller that needs violation-specific slots must cast or query for them and
        /// handle failure.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// The quad-tree node is exchanged as a raw pointer-sized value, so nothing here checks its
        /// type or validity. Whatever is stored through SetProperty_vQuadTreeNode is what this
        /// getter returns to managed code.
        /// </summary>
        nint GetProperty_vQuadTreeNode();
        void SetProperty_vQuadTreeNode(
            [In] nint argValue);
        /// <summary>
        /// C# overloads can't differ by return type alone. A second method with this same parameter
        /// list but returning IPrimitiveImplementation therefore can't share this name, and it
        /// appears later as Replicate_IPrimitiveImplementation in its own vtable slot.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ContainedObject_intf.IContainedObjectImplementation Replicate(
            TCopyMode argCopyMode);
        /// <summary>
        /// Copy direction runs from this object into argP, with argCopyMode passed by value after
        /// it. The argP reference itself is not replaced, only the object it points to.
        /// </summary>
        void CopyTo(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] ContainedObject_intf.IContainedObjectImplementation argP,
            TCopyMode argCopyMode);
        /// <summary>
        /// PushSelfOnly takes no copy mode, whereas PushState just below takes a TCopyMode. They
        /// are distinct slots, and calling one in place of the other is not a matter of a default
        /// argument.
        /// </summary>
        void PushSelfOnly();
        void PushState(
            TCopyMode argCopyMode);
        void PopState();
        void ClearLastState();
        /// <summary>
        /// All four coordinates are ref ints, marshaled in both directions. C# therefore requires
        /// the caller's variables to be definitely assigned before the call, even though the callee
        /// is the one filling them. Argument order is low X, low Y, high X, high Y.
        /// </summary>
        void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        /// <summary>
        /// Get_BoundingRectangle gives the same kind of rectangle as a single TCoordRectWrapper
        /// value. GetState_BoundingRectangle above gives it as four separate ref coordinates
        /// instead.
        /// </summary>
        TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is declared twice, with and without a data-model primitive. Each
        /// overload occupies its own vtable slot in the order written, so swapping these two lines
        /// would swap which native entry each call reaches.
        /// </summary>
        void InitAfterCreation();
        void InitAfterCreation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetInstance_OwnerBoard();
        void SetInstance_OwnerBoard(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The Guid is a 16-byte value type returned by value. Changes the caller makes to the
        /// returned copy don't affect the object until SetGuid is called.
        /// </summary>
        Guid GetGuid();
        void SetGuid(
            [In] Guid argGuid);
        /// <summary>
        /// The setters take a ushort, a byte and a ushort. A mask wider than the parameter, such as
        /// 0x10000 for a ushort, won't compile without an explicit cast, and an unchecked cast
        /// silently drops the high bits, leaving 0 in that case. The matching getters are
        /// GetBitField1, GetState_BitField2 and GetState_BitField3 further down, named differently
        /// from these setters.
        /// </summary>
        void SetBitField1(
            ushort argMask);
        void SetBitField2(
            byte argMask);
        void SetBitField3(
            ushort argMask);
        /// <summary>
        /// The memory index is a plain int. No range is fixed by this declaration, so bounds are
        /// whatever the implementation accepts.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_InSelectionMemory(
            int argMemoryIndex);
        /// <summary>
        /// Index comes first and the flag second. The byte-sized bool must match the native side's
        /// layout, as elsewhere in this interface.
        /// </summary>
        void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_IsPreRoute();
        void SetProperty_IsPreRoute(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// DanglingEnd1 and DanglingEnd2 are separate slots with separate setters below, so each
        /// end is read and written on its own.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_DanglingEnd1();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_DanglingEnd2();
        void SetProperty_DanglingEnd1(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_DanglingEnd2(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_ForceHollowDashedDraw();
        void SetProperty_ForceHollowDashedDraw(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_ForceHollowHatchedDraw();
        void SetProperty_ForceHollowHatchedDraw(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// WasInBoard has a getter but no setter in this interface, while InBackground next to it
        /// has both.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_WasInBoard();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_InBackground();
        void SetProperty_InBackground(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// The layer-kind map crosses as a COM interface reference, so getter and setter pass a
        /// shared object, not a snapshot.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IMechanicalLayerKindMap GetState_LayerKindMap();
        void SetState_LayerKindMap(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap argValue);
        /// <summary>
        /// Getter widths match the setters above: ushort, byte and ushort.
        /// </summary>
        ushort GetBitField1();
        byte GetState_BitField2();
        ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is signed while vIndex and vTag below are ushort. A vIndex or vTag above
        /// 65535 can't be stored without truncation when cast down.
        /// </summary>
        int GetState_IndexForSave();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is read-only here; there is no setter for it in this interface.
        /// </summary>
        uint GetState_LocalUniqueID();
        ushort GetState_vIndex();
        ushort GetState_vTag();
        void SetState_IndexForSave(
            [In] int argValue);
        void SetState_vIndex(
            [In] ushort argValue);
        void SetState_vTag(
            [In] ushort argValue);
        void SetState_InDRCCheck(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// The Direct-suffixed expansion accessors are distinct vtable slots from the unsuffixed
        /// ones declared after GetProperty_DMPrimitive, even where the parameter types match.
        /// Choosing between them is a matter of which slot is called. Whether [In] is present makes
        /// no marshaling difference for these by-value parameters, since inward is already their
        /// default direction.
        /// </summary>
        TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        void SetState_PasteMaskExpansionModeDirect(
            [In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_PasteMaskManualExpansionDirect();
        void SetState_PasteMaskManualExpansionDirect(
            [In] int argValue);
        TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        void SetState_SolderMaskExpansionModeDirect(
            [In] RT_PCB.TMaskExpansionMode argValue);
        int GetState_SolderMaskManualExpansionDirect();
        void SetState_SolderMaskManualExpansionDirect(
            [In] int argValue);
        /// <summary>
        /// The data-model primitive comes back through the IPCBDM_Primitive interface from the
        /// PCBDataModel namespace. It is a different type from the Datalib0
        /// IPrimitiveImplementation used by most other slots, so the two can't be substituted for
        /// one another.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCBDM_Primitive GetProperty_DMPrimitive();
        int GetState_PasteMaskExpansion();
        int GetState_PasteMaskManualExpansion();
        TMaskExpansionMode GetState_PasteMaskExpansionMode();
        int GetState_SolderMaskExpansion();
        int GetState_SolderMaskManualExpansion();
        TMaskExpansionMode GetState_SolderMaskExpansionMode();
        /// <summary>
        /// These setters take int and TMaskExpansionMode by value with no attributes, which
        /// marshals the same way as the [In]-marked Direct setters above.
        /// </summary>
        void SetState_PasteMaskExpansion(
            int argValue);
        void SetState_PasteMaskManualExpansion(
            int argValue);
        void SetState_PasteMaskExpansionMode(
            TMaskExpansionMode argValue);
        void SetState_SolderMaskExpansion(
            int argValue);
        void SetState_SolderMaskManualExpansion(
            int argValue);
        void SetState_SolderMaskExpansionMode(
            TMaskExpansionMode argValue);
        /// <summary>
        /// Beside the plain Enabled flag there are six separately named variants: Direct, vNet,
        /// vPolygon, vComponent, vCoordinate and vDimension. Each has its own getter and setter
        /// slot, and nothing in this declaration combines them.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_Direct();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vNet();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vPolygon();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vComponent();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vCoordinate();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Enabled_vDimension();
        void SetProperty_Enabled(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_Direct(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_vNet(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_vPolygon(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_vComponent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_vCoordinate(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        void SetProperty_Enabled_vDimension(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// DynamicDraw uses the Get_ and Set_ prefixes rather than GetProperty_ and SetProperty_.
        /// Names are part of how managed callers bind, so calls must match them exactly.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_DynamicDraw();
        void Set_DynamicDraw(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// The string crosses as a BSTR, a length-prefixed UTF-16 buffer allocated by the COM
        /// allocator. The interop marshaler converts it to a managed string and frees the native
        /// copy on the managed side. A null C# string passed to the setter goes across as a null
        /// BSTR, not as an empty one.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetProperty_UniqueID();
        void SetProperty_UniqueID(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_DrawAsPreview();
        void Set_DrawAsPreview(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        /// <summary>
        /// PropagationDelay is a double with no unit given in this declaration. Callers should take
        /// the unit from the implementation instead of assuming one.
        /// </summary>
        double GetState_PropagationDelay();
        void SetState_PropagationDelay(
            [In] double argValue);
        /// <summary>
        /// IsEmbeddedComponentCavity is read-only here, while the pad owner that follows has both
        /// getter and setter.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_IsEmbeddedComponentCavity();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetState_PadOwner();
        void SetState_PadOwner(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// TObjectId is returned by value. GetState_ObjectIdUseOwner later returns the same type
        /// through a separate slot.
        /// </summary>
        TObjectId GetInstance_ObjectID();
        /// <summary>
        /// The queued-for-redraw flag is a plain byte-sized bool with no [In] on the setter, which
        /// marshals the same as the attributed setters.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetQueuedForRedraw();
        void SetQueuedForRedraw(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        TV7_LayerWrapper GetInstance_Layer();
        void SetInstance_Layer(
            RT_PCB.TV7_LayerWrapper argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsModified();
        /// <summary>
        /// The error color is a 32-bit unsigned value, and its channel layout isn't stated here.
        /// TDRCState comes back from a separate slot.
        /// </summary>
        uint GetDRCErrorColor();
        TDRCState GetDRCState();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskEnabled();
        void SetState_PasteMaskEnabled(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskManualEnabled();
        void SetState_PasteMaskManualEnabled(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskUsePercent();
        void SetState_PasteMaskUsePercent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        double GetState_PasteMaskPercent();
        void SetState_PasteMaskPercent(
            [In] double argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_PasteMaskManualUsePercent();
        void SetState_PasteMaskManualUsePercent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argValue);
        double GetState_PasteMaskManualPercent();
        void SetState_PasteMaskManualPercent(
            [In] double argValue);
        /// <summary>
        /// The OperState accessors form a second group of state alongside the GetState and
        /// GetProperty ones. Each is its own vtable slot with its own getter and setter.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetOperState_IsModifying();
        void SetOperState_IsModifying(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// Selection memory flags cross as one byte. GetProperty_InSelectionMemory above reads a
        /// single indexed entry, while this pair exchanges the whole byte at once.
        /// </summary>
        byte GetOperState_SelectionMemoryFlags();
        void SetOperState_SelectionMemoryFlags(
            byte argValue);
        /// <summary>
        /// Back and forward connected primitives are stored as separate interface references.
        /// Setting one has no effect on the other as far as this declaration shows.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_BackConnectedPrim();
        void SetOperState_BackConnectedPrim(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        void SetOperState_ForwardConnectedPrim(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// The connective node, like the FPGA pin below, is a raw nint. Managed code can store and
        /// return it but can't check what it refers to.
        /// </summary>
        nint GetOperState_ConnectiveNode();
        void SetOperState_ConnectiveNode(
            nint argValue);
        /// <summary>
        /// The preview color and opacity set here as a uint and a float are the same kinds of value
        /// that SetState_Preview takes in one call further down.
        /// </summary>
        uint GetOperState_PreviewColor();
        void SetOperState_PreviewColor(
            uint argValue);
        float GetOperState_PreviewOpacity();
        void SetOperState_PreviewOpacity(
            float argValue);
        /// <summary>
        /// The v-prefixed group accessors for polygon, component, coordinate, dimension, library
        /// component and, further down, net each get and set an IGroupImplementation reference in
        /// its own slot.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vPolygon();
        void SetOperState_vPolygon(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vComponent();
        void SetOperState_vComponent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vCoordinate();
        void SetOperState_vCoordinate(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vDimension();
        void SetOperState_vDimension(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vLibComponent();
        void SetOperState_vLibComponent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        nint GetOperState_FFPGAPin();
        void SetOperState_FFPGAPin(
            nint argValue);
        /// <summary>
        /// SubPolyIndex is a signed int, so negative values are representable. Violations also
        /// carry GetSubPolyIndex1 and GetSubPolyIndex2 near the end, in separate slots.
        /// </summary>
        int GetOperState_SubPolyIndex();
        void SetOperState_SubPolyIndex(
            int argValue);
        /// <summary>
        /// The timestamps are uint. In unchecked C# arithmetic, adding 1 to 4294967295 gives 0, so
        /// comparing two timestamps across that wrap reverses their order.
        /// </summary>
        uint GetOperState_DeletionTimestamp();
        void SetOperState_DeletionTimestamp(
            uint argValue);
        uint GetOperState_TouchTimestamp();
        void SetOperState_TouchTimestamp(
            uint argValue);
        /// <summary>
        /// The violations container crosses as an AbstractContainer interface reference. The getter
        /// returns the shared container object, not a copy of its contents.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IContainerImplementation GetOperState_Violations();
        void SetOperState_Violations(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argValue);
        /// <summary>
        /// The shared union and its owner are set through separate slots, so nothing in this
        /// interface updates one when the other changes.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_SharedUnion GetOperState_vSharedUnion();
        void SetOperState_vSharedUnion(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.IPCB_SharedUnion argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetOperState_SharedUnionOwner();
        void SetOperState_SharedUnionOwner(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        /// <summary>
        /// VNext, VPrev and VTail are each read and written through their own slots, and 3D data is
        /// read-only here. No slot in this interface updates the neighbouring references when one
        /// is set.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VNext();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VPrev();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetProperty_VTail();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] I3DDataImplementation GetProperty_3DData();
        void SetProperty_VNext(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VPrev(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        void SetProperty_VTail(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetOperState_vNet();
        void SetOperState_vNet(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IGroupImplementation argValue);
        int GetOperState_UnionIndex();
        void SetOperState_UnionIndex(
            int argValue);
        uint GetOperState_CreationTimestamp();
        void SetOperState_CreationTimestamp(
            uint argValue);
        /// <summary>
        /// Keepout restrictions travel as a TKeepoutRestrictionsSet value. InKeepoutRestriction
        /// further down takes the same type as a query argument.
        /// </summary>
        TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        void SetProperty_KeepoutRestrictions(
            [In] RT_PCB.TKeepoutRestrictionsSet argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set takes an index and a byte-sized result. No index range is fixed by
        /// this declaration.
        /// </summary>
        void ExpressionResults_Set(
            int argExpressionIndex,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argExpressionResult);
        /// <summary>
        /// Two results come back: the bool return value and the out argument argExpressionResult.
        /// Because the argument is out, the caller need not initialise it and the callee must
        /// assign it. The caller should check both, not only the out value.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ExpressionResults_Get(
            int argExpressionIndex,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] out bool argExpressionResult);
        /// <summary>
        /// Clearing also reports a byte-sized bool result to the caller.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ExpressionResults_Clear();
        void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import are a separate slot pair from the general
        /// Export_ToParameters and Import_FromParameters declared later. Both write to or read from
        /// an IParameterList.
        /// </summary>
        void Export_ToParameters_CustomPadShape(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_CustomPadShape(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Init(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] PCBDataModel.Interfaces.Primitive.IPCBDM_Primitive argDMPrimitive);
        /// <summary>
        /// BeginModify, EndModify, CancelModify and EndCancelModify each have a Check-prefixed
        /// counterpart declared just after them. All are separate slots, and the boolean arguments
        /// decide whether state is pushed or popped as the names indicate.
        /// </summary>
        void BeginModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPushState);
        /// <summary>
        /// The event data is a raw nint handed through untouched by the marshaler. What it points
        /// to is not described here.
        /// </summary>
        void EndModify(
            [In] nint argEventData);
        void CancelModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPopState);
        /// <summary>
        /// This takes two flags, finish and pop. CheckEndOrCancelModify below has the same shape
        /// but names its first flag argIsFinishModify.
        /// </summary>
        void EndCancelModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoFinishModify,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPopState);
        void CheckBeginModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPushState);
        void CheckCancelModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPopState);
        void CheckEndOrCancelModify(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argIsFinishModify,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argDoPopState);
        void CheckEndModify(
            [In] nint argEventData);
        /// <summary>
        /// This is the IPrimitiveImplementation-returning copy that can't share the name Replicate
        /// with the earlier slot.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            RT_PCB.TCopyMode argCopyMode);
        RT_PCB.TViewableObjectID GetState_ViewableObjectID();
        void SetState_Default();
        /// <summary>
        /// GetState_Location returns a TCoordPointWrapper, while Getstate_x and Getstate_y read the
        /// coordinates one at a time. Those two use a lowercase s, and C# names are case-sensitive,
        /// so calls must spell them exactly.
        /// </summary>
        RT_PCB.TCoordPointWrapper GetState_Location();
        int Getstate_x();
        int Getstate_y();
        void SetState_Location(
            [In] RT_PCB.TCoordPointWrapper argLocation);
        void Setstate_x(
            int argx);
        void Setstate_y(
            int argy);
        /// <summary>
        /// The hit test takes both coordinates by value and answers with a byte-sized bool.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_StrictHitTest(
            int argHitX,
            int argHitY);
        /// <summary>
        /// ViolationCount returns an int; no range is stated in this declaration.
        /// </summary>
        int ViolationCount();
        /// <summary>
        /// Each of these rectangle variants (for jumping, selection, children, painting and solder
        /// mask) uses the same four ref int layout as GetState_BoundingRectangle. The caller must
        /// pre-assign all four variables before each call.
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
        /// The on-layer variant returns a bool in addition to filling the four coordinates. A
        /// caller should check that result before relying on the coordinates.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_BoundingRectangle_OnLayer(
            TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_ObjectIDString();
        /// <summary>
        /// Import_FromUser takes the graphical interface as an untyped object marshaled as an
        /// interface pointer. It returns a TChangeScope value, as does Import_FromUser_Execute
        /// below.
        /// </summary>
        RT_PCB.TChangeScope Import_FromUser(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] object argGraphicalInterface);
        /// <summary>
        /// PreProcess and PostProcess take no arguments and return nothing. Execute, between them,
        /// has the same signature as Import_FromUser.
        /// </summary>
        void Import_FromUser_PreProcess();
        RT_PCB.TChangeScope Import_FromUser_Execute(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] object argGraphicalInterface);
        void Import_FromUser_PostProcess();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsHidden();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsFreePrimitive();
        void RepositionInSpatialTree();
        /// <summary>
        /// SetState_XSizeYSize returns a byte-sized bool, even though it is named like a setter
        /// with no arguments.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool SetState_XSizeYSize();
        void SetState_LayersUsed();
        /// <summary>
        /// The spelling IsRedundent is part of the name and must be used as is.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsRedundent();
        void On_RegisterWithPrimaryWarehouse();
        void On_CancelPrimaryWarehouseRegistration();
        /// <summary>
        /// Spatial-warehouse registration and its cancellation take the board as an
        /// IPrimitiveImplementation. The primary-warehouse pair just above takes no board.
        /// </summary>
        void On_RegisterWithSpatialWarehouse(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void On_CancelSpatialWarehouseRegistration(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The coordinates collection is passed by ref as an interface, so the callee may replace
        /// the caller's reference with a different object. The caller's variable must be assigned
        /// before the call, possibly to null.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollection(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The InRect variants add a TCoordRectWrapper passed by value with [In], and otherwise
        /// keep the same ref collection contract.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollectionInRect(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillAnchorCoordinateCollection(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillAnchorCoordinateCollectionInRect(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In] RT_PCB.TCoordRectWrapper argRect);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool FillCoordinateCollectionForHotspot(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] ref Coordinates_intf.ICoordinatesImplementation argCoordinates);
        /// <summary>
        /// The closest-point queries take the query location by value and return the found point
        /// through ref ints. The caller should read those outputs only when the bool result allows.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            ref int argAnchorX,
            ref int argAnchorY);
        /// <summary>
        /// ClosestAnchor_Index returns an index instead of coordinates. AnchorIndexToCoord below
        /// converts such an index into coordinates through the same ref int pattern.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX,
            ref int argAnchorY);
        void HighLight();
        void ConnectivelyInValidate();
        void HideNetConnects();
        void ShowNetConnects();
        void HideNetJumpers();
        void ShowNetJumpers();
        /// <summary>
        /// SetState_FromParameters and PrepareForParametricPlacement both read from an
        /// IParameterList and report through a byte-sized bool.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool SetState_FromParameters(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PrepareForParametricPlacement(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The move and rotate slots take ints by value. FastMoveByXY is a separate slot from
        /// MoveByXY with the same signature, so which of the two is called decides the behaviour.
        /// </summary>
        void FreeRotate(
            int argx,
            int argy);
        void MoveByXY(
            int argx,
            int argy);
        void FastMoveByXY(
            int argx,
            int argy);
        void MoveToXY(
            int argx,
            int argy);
        /// <summary>
        /// The rotation angle is a double whose unit is not given here. SetState_RotateAroundXY
        /// below takes the centre first and the angle last.
        /// </summary>
        void SetState_RotateBy(
            double argRotationAngle);
        /// <summary>
        /// Swap and mirror take an int axis followed by a TMirrorOperation. The two signatures are
        /// identical, so the compiler can't catch a call made to the wrong one.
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
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_DragTest(
            int argPntX,
            int argPntY);
        /// <summary>
        /// The identifier and the descriptor, detail and handle strings each come back as a BSTR
        /// converted to a managed string.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Identifier();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_DescriptorString();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_DetailString();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Handle();
        /// <summary>
        /// The layer is passed by value with [In], which is the default for a by-value struct and
        /// changes nothing in marshaling.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MaskIsDefinedOnLayer(
            [In] RT_PCB.TV7_LayerWrapper argLayer);
        void ResetIndex();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_ShortDescriptorString();
        void Import_FromParameters(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The versioned import and export slots come in pairs for versions 4, 6 and 7, and in each
        /// the import is declared before the export. Version 3 is declared import first and
        /// separately, and its export alone returns a bool.
        /// </summary>
        void Import_FromParameters_Version4(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version4(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version6(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version6(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Import_FromParameters_Version7(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        void Export_ToParameters_Version7(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// RequiredParamterSpace keeps that spelling and returns an int.
        /// </summary>
        int RequiredParamterSpace();
        void Import_FromParameters_Version3(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Export_ToParameters_Version3(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// The parameter name argAplyExtendData keeps its spelling. The call returns an
        /// IPrimitiveImplementation, while RevertPadTransformation takes no argument and returns
        /// nothing.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation ApplyPadTransformation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argAplyExtendData);
        void RevertPadTransformation();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsRoom();
        TObjectId GetState_ObjectIdUseOwner();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion returns an int for the given mask layer, and HasMaskExpansion answers with
        /// a bool for the same layer.
        /// </summary>
        int MaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasMaskExpansion(
            TV7_LayerWrapper argMaskLayer);
        void NormalizeComponentRotation();
        void RemoveFromGraphicalView();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasPasteMaskExpansion();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasSolderMaskExpansion();
        /// <summary>
        /// Matches are gathered into the caller-supplied container rather than returned. The two
        /// flags then select last state and whether vias count as tracks, as their names say.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetTouchingTracksArcs(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argIsLastState,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argTreatViasAsTracks);
        void GetTouchedPadVia(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            TV7_LayerWrapper argLayer);
        /// <summary>
        /// SetState_Board takes the board as a plain IPrimitiveImplementation, the same type used
        /// for ordinary primitives.
        /// </summary>
        void SetState_Board(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        /// <summary>
        /// The Calculated getters are read-only. Most return ints, while topology and plane connect
        /// style come back as enums and paste mask enabled as a bool.
        /// </summary>
        int GetState_Calculated_RoutingMinWidth();
        TNetTopology GetState_Calculated_Topology();
        int GetState_Calculated_RoutingViaWidth();
        int GetState_Calculated_ReliefConductorWidth();
        int GetState_Calculated_ReliefEntries();
        int GetState_Calculated_ReliefAirGap();
        int GetState_Calculated_PasteMaskExpansion();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetState_Calculated_PasteMaskEnabled();
        int GetState_Calculated_SolderMaskExpansion();
        int GetState_Calculated_PowerPlaneClearance();
        int GetState_Calculated_PowerPlaneReliefExpansion();
        TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The expansion is returned as an int while the percentage is a double. Converting a
        /// percentage to an expansion and back through GetState_MaskPercentageFromExpansionOnLayer
        /// can't carry any fractional expansion.
        /// </summary>
        int GetState_MaskExpansionFromPercentageOnLayer(
            TV7_LayerWrapper argLayer,
            double argMaskPercentage);
        double GetState_MaskPercentageFromExpansionOnLayer(
            TV7_LayerWrapper argLayer,
            int argMaskExpansion);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetProperty_Selected();
        /// <summary>
        /// SetProperty_Selected and SetSelectedBitField are separate slots with the same one-byte
        /// bool argument.
        /// </summary>
        void SetProperty_Selected(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        void SetSelectedBitField(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        /// <summary>
        /// The flag accessors from here to InPolygonUnshelving exchange single byte-sized bools,
        /// each in its own getter and setter slot. IsGroup and IsSmartUnion are read-only.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DisplayOnHiddenLayers();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PrimUsed();
        void SetPrimUsed(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DRCError();
        void SetRealTimeDRCError(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag1();
        void SetMiscFlag1(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag2();
        void SetMiscFlag2(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool MiscFlag3();
        void SetMiscFlag3(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool EnableDraw();
        void SetEnableDraw(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool Moveable();
        void SetMoveable(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetUserRouted();
        void SetUserRouted(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TearDrop();
        void SetTearDrop(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting();
        void SetIsTenting(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting_Top();
        void SetIsTenting_Top(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTenting_Bottom();
        void SetIsTenting_Bottom(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsPasteEnabled_Top();
        void SetIsPasteEnabled_Top(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsPasteEnabled_Bottom();
        void SetIsPasteEnabled_Bottom(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTestPoint_Top();
        void SetIsTestPoint_Top(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTestPoint_Bottom();
        void SetIsTestPoint_Bottom(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsAssyTestPoint_Top();
        void SetIsAssyTestPoint_Top(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsAssyTestPoint_Bottom();
        void SetIsAssyTestPoint_Bottom(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsGroup();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsKeepout();
        void SetIsKeepout(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSmartUnion();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool AllowGlobalEdit();
        void SetAllowGlobalEdit(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool PolygonOutline();
        void SetPolygonOutline(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TempLocked();
        void SetTempLocked(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InBoard();
        void SetInBoard(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InPolygon();
        void SetInPolygon(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InComponent();
        void SetInComponent(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InNet();
        void SetInNet(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InCoordinate();
        void SetInCoordinate(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InDimension();
        void SetInDimension(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InPolygonUnshelving();
        void SetInPolygonUnshelving(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argB);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsElectricalPrim();
        /// <summary>
        /// IsSaveable takes the required file format version by value and answers with a bool.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSaveable(
            RT_PCB.TAdvPCBFileFormatVersion argRequiredVersion);
        /// <summary>
        /// The highlight color is a 32-bit unsigned value whose layout isn't stated here.
        /// </summary>
        uint GetHighLightColor();
        /// <summary>
        /// The logical net, component and polygon come back as IGroupImplementation. The logical
        /// differential pair comes back as IPrimitiveImplementation instead.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetLogicalNet();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetLogicalComponent();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IGroupImplementation GetLogicalPolygon();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetLogicalDifferentialPair();
        int GetBoardOriginX();
        int GetBoardOriginY();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool DrawUsingViolationColor();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HandleNeeded();
        /// <summary>
        /// CreateHandle and DestroyHandle take and return nothing. HandleNeeded and GetState_Handle
        /// are separate slots.
        /// </summary>
        void CreateHandle();
        void DestroyHandle();
        void ResetUniqueIds();
        void ResetGuids();
        /// <summary>
        /// All eight arguments are positional, including three floats in a row for argSX, argSY and
        /// argSZ. The compiler can't catch two of them being swapped, so callers should use named
        /// arguments. Color is a uint and opacity a float, matching the OperState preview
        /// accessors.
        /// </summary>
        void SetState_Preview(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ);
        /// <summary>
        /// Connected nets are added to the container the caller passes in, rather than returned.
        /// </summary>
        void GatherConnectedNets(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] AbstractContainer_intf.IContainerImplementation argNetList);
        /// <summary>
        /// The three Swap slots take no arguments and return nothing.
        /// </summary>
        void SwapAssemblyTestPoint();
        void SwapFabricationTestPoint();
        void SwapTenting();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsEqualTo(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool HasOwnPropertiesDialog();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_LayerSet GetForbiddenLayers();
        TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return bools with the board as their
        /// last argument. TryReplaceLayerByLayer returns nothing and takes the board first, so its
        /// argument order differs from the other two.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TryReplaceLayerByKind(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            RT_PCB.TMechanicalLayerKind argKind,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool TryReplaceLayerByKindMap(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard);
        void TryReplaceLayerByLayer(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argBoard,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.ILayersMap argLayerMap);
        void SwitchOnManualExpansionMode(
            TV7_LayerWrapper argLayer);
        /// <summary>
        /// The geometric primitive comes from the PCBDataModel geometric namespace. It is a
        /// distinct type from IPCBDM_Primitive returned by GetProperty_DMPrimitive.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool InKeepoutRestriction(
            RT_PCB.TKeepoutRestrictionsSet argKeepoutRestrictionsSet);
        void ApplyPadSpecificProperties(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPad);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsSplitPlaneRegion();
        void SetKeepoutIfPrimOnKeepOutLayer();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string HelpObjectIDStrings();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsData3DDefined();
        void NewSharedUnion();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive hands the callee an IProcPrimitive interface reference.
        /// </summary>
        void ExpandPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IProcPrimitive argProc);
        void HandleBeforeClear();
        void HandleClear();
        /// <summary>
        /// The rule is held as an IPrimitiveImplementation, while GetRuleKind below returns a
        /// TRuleKind value from a separate slot.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetRule();
        void SetRule(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule);
        RT_PCB.TRuleKind GetRuleKind();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetProperty_Name();
        void SetProperty_Name(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);
        void DoCrossProbe();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsCustomDrawViolation();
        /// <summary>
        /// This slot is distinct from the parameterless HighLight declared earlier. It takes a
        /// highlight manager and a byte-sized masking flag.
        /// </summary>
        void Highlight_IAbstractViolationImplementation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] [In] bool argMasking);
        void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by ref to avoid copying the struct, but [In] tells the marshaler
        /// not to copy it back. A caller should not count on seeing any change the callee makes.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsForAnyRuleKindInSet(
            [In] ref RT_PCB.TRuleSet argRuleKindSet);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsForRuleKind(
            RT_PCB.TRuleKind argRuleKind);
        /// <summary>
        /// The original primitive is looked up from the related primitive passed in.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetOriginalPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive);
        /// <summary>
        /// ClearAndRemoveLinkFromRelatedPrimitive, UnlinkPrimitive and LinkToPrimitive each take
        /// one primitive. They are separate slots, and this declaration doesn't make any of them
        /// call another.
        /// </summary>
        void ClearAndRemoveLinkFromRelatedPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void UnlinkPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void LinkToPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void FillHighlightParameters(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_ParameterList.IParameterList argParameters);
        /// <summary>
        /// Arguments are the rule, then the first and second primitives, all as
        /// IPrimitiveImplementation. The compiler therefore can't catch them being passed in the
        /// wrong order.
        /// </summary>
        void InitAfterCreation_IViolationImplementation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argRule,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP1,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argP2);
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 are separate slots from GetState_Primitive1 and
        /// GetState_Primitive2 declared later, though the return types match.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetPrimitive1();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetPrimitive2();
        void SetPrimitive1(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
        void SetPrimitive2(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrim);
        /// <summary>
        /// The custom rect and, near the end, the bounding rect each have a getter and setter. Both
        /// are distinct from Get_BoundingRectangle and the ref int rectangle methods.
        /// </summary>
        TCoordRectWrapper GetCustomRect();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IContainerImplementation GetInvolvedPrims();
        void SetCustomRect(
            [In] RT_PCB.TCoordRectWrapper argValue);
        /// <summary>
        /// Waivability and waived status are separate bools. Waiver details travel as an
        /// IPCB_WaivedViolationInfo interface reference.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsWaiveable();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool GetIsWaived();
        uint GetViolationColor();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPCB_WaivedViolationInfo GetWaivedInfo();
        void SetWaivedInfo(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] RT_PCB.IPCB_WaivedViolationInfo argInfo);
        /// <summary>
        /// The description setter comes before its getter, unlike most pairs here. Both use BSTR.
        /// </summary>
        void SetState_Description(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] [In] string argValue);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_Description();
        /// <summary>
        /// SubPolyIndex1 and SubPolyIndex2 are signed ints with their own getter and setter slots.
        /// </summary>
        int GetSubPolyIndex1();
        int GetSubPolyIndex2();
        void SetSubPolyIndex1(
            int argValue);
        void SetSubPolyIndex2(
            int argValue);
        void Init_IViolationImplementation();
        void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// This variant takes the two primitives explicitly, whereas
        /// UpdateDisplayForAssociatedPrimitives above takes none.
        /// </summary>
        void UpdateDisplayForAssociatedPrimitivesWithParams(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive2);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsViolationUnary();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetState_SpecificDetailsString();
        void DoHighlight();
        /// <summary>
        /// Both description methods take a primitive and return a BSTR string.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetPrimitiveDescription(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string GetPrimitiveKindDescription(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void RemovePrimitiveFromViolation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetState_Primitive1();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] IPrimitiveImplementation GetState_Primitive2();
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsValid();
        /// <summary>
        /// The comparison argument is typed as GenericViolation_intf.IViolationImplementation, so
        /// any violation exposing that interface can be passed in.
        /// </summary>
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsTheSameViolation(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] GenericViolation_intf.IViolationImplementation argViolation);
        /// <summary>
        /// ReplacePrimitive1 and ReplacePrimitive2 are separate slots from SetPrimitive1 and
        /// SetPrimitive2 with the same argument type. AddInvolvedPrimitive adds to the set returned
        /// by GetInvolvedPrims.
        /// </summary>
        void ReplacePrimitive1(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void ReplacePrimitive2(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        void AddInvolvedPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        [return : System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.I1)] bool IsDirectlyConnectedPrimitive(
            [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)] [In] Datalib0_intf.IPrimitiveImplementation argPrimitive);
        /// <summary>
        /// These are the last slots in the vtable. A member appended after them would leave every
        /// earlier offset unchanged, which is not true of a member inserted anywhere above.
        /// </summary>
        TCoordRectWrapper GetBoundingRect();
        void SetBoundingRect(
            [In] RT_PCB.TCoordRectWrapper argValue);
    }
}
