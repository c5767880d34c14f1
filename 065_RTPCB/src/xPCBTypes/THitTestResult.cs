/*
 * Lists twenty-two byte-sized hit-test outcomes numbered 0 through 0x15, from failure through
 * move, break, rotate and resize kinds to a catch-all, with inclusive bounds.
 */
namespace xPCBTypes;

public enum THitTestResult : byte
{
    /// <summary>
    /// eHitTest_Fail is 0, so a default or unset THitTestResult means failure.
    /// </summary>
    eHitTest_Fail = 0x0,
    eHitTest_NoAction = 0x1,
    eHitTest_Move = 0x2,
    eHitTest_Break = 0x3,
    eHitTest_Rotate = 0x4,
    eHitTest_Resize_Any = 0x5,
    eHitTest_Resize_Vertical = 0x6,
    eHitTest_Resize_Horizontal = 0x7,
    eHitTest_Resize_SE_NW = 0x8,
    eHitTest_Resize_SW_NE = 0x9,
    /// <summary>
    /// The smart variants at 0xA through 0x12 mirror move, resize and break, each resize and break
    /// split by direction.
    /// </summary>
    eHitTest_SmartMove = 0xA,
    eHitTest_SmartResize_Vertical = 0xB,
    eHitTest_SmartResize_Horizontal = 0xC,
    eHitTest_SmartResize_SE_NW = 0xD,
    eHitTest_SmartResize_SW_NE = 0xE,
    eHitTest_SmartBreak_Vertical = 0xF,
    eHitTest_SmartBreak_Horizontal = 0x10,
    eHitTest_SmartBreak_SE_NW = 0x11,
    eHitTest_SmartBreak_SW_NE = 0x12,
    eHitTest_MoveBendingLine = 0x13,
    eHitTest_MoveSplitBoardRegionLine = 0x14,
    eHitTest_OtherAction = 0x15
}

/// <summary>
/// The range runs from 0 (eHitTest_Fail) to 0x15 (eHitTest_OtherAction), which is 22 values.
/// </summary>
public static class THitTestResultConsts
{
    public const THitTestResult First = THitTestResult.eHitTest_Fail;
    public const THitTestResult Last = THitTestResult.eHitTest_OtherAction;
}
