namespace Rt_Schematic;

/// <summary>
/// The kind of a connector, which the schematic serializer stores as one byte. No value is named in
/// the tree.
/// </summary>
public enum TConnectorKind : byte
{
}
