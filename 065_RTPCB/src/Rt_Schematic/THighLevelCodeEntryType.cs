/*
 * The entry kinds parameter, control and variable are 0 to 2, bounded by First and Last;
 * default(THighLevelCodeEntryType) is Parameter.
 */
namespace Rt_Schematic;

/// <summary>
///     the type of the variable
///     used by IHighLevelCodeEntry.
/// </summary>
public enum THighLevelCodeEntryType : int
{
    eHighLevelCodeEntryType_Parameter = 0,

    eHighLevelCodeEntryType_Control = 1,

    eHighLevelCodeEntryType_Variable = 2

}

public static class THighLevelCodeEntryTypeConsts
{
    public const THighLevelCodeEntryType First = THighLevelCodeEntryType.eHighLevelCodeEntryType_Parameter;

    public const THighLevelCodeEntryType Last = THighLevelCodeEntryType.eHighLevelCodeEntryType_Variable;

}
