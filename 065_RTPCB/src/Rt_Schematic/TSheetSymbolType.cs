namespace Rt_Schematic;

/// <summary>
/// Kind of sheet a schematic sheet symbol refers to: a sheet file, a device sheet or a design item.
/// </summary>
public enum TSheetSymbolType
{
	eSheetSymbolType_Normal = 0,
	eSheetSymbolType_DeviceSheet = 1,
	eSheetSymbolType_DesignItem = 2,
	// Part 138's kind with no declared kind of the same meaning.
	ssForm = 3,
	eSheetSymbolType_Last = ssForm
}
