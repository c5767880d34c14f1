namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusInterruptExportType type.
/// </summary>
/// <remarks>
/// ietNotExported indicates that the interrupt is not exported.
/// ietInternal indicates that the interrupt is internal to the component but exported and displayed inside the symbol.
/// ietExportedAsOutput indicates that the interrupt is exported to physical pin as output.
/// ietExportedAsInput indicates that the interrupt is exported to physical pin as input.
/// </remarks>
public enum TOpenBusInterruptExportType
{
	/// <summary>
	/// The interrupt is not exported at all.
	/// </summary>
	ietNotExported = 0,
	/// <summary>
	/// The interrupt stays internal but is exported and drawn inside the symbol.
	/// </summary>
	ietInternal = 1,
	/// <summary>
	/// The two exported values map the interrupt to a physical pin, either as an output or as an
	/// input.
	/// </summary>
	ietExportedAsOutput = 2,
	ietExportedAsInput = 3
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusInterruptExportTypeConsts {
	/// <summary>
	/// Valid values run from 0 to 3.
	/// </summary>
	public const TOpenBusInterruptExportType First = TOpenBusInterruptExportType.ietNotExported;
	public const TOpenBusInterruptExportType Last = TOpenBusInterruptExportType.ietExportedAsInput;
}
