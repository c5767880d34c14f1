namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusComponentKind type.
/// </summary>
/// <remarks>
/// obckProcessor indicates an processor OpenBus component.
/// obckArbiter indicates an arbiter OpenBus component.
/// obckInterconnect indicates an interconnect component.
/// obckPeripheral indicates an peripheral OpenBus component.
/// obckMemory indicates a memory OpenBus component.
/// obckConnector indicates a connector OpenBus component.
/// </remarks>
public enum TOpenBusComponentKind
{
	obckProcessor = 0,
	obckArbiter = 1,
	obckInterconnect = 2,
	obckPeripheral = 3,
	obckMemory = 4,
	obckConnector = 5,
	/// <summary>
	/// The summary comments do not describe this terminator kind, but it is the last value and Last
	/// points to it.
	/// </summary>
	obckTerminator = 6,
	// Another version's kinds (167's OpenBus signal wirer tells bridges and connectors from
	// interconnects) with no declared kind of the same meaning.
	eKind_WishboneToWishboneBridge,
	eKind_WishboneConnectorInput,
	eKind_WishboneConnectorOutput,
	eComponentKindRTLGen,
	eComponentKindTLMProxy
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusComponentKindConsts {
	/// <summary>
	/// Valid kinds run from 0 to 11 inclusive.
	/// </summary>
	public const TOpenBusComponentKind First = TOpenBusComponentKind.obckProcessor;
	public const TOpenBusComponentKind Last = TOpenBusComponentKind.eComponentKindTLMProxy;
}
