/*
 * Three byte-sized view kinds, 0 to 2, where dfkNone is 0 and so is the value of any unset field.
 */
namespace MergeInterfaces;

public enum TDifferenceViewKind : byte
{
	dfkNone,
	dfkTwoWay,
	dfkThreeWay
}

public static class TDifferenceViewKindConsts
{
	public const TDifferenceViewKind First = TDifferenceViewKind.dfkNone;
	public const TDifferenceViewKind Last = TDifferenceViewKind.dfkThreeWay;
}
