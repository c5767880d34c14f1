namespace Rt_Schematic;

/// <summary>
///     <seealso cref="Sch_Interfaces.IEDP_Document.ISch_Document.Hit_Test()" />
///     <seealso cref="Sch_Interfaces.IEDP_Document.ISch_Sheet.Hit_TestEx()" />
/// </summary>
public enum THitTestResult : int
{
    /// <summary>
    /// Zero, so default(THitTestResult) means the hit test failed; every action value is nonzero.
    /// </summary>
    eHitTest_Fail = 0,

    eHitTest_NoAction = 1,

    eHitTest_Move = 2,

    eHitTest_InPlaceEdit = 3,

    eHitTest_CopyPaste = 4,

    /// <summary>
    /// Resize results run contiguously from 5 to 27, so a check against that span identifies any
    /// resize.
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

    /// <summary>
    /// The harness connector resize results close the range; Last is 27 and must move if one is
    /// appended.
    /// </summary>
    eHitTest_Resize_HarnessConnectorPrimaryLeft = 24,

    eHitTest_Resize_HarnessConnectorPrimaryRight = 25,

    eHitTest_Resize_HarnessConnectorPrimaryTop = 26,

    eHitTest_Resize_HarnessConnectorPrimaryBottom = 27,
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
    Undefined = 85,
    TextData = 86

}

public static class THitTestResultConsts
{
    public const THitTestResult First = THitTestResult.eHitTest_Fail;

    public const THitTestResult Last = THitTestResult.TextData;

}
