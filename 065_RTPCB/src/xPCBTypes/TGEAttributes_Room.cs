/*
 * Defines eight byte-sized room attributes, the four middle locations at 0 to 3 followed by the
 * four corners at 4 to 7, with inclusive bounds.
 */
namespace xPCBTypes;

public enum TGEAttributes_Room : byte
{
    eMLLoc = 0x0,
    eMTLoc = 0x1,
    eMRLoc = 0x2,
    eMBLoc = 0x3,
    eBLLoc = 0x4,
    eBRLoc = 0x5,
    eTLLoc = 0x6,
    eTRLoc = 0x7
}

/// <summary>
/// The range runs from eMLLoc (0) to eTRLoc (7), which is 8 values.
/// </summary>
public static class TGEAttributes_RoomConsts
{
    public const TGEAttributes_Room First = TGEAttributes_Room.eMLLoc;
    public const TGEAttributes_Room Last = TGEAttributes_Room.eTRLoc;
}
