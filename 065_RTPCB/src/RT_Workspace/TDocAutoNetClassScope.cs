/*
 * Three scopes for automatic net classes, numbered 0 to 2, from none through local only to all.
 */
namespace RT_Workspace;

public enum TDocAutoNetClassScope
{
    eDocAutoNetClassScope_None = 0,
    eDocAutoNetClassScope_LocalOnly = 1,
    eDocAutoNetClassScope_All = 2
}

/// <summary>
/// First and Last bound the range 0..2.
/// </summary>
public static class TDocAutoNetClassScopeConsts
{
    public const TDocAutoNetClassScope First = TDocAutoNetClassScope.eDocAutoNetClassScope_None;
    public const TDocAutoNetClassScope Last = TDocAutoNetClassScope.eDocAutoNetClassScope_All;
}
