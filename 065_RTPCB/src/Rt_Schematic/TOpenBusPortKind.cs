namespace Rt_Schematic;
/// <summary>
/// Describes the values for the TOpenBusPortKind type.
/// </summary>
/// <remarks>
/// obpkPeripheralMaster indicates that the object is a peripheral master port.
/// obpkPeripheralSlave indicates that the object is a peripheral slave port.
/// obpkArbiterMaster indicates that the object is an arbiter master port.
/// obpkArbiterSlave indicates that the object is an arbiter slave port.
/// obpkInterconMaster indicates that the object is an interconnect master port.
/// obpkInterconSlave indicates that the object is an interconnect slave port.
/// obpkConnectorMaster indicates that the object is a connector master port.
/// obpkConnectorSlave indicates that the object is a connector slave port.
/// </remarks>
public enum TOpenBusPortKind
{
	/// <summary>
	/// The members come in master/slave pairs, so an even value is a master and the following odd
	/// value is its slave.
	/// </summary>
	obpkPeripheralMaster = 0,
	obpkPeripheralSlave = 1,
	obpkArbiterMaster = 2,
	obpkArbiterSlave = 3,
	obpkInterconMaster = 4,
	obpkInterconSlave = 5,
	obpkConnectorMaster = 6,
	obpkConnectorSlave = 7
}
/// <summary>
/// Defines the first and last values of a enum.
/// </summary>
public static class TOpenBusPortKindConsts {
	/// <summary>
	/// Valid kinds run from 0 to 7, which is four master/slave pairs.
	/// </summary>
	public const TOpenBusPortKind First = TOpenBusPortKind.obpkPeripheralMaster;
	public const TOpenBusPortKind Last = TOpenBusPortKind.obpkConnectorSlave;
}
