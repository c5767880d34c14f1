namespace Rt_Schematic;

/// <summary>
///     Specifies the scope of the variable ie inside or outside of the module.
///     Used by IHighLevelCodeEntry
/// </summary>
public enum THighLevelCodeScope : int
{
    /// <summary>
    /// Zero, so a default scope is Unknown, distinct from both Import and Export.
    /// </summary>
    eHighLevelCodeScope_Unknown = 0,

    eHighLevelCodeScope_Import = 1,

    eHighLevelCodeScope_Export = 2

}

public static class THighLevelCodeScopeConsts
{
    public const THighLevelCodeScope First = THighLevelCodeScope.eHighLevelCodeScope_Unknown;

    public const THighLevelCodeScope Last = THighLevelCodeScope.eHighLevelCodeScope_Export;

}
