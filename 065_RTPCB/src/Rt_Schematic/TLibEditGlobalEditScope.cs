/*
 * Three edit scopes: current component 0, current library 1, all libraries 2. First and Last bound
 * them, and 0 is the default.
 */
namespace Rt_Schematic;

/// <summary>
///     Used for ILibEditGlobalProperties.Execute
/// </summary>
public enum TLibEditGlobalEditScope : int
{
    eLibEditGlobalEditScopeCurrentComponent = 0,

    eLibEditGlobalEditScopeCurrentLibrary = 1,

    eLibEditGlobalEditScopeAllLibraries = 2

}

public static class TLibEditGlobalEditScopeConsts
{
    public const TLibEditGlobalEditScope First = TLibEditGlobalEditScope.eLibEditGlobalEditScopeCurrentComponent;

    public const TLibEditGlobalEditScope Last = TLibEditGlobalEditScope.eLibEditGlobalEditScopeAllLibraries;

}
