/*
 * Declares a cellular Y-axis drawer that adds nothing to its grid-drawing base.
 */
using SDFInterfaces;

namespace SimView
{
    public class TDrawCellularYAxis : TDrawGridPrimitive
    {
    }
}
