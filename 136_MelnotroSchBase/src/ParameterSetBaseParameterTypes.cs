/*
 * Base parameter type keys; NetClass is stored as "ClassName", not "NetClass".
 */
namespace Melnotro.Sch.Base;

public static class ParameterSetBaseParameterTypes
{
    public const string Rule = "Rule";
    public const string NetClass = "ClassName"; //netclass
}
