namespace Rt_Schematic;

/// <summary>
/// Orientation of a schematic sheet's workspace.
/// </summary>
public enum TSheetOrientation
{
	eLandscape = 0,
	ePortrait = 1,
	eQuarter = 2
}
