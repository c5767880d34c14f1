namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TParameterSetStyle type.
/// </summary>
/// <remarks>
/// eParameterSetLarge indicates that the style of the parameter set is large.
/// eParameterSetTiny indicates that the style of the parameter set is tiny.
/// </remarks>
public enum TParameterSetStyle
{
	/// <summary>
	/// Large is 0, so it is the zero value of this type.
	/// </summary>
	eParameterSetLarge = 0,
	eParameterSetTiny = 1,
	eStyleFlying = 2,
	eStyleGlobal = 3,
	eNormal = 4
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TParameterSetStyleConsts {
	/// <summary>
	/// Only the two styles exist.
	/// </summary>
	public const TParameterSetStyle First = TParameterSetStyle.eParameterSetLarge;
	public const TParameterSetStyle Last = TParameterSetStyle.eNormal;
}
