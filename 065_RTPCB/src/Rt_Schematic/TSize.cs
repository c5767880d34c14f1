namespace Rt_Schematic;
/// <summary>
/// Schematic line and symbol size.
/// </summary>
public enum TSize
{
	eZeroSize = 0,
	eSmall = 1,
	eMedium = 2,
	eLarge = 3,
	Size_MediumLarge = 4,
	cSIZE_33_MIL = 5,
	cSIZE_50_MIL = 6,
	cSIZE_100_MIL = 7,
	sz_Smallest = 8
}
