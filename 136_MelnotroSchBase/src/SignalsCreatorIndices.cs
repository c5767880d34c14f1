/*
 * Negative creation indices: -2 for wide signals and -1 for bus signals.
 */
namespace Melnotro.Sch.Base;

public static class SignalsCreatorIndices
{
    public const int WideSignalCreationIndex = -2;
    public const int BusSignalCreationIndex = -1;
}
