namespace Rt_Schematic;
/// <summary>
/// Direction a cross-sheet connector points to.
/// </summary>
public enum TCrossSheetConnectorStyle
{
	eCrossSheetConnectorLeft = 0,
	eCrossSheetConnectorRight = 1,
	// Part 146's painter: a double connector.
	Double = 2
}
