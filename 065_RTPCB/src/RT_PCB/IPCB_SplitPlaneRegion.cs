/*
 * Declares the COM interface through which managed code drives a native split-plane region object.
 * Each call goes straight through the interface's vtable, and every declared method takes one slot
 * in declaration order. Members inherited from the primitive and region interfaces are redeclared
 * with new, because .NET COM interop does not carry base-interface slots into a derived IUnknown
 * interface. That redeclared block must come first and keep its order. After it come the region
 * geometry methods, and last the split-plane link.
 */
using System.Runtime.InteropServices;
using System.Text;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// The Guid is the interface ID that QueryInterface is asked for when a native pointer is cast
    /// to this type. InterfaceIsIUnknown means no IDispatch slots come first, so the first declared
    /// member takes the first slot after the three IUnknown methods.
    /// </summary>
    [ComVisible(true)]
    [Guid("9812F876-C979-4E79-B845-84668342D5D9")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IPCB_SplitPlaneRegion : IPCB_Region, IPCB_Primitive
    {
        /// <summary>
        /// Interface-typed results are marshalled as COM interface pointers and wrapped in runtime
        /// callable wrappers. A null native pointer comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Board GetState_Board();
        new TObjectId GetState_ObjectID();
        new TV6_Layer GetState_Layer();
        /// <summary>
        /// I1 makes the marshaller read a one-byte bool. Without it, the default four-byte BOOL
        /// mapping would read past the single byte the native side returns.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Selected();
        new void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsPreRoute();
        new void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// argIndex is passed through with no managed range check.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InSelectionMemory(int argIndex);
        new void SetState_InSelectionMemory(int argIndex,
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PadCacheRobotFlag();
        new void SetState_PadCacheRobotFlag(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled();
        new void SetState_Enabled(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_Direct();
        new void SetState_Enabled_Direct(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_vNet();
        new void SetState_Enabled_vNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_vPolygon();
        new void SetState_Enabled_vPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_vComponent();
        new void SetState_Enabled_vComponent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_vCoordinate();
        new void SetState_Enabled_vCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Enabled_vDimension();
        new void SetState_Enabled_vDimension(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Used();
        new void SetState_Used(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DRCError();
        new void SetState_DRCError(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_MiscFlag1();
        new void SetState_MiscFlag1(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_MiscFlag2();
        new void SetState_MiscFlag2(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_MiscFlag3();
        new void SetState_MiscFlag3(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_EnableDraw();
        new void SetState_EnableDraw(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_Moveable();
        new void SetState_Moveable(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_UserRouted();
        new void SetState_UserRouted(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_TearDrop();
        new void SetState_TearDrop(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsTenting();
        new void SetState_IsTenting(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsTenting_Top();
        new void SetState_IsTenting_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsTenting_Bottom();
        new void SetState_IsTenting_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsTestPoint_Top();
        new void SetState_IsTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsTestPoint_Bottom();
        new void SetState_IsTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsAssyTestPoint_Top();
        new void SetState_IsAssyTestPoint_Top(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsAssyTestPoint_Bottom();
        new void SetState_IsAssyTestPoint_Bottom(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsKeepout();
        new void SetState_IsKeepout(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_AllowGlobalEdit();
        new void SetState_AllowGlobalEdit(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_PolygonOutline();
        new void SetState_PolygonOutline(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InBoard();
        new void SetState_InBoard(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InPolygon();
        new void SetState_InPolygon(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InComponent();
        new void SetState_InComponent(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InNet();
        new void SetState_InNet(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InCoordinate();
        new void SetState_InCoordinate(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_InDimension();
        new void SetState_InDimension(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_DrawAsPreview();
        new void SetState_DrawAsPreview(
            [MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// This getter has no matching setter, so the slot after it belongs to SetState_Board.
        /// Adding a setter here would shift every later slot.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        new bool GetState_IsElectricalPrim();
        new void SetState_Board(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        new void SetState_Layer(
            TV6_Layer argLayer);
        /// <summary>
        /// Strings without MarshalAs use the default COM interop mapping, BSTR. The marshaller
        /// copies each one into a managed string.
        /// </summary>
        new string GetState_ObjectIDString();
        new string GetState_Identifier();
        new string GetState_DescriptorString();
        new string GetState_DetailString();
        new string GetState_UniqueId();
        new string GetState_Handle();
        /// <summary>
        /// [In] only marks direction. A string argument is not copied back, so any change made
        /// natively is not seen by the caller.
        /// </summary>
        new void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// Index is a 16-bit unsigned value, so anything above 65535 cannot be passed, while
        /// UnionIndex takes a full int.
        /// </summary>
        new ushort GetState_Index();
        new void SetState_Index(
            ushort argIndex);
        new int GetState_UnionIndex();
        new void SetState_UnionIndex(
            int argValue);
        /// <summary>
        /// Relief, clearance and mask values come back as raw ints, with no unit conversion on the
        /// managed side.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Net GetState_Net();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Component GetState_Component();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Polygon GetState_Polygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Coordinate GetState_Coordinate();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Dimension GetState_Dimension();
        TViewableObjectID GetState_ViewableObjectID();
        /// <summary>
        /// A null argument is marshalled as a null interface pointer.
        /// </summary>
        new void SetState_Net(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        new void SetState_Component(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue
        );
        new void SetState_Polygon(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        new void SetState_Coordinate(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        new void SetState_Dimension(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

        /// <summary>
        /// Returns the native object's address as a pointer-sized integer. The value means
        /// something only while that object is alive, and nothing here holds a reference to keep it
        /// alive.
        /// </summary>
        new nint I_ObjectAddress();
        /// <summary>
        /// Rectangles are returned by value, so the TCoordRect layout must match the native record
        /// exactly for the fields to land correctly.
        /// </summary>
        new TCoordRect BoundingRectangle();
        new TCoordRect BoundingRectangleForSelection();
        new TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsFreePrimitive();
        [return: MarshalAs(UnmanagedType.I1)]
        new bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        new void MoveByXY(int argX, int argY);
        new void MoveToXY(int argX, int argY);
        new void RotateBy(double argngle);
        new void FlipXY(int argxis, TMirrorOperation argMirrOp);
        new void Mirror(int argxis, TMirrorOperation argMirrOp);

        new void SwapLayerPairs();
        new void GraphicallyInvalidate();
        new void BeginModify();
        new void EndModify();
        new void CancelModify();
        /// <summary>
        /// The StringBuilder is marshalled as a caller-allocated wide-character buffer. The native
        /// side writes into its existing capacity and cannot enlarge it, so create the builder with
        /// enough capacity before the call.
        /// </summary>
        new void Export_ToParameters(
            [MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);
        new int RequiredParamterSpace();

        /// <summary>
        /// The layer is exposed twice: as TV6_Layer through GetState_Layer and SetState_Layer, and
        /// as TV7_Layer here. Both pairs hold vtable slots, so neither can be removed without
        /// moving every slot after it.
        /// </summary>
        new void SetState_V7Layer(TV7_Layer argL);
        new TV7_Layer GetState_V7Layer();

        new TCoordRect BoundingRectangleChildren();
        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Primitive Replicate();
        /// <summary>
        /// All eight arguments are passed by value in this order. Only the bool needs an explicit
        /// one-byte mapping, since the ints, the uint and the floats are blittable as they stand.
        /// </summary>
        new void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argz,
            int argHeight,
            float argsx,
            float argsy,
            float argSZ);


        // IPCB_Region interface
        TRegionKind GetState_Kind();
        /// <summary>
        /// The region members are declared without new, and their slots follow directly after
        /// SetState_Preview.
        /// </summary>
        void SetState_Kind(TRegionKind argValue);
        string GetState_Name();
        void SetState_Name(string argValue);
        /// <summary>
        /// Area is a 64-bit long, while coordinates are int. For example, two extents of 100000
        /// multiply to 10000000000, which fits a long but overflows an int.
        /// </summary>
        long GetState_Area();
        /// <summary>
        /// Here the setter comes before the getter, the reverse of the other pairs in this block.
        /// That order is part of the slot layout.
        /// </summary>
        void SetState_CavityHeight(int argValue);
        int GetState_CavityHeight();

        // Methods
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon GetGeometricPolygon();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour GetMainContour();

        /// <summary>
        /// Holes are read by index. Take the count from GetHoleCount, then call GetHole with an
        /// argI within that count; the managed side does no bounds check.
        /// </summary>
        int GetHoleCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Contour GetHole(int argI);

        void SetOutlineContour(
            [MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);
        void SetGeometricPolygon(
            [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argGeometricPolygon);

        /// <summary>
        /// Unlike RotateBy, this takes an explicit X/Y point along with the double angle.
        /// </summary>
        void RotateAroundXY(
            int argX, int argY,
            double argngle);

        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSimpleRegion();

        /// <summary>
        /// The owning split plane is read and written as a COM interface pointer, and null marshals
        /// as a null pointer.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_SplitPlane GetState_SplitPlane();
        void SetState_SplitPlane(
            [MarshalAs(UnmanagedType.Interface)] IPCB_SplitPlane argValue);
    }
}
