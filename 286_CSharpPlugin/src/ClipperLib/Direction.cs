/*
 * Internal flag for a horizontal direction, either right-to-left or left-to-right.
 */
namespace ClipperLib;

internal enum Direction
{
	dRightToLeft,
	dLeftToRight
}
