/*
 * Three difference-check levels, numbered 0 to 2, from off to on with case sensitivity.
 */
namespace RT_Workspace;

public enum TDifferenceCheckLevel
{
    eDifferenceCheck_Off = 0,
    eDifferenceCheck_On = 1,
    eDifferenceCheck_On_CaseSensitive = 2
}

/// <summary>
/// Last is the case-sensitive level, the highest value (2).
/// </summary>
public static class TDifferenceCheckLevelConsts
{
    public const TDifferenceCheckLevel First = TDifferenceCheckLevel.eDifferenceCheck_Off;
    public const TDifferenceCheckLevel Last = TDifferenceCheckLevel.eDifferenceCheck_On_CaseSensitive;
}
