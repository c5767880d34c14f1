/*
 * Selects the Boolean operation that combines the subject and clip polygon sets.
 */
namespace ClipperLib;

public enum ClipType
{
	ctIntersection,
	ctUnion,
	ctDifference,
	ctXor
}
