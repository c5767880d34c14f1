using System.Collections.Generic;
using Rt_Schematic;

namespace SCH
{
    /// <summary>
    /// Set of schematic object kinds; repeated values are stored once (the schematic counterpart of
    /// PCB.TObjectSet).
    /// </summary>
    public sealed class TObjectSet : HashSet<TObjectId>
    {
        public TObjectSet(params TObjectId[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public TObjectSet() { }
    }
}
