/*
 * Default display text for a harness no-connect, "Nc1".
 */
namespace Melnotro.Sch.Base;

public static class HarnessNoConnectDefaults
{
    public const string DefaultText = "Nc1";
}
