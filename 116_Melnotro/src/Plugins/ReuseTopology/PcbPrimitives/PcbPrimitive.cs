/*
 * Base wrapper that pairs a native primitive with the context that created it. Board resolves
 * through that context, so every wrapper from one context reports the same board.
 */
using RT_PCB;

namespace Melnotro.Plugins.ReuseTopology.PcbPrimitives
{
    public class PcbPrimitive
    {
        public PcbPrimitive(PcbContext pcbContext, IPCB_Primitive pcbPrimitive)
        {
            Context = pcbContext;
            Primitive = pcbPrimitive;
        }

        public PcbContext Context { get; private set; }

        public IPCB_Primitive Primitive { get; private set; }

        public PcbBoard Board => Context.Board;

        public override string ToString()
        {
            return Primitive.GetState_DescriptorString();
        }
    }
}
