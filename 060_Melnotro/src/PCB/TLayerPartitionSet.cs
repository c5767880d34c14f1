/*
 * Set of layer partitions whose constructors fill it from an argument list or copy another set, so
 * duplicates collapse into one entry.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCB
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TLayerPartitionSet : HashSet<TLayerPartition>
    {
        public TLayerPartitionSet(params TLayerPartition[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TLayerPartitionSet() { }

        public TLayerPartitionSet(HashSet<TLayerPartition> set)
            : base (set) { }
    }
}
