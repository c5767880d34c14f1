using System.Collections.Generic;

namespace Melnotro.Sch.DataModel.ObjectSelector;

public class CompareVertexIndex : IComparer<nint>
{
    public int Compare(nint x, nint y)
    {
        // Descending order; narrowing to int assumes indexes fit in 32 bits.
        return (int)y - (int)x; // Reverse order because we would like to erase last vertices first.
    }
}
