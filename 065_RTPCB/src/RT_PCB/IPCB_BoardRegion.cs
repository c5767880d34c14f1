/*
 * Declares the COM contract through which managed code reads and changes a native board region. It
 * covers flag getter and setter pairs, links to board, net, component, polygon, coordinate and
 * dimension, and geometry queries and transforms. It also covers modification calls, contour and
 * hole access, and bending-line and coverlay operations. No managed state is kept, and each call
 * goes through the runtime callable wrapper to the native object. Because no member carries
 * PreserveSig, each native method is expected to return an HRESULT with the declared result as a
 * trailing out value, and a failure HRESULT surfaces as a thrown exception.
 */
namespace RT_PCB
{
    using System.Runtime.InteropServices;
    using System.Text;

    #region Interface IPCB_BoardRegion

    /// <summary>
    /// The Guid is the IID the runtime passes to QueryInterface when a native object is cast to
    /// this interface, so it has to equal the IID the native object answers to, or the cast throws
    /// InvalidCastException. InterfaceIsIUnknown means the vtable holds only the three IUnknown
    /// slots before these members. Binding is by slot, never by name: declaration order is slot
    /// order, so inserting, removing or reordering a member shifts every later call onto the wrong
    /// native method. Renaming a member changes nothing at run time.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("342ED991-2EB6-479E-83AF-706CD4F2A261")]
    public interface IPCB_BoardRegion : IPCB_Region, IPCB_Primitive
    {
        /// <summary>
        /// An interface return is marshalled as a COM interface pointer and wrapped in a runtime
        /// callable wrapper; a null pointer from native code comes back as null.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_Board GetState_Board();

        TObjectId GetState_ObjectID();

        TV6_Layer GetState_Layer();

        /// <summary>
        /// UnmanagedType.I1 makes the bool cross as a single byte, not the four-byte Win32 BOOL
        /// that is the default. Each bool result and argument in this interface is marked the same
        /// way, and the size has to match the native signature or the value is read from the wrong
        /// width.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Selected();

        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsPreRoute();

        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);

        /// <summary>
        /// The index goes to native code unchanged; nothing on the managed side checks its range.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InSelectionMemory(int argIndex);

        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PadCacheRobotFlag();

        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled();

        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_Direct();

        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_vNet();

        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_vPolygon();

        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_vComponent();

        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_vCoordinate();

        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Enabled_vDimension();

        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Used();

        void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_DRCError();

        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_MiscFlag1();

        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_MiscFlag2();

        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_MiscFlag3();

        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_EnableDraw();

        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Moveable();

        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_UserRouted();

        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_TearDrop();

        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsTenting();

        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsTenting_Top();

        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsTenting_Bottom();

        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsTestPoint_Top();

        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsTestPoint_Bottom();

        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsAssyTestPoint_Top();

        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsAssyTestPoint_Bottom();

        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsKeepout();

        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_AllowGlobalEdit();

        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_PolygonOutline();

        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InBoard();

        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InPolygon();

        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InComponent();

        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InNet();

        void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InCoordinate();

        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_InDimension();

        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_DrawAsPreview();

        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_IsElectricalPrim();

        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);

        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Strings without a MarshalAs attribute default to BSTR on COM interface methods; the
        /// marshaller copies the returned BSTR into a managed string and then frees it.
        /// </summary>
        string GetState_ObjectIDString();

        string GetState_Identifier();

        string GetState_DescriptorString();

        string GetState_DetailString();

        string GetState_UniqueId();

        string GetState_Handle();

        /// <summary>
        /// The [In] string is passed as a BSTR allocated only for this call, and nothing native
        /// code does to it is copied back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);

        /// <summary>
        /// The index is a 16-bit unsigned value, so it holds 0 to 65535, while the union index two
        /// members below is a 32-bit signed int.
        /// </summary>
        ushort GetState_Index();

        void SetState_Index(ushort argIndex);

        int GetState_UnionIndex();

        void SetState_UnionIndex(int argValue);

        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();

        int GetState_ReliefConductorWidth();

        int GetState_ReliefEntries();

        int GetState_ReliefAirGap();

        int GetState_PasteMaskExpansion();

        int GetState_SolderMaskExpansion();

        int GetState_PowerPlaneClearance();

        int GetState_PowerPlaneReliefExpansion();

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
        /// The result is a pointer-sized integer, 8 bytes in a 64-bit process and 4 in a 32-bit
        /// one, handed back raw with no lifetime management by the interop layer.
        /// </summary>
        new nint I_ObjectAddress();

        /// <summary>
        /// Members marked new repeat members of IPCB_Region or IPCB_Primitive. COM interop builds a
        /// vtable only from members declared on the interface itself, so the inherited ones must be
        /// redeclared here in the native slot order.
        /// </summary>
        new Basic.TCoordRect BoundingRectangle();

        new Basic.TCoordRect BoundingRectangleForSelection();

        new Basic.TCoordRect BoundingRectangleForPainting();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsHidden();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsFreePrimitive();

        [return: MarshalAs(UnmanagedType.I1)] new bool IsSaveable(TAdvPCBFileFormatVersion argVer);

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
        /// The StringBuilder is marshalled as a caller-allocated wide-character buffer the size of
        /// its Capacity. Native code writes into it, and the text up to the first null is copied
        /// back, so Capacity has to be set large enough before the call.
        /// </summary>
        new void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        new int RequiredParamterSpace();

        void SetState_V7Layer(Basic.TV7_Layer argL);

        Basic.TV7_Layer GetState_V7Layer();

        new Basic.TCoordRect BoundingRectangleChildren();

        /// <summary>
        /// The copy comes back typed as IPCB_Primitive; casting it to a narrower interface makes
        /// the runtime call QueryInterface on the native object.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_Primitive Replicate();

        /// <summary>
        /// All eight values are passed by value in this order: the color as a 32-bit unsigned int
        /// and the float arguments as single-precision values.
        /// </summary>
        void SetState_Preview([MarshalAs(UnmanagedType.I1)] bool argEnable, uint argColor, float argOpacity, int argz, int argHeight, float argsx, float argsy, float argSZ);

        new TRegionKind GetState_Kind();

        new void SetState_Kind(TRegionKind argValue);

        new string GetState_Name();

        new void SetState_Name(string argValue);

        /// <summary>
        /// The area is a 64-bit long, so values above int.MaxValue are representable.
        /// </summary>
        new long GetState_Area();

        new void SetState_CavityHeight(int argValue);

        new int GetState_CavityHeight();

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_GeometricPolygon GetGeometricPolygon();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Contour GetMainContour();

        new int GetHoleCount();

        [return: MarshalAs(UnmanagedType.Interface)]
        new IPCB_Contour GetHole(int argI);

        new void SetOutlineContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);

        new void SetGeometricPolygon([MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argGeometricPolygon);

        new void RotateAroundXY(int argX, int argY, double argngle);

        [return: MarshalAs(UnmanagedType.I1)] new bool IsSimpleRegion();

        [return: MarshalAs(UnmanagedType.Interface)] new IPCB_LayerStack GetState_LayerStack();

        new void SetState_LayerStack([MarshalAs(UnmanagedType.Interface)] IPCB_LayerStack argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_Locked3D();

        void SetState_Locked3D([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)] bool GetState_CustomCoverlays();

        void SetState_CustomCoverlays([MarshalAs(UnmanagedType.I1)] bool argValue);

        int GetState_BendingLinesCount();

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BendingLine GetBendingLines(int argIndex);

        /// <summary>
        /// TCoordPoint structs are passed by value; [In] makes explicit that nothing is copied back
        /// to the caller's points.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BendingLine CreateBendingLine([In] TCoordPoint argFromPoint, [In] TCoordPoint argToPoint, int argFoldIndex, int argRadius, double argAngle);

        void DeleteBendingLine([MarshalAs(UnmanagedType.Interface)] IPCB_BendingLine argBendingLine);

        int GetState_Priority();

        void SetState_Priority([In] int argValue);

        void AddCoverlayRegions();

        [return: MarshalAs(UnmanagedType.I1)] bool IsAddCoverlayRegionsAvailable();

        void RemoveCoverlayRegions();

        [return: MarshalAs(UnmanagedType.I1)] bool IsRemoveCoverlayRegionsAvailable();

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_PolygonalShapesWithHoles GetBendingZoneShape();

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_PolygonalShapesWithHoles GetShapeWithHoles();

        void SetState_LayerStackID([In] string argLayerStackID);

        [return: MarshalAs(UnmanagedType.Interface)] IPCB_BendingLine AddBendingLine([In] TCoordPoint argFromPoint, [In] TCoordPoint argToPoint, int argFoldIndex, int argRadius, double argAngle);

        /// <summary>
        /// This getter sits last, apart from its setter four members above, and moving it next to
        /// the setter would change its slot.
        /// </summary>
        string GetState_LayerStackID();
    }

    #endregion
}
