namespace Rt_Schematic;
/// <summary>
/// Border style of a schematic sheet.
/// </summary>
public enum TSheetDocumentBorderStyle
{
	eSheetDocumentBorderStyleStandard = 0,
	eSheetDocumentBorderStyleAnsi = 1
}
