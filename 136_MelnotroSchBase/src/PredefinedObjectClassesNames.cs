/*
 * Name of the predefined net class, the string "All Nets".
 */
namespace Melnotro.Sch.Base;

public static class PredefinedObjectClassesNames
{
    public const string NetClass = "All Nets";
}
