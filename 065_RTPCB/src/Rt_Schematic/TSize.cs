namespace Rt_Schematic;
/// <summary>
/// Schematic line and symbol size.
/// </summary>
public enum TSize
{
	eZeroSize = 0,
	eSmall = 1,
	eMedium = 2,
	eLarge = 3
}
