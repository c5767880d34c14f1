/*
 * Ten hit-test outcomes stored as a byte and numbered 0 to 9 by position. eHitTest_Fail is 0, so a
 * field that is never assigned reads as a failed test. First and Last bound the range.
 */
namespace BasicTypes
{
    public enum THitTestResult : byte
    {
        eHitTest_Fail = 0,
        eHitTest_NoAction,
        eHitTest_Drag,
        eHitTest_Move_Horizontal,
        eHitTest_Zoom_Window,
        eHitTest_Resize_Vertical,
        eHitTest_Hit,
        eHitTest_TryBetterHit,
        eHitTest_PlotXAxis,
        eHitTest_GridArea
    }
    
    public static class THitTestResultConsts
    {
        public const THitTestResult First = THitTestResult.eHitTest_Fail;
        public const THitTestResult Last = THitTestResult.eHitTest_GridArea;
    }
}
