/*
 * The 26 upper-case letters A to Z available for unique ids.
 */
namespace Melnotro.Sch.Base;

public static class UniqueIdsConsts
{
    public const string AvailableChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
}
