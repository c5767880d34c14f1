/*
 * Numbers eleven byte-sized library data kinds from 0 to 0xA, with eLibNone at 0, and gives their
 * inclusive bounds.
 */
namespace xPCBTypes;

public enum TLibData : byte
{
    eLibNone = 0x0,
    eLibArc = 0x1,
    eLibFill = 0x2,
    eLibPadPrePadstack = 0x3,
    eLibPadName = 0x4,
    eLibTrack = 0x5,
    eLibTxt = 0x6,
    eLibTxtDat = 0x7,
    eLibVia = 0x8,
    eLibPad = 0x9,
    eLibLongName = 0xA
}

/// <summary>
/// First is eLibNone, so the range includes the empty kind: 0 to 10 is 11 values.
/// </summary>
public static class TLibDataConsts
{
    public const TLibData First = TLibData.eLibNone;
    public const TLibData Last = TLibData.eLibLongName;
}
