/*
 * Selects the corner shape (square, round or miter) used where segments join.
 */
namespace ClipperLib;

public enum JoinType
{
	jtSquare,
	jtRound,
	jtMiter
}
