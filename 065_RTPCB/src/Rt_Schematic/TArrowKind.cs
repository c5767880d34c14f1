namespace Rt_Schematic;

/// <summary>
/// Shape drawn at the end of a schematic line or port: block and triangle, triangle, arrow or
/// arrow tail.
/// </summary>
public enum TArrowKind
{
	eArrowKind_BlockAndTriangle = 0,
	eArrowKind_Triangle = 1,
	eArrowKind_Arrow = 2,
	eArrowKind_ArrowTail = 3,
	eNumberedArrow = 4
}
