/*
 * Default display text for a harness splice, "SPL1".
 */
namespace Melnotro.Sch.Base;

public static class HarnessSpliceDefaults
{
    public const string DefaultText = "SPL1";
}
