/*
 * Three byte-sized two-way kinds, 0 to 2; twHead is 0, so it is both First and the value of any
 * unset field.
 */
namespace MergeInterfaces;

public enum TDifferenceViewTwoWayKind : byte
{
	twHead,
	twManual,
	twRevision
}

public static class TDifferenceViewTwoWayKindConsts
{
	public const TDifferenceViewTwoWayKind First = TDifferenceViewTwoWayKind.twHead;
	public const TDifferenceViewTwoWayKind Last = TDifferenceViewTwoWayKind.twRevision;
}
