/*
 * Declares the COM-visible, IUnknown-based interface through which managed code reaches a wirebond
 * object. .NET builds a COM interface's vtable only from the members declared in that interface
 * itself. For that reason the IPCB_Primitive members are declared again here first, then the track
 * geometry, then the wirebond-specific members, and every slot index depends on this exact order.
 * Booleans cross as one-byte values, objects as interface pointers, and strings through default
 * COM string marshaling.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;

namespace RT_PCB
{
    /// <summary>
    /// The GUID is the interface identity used by QueryInterface. Changing it means native code
    /// asking for the old identity no longer finds this interface, even if every member stays the
    /// same.
    /// </summary>
    [ComVisible(true)]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("5A3D64A8-0D29-4AE4-9DC1-88D3012815DB")]
    public interface IPCB_Wirebond : IPCB_Track, IPCB_Primitive
    {
        // IPCB_Primitive Interface

        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Board GetState_Board();
        /// <summary>
        /// Each member's position from here on is its vtable slot. Inserting, removing or
        /// reordering any entry shifts every later slot, and calls would then reach the wrong
        /// native function with no compile error.
        /// </summary>
        TObjectId GetState_ObjectID();
        TV6_Layer GetState_Layer();
        /// <summary>
        /// UnmanagedType.I1 marshals the bool as a single byte instead of the default COM boolean
        /// width. The native side must use a one-byte boolean, or the value read is wrong.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Selected();
        void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsPreRoute();
        void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
        /// <summary>
        /// Selection memory is indexed: argIndex chooses which stored flag is read, and the
        /// matching setter writes the flag at that same index.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InSelectionMemory(int argIndex);
        void SetState_InSelectionMemory(int argIndex, [MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PadCacheRobotFlag();
        void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Enabled comes in several separate variants, a plain one, Direct, and one each for net,
        /// polygon, component, coordinate and dimension, and each variant has its own getter and
        /// setter. Nothing in this interface ties the variants together.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled();
        void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_Direct();
        void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vNet();
        void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vPolygon();
        void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vComponent();
        void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vCoordinate();
        void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Enabled_vDimension();
        void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Used();
        void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DRCError();
        void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag1();
        void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag2();
        void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_MiscFlag3();
        void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_EnableDraw();
        void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_Moveable();
        void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_UserRouted();
        void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_TearDrop();
        void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);

        /// <summary>
        /// Tenting has a combined flag plus Top and Bottom variants, and test points come in Top
        /// and Bottom forms. Each is a separate pair of calls, so setting both sides takes two
        /// calls.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting();
        void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Top();
        void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTenting_Bottom();
        void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Top();
        void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsTestPoint_Bottom();
        void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Top();
        void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsAssyTestPoint_Bottom();
        void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsKeepout();
        void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_AllowGlobalEdit();
        void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_PolygonOutline();
        void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);

        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InBoard();
        void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InPolygon();
        void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InComponent();
        void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InNet();
        void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InCoordinate();
        void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_InDimension();
        void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_DrawAsPreview();
        void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);
        /// <summary>
        /// IsElectricalPrim is read-only, since no setter is declared for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool GetState_IsElectricalPrim();

        /// <summary>
        /// The board and layer setters sit apart from their getters. Their position, not the
        /// pairing, fixes their slot.
        /// </summary>
        void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
        void SetState_Layer(TV6_Layer argLayer);

        /// <summary>
        /// Returned strings use default COM string marshaling, a BSTR, which the marshaler turns
        /// into a managed string and then frees.
        /// </summary>
        string GetState_ObjectIDString();
        string GetState_Identifier();
        string GetState_DescriptorString();
        string GetState_DetailString();
        string GetState_UniqueId();
        string GetState_Handle();

        /// <summary>
        /// [In] marks the string as input only, so nothing the callee does to it is copied back.
        /// </summary>
        void SetState_UniqueID([In] string argValue);
        /// <summary>
        /// Index is a 16-bit unsigned value (0 to 65535), while UnionIndex is a 32-bit int. Passing
        /// an int larger than 65535 as the index needs an explicit cast, and that cast wraps, so
        /// 65536 becomes 0.
        /// </summary>
        ushort GetState_Index();
        void SetState_Index(ushort argIndex);
        int GetState_UnionIndex();
        void SetState_UnionIndex(int argValue);

        /// <summary>
        /// The plane-connect, relief and mask-expansion values are read-only here, since no setters
        /// for them are declared in this interface.
        /// </summary>
        TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
        int GetState_ReliefConductorWidth();
        int GetState_ReliefEntries();
        int GetState_ReliefAirGap();
        int GetState_PasteMaskExpansion();
        int GetState_SolderMaskExpansion();
        int GetState_PowerPlaneClearance();
        int GetState_PowerPlaneReliefExpansion();

        /// <summary>
        /// Each owner getter returns a COM interface pointer wrapped for managed use, and the
        /// setters further down take the same interface types.
        /// </summary>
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

        void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
        void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
        void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
        void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
        void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

        /// <summary>
        /// new hides the I_ObjectAddress inherited from the base interfaces, so this declaration
        /// takes its own slot here. The IntPtr is a plain pointer-sized value, which the marshaler
        /// neither wraps nor reference-counts.
        /// </summary>
        new IntPtr I_ObjectAddress();
        /// <summary>
        /// All three bounding rectangles come back by value as TCoordRect, so the caller gets a
        /// copy.
        /// </summary>
        TCoordRect BoundingRectangle();
        TCoordRect BoundingRectangleForSelection();
        TCoordRect BoundingRectangleForPainting();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsHidden();
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsFreePrimitive();
        /// <summary>
        /// The answer depends on the file-format version passed in, so check it once for each
        /// target version.
        /// </summary>
        [return: MarshalAs(UnmanagedType.I1)]
        bool IsSaveable(TAdvPCBFileFormatVersion argVer);
        void MoveByXY(int argX, int argY);
        void MoveToXY(int argX, int argY);
        /// <summary>
        /// RotateBy takes only an angle as a double, while RotateAroundXY further down also takes
        /// an explicit pivot point.
        /// </summary>
        void RotateBy(double argngle);
        void FlipXY(int argxis, TMirrorOperation argMirrOp);
        void Mirror(int argxis, TMirrorOperation argMirrOp);
        void SwapLayerPairs();
        void GraphicallyInvalidate();
        void BeginModify();
        void EndModify();
        void CancelModify();
        /// <summary>
        /// The StringBuilder is marshaled as a caller-allocated wide-character buffer that the
        /// callee fills in place. Its capacity must be set large enough before the call, because
        /// the callee only gets that much space.
        /// </summary>
        void Export_ToParameters([MarshalAs(UnmanagedType.LPWStr)] StringBuilder argParams);

        int RequiredParamterSpace();
        /// <summary>
        /// The V7 layer accessors exist next to the V6 GetState_Layer and SetState_Layer as
        /// separate slots, one per layer type.
        /// </summary>
        void SetState_V7Layer(TV7_Layer argL);
        TV7_Layer GetState_V7Layer();
        TCoordRect BoundingRectangleChildren();
        /// <summary>
        /// Replicate returns an IPCB_Primitive, not an IPCB_Wirebond. A cast, which performs
        /// QueryInterface on the wrapper, is needed to reach the wirebond members of the copy.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_Primitive Replicate();
        /// <summary>
        /// All preview settings go across in one call: the enable flag as one byte, the colour as a
        /// 32-bit unsigned value, opacity, sx, sy and SZ as single-precision floats, and z and
        /// height as ints. Argument order must match the native signature.
        /// </summary>
        void SetState_Preview(
            [MarshalAs(UnmanagedType.I1)] bool argEnable,
            uint argColor,
            float argOpacity,
            int argz,
            int argHeight,
            float argsx,
            float argsy,
            float argSZ
        );

        /// <summary>
        /// The track geometry is two endpoints plus a width, all as ints. Every coordinate has its
        /// own getter and setter, so moving one endpoint takes two calls.
        /// </summary>
        int GetState_X1();
        int GetState_Y1();
        int GetState_X2();
        int GetState_Y2();
        int GetState_Width();

        void SetState_X1(int argValue);
        void SetState_Y1(int argValue);
        void SetState_X2(int argValue);
        void SetState_Y2(int argValue);
        void SetState_Width(int argValue);

        /// <summary>
        /// Length has a setter here, while Length3D further down is read-only.
        /// </summary>
        int GetState_Length();
        void SetState_Length(int argValue);

        void RotateAroundXY(int argX, int argY, double argngle);

        /// <summary>
        /// The template goes in as an interface pointer marked [In], so it is passed to the callee
        /// only and nothing is marshaled back.
        /// </summary>
        void SetState_WirebondTemplate(
            [In]
            [MarshalAs(UnmanagedType.Interface)] IPCB_WirebondTemplate argTemplate
        );
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_WirebondTemplate GetState_WirebondTemplate();

        /// <summary>
        /// The primitives at each end come back as separate IPCB_PrimitiveList interface pointers,
        /// one call per end.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList GetPrimitivesAtStart();
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_PrimitiveList GetPrimitivesAtEnd();

        /// <summary>
        /// Start and end points go in by value and marked [In], so the callee cannot change the
        /// caller's copies, and each call returns a fresh TCoordPoint3D. Unlike the wire loop's
        /// two-dimensional GetState_Point, which takes two heights and a length, this version takes
        /// full 3D endpoints.
        /// </summary>
        TCoordPoint3D GetState_Point([In] TCoordPoint3D argStartPoint, [In] TCoordPoint3D argEndPoint, int argIndex);

        int GetState_Count();
        /// <summary>
        /// Length3D is a separate int from the two-dimensional GetState_Length, and this interface
        /// declares no setter for it.
        /// </summary>
        int GetState_Length3D();

        /// <summary>
        /// The wire body comes back as an IPCB_ComponentBody interface pointer, and this interface
        /// offers no setter for it.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Interface)]
        IPCB_ComponentBody GetState_WireBody();
    }
}
