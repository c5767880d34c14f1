namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TPowerObjectStyle type.
/// </summary>
public enum TPowerObjectStyle
{
	/// <summary>
	/// The GOST-styled variants come after the standard styles, starting at 7.
	/// </summary>
	ePowerCircle = 0,
	ePowerArrow = 1,
	ePowerBar = 2,
	ePowerWave = 3,
	ePowerGndPower = 4,
	ePowerGndSignal = 5,
	ePowerGndEarth = 6,
	eGOSTPowerArrow = 7,
	eGOSTPowerGndPower = 8,
	eGOSTPowerGndEarth = 9,
	eGOSTPowerBar = 10,
	ePowerGostIEC = 11,
	ePowerGostEarthPowerGround = 12
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TPowerObjectStyleConsts {
	public const TPowerObjectStyle First = TPowerObjectStyle.ePowerCircle;
	public const TPowerObjectStyle Last = TPowerObjectStyle.ePowerGostEarthPowerGround;
}
