/*
 * Defines four byte-sized match rules numbered 0 to 3, eMatchNone at 0 being the default, plus
 * inclusive bounds.
 */
namespace xPCBTypes;

public enum TMatch : byte
{
    eMatchNone = 0x0,
    eMustMatch = 0x1,
    eMustNotMatch = 0x2,
    eMatchAny = 0x3
}

/// <summary>
/// The range runs from eMatchNone (0) to eMatchAny (3).
/// </summary>
public static class TMatchConsts
{
    public const TMatch First = TMatch.eMatchNone;
    public const TMatch Last = TMatch.eMatchAny;
}
