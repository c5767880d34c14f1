namespace Rt_Schematic;
/// <summary>
/// Unit system of a schematic document: imperial (mils) or metric (millimetres).
/// </summary>
public enum TUnitSystem
{
	eImperial = 0,
	eMetric = 1,
	eUnitSystemImperial = eImperial,
	eUnitSystemSI = eMetric,
	// Part 137's unit system where no document gives one; no declared system has that meaning.
	eUnknownSystem = 2
}
