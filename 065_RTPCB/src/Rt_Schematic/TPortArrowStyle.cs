namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPortArrowStyle type.
/// </summary>
/// <remarks>
/// ePortNone indicates there is not port arrow style.
/// ePortLeft indicates a left pointing horizontal port arrow style.
/// ePortRight indicates a right pointing horizontal port arrow style.
/// ePortLeftRight indicates the port arrow style is left and right to the TPort object.
/// ePortNoneVertical indicates there is no vertical orientated port arrow style.
/// ePortTop indicates a top pointing vertical port arrow style.
/// ePortBottom indicates a bottom pointing vertical port arrow style.
/// ePortTopBottom indicates the port arrow style is top and bottom to the TPort object.
/// </remarks>
public enum TPortArrowStyle
{
	/// <summary>
	/// The values 0 to 3 are the horizontal styles and 4 to 7 are their vertical counterparts, so
	/// adding 4 maps one to the other. For example, ePortLeft (1) maps to ePortTop (5).
	/// </summary>
	ePortNone = 0,
	ePortLeft = 1,
	ePortRight = 2,
	ePortLeftRight = 3,
	ePortNoneVertical = 4,
	ePortTop = 5,
	ePortBottom = 6,
	ePortTopBottom = 7,
	ePortArrow_RightLeft = 8,
	ePortArrow_Up = 9,
	ePortArrow_DownUp = 10,
	ePortArrow_UpDown = 11,
	ePortArrow_BitHatch = 12,
	ePortArrow_BitHatchUp = 13,
	eArrowStyleHarness = 14,
	eSolidArrow = 15,
	arrStd = 16,
	arrArrowAndTailTop = 17,
	arrDblArrow = 18,
	arrTailTop = 19,
	// Another version's port styles: the simple and cross styles and the older ones 139's import repair turns into them.
	Simple = 20,
	Cross = 21,
	Left_Right = 22,
	Top = 23,
	Bottom = 24,
	Left_Right_Cross = 25,
	Top_Cross = 26,
	Bottom_Cross = 27,
	// Part 146's sheet entry styles with no declared one of the same meaning: an empty arrow on the left or right, and the two double arrows.
	ePortLeftEmpty = 28,
	ePortRightEmpty = 29,
	ePortLeftRightDouble = 30,
	ePortRightLeftDouble = 31
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPortArrowStyleConsts {
	/// <summary>
	/// Valid styles run from 0 to 7.
	/// </summary>
	public const TPortArrowStyle First = TPortArrowStyle.ePortNone;
	public const TPortArrowStyle Last = TPortArrowStyle.ePortRightLeftDouble;
}
