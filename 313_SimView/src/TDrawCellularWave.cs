/*
 * Repaints a wave on a cellular plot as new points arrive. Export_ToScreen_Update throttles calls;
 * for a visible plot it then repaints the whole plot if the wave's running range has left the
 * plot's cellular Y range, and otherwise draws only the new points through DrawWave, starting from
 * the wave's last update index. GetYPosition supplies the linear mapping from value to pixel row.
 */
using SDFInterfaces;
using Rt_SimView;

using rt_basic;

namespace SimView
{
    public class TDrawCellularWave : TDrawWave
    {
        /// <summary>
        /// Each plot bound is widened outward by 0.1% of its size before the test, whatever its
        /// sign. A max of 10 becomes 10.01 and a max of -10 becomes -9.99; a min of 10 becomes 9.99
        /// and a min of -10 becomes -10.01.
        /// </summary>
        protected bool RescaleNeeded(double argWaveYMin, double argWaveYMax, double argPlotYMin, double argPlotYMax)
        {
            if (argPlotYMax >= 0d && argWaveYMax > 1.001 * argPlotYMax)
            {
                return true;
            }
            if (argPlotYMax < 0d && argWaveYMax > 0.999 * argPlotYMax)
            {
                return true;
            }
            if (argPlotYMin >= 0d && argWaveYMin < 0.999 * argPlotYMin)
            {
                return true;
            }
            if (argPlotYMin < 0d && argWaveYMin < 1.001 * argPlotYMin)
            {
                return true;
            }
            return false;
        }
        protected override int GetYPosition(int argYDivisions, int argGridHeight, int argDigitalSlotNum, double argYPlot, double argYRange, double argYOffset, double argCellularYMin, double argCellularYMax, int argTop)
        {
            // CellularYMax maps to top+21 and CellularYMin maps to top+gridHeight-21, linearly in
            // between. With top 0, height 1042 and range 0..10, a value of 5 lands at 21+0.5*1000
            // = 521. The slot, division and offset arguments are not used.
            double range = MiscUtils.GetValidRange(argCellularYMax - argCellularYMin);
            return MiscUtils.TruncateDouble((double)(argTop + 21) + (argCellularYMax - argYPlot) / range * (double)(argGridHeight - 42));
        }
        public override void Export_ToScreen_Update(SDFInterfaces.IPrimitive argPrimitive, double argNewXPlotValue, SDFInterfaces.IPainter painter)
        {
            SDFInterfaces.IPlottedWave wave;
            if (!Utils.Supports<SDFInterfaces.IPlottedWave>(argPrimitive, out wave))
            {
                return;
            }
            SDFInterfaces.IChart chart = wave.GetProperty_ParentChart();
            double now = Utils.GetTotalSeconds();
            // Redraws less than 0.1 s apart are skipped once the wave has more than one point. The
            // time is stamped before the plot checks, so a hidden plot still restarts the
            // throttle.
            if ((double)wave.GetProperty_PointCount() > 1d && now - wave.GetProperty_LastUpdateTime() < 0.1)
            {
                return;
            }
            wave.SetProperty_LastUpdateTime(now);
            SDFInterfaces.IPlot plot = chart.GetPlotByWave(wave);
            if (plot is null)
            {
                return;
            }
            if (!plot.GetProperty_Visible())
            {
                return;
            }
            if (RescaleNeeded(wave.GetProperty_RunningYMin(), wave.GetProperty_RunningYMax(), plot.GetProperty_CellularYMin(), plot.GetProperty_CellularYMax()) || wave.GetProperty_PointCount() == 1)
            {
                chart.DrawCursors(); painter.Export_ToScreen_Paint(plot); chart.DrawCursors(); return;
            }
            DrawWave(wave, wave.GetProperty_LastUpdateIndex(), painter);
        }
    }
}
