/*
 * Fixed table of 151 object lists, indices 0–150, each null until assigned.
 */
using System.Collections.Generic;

namespace SimView;

public class THistogram
{
    private readonly List<object>[] values = new List<object>[151];
    public List<object> this[int index]
    {
        get { return values[index]; }
        set { values[index] = value; }
    }
}
