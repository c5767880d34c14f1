/*
 * Selects how path ends are treated: closed, or open with butt, square or round ends.
 */
namespace ClipperLib;

public enum EndType
{
	etClosedPolygon,
	etClosedLine,
	etOpenButt,
	etOpenSquare,
	etOpenRound
}
