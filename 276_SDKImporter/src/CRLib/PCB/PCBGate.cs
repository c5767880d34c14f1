/*
 * Models a gate with a number, an optional id, a lock mode for the whole gate and a table of lock
 * modes per pin name. Board pins reach that table through PCBGateList.GetByNumber.
 */
namespace CRLib.PCB
{
    using System.Collections.Generic;

    internal class PCBGate : PCBObject
    {
        public int Number { get; set; }

        /// <summary>
        /// [OPTIONAL? #unittest]
        /// </summary>
        public string Id { get; set; }

        private PinLockMode lockMode;

        public PinLockMode LockMode 
        { 
            get => lockMode; 
            set => lockMode = value;
        }

        /// <summary>
        /// The dictionary reference cannot be replaced, but readers fill its entries through
        /// PinsLockMode.
        /// </summary>
        private Dictionary<string, PinLockMode> pinsLockMode = new Dictionary<string, PinLockMode>();

        public Dictionary<string, PinLockMode> PinsLockMode => pinsLockMode;
    }

    internal class PCBGateList
    {
        private Dictionary<int, PCBGate> storage = new Dictionary<int, PCBGate>();

        public void Add(PCBGate gate)
        {
            // The gate's Number is the key; adding a second gate with the same number throws
            // ArgumentException.
            storage.Add(gate.Number, gate);
        }

        public PCBGate GetByNumber(int number)
        {
            // Returns null for an unknown number, which a board pin treats as having no gate.
            if (storage.TryGetValue(number, out PCBGate gate))
                return gate;
            return null;
        }
    }
}
