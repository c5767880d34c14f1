/*
 * Internal marker for whether an edge lies on the left or the right side.
 */
namespace ClipperLib;

internal enum EdgeSide
{
	esLeft,
	esRight
}
