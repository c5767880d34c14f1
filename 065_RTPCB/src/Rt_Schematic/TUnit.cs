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
	eUnitMIL = eImperial,
	eUnitMM = eMetric,
	eUnitIN = eInch,
	eUnitCM = eCentimetres,
	eUnitMILS = eDXPs,
	eUnitMMS = eM,
	eUnitAutoImperial = eAutomatic,
	eUnitAutoMetric = eAutomaticMetric
}
