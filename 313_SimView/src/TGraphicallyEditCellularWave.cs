/*
 * Wave editing for cellular plots. Selection changes also invalidate the chart's two cursors, and
 * drags move waves through the cellular drag routine.
 */
using SDFInterfaces;
using Rt_SimView;

namespace SimView
{
    public class TGraphicallyEditCellularWave : TGraphicallyEditWave
    {
        /// <summary>
        /// The base class calls this before and after each plot invalidation.
        /// </summary>
        protected override void DrawChartLevelCursors(SDFInterfaces.IChart argChart, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            for (int i = 0; i < 2; i++)
            {
                argGraphicalView.GraphicallyInvalidate(argChart.GetProperty_CursorInterface(i));
            }
        }
        public override void DragPrimitive(SDFInterfaces.IPrimitive argPrimitive, int x, int y, SDFInterfaces.ISDFGraphicalView argGraphicalView)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IPlottedWaveList selectedWaves = IChartExtensions.GetSelectedWaveList(wave.GetProperty_ParentChart());
            // The whole selection is dragged along with the grabbed wave.
            MoveZoomDrag.DoDragCellularWaves(wave, selectedWaves, x, y, argGraphicalView);
        }
    }
}
