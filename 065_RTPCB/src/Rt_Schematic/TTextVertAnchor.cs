namespace Rt_Schematic;
/// <summary>
/// Vertical anchor of a schematic text.
/// </summary>
public enum TTextVertAnchor
{
	eVertAnchorTop = 0,
	eVertAnchorCenter = 1,
	eVertAnchorBottom = 2,
	eVertAnchorBaseline = 3
}
