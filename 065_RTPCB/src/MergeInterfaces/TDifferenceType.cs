/*
 * Four byte-sized difference kinds, 0 through 3, bounded by First (dtNone) and Last (dtConflict).
 */
namespace MergeInterfaces;

public enum TDifferenceType : byte
{
	dtNone,
	dtWorking,
	dtHead,
	dtConflict
}

public static class TDifferenceTypeConsts
{
	public const TDifferenceType First = TDifferenceType.dtNone;
	public const TDifferenceType Last = TDifferenceType.dtConflict;
}
