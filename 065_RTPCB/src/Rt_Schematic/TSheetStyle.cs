/*
 * Names the sheet sizes a schematic document can use, each pinned to an explicit integer from 0 to
 * 24, so the numbers stay fixed if members are reordered.
 */
namespace Rt_Schematic;

/// <summary>
/// Standard sheet size of a schematic document.
/// </summary>
public enum TSheetStyle
{
	eSheet_A4 = 0,
	eSheet_A3 = 1,
	eSheet_A2 = 2,
	eSheet_A1 = 3,
	eSheet_A0 = 4,
	eSheetDratatia_A = 5,
	eSheetDratatia_B = 6,
	eSheetDratatia_C = 7,
	eSheetDratatia_D = 8,
	eSheetDratatia_E = 9,
	eSheetA = 10,
	eSheetB = 11,
	eSheetC = 12,
	eSheetD = 13,
	eSheetE = 14,
	eSheetLetter = 15,
	eSheetLegal = 16,
	eSheetTabloid = 17,
	eSheetStyle_OrCADA = 18,
	eSheetStyle_OrCADB = 19,
	eSheetStyle_OrCADC = 20,
	eSheetStyle_OrCADD = 21,
	eSheetStyle_OrCADE = 22,
	Full = 23,
	SCH_SHEET_SIZE_CUSTOM = 24
}
