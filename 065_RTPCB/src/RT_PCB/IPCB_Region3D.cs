/*
 * Declares the COM view of a 3D region primitive as an IUnknown-based interface whose members all
 * carry new, so each one has its own vtable slot here. Because .NET builds an IUnknown interface's
 * vtable only from members declared in that interface, the declaration order from GetState_Board
 * to Boundary_Clear is the slot order the native object must match. Callers read and change state
 * through GetState_/SetState_ pairs, get owner objects and geometry back as COM interface
 * pointers, and edit the outline through contour, hole and boundary-point methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using Basic;
using RT_ParameterList;

namespace RT_PCB;

/// <summary>
/// The Guid is the interface ID passed to QueryInterface. InterfaceIsIUnknown gives an early-bound
/// vtable with no IDispatch slots, so every call is dispatched by position, not by name.
/// </summary>
[ComVisible(true)]
[Guid("BFEEEC3F-AD55-4C54-9C07-8A7C1503DDD5")]
[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
public interface IPCB_Region3D : IPCB_Region, IPCB_Primitive
{
    /// <summary>
    /// Members are redeclared with new because an IUnknown-based interface in .NET does not inherit
    /// its base interfaces' slots. Removing, adding or moving any line shifts every later slot, and
    /// calls then reach the wrong native method.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Board GetState_Board();
    new TObjectId GetState_ObjectID();
    new TV6_Layer GetState_Layer();
    /// <summary>
    /// UnmanagedType.I1 marshals each bool as one byte; without it the interop default, a four-byte
    /// Win32 BOOL, would not match a one-byte native value.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Selected();
    new void SetState_Selected([MarshalAs(UnmanagedType.I1)] bool argb);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsPreRoute();
    new void SetState_IsPreRoute([MarshalAs(UnmanagedType.I1)] bool argb);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InSelectionMemory(int argIndex);
    new void SetState_InSelectionMemory(
        int argIndex,
        [MarshalAs(UnmanagedType.I1)] bool argValue
    );
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PadCacheRobotFlag();
    new void SetState_PadCacheRobotFlag([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// Enabled has a plain pair, a _Direct pair and v-suffixed pairs for net, polygon, component,
    /// coordinate and dimension. Each pair is a separate getter and setter slot.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled();
    new void SetState_Enabled([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_Direct();
    new void SetState_Enabled_Direct([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_vNet();
    new void SetState_Enabled_vNet([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_vPolygon();
    new void SetState_Enabled_vPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_vComponent();
    new void SetState_Enabled_vComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_vCoordinate();
    new void SetState_Enabled_vCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Enabled_vDimension();
    new void SetState_Enabled_vDimension([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Used();
    new void SetState_Used([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DRCError();
    new void SetState_DRCError([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_MiscFlag1();
    new void SetState_MiscFlag1([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_MiscFlag2();
    new void SetState_MiscFlag2([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_MiscFlag3();
    new void SetState_MiscFlag3([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_EnableDraw();
    new void SetState_EnableDraw([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_Moveable();
    new void SetState_Moveable([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_UserRouted();
    new void SetState_UserRouted([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_TearDrop();
    new void SetState_TearDrop([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsTenting();
    new void SetState_IsTenting([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsTenting_Top();
    new void SetState_IsTenting_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsTenting_Bottom();
    new void SetState_IsTenting_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsTestPoint_Top();
    new void SetState_IsTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsTestPoint_Bottom();
    new void SetState_IsTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsAssyTestPoint_Top();
    new void SetState_IsAssyTestPoint_Top([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsAssyTestPoint_Bottom();
    new void SetState_IsAssyTestPoint_Bottom([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsKeepout();
    new void SetState_IsKeepout([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_AllowGlobalEdit();
    new void SetState_AllowGlobalEdit([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_PolygonOutline();
    new void SetState_PolygonOutline([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InBoard();
    new void SetState_InBoard([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InPolygon();
    new void SetState_InPolygon([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InComponent();
    new void SetState_InComponent([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InNet();
    new void SetState_InNet([MarshalAs(UnmanagedType.I1)] bool argValue);
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InCoordinate();
    new void SetState_InCoordinate([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_InDimension();
    new void SetState_InDimension([MarshalAs(UnmanagedType.I1)] bool argValue);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_DrawAsPreview();
    new void SetState_DrawAsPreview([MarshalAs(UnmanagedType.I1)] bool argValue);

    /// <summary>
    /// This flag has a getter but no setter in this interface.
    /// </summary>
    [return: MarshalAs(UnmanagedType.I1)]
    new bool GetState_IsElectricalPrim();

    /// <summary>
    /// The board is passed as a COM interface pointer rather than a managed reference.
    /// </summary>
    new void SetState_Board([MarshalAs(UnmanagedType.Interface)] IPCB_Board argBoard);
    new void SetState_Layer(TV6_Layer argLayer);

    /// <summary>
    /// Strings without MarshalAs use the COM interop default for interface methods, a BSTR; the
    /// marshaler copies it into a managed string and frees the native one.
    /// </summary>
    new string GetState_ObjectIDString();
    new string GetState_Identifier();
    new string GetState_DescriptorString();
    new string GetState_DetailString();
    new string GetState_UniqueId();
    new string GetState_Handle();
    /// <summary>
    /// [In] sends the string only toward the native side; nothing is copied back.
    /// </summary>
    new void SetState_UniqueID([In] string argValue);

    /// <summary>
    /// Index is a ushort and so holds 0 to 65535, while UnionIndex is a full int.
    /// </summary>
    new ushort GetState_Index();
    new void SetState_Index(ushort argIndex);
    new int GetState_UnionIndex();
    new void SetState_UnionIndex(int argValue);
    new TPlaneConnectStyle GetState_PowerPlaneConnectStyle();
    new int GetState_ReliefConductorWidth();
    new int GetState_ReliefEntries();
    new int GetState_ReliefAirGap();
    new int GetState_PasteMaskExpansion();
    new int GetState_SolderMaskExpansion();
    new int GetState_PowerPlaneClearance();
    new int GetState_PowerPlaneReliefExpansion();

    /// <summary>
    /// Each owner comes back as a COM interface pointer, and a null pointer arrives as null.
    /// Callers must check for null before use.
    /// </summary>
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Net GetState_Net();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Component GetState_Component();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Polygon GetState_Polygon();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Coordinate GetState_Coordinate();
    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Dimension GetState_Dimension();
    new TViewableObjectID GetState_ViewableObjectID();

    new void SetState_Net([MarshalAs(UnmanagedType.Interface)] IPCB_Net argValue);
    new void SetState_Component([MarshalAs(UnmanagedType.Interface)] IPCB_Component argValue);
    new void SetState_Polygon([MarshalAs(UnmanagedType.Interface)] IPCB_Polygon argValue);
    new void SetState_Coordinate([MarshalAs(UnmanagedType.Interface)] IPCB_Coordinate argValue);
    new void SetState_Dimension([MarshalAs(UnmanagedType.Interface)] IPCB_Dimension argValue);

    /// <summary>
    /// nint is pointer-sized: 4 bytes in a 32-bit process and 8 in a 64-bit one, matching the
    /// native address width.
    /// </summary>
    new nint I_ObjectAddress();
    new TCoordRect BoundingRectangle();
    new TCoordRect BoundingRectangleForSelection();
    new TCoordRect BoundingRectangleForPainting();

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsHidden();
    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsFreePrimitive();
    /// <summary>
    /// Whether the primitive can be saved depends on the TAdvPCBFileFormatVersion passed in.
    /// </summary>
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
    /// LPWStr hands the native side a writable UTF-16 buffer sized by the StringBuilder's Capacity.
    /// Callers must set the Capacity large enough before the call, and the written text is copied
    /// back into the builder.
    /// </summary>
    new void Export_ToParameters([
        MarshalAs(UnmanagedType.LPWStr)
    ] StringBuilder argParams);
    new int RequiredParamterSpace();
    new void SetState_V7Layer(TV7_Layer argL);
    new TV7_Layer GetState_V7Layer();
    new TCoordRect BoundingRectangleChildren();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Primitive Replicate();
    /// <summary>
    /// The eight arguments map by position: a one-byte flag, a uint colour, then floats and ints.
    /// Each float stays a 4-byte single on both sides, so their order must match the native
    /// signature exactly.
    /// </summary>
    new void SetState_Preview(
        [MarshalAs(UnmanagedType.I1)] bool argEnable,
        uint argColor,
        float argOpacity,
        int argz,
        int argHeight,
        float argsx,
        float argsy,
        float argSZ
    );

    /* RegionSpecific */
    new TRegionKind GetState_Kind();
    /// <summary>
    /// TRegionKind crosses the boundary as its underlying integer value.
    /// </summary>
    new void SetState_Kind(TRegionKind argValue);

    new string GetState_Name();
    new void SetState_Name(string argValue);

    /// <summary>
    /// A 64-bit long holds values beyond int's 2,147,483,647. For example, a span of 100000 by
    /// 100000 gives 10,000,000,000, which only fits in the wider type.
    /// </summary>
    new long GetState_Area();

    /// <summary>
    /// Here the setter comes before the getter, unlike the other pairs. This order is part of the
    /// slot layout and must be kept.
    /// </summary>
    new void SetState_CavityHeight(int argValue);
    new int GetState_CavityHeight();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_GeometricPolygon GetGeometricPolygon();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Contour GetMainContour();

    /// <summary>
    /// GetHoleCount pairs with GetHole(argI), which returns one hole contour per index as an
    /// interface pointer.
    /// </summary>
    new int GetHoleCount();

    [return: MarshalAs(UnmanagedType.Interface)]
    new IPCB_Contour GetHole(int argI);

    /// <summary>
    /// Both setters replace the outline from an interface pointer supplied by the caller.
    /// </summary>
    new void SetOutlineContour([MarshalAs(UnmanagedType.Interface)] IPCB_Contour argContour);
    new void SetGeometricPolygon(
        [MarshalAs(UnmanagedType.Interface)] IPCB_GeometricPolygon argGeometricPolygon
    );
    /// <summary>
    /// Rotation here turns about a caller-given X, Y pivot by a double angle, unlike RotateBy,
    /// which takes only the angle.
    /// </summary>
    new void RotateAroundXY(int argX, int argY, double argngle);

    [return: MarshalAs(UnmanagedType.I1)]
    new bool IsSimpleRegion();

    /// <summary>
    /// The boundary is a list of points, each stored with a face index. Boundary_GetPoint returns
    /// both through out parameters, which the marshaler copies back after the call, and
    /// Boundary_AddPoint passes the TCoordPoint struct by value.
    /// </summary>
    new int Boundary_PointsCount();
    new void Boundary_GetPoint(int argIdx, out TCoordPoint argPoint, out int argFaceIdx);
    new void Boundary_AddPoint(TCoordPoint argPoint, int argFaceIdx);
    new void Boundary_Clear();
}
