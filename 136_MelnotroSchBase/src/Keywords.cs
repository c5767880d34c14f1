/*
 * Name prefix keyword constant, stored as "REPEAT".
 */
namespace Melnotro.Sch.Base;

public static class Keywords
{
    public const string RepeatNamePrefix = "REPEAT";
}
