/*
 * Declares a COM interface that pairs per-object accessors with container methods that add,
 * remove, index and iterate child primitives. The accessors cover flags, layer, linked net,
 * component, polygon, coordinate and dimension, and position. Although IPCB_Group and
 * IPCB_Primitive are named as bases, COM interop builds this interface's vtable only from the
 * members declared here, in this order, after the three IUnknown slots. No member carries
 * PreserveSig, so each is called as an HRESULT-returning method with any return value moved to a
 * trailing out parameter, and a failing HRESULT surfaces in .NET as an exception.
 */
using System;
using System.Runtime.InteropServices;
using RT_ParameterList;
using RT_PCB;
using Basic;
using System.Text;

namespace PCBInterfaces
{
    /// <summary>
    /// Because the vtables differ, a caller holding IPCB_Group or IPCB_Primitive must query this
    /// IID to reach these slots.
    /// </summary>
    [Guid("BD242766-67BE-47C6-B8C5-6F2C7099E78B")]
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_Group2 : IPCB_Group, IPCB_Primitive
    {
        /// <summary>
        /// Returns marked Interface come back as COM interface pointers, which the runtime wraps in
        /// a callable wrapper that holds a reference until it is released or collected.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Board GetState_Board();
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// Every Boolean in this interface, returned or passed, is marshaled as one byte (I1)
        /// rather than a VARIANT_BOOL. The marshaler writes true as 1, and any nonzero byte reads
        /// back as true.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Selected();
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] Boolean argb);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] Boolean argb);
        /// <summary>
        /// The selection-memory flags are addressed by a plain Int32 index, and the declaration
        /// sets no range for it, so valid indexes are whatever the implementation accepts.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InSelectionMemory(Int32 argIndex);
        void SetState_InSelectionMemory(Int32 argIndex, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_Direct();
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_vNet();
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Used();
        void SetState_Used([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_DRCError();
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_MiscFlag1();
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_MiscFlag2();
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_MiscFlag3();
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_EnableDraw();
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_Moveable();
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_UserRouted();
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_TearDrop();
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsTenting();
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsTenting_Top();
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsKeepout();
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_PolygonOutline();
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InBoard();
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InPolygon();
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InComponent();
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InNet();
        void SetState_InNet([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InCoordinate();
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_InDimension();
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_DrawAsPreview();
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_IsElectricalPrim();
        /// <summary>
        /// The object setters pass interface pointers, so the callee receives a reference to the
        /// caller's object, not its data.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);
        /// <summary>
        /// String returns with no MarshalAs default to BSTR in COM interop, and the marshaler turns
        /// each into a .NET string and frees the native BSTR.
        /// </summary>
        String GetState_ObjectIDString();
        String GetState_Identifier();
        String GetState_DescriptorString();
        String GetState_DetailString();
        String GetState_UniqueId();
        String GetState_Handle();
        void SetState_UniqueID([In] String argValue);
        /// <summary>
        /// The index is an unsigned 16-bit value, so only 0 through 65535 can cross. A caller
        /// holding an Int32 must narrow it, and 65536 cast unchecked becomes 0.
        /// </summary>
        UInt16 GetState_Index();
        void SetState_Index(UInt16 argIndex);
        Int32 GetState_UnionIndex();
        void SetState_UnionIndex(Int32 argValue);
        /// <summary>
        /// Enum and struct types such as TPlaneConnectStyle cross by value, so their layout must
        /// match the native declaration exactly.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        Int32 GetState_ReliefConductorWidth();
        Int32 GetState_ReliefEntries();
        Int32 GetState_ReliefAirGap();
        Int32 GetState_PasteMaskExpansion();
        Int32 GetState_SolderMaskExpansion();
        Int32 GetState_PowerPlaneClearance();
        Int32 GetState_PowerPlaneReliefExpansion();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Net GetState_Net();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Component GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Polygon GetState_Polygon();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Dimension GetState_Dimension();
        TViewableObjectID GetState_ViewableObjectID();
        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);
        /// <summary>
        /// The address comes back as an IntPtr with no marshaling, so unlike the interface returns
        /// it holds no COM reference and keeps nothing alive.
        /// </summary>
        IntPtr I_ObjectAddress();
        /// <summary>
        /// With the HRESULT signature, each TCoordRect is returned through a hidden out pointer
        /// filled by the callee, so the struct's field layout must agree on both sides.
        /// </summary>
        TCoordRect BoundingRectangle();
        TCoordRect BoundingRectangleForSelection();
        TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)] Boolean IsHidden();
        [return: MarshalAs(UnmanagedType.I1)] Boolean IsFreePrimitive();
        [return: MarshalAs(UnmanagedType.I1)] Boolean IsSaveable(TAdvPCBFileFormatVersion argVer);
        void MoveByXY(Int32 argX, Int32 argY);
        void MoveToXY(Int32 argX, Int32 argY);
        void RotateBy(Double argngle);
        void FlipXY(Int32 argxis, TMirrorOperation argMirrOp);
        void Mirror(Int32 argxis, TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        void BeginModify();
        void EndModify();
        void CancelModify();
        /// <summary>
        /// This Export_ToParameters takes a StringBuilder marshaled as a wide-character (LPWStr)
        /// buffer whose size comes from its Capacity. The native side sees only a pointer, not the
        /// length, so Capacity must be large enough before the call. The marshaler copies text back
        /// up to the first null character.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        Int32 RequiredParamterSpace();
        /// <summary>
        /// The V7 accessors are separate slots with their own TV7_Layer type, distinct from
        /// SetState_Layer and GetState_Layer, which use TV6_Layer.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Primitive Replicate();
        /// <summary>
        /// The preview arguments all cross by value: the colour as a UInt32, the float values as
        /// 4-byte Single, and the two Int32 values unchanged.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] Boolean argEnable, UInt32 argColor, Single argOpacity, Int32 argz, Int32 argHeight, Single argsx, Single argsy, Single argSZ);
        Int32 GetState_XLocation();
        Int32 GetState_YLocation();
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_PrimitiveLock();
        [return: MarshalAs(UnmanagedType.I1)] Boolean GetState_LayerUsed(TV6_Layer argL);
        void SetState_XLocation(Int32 argX);
        void SetState_YLocation(Int32 argY);
        void SetState_PrimitiveLock([MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void SetState_LayerUsed(TV6_Layer argL, [MarshalAs(UnmanagedType.I1)] Boolean argValue);
        void FreePrimitives();
        /// <summary>
        /// GetPrimitiveAt takes both an Int32 position and a TObjectId, and GetPrimitiveCount takes
        /// a TObjectSet. Fetching and counting therefore depend on an object-kind argument as well
        /// as a number.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Primitive GetPrimitiveAt(Int32 argI, TObjectId argObjectId);
        Int32 GetPrimitiveCount(TObjectSet argObjectSet);
        [return: MarshalAs(UnmanagedType.I1)] Boolean SetState_XSizeYSize();
        [return: MarshalAs(UnmanagedType.I1)] Boolean FastSetState_XSizeYSize();
        void SetState_LayersUsedArray();
        /// <summary>
        /// GroupIterator_Create returns a fresh iterator interface pointer. GroupIterator_Destroy
        /// then takes the variable holding it, so the two calls run in that order on the same
        /// variable.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_GroupIterator GroupIterator_Create();
        /// <summary>
        /// A ref interface parameter is marshaled as a pointer to an interface pointer, in both
        /// directions. Whatever the callee stores there, including null, replaces the caller's
        /// variable on return.
        /// </summary>
        void GroupIterator_Destroy([MarshalAs(UnmanagedType.Interface)] ref IPCB_GroupIterator argIterator);
        void AddPCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        void RemovePCBObject([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPCBObject);
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Primitive ReplicateWithChildren();
        void RegisterWithGroupWarehouse([MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argP);
        /// <summary>
        /// Container_Count returns an Int32, and At and AtPut take Int32 positions with no range
        /// stated in the declaration.
        /// </summary>
        Int32 Container_Count();
        void CancelAllPrimitiveRegistrations();
        void CancelAllPrimitivePrimaryWarehouseRegistrations();
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Primitive At(Int32 argIndex);
        void SetState_RotateAroundXY(Int32 argX, Int32 argY, Double argRotationAngle);
        /// <summary>
        /// AtPut is the last slot, so any new member must follow it to keep every earlier method at
        /// its offset.
        /// </summary>
        void AtPut(Int32 argIndex, [In][MarshalAs(UnmanagedType.Interface)] IPCB_Primitive argPrimitive);
    }
}
