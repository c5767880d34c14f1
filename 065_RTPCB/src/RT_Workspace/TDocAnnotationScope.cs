/*
 * Five annotation scopes, numbered 0 through 4, with constants naming the lowest and highest.
 */
namespace RT_Workspace;

public enum TDocAnnotationScope
{
    eDocAnnotationScope_All = 0,
    eDocAnnotationScope_IgnoreSelected = 1,
    eDocAnnotationScope_OnlySelected = 2,
    NewOnly = 3,
    annNoAnnotation = 4
}

/// <summary>
/// Last is annNoAnnotation (4), the value after NewOnly.
/// </summary>
public static class TDocAnnotationScopeConsts
{
    public const TDocAnnotationScope First = TDocAnnotationScope.eDocAnnotationScope_All;
    public const TDocAnnotationScope Last = TDocAnnotationScope.annNoAnnotation;
}
