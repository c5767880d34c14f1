namespace Rt_Schematic;
/// <summary>
/// Anchor point of a schematic text: bottom, centre or top row, then left, centre or right.
/// </summary>
public enum TTextJustification
{
	eJustify_BottomLeft = 0,
	eJustify_BottomCenter = 1,
	eJustify_BottomRight = 2,
	eJustify_CenterLeft = 3,
	eJustify_Center = 4,
	eJustify_CenterRight = 5,
	eJustify_TopLeft = 6,
	eJustify_TopCenter = 7,
	eJustify_TopRight = 8,
	eLeft = 9,
	eCW180 = 10,
	eNoJustification = 11,
	eMiddle = 12,
	eTextFull = 13
}
