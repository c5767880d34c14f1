/*
 * Offers a null-free array of pins as ISdPinList, adapting each pin only when it is fetched.
 */
using System.Collections.Generic;
using System.Linq;

using Melnotro.Designer.SystemDesign.LogicalObjects.Implementation.Components;

using Rt_SystemDesign.Interfaces;

namespace Melnotro.Designer.SystemDesign.LogicalObjects.Adapters
{
    public class PinList : ISdPinList
    {
        private readonly Pin[] pins;

        internal PinList(IEnumerable<Pin> pins)
        {
            // Nulls are removed once, here, so counts and indexes ignore them. Get throws
            // IndexOutOfRangeException for an index outside 0..GetCount()-1.
            this.pins = pins.Where(p => p != null).ToArray();
        }

        public int GetCount()
        {
            return pins.Length;
        }

        public ISdPin Get(int argIndex)
        {
            return AdapterFactory.GetAdapter<ISdPin>(pins[argIndex]);
        }
    }
}
