using System.Collections.Generic;
using RT_Workspace;

namespace EDP
{
    /// <summary>
    /// Set of ways a highlighted object list is shown (zoom, dim, select ...); repeated values are
    /// stored once. The board helpers hand it to the host as its bit set.
    /// </summary>
    public sealed class THighlightMethodSet : HashSet<THighlightMethod>
    {
        public THighlightMethodSet(params THighlightMethod[] values)
        {
            for (int i = 0; i < values.Length; ++i)
                Add(values[i]);
        }

        public THighlightMethodSet() { }
    }
}
