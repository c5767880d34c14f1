/*
 * Set of object kinds that can be built from a parameter list or a copy of another set, and
 * repeated values are kept once.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCB
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TObjectSet : HashSet<TObjectId>
    {
        public TObjectSet(params TObjectId[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TObjectSet() { }

        public TObjectSet(HashSet<TObjectId> set)
            : base (set) { }
    }
}
