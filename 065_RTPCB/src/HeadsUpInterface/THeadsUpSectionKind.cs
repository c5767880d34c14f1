/*
 * Ten section kinds stored as bytes 0 through 9, with First and Last giving the bounds for loops
 * over every kind.
 */
namespace HeadsUpInterface;

public enum THeadsUpSectionKind : byte
{
	huskLocation,
	huskDelta,
	huskCurrentLayer,
	huskSnapGrid,
	huskObjectSummary,
	huskShortcuts,
	huskViolations,
	huskNets,
	huskComponents,
	huskPrimitives
}

public static class THeadsUpSectionKindConsts
{
	public const THeadsUpSectionKind First = THeadsUpSectionKind.huskLocation;
	public const THeadsUpSectionKind Last = THeadsUpSectionKind.huskPrimitives;
}
