namespace Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.PhysicalConnections;

/// <summary>
/// The kind of a physical connection: a wire, a pin-to-pin connection or an internal one.
/// </summary>
public enum PhysicalConnectionType
{
    PinToPin,
    Wire,
    Internal,
}
