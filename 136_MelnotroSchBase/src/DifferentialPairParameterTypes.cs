/*
 * Parameter type keys for a differential pair and for its net class name.
 */
namespace Melnotro.Sch.Base;

public static class DifferentialPairParameterTypes
{
    public const string DifferentialPair = "DifferentialPair";
    public const string DifferentialPairNetClass = "DifferentialPairClassName";
}
