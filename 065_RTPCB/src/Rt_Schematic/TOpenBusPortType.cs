namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusPortType type.
/// </summary>
/// <remarks>
/// obptUnspecified indicates that the object is an unspecified OpenBus port type.
/// obptMaster indicates that the object is an master OpenBus port type.
/// obptSlave indicates that the object is an slave OpenBus port type.
/// </remarks>
public enum TOpenBusPortType
{
	/// <summary>
	/// Unspecified is 0, so an uninitialized value reads as unspecified.
	/// </summary>
	obptUnspecified = 0,
	obptMaster = 1,
	obptSlave = 2,
	eOpenBusPort_Out = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusPortTypeConsts {
	/// <summary>
	/// Valid port types run from 0 to 2.
	/// </summary>
	public const TOpenBusPortType First = TOpenBusPortType.obptUnspecified;
	public const TOpenBusPortType Last = TOpenBusPortType.eOpenBusPort_Out;
}
