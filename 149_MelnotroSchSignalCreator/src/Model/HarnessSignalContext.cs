/*
 * Signal context for harness signals, holding a harness type that may be null, which
 * HasHarnessType tests.
 */
namespace Melnotro.Sch.SignalCreator.Model;

public sealed class HarnessSignalContext : SignalContext
{
    public string HarnessType { get; }

    public HarnessSignalContext(string harnessType)
    {
        HarnessType = harnessType;
    }

    public bool HasHarnessType()
    {
        return HarnessType != null;
    }

    public override SignalType GetSignalType()
    {
        return SignalType.eHarness;
    }
}
