/*
 * Set of rule kinds that can be built from an argument list or copied from another set, and
 * duplicate kinds are stored once.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using RT_PCB;

namespace PCB
{
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class TRuleSet : HashSet<TRuleKind>
    {
        public TRuleSet(params TRuleKind[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TRuleSet() { }

        public TRuleSet(HashSet<TRuleKind> set)
            : base (set) { }
    }
}
