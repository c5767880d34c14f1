using System.Collections.Generic;

namespace Melnotro.Pcb.DataModel.Common
{
    /// <summary>
    /// A growable array of bits: setting a bit past the end lengthens it, reading past the end
    /// gives false, and a new Length cuts or pads it with false bits.
    /// </summary>
    public class TBits
    {
        private readonly List<bool> bits = new List<bool>();

        public TBits(int length)
        {
            Length = length;
        }

        public int Length
        {
            get => bits.Count;
            set
            {
                if (value < bits.Count)
                    bits.RemoveRange(value, bits.Count - value);
                while (bits.Count < value)
                    bits.Add(false);
            }
        }

        public int Count => Length;

        public bool this[int index]
        {
            get => index < bits.Count && bits[index];
            set
            {
                if (index >= bits.Count)
                    Length = index + 1;
                bits[index] = value;
            }
        }
    }
}
