/*
 * Default display text for a harness layout covering, "Shield1".
 */
namespace Melnotro.Sch.Base;

public static class HarnessLayoutCoveringDefaults
{
    public const string DefaultText = "Shield1";
}
