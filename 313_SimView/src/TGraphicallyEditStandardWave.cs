/*
 * Standard-wave editing has an empty cursor hook, so selection repaints invalidate no chart
 * cursors.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TGraphicallyEditStandardWave : TGraphicallyEditWave
    {
        protected override void DrawChartLevelCursors(SDFInterfaces.IChart argChart, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
        }
    }
}
