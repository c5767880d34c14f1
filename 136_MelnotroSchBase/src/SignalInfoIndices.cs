/*
 * Sub-signal index value -1, used for a signal that has no bus.
 */
namespace Melnotro.Sch.Base;

public static class SignalInfoIndices
{
    public const int NoBusSignalSubSignalIndex = -1;
}
