/*
 * Two library scopes, numbered 0 and 1, with bounding constants.
 */
namespace RT_Workspace;

public enum TLibraryScope
{
    lsCurrentComponnet = 0,
    lsAllComponents = 1
}

public static class TLibraryScopeConsts
{
    public const TLibraryScope First = TLibraryScope.lsCurrentComponnet;
    public const TLibraryScope Last = TLibraryScope.lsAllComponents;
}
