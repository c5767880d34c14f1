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
	sz_Smallest = 5,
	cSIZE_33_MIL = 6,
	cSIZE_50_MIL = 7,
	cSIZE_100_MIL = 8
}
