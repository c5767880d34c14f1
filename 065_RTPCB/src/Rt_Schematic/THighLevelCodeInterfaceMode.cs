/*
 * Four interface modes numbered 0 to 3, bounded by First and Last.
 */
namespace Rt_Schematic;

/// <summary>
///     the interface mode of this entry
///     used by IHighLevelCodeEntry.
/// </summary>
public enum THighLevelCodeInterfaceMode : int
{
    /// <summary>
    /// Combinatorial is 0, so it is the value that a new or zeroed field holds.
    /// </summary>
    eHighLevelCodeInterfaceMode_Combinatorial = 0,

    eHighLevelCodeInterfaceMode_MultiCycle = 1,

    eHighLevelCodeInterfaceMode_Wishbone = 2,

    eHighLevelCodeInterfaceMode_ASP = 3

}

public static class THighLevelCodeInterfaceModeConsts
{
    public const THighLevelCodeInterfaceMode First = THighLevelCodeInterfaceMode.eHighLevelCodeInterfaceMode_Combinatorial;

    public const THighLevelCodeInterfaceMode Last = THighLevelCodeInterfaceMode.eHighLevelCodeInterfaceMode_ASP;

}
