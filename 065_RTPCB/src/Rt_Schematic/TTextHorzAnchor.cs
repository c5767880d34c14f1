namespace Rt_Schematic;
/// <summary>
/// Horizontal anchor of a schematic text.
/// </summary>
public enum TTextHorzAnchor
{
	eHorzAnchorLeft = 0,
	eHorzAnchorCenter = 1,
	eHorzAnchorRight = 2,
	eHorzAnchorLeftBasline = 3
}
