/*
 * Fill rule that decides which winding values count as inside.
 */
namespace ClipperLib;

public enum PolyFillType
{
	pftEvenOdd,
	pftNonZero,
	pftPositive,
	pftNegative
}
