namespace Rt_Schematic;
/// <summary>
/// Vertical alignment of a schematic text.
/// </summary>
public enum TVerticalAlign
{
	eVerticalAlign_Top = 0,
	eVerticalAlign_Middle = 1,
	eVerticalAlign_Bottom = 2
}
