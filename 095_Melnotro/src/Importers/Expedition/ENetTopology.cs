namespace Melnotro.Importers.Expedition
{
    /// <summary>
    /// The routing topology of an Expedition net (its constraint's topology type).
    /// </summary>
    public enum ENetTopology
    {
        eNT_MST,
        eNT_Chained,
        eNT_Custom
    }
}
