/*
 * Default harness type string, the literal "Harness".
 */
namespace Melnotro.Sch.Base;

public static class DefaultValues
{
    public const string HarnessType = "Harness";
}
