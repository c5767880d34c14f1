/*
 * Defines eleven byte-sized rectangle-tool attributes numbered 0 through 0xA, with
 * eRectangleToolNone at 0 and companion constants giving the inclusive range.
 */
namespace xPCBTypes;

public enum TGEAttributes_RectangleTool : byte
{
    eRectangleToolNone = 0x0,
    eRectangleToolBLLocation = 0x1,
    eRectangleToolBRLocation = 0x2,
    eRectangleToolTLLocation = 0x3,
    eRectangleToolTRLocation = 0x4,
    eRectangleToolMLLocation = 0x5,
    eRectangleToolMTLocation = 0x6,
    eRectangleToolMRLocation = 0x7,
    eRectangleToolMBLocation = 0x8,
    eRectangleToolViewportMove = 0x9,
    eRectangleToolRotation = 0xA
}

/// <summary>
/// First is eRectangleToolNone, so the None value falls inside the First..Last range: 0 to 10 gives
/// 11 values. A check that needs a real handle must exclude 0 itself.
/// </summary>
public static class TGEAttributes_RectangleToolConsts
{
    public const TGEAttributes_RectangleTool First = TGEAttributes_RectangleTool.eRectangleToolNone;
    public const TGEAttributes_RectangleTool Last = TGEAttributes_RectangleTool.eRectangleToolRotation;
}
