namespace Melnotro.Designer.SystemDesign.LogicalObjects.Serialization.V1.Connections
{
    /// <summary>
    /// A connection's type as stored (ConnectionTypeDataConverter maps it to the host's connection type).
    /// </summary>
    public enum ConnectionTypeData
    {
        Direct,
        Wire,
        WireGroup,
        Cable,
        Harness,
    }
}
