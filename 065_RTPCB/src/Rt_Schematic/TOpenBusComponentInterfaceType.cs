namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusComponentInterfaceType type.
/// </summary>
/// <remarks>
/// obcitPin means that the component interface end is a per signal connection interface.
/// obcitHarness means that the component interface end is a harness connection, with harness type matching.
/// 
/// Note: deprecated since 23.9 - this is never returned by any API and should not
/// be used in a customization. The harness type is now attached to the harness
/// connector, not to its connections
/// </remarks>
public enum TOpenBusComponentInterfaceType
{
	/// <summary>
	/// The comments mark this whole type as deprecated: no API returns it, because the harness type
	/// now sits on the harness connector.
	/// </summary>
	obcitPin = 0,
	obcitHarness = 1,
	// Part 167's master and slave interface ends of an open bus component.
	eInterfaceTypeMaster = 2,
	eOpenBus_Slave = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusComponentInterfaceTypeConsts {
	/// <summary>
	/// Values 0 to 3; no API produces 0 or 1.
	/// </summary>
	public const TOpenBusComponentInterfaceType First = TOpenBusComponentInterfaceType.obcitPin;
	public const TOpenBusComponentInterfaceType Last = TOpenBusComponentInterfaceType.eOpenBus_Slave;
}
