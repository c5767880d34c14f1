namespace RT_PCB
{
    /// <summary>
    /// Seven topologies, 0 to 6; the starburst entry stays last.
    /// </summary>
    public enum TNetTopology : byte
    {
        eNetTopology_Shortest,
        eNetTopology_Horizontal,
        eNetTopology_Vertical,
        eNetTopology_DaisyChain_Simple,
        eNetTopology_DaisyChain_MidDriven,
        eNetTopology_DaisyChain_Balanced,
        eNetTopology_Starburst
    }
    public static class TNetTopologyConsts
    {
        public const TNetTopology First = TNetTopology.eNetTopology_Shortest;
        public const TNetTopology Last = TNetTopology.eNetTopology_Starburst;
    }
}
