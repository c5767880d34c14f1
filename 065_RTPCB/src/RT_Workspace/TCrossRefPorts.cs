/*
 * Five cross-reference port modes, numbered 0 through 4, with constants for the lowest and
 * highest.
 */
namespace RT_Workspace;

public enum TCrossRefPorts
{
    eCrossRefPortsDisabled = 0,
    eCrossRefPortsSheetEntry = 1,
    eCrossRefPortsPorts = 2,
    eCrossRefPortsSheetEntryAndPorts = 3,
    Hierarchical = 4
}

/// <summary>
/// Last is Hierarchical (4), so a range check against it accepts every declared mode.
/// </summary>
public static class TCrossRefPortsConsts
{
    public const TCrossRefPorts First = TCrossRefPorts.eCrossRefPortsDisabled;
    public const TCrossRefPorts Last = TCrossRefPorts.Hierarchical;
}
