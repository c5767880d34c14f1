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
        eNetTopology_Starburst,

        // Another version's names that 038 reads: aliases of the kinds they name, and kinds this enum lacked.
        eTopology_HDaisy,
        eTopology_VDaisy,
        eTopology_Steiner,
        eTopology_TJunctionType1,
        eTopology_TJunctionType2,
        eTopology_Unknown,
        eTopology_Shortest = eNetTopology_Shortest,
        eTopology_StarBurst = eNetTopology_Starburst,

        // Names 181 reads: aliases of the kinds they name, then kinds of its own at the end.
        eTopology_Daisy = eNetTopology_DaisyChain_Simple,
        eTopology_DaisyBalanced = eNetTopology_DaisyChain_Balanced,
        eTopology_DaisyMidDriven = eNetTopology_DaisyChain_MidDriven,
        eTopology_StarPoint = eNetTopology_Starburst,
        eTopology_RatsNest = 13,
        eTopology_Custom = 14,
        eNetTopology_Custom = 15
    }
    public static class TNetTopologyConsts
    {
        public const TNetTopology First = TNetTopology.eNetTopology_Shortest;
        public const TNetTopology Last = TNetTopology.eNetTopology_Custom;
    }
}
