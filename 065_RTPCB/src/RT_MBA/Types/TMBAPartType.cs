/*
 * Three part types numbered implicitly as ptPCB 0, ptMBA 1 and ptSTEP 2, with First and Last
 * bounding the range.
 */
namespace RT_MBA.Types;

public enum TMBAPartType : byte {
    ptPCB,
    ptMBA,
    ptSTEP
};

/// <summary>
/// Part type definition.
/// </summary>
public static class TMBAPartTypeConsts {
    public const TMBAPartType First = TMBAPartType.ptPCB;
    public const TMBAPartType Last = TMBAPartType.ptSTEP;
};
