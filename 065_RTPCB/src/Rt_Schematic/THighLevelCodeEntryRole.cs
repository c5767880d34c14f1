/*
 * Entry roles numbered 0 to 5, with First and Last as bounds.
 */
namespace Rt_Schematic;

/// <summary>
///     High-Level Code Sheet Symbol Role.
///     Used by IHighLevelCodeEntry.
/// </summary>
public enum THighLevelCodeEntryRole : int
{
    /// <summary>
    /// Unknown is 0, so default(THighLevelCodeEntryRole) and any zeroed field read as Unknown
    /// rather than as one of the real roles.
    /// </summary>
    eHighLevelCodeEntryRole_Unknown = 0,

    eHighLevelCodeEntryRole_Input = 1,

    eHighLevelCodeEntryRole_Output = 2,

    eHighLevelCodeEntryRole_Address = 3,

    eHighLevelCodeEntryRole_Select = 4,

    eHighLevelCodeEntryRole_WriteEnable = 5

}

public static class THighLevelCodeEntryRoleConsts
{
    public const THighLevelCodeEntryRole First = THighLevelCodeEntryRole.eHighLevelCodeEntryRole_Unknown;

    public const THighLevelCodeEntryRole Last = THighLevelCodeEntryRole.eHighLevelCodeEntryRole_WriteEnable;

}
