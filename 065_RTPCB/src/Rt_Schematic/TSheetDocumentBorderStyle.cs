namespace Rt_Schematic;
/// <summary>
/// Border style of a schematic sheet.
/// </summary>
public enum TSheetDocumentBorderStyle
{
	eSheetDocumentBorderStyleStandard = 0,
	eSheetDocumentBorderStyleAnsi = 1,
	et_None = 2,
	SDBS_LEFTTOP = 3,
	BS_RECT = 4,
	eBorderStyle_Font = 5,
	eMelnotroStyle = 6
}
