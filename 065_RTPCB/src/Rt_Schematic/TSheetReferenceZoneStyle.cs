namespace Rt_Schematic;

/// <summary>
/// Style of the reference zones drawn along a schematic sheet's border.
/// </summary>
public enum TSheetReferenceZoneStyle
{
	eSheetReferenceZoneStyleDefault = 0,
	eSheetReferenceZoneStyleAsme = 1,
	sheetReferenceZoneStyle_LeftToRight = 2,
	SRZS_NONE = 3,
	eReferenceZoneStyle_Quartz = 4
}
