using System.Collections.Generic;

namespace xPCBTypes
{
    /// <summary>
    /// Set of primitive-distance check options; repeated values are stored once.
    /// </summary>
    public sealed class TCheckOptionsSet : HashSet<TCheckOptions>
    {
        public TCheckOptionsSet(params TCheckOptions[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }
    }
}
