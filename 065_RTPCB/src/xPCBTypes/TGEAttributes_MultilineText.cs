/*
 * Defines nine byte-sized multiline-text attributes numbered 0 through 8, with a companion class
 * holding the first and last as inclusive bounds.
 */
namespace xPCBTypes;

public enum TGEAttributes_MultilineText : byte
{
    eMultilineTextRotation = 0x0,
    eMultilineTextBLLocation = 0x1,
    eMultilineTextBRLocation = 0x2,
    eMultilineTextTLLocation = 0x3,
    eMultilineTextTRLocation = 0x4,
    eMultilineTextLMLocation = 0x5,
    eMultilineTextTMLocation = 0x6,
    eMultilineTextRMLocation = 0x7,
    eMultilineTextBMLocation = 0x8
}

/// <summary>
/// First is 0 and Last is 8, so Last - First + 1 counts the 9 members; a member added after
/// eMultilineTextBMLocation must also become Last.
/// </summary>
public static class TGEAttributes_MultilineTextConsts
{
    public const TGEAttributes_MultilineText First = TGEAttributes_MultilineText.eMultilineTextRotation;
    public const TGEAttributes_MultilineText Last = TGEAttributes_MultilineText.eMultilineTextBMLocation;
}
