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

    eHitTest_Resize_HarnessConnectorPrimaryBottom = 27

}

public static class THitTestResultConsts
{
    public const THitTestResult First = THitTestResult.eHitTest_Fail;

    public const THitTestResult Last = THitTestResult.eHitTest_Resize_HarnessConnectorPrimaryBottom;

}
