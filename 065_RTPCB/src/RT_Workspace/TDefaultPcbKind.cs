/*
 * Three default PCB kinds, numbered 0 to 2, with bounding constants.
 */
namespace RT_Workspace;

public enum TDefaultPcbKind
{
    dpkCylelor = 0,
    dpkPcad = 1,
    dpkPrompt = 2
}

public static class TDefaultPcbKindConsts
{
    public const TDefaultPcbKind First = TDefaultPcbKind.dpkCylelor;
    public const TDefaultPcbKind Last = TDefaultPcbKind.dpkPrompt;
}
