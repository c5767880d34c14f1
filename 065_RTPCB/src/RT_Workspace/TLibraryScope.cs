namespace RT_Workspace;

/// <summary>
/// Library scope, either the current component or all components.
/// </summary>
public enum TLibraryScope
{
    lsCurrentComponnet = 0,
    lsAllComponents = 1,
    eSchScopeComponent = 2,
    eLibraryScope_CurrentPart = 3
}

public static class TLibraryScopeConsts
{
    public const TLibraryScope First = TLibraryScope.lsCurrentComponnet;
    public const TLibraryScope Last = TLibraryScope.eLibraryScope_CurrentPart;
}
