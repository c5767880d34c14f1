/*
 * Default display text for a harness twist, "Twist?".
 */
namespace Melnotro.Sch.Base;

public static class HarnessTwistDefaults
{
    public const string DefaultText = "Twist?";
}
