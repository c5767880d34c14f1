/*
 * Set of testpoint side values that can be filled from a params list or copied from an existing
 * set, and repeated sides collapse into one entry.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCB
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TTestpointAllowedSideSet : HashSet<TTestpointAllowedSide>
    {
        public TTestpointAllowedSideSet(params TTestpointAllowedSide[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TTestpointAllowedSideSet() { }

        public TTestpointAllowedSideSet(HashSet<TTestpointAllowedSide> set)
            : base (set) { }
    }
}
