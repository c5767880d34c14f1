/*
 * Default display text for a harness layout connection point, "CP1".
 */
namespace Melnotro.Sch.Base;

public static class HarnessLayoutConnectionPointDefaults
{
    public const string DefaultText = "CP1";
}
