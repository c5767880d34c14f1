namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusInternalPinType type.
/// </summary>
/// <remarks>
/// iptInterrupt indicates an interrupt of an open bus component.
/// iptReset indicates a reset of an open bus component.
/// iptClock indicates a clock of an open bus component.
/// </remarks>
public enum TOpenBusInternalPinType
{
	/// <summary>
	/// These are the interrupt, reset and clock pins internal to an OpenBus component.
	/// </summary>
	iptInterrupt = 0,
	iptReset = 1,
	iptClock = 2
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusInternalPinTypeConsts {
	/// <summary>
	/// Valid pin types run from 0 to 2.
	/// </summary>
	public const TOpenBusInternalPinType First = TOpenBusInternalPinType.iptInterrupt;
	public const TOpenBusInternalPinType Last = TOpenBusInternalPinType.iptClock;
}
