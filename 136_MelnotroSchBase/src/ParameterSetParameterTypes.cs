/*
 * Parameter type key for component classes, stored as "CompClassName".
 */
namespace Melnotro.Sch.Base;

public static class ParameterSetParameterTypes
{
    public const string ComponentClass = "CompClassName";
}
