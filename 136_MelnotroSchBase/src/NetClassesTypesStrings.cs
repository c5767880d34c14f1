/*
 * Display strings for the plain net class type and the differential pair net class type.
 */
namespace Melnotro.Sch.Base;

public static class NetClassesTypesStrings
{
    public const string NetClass = "Net Class";
    public const string DifferentialPairNetClass = "Diff. Pair Net Class";
}
