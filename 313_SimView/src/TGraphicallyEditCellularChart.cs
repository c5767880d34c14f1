/*
 * Adds nothing to TGraphicallyEditChart; all behavior is inherited.
 */
using SDFInterfaces;

namespace SimView
{
    public class TGraphicallyEditCellularChart : TGraphicallyEditChart
    {
    }
}
