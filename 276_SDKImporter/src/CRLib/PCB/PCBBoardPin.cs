/*
 * Models a pin of a board component. It finds its gate by number through the owning component's
 * gate list. It reads its lock mode from that gate's table of lock modes per pin name.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBBoardPin : PCBPin
    {
        public int? GateNumber { get; set; }

        public PCBGate Gate
        {
            get
            {
                // Without a gate number there is no gate, and LockMode then yields UNKNOWN.
                if (!GateNumber.HasValue)
                    return null;
                return Component.Gates.GetByNumber(GateNumber.Value);
            }
        }

        public string NameInGate { get; set; }

        public PinLockMode LockMode
        {
            get
            {
                // UNKNOWN is returned when there is no gate or the gate has no entry for
                // NameInGate.
                if (Gate != null && Gate.PinsLockMode.TryGetValue(NameInGate, out PinLockMode lockMode))
                    return lockMode;
                return PinLockMode.UNKNOWN;
            }
        }

        public PCBBoardPin(PCBComponent component, int tag) : base(tag)
        {
            Component = component;
        }

        public PCBComponent Component { get; private set; }
        
        public override string ToString() => 
            $"Pin {Name} in [{(Pt != null ? Pt.X.ToString() : "undefined")},{(Pt != null ? Pt.Y.ToString() : "undefined")}]";
    }

    internal class PCBBoardPinList : List<PCBBoardPin>
    {
    }
}
