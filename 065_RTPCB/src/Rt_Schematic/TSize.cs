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
	Smallest = 4,
	eSmallest = 5,
	Size_MediumLarge = 6,
	sz_Smallest = 7,
	eSchLineWidthSmall = 8,
	eSchLineWidthMedium = 9,
	eSchLineWidthLarge = 10,
	SizeXsmall = 11,
	TSize_Smallest = 12,
	eLineSize_Smallest = 13,
	Size3 = 14,
	Size0 = 15,
	Size1 = 16,
	cSIZE_33_MIL = 17,
	cSIZE_50_MIL = 18,
	cSIZE_100_MIL = 19
}
