/*
 * Gives hit test results the ints 0 to 88 and adds many extra names that reuse an existing value,
 * so one number can carry several names. THitTestResultConsts bounds the range with First at 0 and
 * Last at 88, and every alias falls inside it. Because aliases share values, a switch can list
 * only one name per value, and turning a shared value into text may give any of its names.
 */
namespace Rt_Schematic;

/// <summary>
///     <seealso cref="Sch_Interfaces.IEDP_Document.ISch_Document.Hit_Test()" />
///     <seealso cref="Sch_Interfaces.IEDP_Document.ISch_Sheet.Hit_TestEx()" />
/// </summary>
public enum THitTestResult : int
{
    /// <summary>
    /// Fail is 0, so default(THitTestResult) and a zeroed field read as a failed hit, not as eNone
    /// (55) or Undefined (85).
    /// </summary>
    eHitTest_Fail = 0,

    eHitTest_NoAction = 1,

    eHitTest_Move = 2,

    eHitTest_InPlaceEdit = 3,

    eHitTest_CopyPaste = 4,

    /// <summary>
    /// Values 5 to 27 are the resize results; every alias below maps into this block except the two
    /// body names.
    /// </summary>
    eHitTest_Resize_Any = 5,

    eHitTest_Resize_EndAngle = 6,

    eHitTest_Resize_StartAngle = 7,

    eHitTest_Resize_SecondaryRadius = 8,

    eHitTest_Resize_Radius = 9,

    eHitTest_Resize_CornerTopLeft = 10,

    eHitTest_Resize_CornerTopRight = 11,

    eHitTest_Resize_CornerBottomRight = 12,

    eHitTest_Resize_CornerBottomLeft = 13,

    eHitTest_Resize_SideLeft = 14,

    eHitTest_Resize_SideRight = 15,

    eHitTest_Resize_SideTop = 16,

    eHitTest_Resize_SideBottom = 17,

    eHitTest_Resize_Vertical = 18,

    eHitTest_Resize_Horizontal = 19,

    eHitTest_Resize_SE_NW = 20,

    eHitTest_Resize_SW_NE = 21,

    eHitTest_Resize_VerticalFromOrigin = 22,

    eHitTest_Resize_HorizontalFromOrigin = 23,

    eHitTest_Resize_HarnessConnectorPrimaryLeft = 24,

    eHitTest_Resize_HarnessConnectorPrimaryRight = 25,

    eHitTest_Resize_HarnessConnectorPrimaryTop = 26,

    eHitTest_Resize_HarnessConnectorPrimaryBottom = 27,
    /// <summary>
    /// From 28 on, the handle, edge and object results count up by one with no gaps, and no alias
    /// targets any of them.
    /// </summary>
    eHTR_MainHandle = 28,
    eHTR_TopLeftHandle = 29,
    eHTR_TopHandle = 30,
    eHTR_TopRightHandle = 31,
    eHTR_RightHandle = 32,
    eHTR_BottomRightHandle = 33,
    eHTR_BottomHandle = 34,
    eHTR_BottomLeftHandle = 35,
    eHTR_LeftHandle = 36,
    eHTR_Handle2 = 37,
    eHTR_Handle3 = 38,
    eHTR_VertexHandle = 39,
    eHTR_CollapsibleRectHandle = 40,
    eHTR_CollapsibleRectLeftHandle = 41,
    eHTR_CollapsibleRectTopHandle = 42,
    eHTR_CollapsibleRectRightHandle = 43,
    eHTR_CollapsibleRectBottomHandle = 44,
    eHTR_PointArrowLeft = 45,
    eHTR_PointArrowRight = 46,
    eOuterHorizontalEdge = 47,
    eOuterLeftEdge = 48,
    eOuterRightEdge = 49,
    eOuterTopEdge = 50,
    eOuterUpperLeftCorner = 51,
    eOuterLowerLeftCorner = 52,
    eOuterUpperRightCorner = 53,
    eOuterLowerRightCorner = 54,
    /// <summary>
    /// eNone is 55, not 0, so testing a result against eNone does not catch the default value,
    /// which is eHitTest_Fail.
    /// </summary>
    eNone = 55,
    eInnerHit = 56,
    eBorderHit = 57,
    eSimpleHit = 58,
    Vertex = 59,
    Line = 60,
    Arc = 61,
    Perimeter = 62,
    SimStimulus = 63,
    Object = 64,
    GenericObject = 65,
    SheetEntry = 66,
    Port = 67,
    NoERC = 68,
    LayoutDirective = 69,
    NetLabel = 70,
    GenericVertex = 71,
    RoundRectangleVertex = 72,
    RectangleVertex = 73,
    SimVector = 74,
    GenericEdge = 75,
    Rectangle = 76,
    SheetSymbol = 77,
    SimProbe = 78,
    ErrorMarker = 79,
    Bus = 80,
    Wire = 81,
    GenericArea = 82,
    Location = 83,
    Edge = 84,
    /// <summary>
    /// Undefined is 85, also distinct from the default 0.
    /// </summary>
    Undefined = 85,
    TextData = 86,

    // Another version's names (part 137's editors, each reading its own set), read as the result of
    // the same meaning: the body or inside moves the object, a corner or side handle resizes from it,
    // a port's width and height handles resize horizontally and vertically (from the origin on the
    // first level), an arc's or ellipse's handles resize the angle or radius their switch edits.
    HitTest_EndAngle = eHitTest_Resize_EndAngle,
    /// <summary>
    /// Each alias compares equal to its target: HitTest_StartAngle == eHitTest_Resize_StartAngle is
    /// true, since both are 7.
    /// </summary>
    HitTest_StartAngle = eHitTest_Resize_StartAngle,
    HitTest_Radius = eHitTest_Resize_Radius,
    /// <summary>
    /// eRadiusHandle joins HitTest_Radius on 9 beside eHitTest_Resize_Radius, and
    /// HitTestResult_MinorAxisPin below makes four names for that value.
    /// </summary>
    eRadiusHandle = eHitTest_Resize_Radius,
    eSecondaryRadiusHandle = eHitTest_Resize_SecondaryRadius,
    /// <summary>
    /// The pin names reuse the angle values, LocationPin as 6 and OriginPin as 7, so a pin result
    /// cannot be told from an angle resize by value.
    /// </summary>
    HitTestResult_LocationPin = eHitTest_Resize_EndAngle,
    HitTestResult_OriginPin = eHitTest_Resize_StartAngle,
    HitTestResult_MajorAxisPin = eHitTest_Resize_SecondaryRadius,
    HitTestResult_MinorAxisPin = eHitTest_Resize_Radius,
    /// <summary>
    /// By value, port width is 19 and port height is 18, and the L1 pair is 23 and 22, so height
    /// sits below width in each pair.
    /// </summary>
    eHitTest_PortWidth = eHitTest_Resize_Horizontal,
    eHitTest_PortHeight = eHitTest_Resize_Vertical,
    eHitTest_PortWidthFromOriginL1 = eHitTest_Resize_HorizontalFromOrigin,
    eHitTest_PortHeightFromOriginL1 = eHitTest_Resize_VerticalFromOrigin,
    /// <summary>
    /// eHitInside and isHitRectangularGroupBody are the only aliases outside 5 to 27; both are 2,
    /// the move result.
    /// </summary>
    eHitInside = eHitTest_Move,
    isHitRectangularGroupBody = eHitTest_Move,
    /// <summary>
    /// Four naming sets for the same handles follow. Three of them map corners to 10 to 13 and
    /// sides to 14 to 17 in the same order, and the POSSIBLE_HIT set covers only the corners.
    /// </summary>
    eHitTopLeft = eHitTest_Resize_CornerTopLeft,
    eHitTopRight = eHitTest_Resize_CornerTopRight,
    eHitBtmRight = eHitTest_Resize_CornerBottomRight,
    eHitBtmLeft = eHitTest_Resize_CornerBottomLeft,
    eHitLeft = eHitTest_Resize_SideLeft,
    eHitRight = eHitTest_Resize_SideRight,
    eHitTop = eHitTest_Resize_SideTop,
    eHitBtm = eHitTest_Resize_SideBottom,
    eHit_TopLeftCorner = eHitTest_Resize_CornerTopLeft,
    eHit_TopRightCorner = eHitTest_Resize_CornerTopRight,
    eHit_BottomRightCorner = eHitTest_Resize_CornerBottomRight,
    eHit_BottomLeftCorner = eHitTest_Resize_CornerBottomLeft,
    eHit_Left = eHitTest_Resize_SideLeft,
    eHit_Right = eHitTest_Resize_SideRight,
    eHit_Top = eHitTest_Resize_SideTop,
    eHit_Bottom = eHitTest_Resize_SideBottom,
    isHitRectangularGroupTopLeftCorner = eHitTest_Resize_CornerTopLeft,
    isHitRectangularGroupTopRightCorner = eHitTest_Resize_CornerTopRight,
    isHitRectangularGroupBottomRightCorner = eHitTest_Resize_CornerBottomRight,
    isHitRectangularGroupBottomLeftCorner = eHitTest_Resize_CornerBottomLeft,
    isHitRectangularGroupLeft = eHitTest_Resize_SideLeft,
    isHitRectangularGroupRight = eHitTest_Resize_SideRight,
    isHitRectangularGroupTop = eHitTest_Resize_SideTop,
    isHitRectangularGroupBottom = eHitTest_Resize_SideBottom,
    /// <summary>
    /// The harness connector names map onto 24 to 27 in left, right, top, bottom order.
    /// </summary>
    eHit_PrimaryConectionPositionLeft = eHitTest_Resize_HarnessConnectorPrimaryLeft,
    eHit_PrimaryConectionPositionRight = eHitTest_Resize_HarnessConnectorPrimaryRight,
    eHit_PrimaryConectionPositionTop = eHitTest_Resize_HarnessConnectorPrimaryTop,
    eHit_PrimaryConectionPositionBottom = eHitTest_Resize_HarnessConnectorPrimaryBottom,
    POSSIBLE_HIT_HANDLE_TOP_LEFT = eHitTest_Resize_CornerTopLeft,
    POSSIBLE_HIT_HANDLE_TOP_RIGHT = eHitTest_Resize_CornerTopRight,
    POSSIBLE_HIT_HANDLE_BOTTOM_RIGHT = eHitTest_Resize_CornerBottomRight,
    POSSIBLE_HIT_HANDLE_BOTTOM_LEFT = eHitTest_Resize_CornerBottomLeft,

    // Another version's results with no declared one of the same meaning: a harness covering's
    // start and end points (part 137).
    eHit_CoveringStart = 87,
    /// <summary>
    /// eHit_CoveringEnd, 88, is the highest value and is Last, so a result added above it needs
    /// Last raised.
    /// </summary>
    eHit_CoveringEnd = 88

}

public static class THitTestResultConsts
{
    public const THitTestResult First = THitTestResult.eHitTest_Fail;

    public const THitTestResult Last = THitTestResult.eHit_CoveringEnd;

}
