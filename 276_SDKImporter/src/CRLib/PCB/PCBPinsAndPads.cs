/*
 * Footprint and board pin kinds that add nothing to PCBPin beyond their distinct types.
 */
namespace CRLib.PCB
{
    class PCBFootprintPin : PCBPin
    {
        public PCBFootprintPin(int tag)
            : base(tag)
        {}
    }

    class PCBBoardPin : PCBPin
    {
        public PCBBoardPin(int tag)
            : base(tag)
        {}
    }
}
