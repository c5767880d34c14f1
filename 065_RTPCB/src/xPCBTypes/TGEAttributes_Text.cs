/*
 * Defines nine byte-sized text attributes: middle locations at 0 to 3, corner locations at 4 to 7
 * and rotation at 8, plus inclusive bounds.
 */
namespace xPCBTypes;

public enum TGEAttributes_Text : byte
{
    eTextMLLocation = 0x0,
    eTextMTLocation = 0x1,
    eTextMRLocation = 0x2,
    eTextMBLocation = 0x3,
    eTextBLLocation = 0x4,
    eTextBRLocation = 0x5,
    eTextTLLocation = 0x6,
    eTextTRLocation = 0x7,
    eTextRotation = 0x8
}

/// <summary>
/// The range runs from 0 to 8, so it holds 9 values and ends on eTextRotation.
/// </summary>
public static class TGEAttributes_TextConsts
{
    public const TGEAttributes_Text First = TGEAttributes_Text.eTextMLLocation;
    public const TGEAttributes_Text Last = TGEAttributes_Text.eTextRotation;
}
