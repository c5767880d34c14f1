/*
 * Result of checking a bus signal string: eIsBusSignal is zero, and the other members name the
 * failing part.
 */
namespace Melnotro.Sch.Core.Model;

public enum BusSignalsContentCheckResult
{
    eIsBusSignal,
    eEmptyPrefix,
    eEmptyIndex,
    eInvalidIndexFormat,
    eBusPrefixDoesNotMatch,
    eIndexOutOfRange
}
