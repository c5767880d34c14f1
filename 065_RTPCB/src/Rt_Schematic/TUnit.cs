/*
 * Lists display units with explicit integers, and several names share a value.
 */
namespace Rt_Schematic;
/// <summary>
/// Display unit of a schematic document.
/// </summary>
public enum TUnit
{
	eImperial = 0,
	eMetric = 1,
	eInch = 2,
	eCentimetres = 3,
	eDXPs = 4,
	eM = 5,
	eAutomatic = 6,
	eAutomaticMetric = 7,
	/// <summary>
	/// The eUnit names are aliases sharing values 0 to 7: (TUnit)0 equals both eImperial and
	/// eUnitMIL, a switch cannot list both, and ToString may print either name.
	/// </summary>
	eUnitMIL = eImperial,
	eUnitMM = eMetric,
	eUnitIN = eInch,
	eUnitCM = eCentimetres,
	eUnitMILS = eDXPs,
	eUnitMMS = eM,
	eUnitAutoImperial = eAutomatic,
	eUnitAutoMetric = eAutomaticMetric,
	eMil = 8,
	eImperialAndMetric = 9,
	eMetricAndImperial = 10,
	eMils = 11,
	eUnknown = 12,
	Unit_MM = 13,
	Unit_CM = 14,
	Unit_Meters = 15,
	Unit_Mils = 16,
	Unit_Inches = 17,
	Unit_Internal = 18,
	eMM = 19,
	mm = 20,
	Cm = 21,
	um = 22,
	mil = 23,
	Undefined_UnitPainter_CoordPoint = 24
}
