/*
 * Byte enum of seven net reorder topologies with values 0 to 6. Its numbering differs from
 * TNetReconnect, so a value cast between the two changes meaning: 0 is eReorder_Shortest here but
 * eXBias there.
 */
namespace Pcbtypes
{
    public enum TNetTopology : byte
    {
        eReorder_Shortest = 0,
        eReorder_XBias = 1,
        eReorder_YBias = 2,
        eReorder_DaisyChain_Simple = 3,
        eReorder_DaisyChain_MidDriven = 4,
        eReorder_DaisyChain_Balanced = 5,
        eReorder_Manual = 6
    }

    public static class TNetTopologyConsts
    {
        public const TNetTopology First = TNetTopology.eReorder_Shortest;
        public const TNetTopology Last = TNetTopology.eReorder_Manual;
    }
}
