namespace Rt_Schematic;
/// <summary>
/// Unit system of a schematic document: imperial (mils) or metric (millimetres).
/// </summary>
public enum TUnitSystem
{
	eImperial = 0,
	eMetric = 1,
	eUnitSystemImperial = eImperial,
	eUnitSystemSI = eMetric
}
