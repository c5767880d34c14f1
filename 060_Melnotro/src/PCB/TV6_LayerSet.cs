/*
 * Set of layer values that can be filled from a params list or copied from another set, so passing
 * a layer twice stores it once.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCB
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TV6_LayerSet : HashSet<TV6_Layer>
    {
        public TV6_LayerSet(params TV6_Layer[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TV6_LayerSet() { }

        public TV6_LayerSet(HashSet<TV6_Layer> set)
            : base (set) { }
    }
}
