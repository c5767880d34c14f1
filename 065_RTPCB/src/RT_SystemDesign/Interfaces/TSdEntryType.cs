/*
 * Defines the two entry types, 0 and 1, with First and Last bounds for loops over both.
 */
namespace Rt_SystemDesign.Interfaces;

public enum TSdEntryType : int
{
    Male = 0,
    Female = 1
}

public static class TSdEntryTypeConsts
{
    public const TSdEntryType First = TSdEntryType.Male;
    public const TSdEntryType Last = TSdEntryType.Female;
}
