/*
 * Default display text for a harness shield, "SH?".
 */
namespace Melnotro.Sch.Base;

public static class HarnessShieldDefaults
{
    public const string DefaultText = "SH?";
}
