/*
 * Declares one COM-visible interface through which native and managed code reach a single
 * violation object, covering its wrapper handles, primitive state, geometry, modify calls, links
 * to rules and primitives, waiver data and drawn markers. The interface is IUnknown-based, so the
 * runtime builds its vtable only from the members declared here. That is why every inherited
 * member is redeclared with new and grouped in regions by the base interface it comes from.
 * Declaration order is the slot order that native callers depend on, so moving, inserting or
 * deleting a member shifts every later slot. Each method's native form returns an HRESULT: the
 * managed return value becomes a trailing out parameter, and a failing HRESULT is raised as an
 * exception.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using BaseCustomDrawViolation_intf;
using GenericViolation_intf;
using AbstractViolation_intf;
using Datalib0_intf;
using ContainedObject_intf;
using BaseImplementation_intf;
using RT_PCB;
using AbstractContainer_intf;
using PCBDataModel.Interfaces.Primitive;
using PCBDataModel.Interfaces.GeometricPrimitive;

namespace TestpointViolation_intf
{
    /// <summary>
    /// ComVisible exposes the interface to COM whatever the assembly default is.
    /// InterfaceIsIUnknown gives it a plain vtable that starts after QueryInterface, AddRef and
    /// Release, with no IDispatch or late binding. The Guid is its interface identifier, and
    /// QueryInterface on both sides must agree on it, so changing it makes the native object stop
    /// answering for this type.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e6118db0-3a31-5fa2-ae54-c10ef03883c3")]
    public interface ITPSViolation_MinMaxShapeSizeImplementation : ITestpointSingleObjSizeViolationImplementation /* Parent Interface */, ITestpointSingleObjViolationImplementation /* Parent Interface 2 */, ITestpointViolation_BaseImplementation /* Parent Interface 3 */, ICenteredCustomDrawnViolationImplementation /* Parent Interface 4 */, IBaseCustomDrawnViolationImplementation /* Parent Interface 5 */, IViolationImplementation /* Parent Interface 6 */, IAbstractViolationImplementation /* Parent Interface 7 */, IPrimitiveImplementation /* Parent Interface 8 */, IContainedObjectImplementation /* Parent Interface 9 */, IBaseImplementation
    {
        #region From Interface BaseImplementation_intf.IBaseImplementation

        /// <summary>
        /// Returns a raw pointer-sized handle. An IntPtr crosses the boundary unchanged, so the
        /// runtime neither counts references on it nor frees it, and whoever holds it manages the
        /// native object's lifetime. The new keyword hides the base member with the same signature,
        /// so calls made through this interface type bind to this slot.
        /// </summary>
        new IntPtr /* RT_THandle */ GetOrCreateNativeWrapper();
        /// <summary>
        /// The handle goes across as a bare pointer value with no marshalling. Nothing in the
        /// signature transfers ownership of the object it points to.
        /// </summary>
        new void SetNativeWrapper(
            IntPtr /* RT_THandle */ argValue
        );

        /// <summary>
        /// Interface marshalling on an object return behaves like UnmanagedType.IUnknown. The
        /// native side hands back an IUnknown pointer, and the caller receives it wrapped as a COM
        /// object reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new object /* RT_THandle */ GetOrCreateManagedWrapper();
        /// <summary>
        /// [In] limits marshalling to the direction from caller to callee. The object arrives as an
        /// IUnknown pointer, and under COM rules the callee must AddRef it to keep it beyond the
        /// call.
        /// </summary>
        new void SetManagedWrapper(
            [In, MarshalAs(UnmanagedType.Interface)]
            object /* RT_THandle */ argValue
        );
        /// <summary>
        /// The flag is marshalled as a one-byte boolean (I1), so true arrives as 1 and false as 0.
        /// Without the attribute, a bool in a COM interface method defaults to a two-byte
        /// VARIANT_BOOL with true as -1, and the native side would read the wrong width.
        /// </summary>
        new void DoDispose(
            [MarshalAs(UnmanagedType.I1)]
            bool argDestroyNativeWrapper
        );

        #endregion From Interface BaseImplementation_intf.IBaseImplementation

        #region From Interface ContainedObject_intf.IContainedObjectImplementation

        /// <summary>
        /// The result uses the same contained-object interface type and is marshalled as a COM
        /// interface pointer. A null pointer from native code arrives as a null reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        ContainedObject_intf.IContainedObjectImplementation GetProperty_LastState();
        /// <summary>
        /// vQuadTreeNode travels as a raw IntPtr in both the getter and the setter, so only pointer
        /// values change hands and the runtime keeps nothing alive behind them.
        /// </summary>
        new IntPtr /* RT_TInlineListNode */ GetProperty_vQuadTreeNode();
        new void SetProperty_vQuadTreeNode(
            [In]
            IntPtr /* RT_TInlineListNode */ argValue
        );
        /// <summary>
        /// TCopyMode crosses as its underlying integer value. The result comes back as an interface
        /// pointer, so the caller holds a reference-counted COM reference that keeps the native
        /// object alive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new ContainedObject_intf.IContainedObjectImplementation /* Self */ Replicate(
            TCopyMode argCopyMode
        );
        /// <summary>
        /// The destination is an [In] interface pointer, so the callee works on the object the
        /// caller passes. The caller's variable is never replaced, and nothing flows back through
        /// the parameter itself.
        /// </summary>
        new void CopyTo(
            [In, MarshalAs(UnmanagedType.Interface)]
            ContainedObject_intf.IContainedObjectImplementation argP,
            TCopyMode argCopyMode
        );
        /// <summary>
        /// These state calls have no managed return value. A failing HRESULT from any of them
        /// surfaces only as an exception, so a caller that must keep going afterwards has to catch
        /// it.
        /// </summary>
        new void PushSelfOnly();
        new void PushState(
            TCopyMode argCopyMode
        );
        new void PopState();
        new void ClearLastState();
        /// <summary>
        /// The four ref ints are blittable, so the callee writes straight into the caller's
        /// variables. C# requires each one to be assigned before the call, because ref, unlike out,
        /// needs a starting value.
        /// </summary>
        new void GetState_BoundingRectangle(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        /// <summary>
        /// Hands back a rectangle as a TCoordRectWrapper value instead of through four ref
        /// parameters.
        /// </summary>
        new TCoordRectWrapper Get_BoundingRectangle();
        /// <summary>
        /// InitAfterCreation is declared twice. COM has no overloading, so the two overloads are
        /// told apart only by their slots, the parameterless one first; swapping them would send
        /// each call to the other's native entry.
        /// </summary>
        new void InitAfterCreation();
        new void InitAfterCreation(
            [In, MarshalAs(UnmanagedType.Interface)]
            IPCBDM_Primitive argDMPrimitive
        );
        /// <summary>
        /// The owner board crosses as an IPrimitiveImplementation pointer. The reference returned
        /// to managed code keeps the native object alive until the wrapper is released or
        /// collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetInstance_OwnerBoard();
        new void SetInstance_OwnerBoard(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// System.Guid marshals as a 16-byte GUID structure. SetGuid takes it by value with [In],
        /// so the caller's Guid is never changed.
        /// </summary>
        new Guid GetGuid();
        new void SetGuid(
            [In]
            Guid argGuid
        );
        /// <summary>
        /// The three bit-field setters take masks of 16, 8 and 16 bits, matching the ushort, byte
        /// and ushort returned by the three bit-field getters further down. A mask computed as an
        /// int must be cast, which keeps only the low bits: 0x10001 cast to ushort becomes 0x0001.
        /// </summary>
        new void SetBitField1(
            ushort argMask
        );
        new void SetBitField2(
            byte argMask
        );
        new void SetBitField3(
            ushort argMask
        );
        /// <summary>
        /// The selection-memory getter and setter address one flag for each memory index, passed as
        /// a plain int. The signature sets no range on argMemoryIndex.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InSelectionMemory(
            int argMemoryIndex
        );
        new void SetProperty_InSelectionMemory(
            int argMemoryIndex,
            [MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// Boolean properties such as IsPreRoute use I1 on both the getter's return and the
        /// setter's parameter, so the native pair must read and write a single byte.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_IsPreRoute();
        new void SetProperty_IsPreRoute(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd1();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_DanglingEnd2();
        new void SetProperty_DanglingEnd1(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_DanglingEnd2(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowDashedDraw();
        new void SetProperty_ForceHollowDashedDraw(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_ForceHollowHatchedDraw();
        new void SetProperty_ForceHollowHatchedDraw(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_WasInBoard();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_InBackground();
        new void SetProperty_InBackground(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// The layer kind map crosses as an interface pointer in both directions. In the setter,
        /// [In] means the callee receives the pointer but cannot replace the caller's reference.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IMechanicalLayerKindMap GetState_LayerKindMap();
        new void SetState_LayerKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IMechanicalLayerKindMap argValue
        );
        /// <summary>
        /// The three bit-field getters return raw 16-, 8- and 16-bit values, and this interface
        /// gives them no meaning beyond their width.
        /// </summary>
        new ushort GetBitField1();
        new byte GetState_BitField2();
        new ushort GetState_BitField3();
        /// <summary>
        /// IndexForSave is a signed int, while vIndex and vTag are unsigned 16-bit values from 0 to
        /// 65535. A larger value cannot reach SetState_vIndex or SetState_vTag without a cast that
        /// drops its high bits.
        /// </summary>
        new int GetState_IndexForSave();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDRCCheck();
        /// <summary>
        /// LocalUniqueID is a uint from 0 to 4294967295. A caller that stores it in an int sees
        /// values above 2147483647 as negative.
        /// </summary>
        new uint GetState_LocalUniqueID();
        new ushort GetState_vIndex();
        new ushort GetState_vTag();
        new void SetState_IndexForSave(
            [In]
            int argValue
        );
        new void SetState_vIndex(
            [In]
            ushort argValue
        );
        new void SetState_vTag(
            [In]
            ushort argValue
        );
        new void SetState_InDRCCheck(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// The Direct paste and solder mask members come in mode and manual-expansion pairs. The
        /// mode is a TMaskExpansionMode enum passed by value, and the manual expansion is a plain
        /// int whose unit the signature does not state.
        /// </summary>
        new TMaskExpansionMode GetState_PasteMaskExpansionModeDirect();
        new void SetState_PasteMaskExpansionModeDirect(
            [In]
            TMaskExpansionMode argValue
        );
        new int GetState_PasteMaskManualExpansionDirect();
        new void SetState_PasteMaskManualExpansionDirect(
            [In]
            int argValue
        );
        new TMaskExpansionMode GetState_SolderMaskExpansionModeDirect();
        new void SetState_SolderMaskExpansionModeDirect(
            [In]
            TMaskExpansionMode argValue
        );
        new int GetState_SolderMaskManualExpansionDirect();
        new void SetState_SolderMaskManualExpansionDirect(
            [In]
            int argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_Primitive GetProperty_DMPrimitive();
        /// <summary>
        /// A second set of paste and solder mask getters and setters follows without the Direct
        /// suffix. Their setters omit [In], which changes nothing, because by-value ints and enums
        /// are marshalled in one direction only by default.
        /// </summary>
        new int GetState_PasteMaskExpansion();
        new int GetState_PasteMaskManualExpansion();
        new TMaskExpansionMode GetState_PasteMaskExpansionMode();
        new int GetState_SolderMaskExpansion();
        new int GetState_SolderMaskManualExpansion();
        new TMaskExpansionMode GetState_SolderMaskExpansionMode();
        new void SetState_PasteMaskExpansion(
            int argValue
        );
        new void SetState_PasteMaskManualExpansion(
            int argValue
        );
        new void SetState_PasteMaskExpansionMode(
            TMaskExpansionMode argValue
        );
        new void SetState_SolderMaskExpansion(
            int argValue
        );
        new void SetState_SolderMaskManualExpansion(
            int argValue
        );
        new void SetState_SolderMaskExpansionMode(
            TMaskExpansionMode argValue
        );
        /// <summary>
        /// Enabled has a general getter, a _Direct getter and getters for vNet, vPolygon,
        /// vComponent, vCoordinate and vDimension, each with its own setter. Every one is a
        /// separate slot, and the interface states no link between them.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_Direct();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vNet();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vPolygon();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vComponent();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vCoordinate();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Enabled_vDimension();
        new void SetProperty_Enabled(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_Direct(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_vNet(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_vPolygon(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_vComponent(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_vCoordinate(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new void SetProperty_Enabled_vDimension(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// The Get_/Set_ prefix on DynamicDraw and DrawAsPreview has no effect on marshalling; only
        /// the attributes decide that.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DynamicDraw();
        new void Set_DynamicDraw(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// The unique ID crosses as a BSTR. On return, the runtime copies it into a managed string
        /// and frees the BSTR with SysFreeString, so the native side must allocate it with
        /// SysAllocString. A null BSTR becomes a null string.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_UniqueID();
        /// <summary>
        /// The managed string is copied into a BSTR for the call and freed afterwards, so a callee
        /// that keeps the value must copy it. Null is sent as a null BSTR.
        /// </summary>
        new void SetProperty_UniqueID(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_DrawAsPreview();
        new void Set_DrawAsPreview(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// PropagationDelay is a 64-bit double in both directions, and the signature gives no unit.
        /// </summary>
        new double GetState_PropagationDelay();
        new void SetState_PropagationDelay(
            [In]
            double argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsEmbeddedComponentCavity();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_PadOwner();
        new void SetState_PadOwner(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// TObjectId and TV7_LayerWrapper are passed and returned by value, so their managed layout
        /// must match the native definitions field for field.
        /// </summary>
        new TObjectId GetInstance_ObjectID();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetQueuedForRedraw();
        /// <summary>
        /// MarshalAs appears here without [In], which is the same as [In] for a by-value parameter,
        /// so this setter marshals like the others.
        /// </summary>
        new void SetQueuedForRedraw(
        [MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new TV7_LayerWrapper GetInstance_Layer();
        new void SetInstance_Layer(
            TV7_LayerWrapper argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsModified();
        /// <summary>
        /// The error colour is a 32-bit unsigned value, and this interface does not define its
        /// channel layout. The DRC state comes back separately as a TDRCState enum.
        /// </summary>
        new uint GetDRCErrorColor();
        new TDRCState GetDRCState();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskEnabled();
        new void SetState_PasteMaskEnabled(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualEnabled();
        new void SetState_PasteMaskManualEnabled(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskUsePercent();
        new void SetState_PasteMaskUsePercent(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// Both percentages are doubles, and nothing in the signature fixes their scale, so a value
        /// must follow the implementer's convention.
        /// </summary>
        new double GetState_PasteMaskPercent();
        new void SetState_PasteMaskPercent(
            [In]
            double argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PasteMaskManualUsePercent();
        new void SetState_PasteMaskManualUsePercent(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        new double GetState_PasteMaskManualPercent();
        new void SetState_PasteMaskManualPercent(
            [In]
            double argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetOperState_IsModifying();
        new void SetOperState_IsModifying(
            [MarshalAs(UnmanagedType.I1)]
            bool argValue
        );
        /// <summary>
        /// SelectionMemoryFlags crosses as one unsigned byte, from 0 to 255.
        /// </summary>
        new byte GetOperState_SelectionMemoryFlags();
        new void SetOperState_SelectionMemoryFlags(
            byte argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_BackConnectedPrim();
        new void SetOperState_BackConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_ForwardConnectedPrim();
        new void SetOperState_ForwardConnectedPrim(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// ConnectiveNode, like FFPGAPin below, is a raw IntPtr, so these slots pass native
        /// addresses with no reference counting. A value read here is meaningful only while the
        /// native object behind it lives.
        /// </summary>
        new IntPtr GetOperState_ConnectiveNode();
        new void SetOperState_ConnectiveNode(
            IntPtr argValue
        );
        new uint GetOperState_PreviewColor();
        new void SetOperState_PreviewColor(
            uint argValue
        );
        /// <summary>
        /// PreviewOpacity is a 32-bit float and PreviewColor a 32-bit unsigned integer.
        /// SetState_Preview, further down, takes both in one call together with other preview
        /// values.
        /// </summary>
        new float GetOperState_PreviewOpacity();
        new void SetOperState_PreviewOpacity(
            float argValue
        );
        /// <summary>
        /// The group getters and setters for vPolygon, vComponent, vCoordinate, vDimension and
        /// vLibComponent each exchange an IGroupImplementation pointer. A null pointer maps to a
        /// null reference in either direction.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vPolygon();
        new void SetOperState_vPolygon(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vComponent();
        new void SetOperState_vComponent(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vCoordinate();
        new void SetOperState_vCoordinate(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vDimension();
        new void SetOperState_vDimension(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vLibComponent();
        new void SetOperState_vLibComponent(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        new IntPtr /* RT_THandle */ GetOperState_FFPGAPin();
        new void SetOperState_FFPGAPin(
            IntPtr /* RT_THandle */ argValue
        );
        new int GetOperState_SubPolyIndex();
        new void SetOperState_SubPolyIndex(
            int argValue
        );
        /// <summary>
        /// The deletion, touch and creation timestamps are unsigned 32-bit values. Comparing them
        /// as uint avoids the sign flip that an int cast would cause above 2147483647.
        /// </summary>
        new uint GetOperState_DeletionTimestamp();
        new void SetOperState_DeletionTimestamp(
            uint argValue
        );
        new uint GetOperState_TouchTimestamp();
        new void SetOperState_TouchTimestamp(
            uint argValue
        );
        /// <summary>
        /// The violations container crosses as an IContainerImplementation pointer. The reference
        /// the getter returns keeps the container's native object alive while it is held.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetOperState_Violations();
        new void SetOperState_Violations(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_SharedUnion GetOperState_vSharedUnion();
        new void SetOperState_vSharedUnion(
            [In, MarshalAs(UnmanagedType.Interface)]
            IPCB_SharedUnion argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOperState_SharedUnionOwner();
        new void SetOperState_SharedUnionOwner(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// The VNext, VPrev and VTail getters come together before GetProperty_3DData, and their
        /// setters come after it. The slots follow this written order, not a getter-then-setter
        /// pairing.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VNext();

        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VPrev();

        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_VTail();

        /// <summary>
        /// The 3D data type is written fully qualified because no using directive imports
        /// AdditionalPrimitive3DInformation_intf. RT_ParameterList, Coordinates_intf,
        /// HighlightManager_intf and PointArray_intf are used the same way.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new AdditionalPrimitive3DInformation_intf.I3DDataImplementation GetProperty_3DData();
        new void SetProperty_VNext(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        new void SetProperty_VPrev(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        new void SetProperty_VTail(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetOperState_vNet();
        new void SetOperState_vNet(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IGroupImplementation argValue
        );
        new int GetOperState_UnionIndex();
        new void SetOperState_UnionIndex(
            int argValue
        );
        new uint GetOperState_CreationTimestamp();
        new void SetOperState_CreationTimestamp(
            uint argValue
        );
        /// <summary>
        /// TKeepoutRestrictionsSet is passed by value in both directions, so the caller's copy is
        /// never changed by the setter.
        /// </summary>
        new TKeepoutRestrictionsSet GetProperty_KeepoutRestrictions();
        new void SetProperty_KeepoutRestrictions(
            [In]
            TKeepoutRestrictionsSet argValue
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Get_KeepoutEnabled();
        /// <summary>
        /// ExpressionResults_Set takes one boolean for each int index. ExpressionResults_Clear
        /// returns a bool of its own.
        /// </summary>
        new void ExpressionResults_Set(
            int argExpressionIndex,
            [MarshalAs(UnmanagedType.I1)]
            bool argExpressionResult
        );
        /// <summary>
        /// ExpressionResults_Get gives two results: its I1 return value and an out bool. [Out]
        /// means only the callee's value is copied back, so C# needs no starting value, and I1
        /// applies to both bytes. The signature does not say how a false return differs from a
        /// false out value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Get(
            int argExpressionIndex,
            [Out]
            [MarshalAs(UnmanagedType.I1)]
            out bool argExpressionResult
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ExpressionResults_Clear();
        new void SwapLayerPairsForCustomMaskLayers();
        /// <summary>
        /// The custom pad shape export and import take an IParameterList as an [In] interface
        /// pointer. Any changes land in the list object itself, not in the caller's reference.
        /// </summary>
        new void Export_ToParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Import_FromParameters_CustomPadShape(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// Init takes the same IPCBDM_Primitive parameter type as one InitAfterCreation overload
        /// above, yet it sits in its own slot.
        /// </summary>
        new void Init(
            [In, MarshalAs(UnmanagedType.Interface)]
            IPCBDM_Primitive argDMPrimitive
        );
        /// <summary>
        /// The modify calls take their flags with both [In] and I1 and return nothing in managed
        /// code, so a failure shows up only as an exception.
        /// </summary>
        new void BeginModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPushState
        );
        /// <summary>
        /// EndModify and CheckEndModify take the event data as a raw IntPtr: the pointer crosses,
        /// not the data it points to, and IntPtr.Zero passes through unchanged.
        /// </summary>
        new void EndModify(
            [In]
            IntPtr /* TDispatch_EventData */ argEventData
        );
        new void CancelModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPopState
        );
        /// <summary>
        /// EndCancelModify and CheckEndOrCancelModify both take two bool flags, finish first and
        /// pop second. Swapping the arguments still compiles because both have the same type.
        /// </summary>
        new void EndCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoFinishModify,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPopState
        );
        new void CheckBeginModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPushState
        );
        new void CheckCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPopState
        );
        new void CheckEndOrCancelModify(
            [In, MarshalAs(UnmanagedType.I1)]
            bool argIsFinishModify,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argDoPopState
        );
        new void CheckEndModify(
            [In]
            IntPtr /* TDispatch_EventData */ argEventData
        );
        /// <summary>
        /// Returns its result typed as IPrimitiveImplementation, whereas Replicate above returns
        /// IContainedObjectImplementation. Both take a TCopyMode and occupy separate slots.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation Replicate_IPrimitiveImplementation(
            TCopyMode argCopyMode
        );
        new TViewableObjectID GetState_ViewableObjectID();
        new void SetState_Default();
        /// <summary>
        /// Location can be read as a TCoordPointWrapper or as two ints through Getstate_x and
        /// Getstate_y. Setstate_x and Setstate_y likewise each take a single int.
        /// </summary>
        new TCoordPointWrapper GetState_Location();
        new int Getstate_x();
        new int Getstate_y();
        new void SetState_Location(
            [In]
            TCoordPointWrapper argLocation
        );
        new void Setstate_x(
            int argx
        );
        new void Setstate_y(
            int argy
        );
        /// <summary>
        /// The hit point goes in as two ints, and the answer comes back as a one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_StrictHitTest(
            int argHitX,
            int argHitY
        );
        new int ViolationCount();
        /// <summary>
        /// The five bounding-rectangle variants from _ForJumping to WithSolderMask share the
        /// four-ref-int shape, each in its own slot. GetState_BoundingRectangle_OnLayer adds a
        /// layer first and also returns a bool, so its ref values should be read together with that
        /// result.
        /// </summary>
        new void GetState_BoundingRectangle_ForJumping(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        new void GetState_BoundingRectangleForSelection(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        new void GetState_BoundingRectangleChildren(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        new void GetState_BoundingRectangleForPainting(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        new void GetState_BoundingRectangleWithSolderMask(
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_BoundingRectangle_OnLayer(
            TV7_LayerWrapper argL,
            ref int argLowX,
            ref int argLowY,
            ref int argHighX,
            ref int argHighY
        );
        /// <summary>
        /// This string getter returns a BSTR that the runtime converts and then frees, like the
        /// other string getters.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ObjectIDString();
        /// <summary>
        /// The graphical interface argument is a plain object marshalled as an IUnknown pointer, so
        /// any COM object can be passed. Import_FromUser_Execute takes the same argument and
        /// returns the same TChangeScope, with the PreProcess and PostProcess slots on either side
        /// of it.
        /// </summary>
        new TChangeScope Import_FromUser(
            [In, MarshalAs(UnmanagedType.Interface)]
            object argGraphicalInterface
        );
        new void Import_FromUser_PreProcess();
        new TChangeScope Import_FromUser_Execute(
            [In, MarshalAs(UnmanagedType.Interface)]
            object argGraphicalInterface
        );
        new void Import_FromUser_PostProcess();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsFreePrimitive();
        /// <summary>
        /// These three calls close the contained-object group, and SetState_XSizeYSize is the only
        /// one of them with a boolean result.
        /// </summary>
        new void RepositionInSpatialTree();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_XSizeYSize();
        new void SetState_LayersUsed();

        #endregion From Interface ContainedObject_intf.IContainedObjectImplementation

        #region From Interface Datalib0_intf.IPrimitiveImplementation

        /// <summary>
        /// Renaming a member in C# would not move its vtable slot, but it would break every managed
        /// caller, so IsRedundent and its neighbours keep their names as written.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRedundent();
        /// <summary>
        /// The warehouse registration members come in register and cancel pairs. The spatial pair
        /// takes the board as an IPrimitiveImplementation pointer, which the callee must AddRef to
        /// keep beyond the call.
        /// </summary>
        new void On_RegisterWithPrimaryWarehouse();
        new void On_CancelPrimaryWarehouseRegistration();
        new void On_RegisterWithSpatialWarehouse(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );
        new void On_CancelSpatialWarehouseRegistration(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );
        /// <summary>
        /// The coordinates collection is passed by ref as an interface pointer, so the callee may
        /// hand back a different object. The runtime then releases the old pointer and wraps the
        /// new one, so after the call the variable may refer to another collection.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            TCoordRectWrapper argRect
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollection(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillAnchorCoordinateCollectionInRect(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates,
            [In]
            TCoordRectWrapper argRect
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool FillCoordinateCollectionForHotspot(
            [MarshalAs(UnmanagedType.Interface)]
            ref Coordinates_intf.ICoordinatesImplementation argCoordinates
        );
        /// <summary>
        /// ClosestHotSpot and ClosestAnchor_Coord report a point through two ref ints plus a
        /// boolean. ClosestAnchor_Index reports an int index instead, and AnchorIndexToCoord takes
        /// such an index and returns coordinates, so the types let the two index methods be
        /// chained.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestHotSpot(
            int argLocX,
            int argLocY,
            ref int argHotSpotX,
            ref int argHotSpotY
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Coord(
            int argLocX,
            int argLocY,
            ref int argAnchorX,
            ref int argAnchorY
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool ClosestAnchor_Index(
            int argLocX,
            int argLocY,
            ref int argAnchorIndex
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AnchorIndexToCoord(
            int argAnchorIndex,
            ref int argAnchorX,
            ref int argAnchorY
        );
        /// <summary>
        /// These display calls from HighLight to ShowNetJumpers are parameterless void slots, and
        /// the native side receives only the interface pointer.
        /// </summary>
        new void HighLight();
        new void ConnectivelyInValidate();
        new void HideNetConnects();
        new void ShowNetConnects();
        new void HideNetJumpers();
        new void ShowNetJumpers();
        /// <summary>
        /// Both methods take an IParameterList and report a one-byte boolean result.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool SetState_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrepareForParametricPlacement(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// FreeRotate, MoveByXY, FastMoveByXY and MoveToXY share one two-int signature. A slot swap
        /// among them would compile and quietly call the wrong native method.
        /// </summary>
        new void FreeRotate(
            int argx,
            int argy
        );
        new void MoveByXY(
            int argx,
            int argy
        );
        new void FastMoveByXY(
            int argx,
            int argy
        );
        new void MoveToXY(
            int argx,
            int argy
        );
        /// <summary>
        /// The rotations take their angle as a double. SetState_SwapToOtherSide and SetState_Mirror
        /// share the shape of an int axis plus a TMirrorOperation.
        /// </summary>
        new void SetState_RotateBy(
            double argRotationAngle
        );
        new void SetState_SwapToOtherSide(
            int argAxis,
            TMirrorOperation argMirrorOperation
        );
        new void SetState_Mirror(
            int argAxis,
            TMirrorOperation argMirrorOperation
        );
        new void SetState_SwapLayerPairs();
        new void SetState_RotateAroundXY(
            int argx,
            int argy,
            double argRotationAngle
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DragTest(
            int argPntX,
            int argPntY
        );
        /// <summary>
        /// The identifier, descriptor, detail and handle getters each return a BSTR converted to a
        /// managed string. A null BSTR arrives as null, so callers joining these strings should
        /// allow for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Identifier();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DescriptorString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_DetailString();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Handle();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MaskIsDefinedOnLayer(
            [In]
            TV7_LayerWrapper argLayer
        );
        new void ResetIndex();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_ShortDescriptorString();
        /// <summary>
        /// Parameter import and export come as an unnumbered pair plus Version3, 4, 6 and 7 pairs.
        /// Only Export_ToParameters_Version3 returns a bool; the others are void.
        /// </summary>
        new void Import_FromParameters(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Export_ToParameters(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Import_FromParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Export_ToParameters_Version4(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Import_FromParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Export_ToParameters_Version6(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Import_FromParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        new void Export_ToParameters_Version7(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// RequiredParamterSpace sits between the Version7 and Version3 pairs, so the slots are not
        /// grouped by version number. A member inserted anywhere above would shift this slot and
        /// every one after it.
        /// </summary>
        new int RequiredParamterSpace();
        new void Import_FromParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Export_ToParameters_Version3(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation ApplyPadTransformation(
            [MarshalAs(UnmanagedType.I1)]
            bool argAplyExtendData
        );
        new void RevertPadTransformation();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsRoom();
        new TObjectId GetState_ObjectIdUseOwner();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_LockedUseOwner();
        /// <summary>
        /// MaskExpansion and HasMaskExpansion both take a mask layer by value; the first returns an
        /// int and the second a one-byte boolean.
        /// </summary>
        new int MaskExpansion(
            TV7_LayerWrapper argMaskLayer
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasMaskExpansion(
            TV7_LayerWrapper argMaskLayer
        );
        new void NormalizeComponentRotation();
        new void RemoveFromGraphicalView();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasPasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasSolderMaskExpansion();
        /// <summary>
        /// The touching-primitives container is an [In] interface pointer, so the callee can change
        /// the shared container object while the caller's reference stays the same. The two flags
        /// follow in the order last-state, then vias-as-tracks.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetTouchingTracksArcs(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argTouchingPrims,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argIsLastState,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argTreatViasAsTracks
        );
        new void GetTouchedPadVia(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argNonNetPrimsToCheck,
            TV7_LayerWrapper argLayer
        );
        new void SetState_Board(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );
        /// <summary>
        /// These Calculated getters take no parameters. They return ints, except for the topology
        /// and the plane connect style, which are enums, and the paste-mask-enabled flag, which is
        /// a one-byte boolean.
        /// </summary>
        new int GetState_Calculated_RoutingMinWidth();
        new TNetTopology GetState_Calculated_Topology();
        new int GetState_Calculated_RoutingViaWidth();
        new int GetState_Calculated_ReliefConductorWidth();
        new int GetState_Calculated_ReliefEntries();
        new int GetState_Calculated_ReliefAirGap();
        new int GetState_Calculated_PasteMaskExpansion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Calculated_PasteMaskEnabled();
        new int GetState_Calculated_SolderMaskExpansion();
        new int GetState_Calculated_PowerPlaneClearance();
        new int GetState_Calculated_PowerPlaneReliefExpansion();
        new TPlaneConnectStyle GetState_Calculated_PowerPlaneConnectStyle();
        /// <summary>
        /// The two conversion getters mirror each other's types: one takes a double and returns an
        /// int, the other takes an int and returns a double, both for one layer passed by value. An
        /// int result cannot carry a fraction.
        /// </summary>
        new int GetState_MaskExpansionFromPercentageOnLayer(
            TV7_LayerWrapper argLayer,
            double argMaskPercentage
        );
        new double GetState_MaskPercentageFromExpansionOnLayer(
            TV7_LayerWrapper argLayer,
            int argMaskExpansion
        );
        /// <summary>
        /// The flag getters and setters from GetProperty_Selected to SetInPolygonUnshelving take
        /// argB as a one-byte boolean. SetProperty_Selected and SetSelectedBitField are separate
        /// slots with the same signature.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetProperty_Selected();
        new void SetProperty_Selected(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        new void SetSelectedBitField(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DisplayOnHiddenLayers();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PrimUsed();
        new void SetPrimUsed(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DRCError();
        new void SetRealTimeDRCError(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag1();
        new void SetMiscFlag1(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag2();
        new void SetMiscFlag2(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool MiscFlag3();
        new void SetMiscFlag3(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool EnableDraw();
        new void SetEnableDraw(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool Moveable();
        new void SetMoveable(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetUserRouted();
        new void SetUserRouted(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TearDrop();
        new void SetTearDrop(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting();
        new void SetIsTenting(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Top();
        new void SetIsTenting_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTenting_Bottom();
        new void SetIsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Top();
        new void SetIsPasteEnabled_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsPasteEnabled_Bottom();
        new void SetIsPasteEnabled_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        /// <summary>
        /// The testpoint flags are split by top and bottom side, and the assembly flags repeat that
        /// split, each with its own setter. Many neighbouring slots here share one signature, so
        /// their order must match the native table exactly.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Top();
        new void SetIsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTestPoint_Bottom();
        new void SetIsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Top();
        new void SetIsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsAssyTestPoint_Bottom();
        new void SetIsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsGroup();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsKeepout();
        new void SetIsKeepout(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSmartUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool AllowGlobalEdit();
        new void SetAllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool PolygonOutline();
        new void SetPolygonOutline(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TempLocked();
        new void SetTempLocked(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InBoard();
        new void SetInBoard(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygon();
        new void SetInPolygon(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InComponent();
        new void SetInComponent(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InNet();
        new void SetInNet(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InCoordinate();
        new void SetInCoordinate(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InDimension();
        new void SetInDimension(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InPolygonUnshelving();
        new void SetInPolygonUnshelving(
            [MarshalAs(UnmanagedType.I1)]
            bool argB
        );
        /// <summary>
        /// IsSaveable takes the required file format version by value as a TAdvPCBFileFormatVersion
        /// enum.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsElectricalPrim();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(
            TAdvPCBFileFormatVersion argRequiredVersion
        );
        /// <summary>
        /// The logical net, component and polygon getters return IGroupImplementation, but
        /// GetLogicalDifferentialPair returns IPrimitiveImplementation. The two types are not
        /// interchangeable on the caller's side.
        /// </summary>
        new uint GetHighLightColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalNet();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalComponent();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IGroupImplementation GetLogicalPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetLogicalDifferentialPair();
        new int GetBoardOriginX();
        new int GetBoardOriginY();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool DrawUsingViolationColor();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HandleNeeded();
        /// <summary>
        /// CreateHandle and DestroyHandle take no arguments, and HandleNeeded above reports a
        /// one-byte boolean.
        /// </summary>
        new void CreateHandle();
        new void DestroyHandle();
        new void ResetUniqueIds();
        new void ResetGuids();
        /// <summary>
        /// SetState_Preview takes eight by-value values: an I1 enable flag, a uint colour, a float
        /// opacity, the ints argZ and argHeight, and three floats. Because neighbouring parameters
        /// share types, misordered arguments compile without error.
        /// </summary>
        new void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)]
            bool argEnable,
            uint argColor,
            float argOpacity,
            int argZ,
            int argHeight,
            float argSX,
            float argSY,
            float argSZ
        );
        new void GatherConnectedNets(
            [In, MarshalAs(UnmanagedType.Interface)]
            AbstractContainer_intf.IContainerImplementation argNetList
        );
        new void SwapAssemblyTestPoint();
        new void SwapFabricationTestPoint();
        new void SwapTenting();
        /// <summary>
        /// IsEqualTo takes the other primitive as an [In] interface pointer and answers with a
        /// one-byte boolean.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsEqualTo(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool HasOwnPropertiesDialog();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_LayerSet GetForbiddenLayers();
        new TV7_LayerWrapper DefaultLayerForPlacement();
        /// <summary>
        /// TryReplaceLayerByKind and TryReplaceLayerByKindMap return a one-byte boolean.
        /// TryReplaceLayerByLayer is void and takes the board before the map, the reverse of the
        /// other two.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKind(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            TMechanicalLayerKind argKind,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool TryReplaceLayerByKindMap(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IMechanicalLayerKindMap argLayerMap,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard
        );
        new void TryReplaceLayerByLayer(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argBoard,
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.ILayersMap argLayerMap
        );
        new void SwitchOnManualExpansionMode(
            TV7_LayerWrapper argLayer
        );
        /// <summary>
        /// Returns an IPCBDM_GeometricPrimitive from the imported geometric namespace, unlike
        /// GetProperty_DMPrimitive, which returns IPCBDM_Primitive.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCBDM_GeometricPrimitive DMGeometricPrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool InKeepoutRestriction(
            TKeepoutRestrictionsSet argKeepoutRestrictionsSet
        );
        new void ApplyPadSpecificProperties(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPad
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSplitPlaneRegion();
        new void SetKeepoutIfPrimOnKeepOutLayer();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string HelpObjectIDStrings();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsData3DDefined();
        new void NewSharedUnion();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool NeedsToProcessSharedUnion();
        /// <summary>
        /// ExpandPrimitive takes an IProcPrimitive as an [In] interface pointer. HandleBeforeClear
        /// and HandleClear then end the primitive group as two parameterless slots.
        /// </summary>
        new void ExpandPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IProcPrimitive argProc
        );
        new void HandleBeforeClear();
        new void HandleClear();

        #endregion From Interface Datalib0_intf.IPrimitiveImplementation

        #region From Interface GenericViolation_intf.IViolationImplementation

        /// <summary>
        /// The rule crosses as an IPrimitiveImplementation, the same type used for primitives, and
        /// GetRuleKind returns the TRuleKind enum separately.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetRule();
        new void SetRule(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argRule
        );
        new TRuleKind GetRuleKind();
        /// <summary>
        /// The name getter returns a BSTR that the runtime frees, and the setter sends a temporary
        /// BSTR that is freed after the call.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_Name();
        new void SetProperty_Name(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argValue
        );
        new void DoCrossProbe();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsCustomDrawViolation();

        #endregion From Interface GenericViolation_intf.IViolationImplementation

        #region From Interface AbstractViolation_intf.IAbstractViolationImplementation

        /// <summary>
        /// Takes a highlight manager and a masking flag, and is a distinct slot from HighLight and
        /// DoHighlight.
        /// </summary>
        new void Highlight_IAbstractViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]
            HighlightManager_intf.IGroupHighlightManagerImplementation argHighlightManager,
            [In, MarshalAs(UnmanagedType.I1)]
            bool argMasking
        );
        new void MakeViolationLayerCurrent();
        /// <summary>
        /// The rule set is passed by ref with [In], which limits copying to the callee's direction.
        /// IsForRuleKind takes a single TRuleKind by value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForAnyRuleKindInSet(
            [In]
            ref TRuleSet argRuleKindSet
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsForRuleKind(
            TRuleKind argRuleKind
        );
        /// <summary>
        /// These four link methods each take one IPrimitiveImplementation, and only
        /// GetOriginalPrimitive returns a value.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetOriginalPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argRelatedPRimitive
        );
        new void ClearAndRemoveLinkFromRelatedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void UnlinkPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void LinkToPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void FillHighlightParameters(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_ParameterList.IParameterList argParameters
        );
        /// <summary>
        /// Takes the rule and two primitives as three interface pointers in that order. Since all
        /// three share one type, a swapped argument still compiles.
        /// </summary>
        new void InitAfterCreation_IViolationImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argRule,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argP1,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argP2
        );
        /// <summary>
        /// GetPrimitive1 and GetPrimitive2 come before their setters. GetState_Primitive1 and
        /// GetState_Primitive2 further down are separate slots with the same return type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetPrimitive2();
        new void SetPrimitive1(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrim
        );
        new void SetPrimitive2(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrim
        );
        /// <summary>
        /// GetCustomRect and SetCustomRect are separated by GetInvolvedPrims, which returns an
        /// IContainerImplementation. The rectangle travels as a TCoordRectWrapper by value.
        /// </summary>
        new TCoordRectWrapper GetCustomRect();
        [return: MarshalAs(UnmanagedType.Interface)]
        new AbstractContainer_intf.IContainerImplementation GetInvolvedPrims();
        new void SetCustomRect(
            [In]
            TCoordRectWrapper argValue
        );

        #endregion From Interface AbstractViolation_intf.IAbstractViolationImplementation

        #region From Interface BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation

        /// <summary>
        /// The waiver members report one-byte flags and a uint colour, and they exchange waived
        /// info as an IPCB_WaivedViolationInfo pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaiveable();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetIsWaived();
        new uint GetViolationColor();
        [return: MarshalAs(UnmanagedType.Interface)]
        new RT_PCB.IPCB_WaivedViolationInfo GetWaivedInfo();
        new void SetWaivedInfo(
            [In, MarshalAs(UnmanagedType.Interface)]
            RT_PCB.IPCB_WaivedViolationInfo argInfo
        );
        /// <summary>
        /// The setter comes before the getter here, and the description crosses as a BSTR in both
        /// directions.
        /// </summary>
        new void SetState_Description(
            [In, MarshalAs(UnmanagedType.BStr)]
            string argValue
        );
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_Description();

        #endregion From Interface BaseCustomDrawViolation_intf.IBaseCustomDrawnViolationImplementation

        #region From Interface TestpointViolation_intf.ITestpointViolation_BaseImplementation

        /// <summary>
        /// SubPolyIndex1 and SubPolyIndex2 are signed ints, distinct from GetOperState_SubPolyIndex
        /// in the contained-object group.
        /// </summary>
        new int GetSubPolyIndex1();
        new int GetSubPolyIndex2();
        new void SetSubPolyIndex1(
            int argValue
        );
        new void SetSubPolyIndex2(
            int argValue
        );
        /// <summary>
        /// Takes no arguments, unlike Init and the InitAfterCreation variants elsewhere in this
        /// interface.
        /// </summary>
        new void Init_IViolationImplementation();
        new void UpdateDisplayForAssociatedPrimitives();
        /// <summary>
        /// The WithParams form takes the two primitives explicitly, while the plain form above
        /// takes none.
        /// </summary>
        new void UpdateDisplayForAssociatedPrimitivesWithParams(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive1,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive2
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsViolationUnary();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetState_SpecificDetailsString();
        new void DoHighlight();
        /// <summary>
        /// GetPrimitiveDescription and GetPrimitiveKindDescription share one signature, a primitive
        /// in and a BSTR out, so only their slot order tells them apart natively.
        /// </summary>
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveDescription(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetPrimitiveKindDescription(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void RemovePrimitiveFromViolation(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive1();
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetState_Primitive2();
        /// <summary>
        /// Both return one-byte booleans, and IsTheSameViolation takes the other violation through
        /// the GenericViolation_intf.IViolationImplementation type.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsValid();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsTheSameViolation(
            [In, MarshalAs(UnmanagedType.Interface)]
            GenericViolation_intf.IViolationImplementation argViolation
        );
        /// <summary>
        /// These four methods each take a single primitive pointer, and only
        /// IsDirectlyConnectedPrimitive returns a value.
        /// </summary>
        new void ReplacePrimitive1(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void ReplacePrimitive2(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        new void AddInvolvedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsDirectlyConnectedPrimitive(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrimitive
        );

        #endregion From Interface TestpointViolation_intf.ITestpointViolation_BaseImplementation

        #region From Interface TestpointViolation_intf.ITestpointSingleObjViolationImplementation

        /// <summary>
        /// GetBoundingRect and SetBoundingRect use TCoordRectWrapper by value and are separate
        /// slots from Get_BoundingRectangle and GetCustomRect.
        /// </summary>
        new TCoordRectWrapper GetBoundingRect();
        new void SetBoundingRect(
            [In]
            TCoordRectWrapper argValue
        );
        /// <summary>
        /// CircleRadius is an int and Location a TCoordPointWrapper. Both getters come first, then
        /// both setters.
        /// </summary>
        new int GetProperty_CircleRadius();
        new TCoordPointWrapper GetProperty_Location();
        new void SetProperty_CircleRadius(
            [In]
            int argValue
        );
        new void SetProperty_Location(
            [In]
            TCoordPointWrapper argValue
        );
        /// <summary>
        /// Takes five arguments: the rule, two primitives, a layer by value and, last, a helper
        /// primitive.
        /// </summary>
        new void InitAfterCreation_ITestpointViolation_BaseImplementation(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argRule,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrim1,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argPrim2,
            TV7_LayerWrapper argViolLayer,
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argHelperPrim
        );
        /// <summary>
        /// The helper primitive getter is followed by the text height, text location and violation
        /// text getters before its setter.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new Datalib0_intf.IPrimitiveImplementation GetProperty_HelperPrim();
        new int GetProperty_TextHeight();
        new TCoordPointWrapper GetProperty_TextLocation();
        [return: MarshalAs(UnmanagedType.BStr)]
        new string GetProperty_ViolationText();
        new void SetProperty_HelperPrim(
            [In, MarshalAs(UnmanagedType.Interface)]
            Datalib0_intf.IPrimitiveImplementation argValue
        );
        /// <summary>
        /// The arrow and line getters alternate, a TCoordLine by value and then an IPointArray
        /// pointer, first for the first pair and then for the second. They are the last slots of
        /// the interface, and no setters are declared for them.
        /// </summary>
        new TCoordLine GetProperty_1StArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        new PointArray_intf.IPointArray GetProperty_1StVLine();
        new TCoordLine GetProperty_2NdArrowLine();
        [return: MarshalAs(UnmanagedType.Interface)]
        new PointArray_intf.IPointArray GetProperty_2NdVLine();

        #endregion From Interface TestpointViolation_intf.ITestpointSingleObjViolationImplementation

        #region From Interface TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation

        #endregion From Interface TestpointViolation_intf.ITestpointSingleObjSizeViolationImplementation

    }
}
