/*
 * Byte enum of four component kinds numbered 0 to 3. First and Last give the inclusive range for
 * loops and checks.
 */
namespace RT_MBA.Types;

public enum TMBAComponentPCBKind : byte {
    ckNormal = 0,
    ckSystemConnector = 1,
    ckFreeBody = 2,
    ckPadHole = 3
};

/// <summary>
/// Component PCB kind definition.
/// </summary>
public static class TMBAComponentPCBKindConsts {
    public const TMBAComponentPCBKind First = TMBAComponentPCBKind.ckNormal;
    public const TMBAComponentPCBKind Last = TMBAComponentPCBKind.ckPadHole;
};
