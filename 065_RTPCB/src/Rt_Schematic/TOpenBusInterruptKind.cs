namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusInterruptKind type.
/// </summary>
/// <remarks>
/// ikLevel indicates a level sensitive OpenBus interrupt
/// ikEdge indicates an edge sensitive OpenBus interrupt
/// </remarks>
public enum TOpenBusInterruptKind
{
	/// <summary>
	/// The interrupt is level sensitive. ikEdge marks an edge sensitive one.
	/// </summary>
	ikLevel = 0,
	ikEdge = 1
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusInterruptKindConsts {
	/// <summary>
	/// Only level and edge exist, as 0 and 1.
	/// </summary>
	public const TOpenBusInterruptKind First = TOpenBusInterruptKind.ikLevel;
	public const TOpenBusInterruptKind Last = TOpenBusInterruptKind.ikEdge;
}
