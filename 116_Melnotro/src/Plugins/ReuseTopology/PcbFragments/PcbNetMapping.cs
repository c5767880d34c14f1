/*
 * Holds one source-to-destination pairing for a net and one for a pad. CopyPrimsToTarget reads a
 * net pairing's DstNet to pick the net for copied copper. Each ToString shows the pair as
 * source->destination.
 */
namespace Melnotro.Plugins.ReuseTopology.PcbFragments
{
    internal class PcbNetMapping
    {
        public PcbNetMapping(PcbPrimitives.PcbNet srcNet, PcbPrimitives.PcbNet dstNet)
        {
            SrcNet = srcNet;
            DstNet = dstNet;
        }

        public PcbPrimitives.PcbNet SrcNet { get; private set; }

        /// <summary>
        /// Unlike SrcNet, DstNet can be reassigned after construction.
        /// </summary>
        public PcbPrimitives.PcbNet DstNet { get; set; }

        public override string ToString()
        {
            return $"{SrcNet}->{DstNet}";
        }

    }

    internal class PcbPadMapping
    {
        public PcbPadMapping(PcbPrimitives.PcbPad srcPad, PcbPrimitives.PcbPad dstPad)
        {
            SrcPad = srcPad;
            DstPad = dstPad;
        }

        public PcbPrimitives.PcbPad SrcPad { get; private set; }

        public PcbPrimitives.PcbPad DstPad { get; private set; }

        public override string ToString()
        {
            return $"{SrcPad}->{DstPad}";
        }

    }
}
