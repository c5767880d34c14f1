/*
 * Default text, name prefix and label text for harness wires.
 */
namespace Melnotro.Sch.Base;

public static class HarnessWireDefaults
{
    public const string DefaultText = "Wire1";
    public const string NamePrefix = "Wire";
    public const string WireLabelDefaultText = "Wire_1";
}
