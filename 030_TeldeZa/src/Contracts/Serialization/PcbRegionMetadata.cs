/*
 * Primitive metadata extended with the region kind, which is always written.
 */
using RT_PCB;

namespace TeldeZa.Contracts.Serialization
{
    public class PcbRegionMetadata : PcbPrimitiveMetadata
    {
        public TRegionKind RegionKind { get; set; }
    }
}
