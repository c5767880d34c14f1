/*
 * Paints the X axis of a standard plot with the shared log or linear grid routine, and skips plots
 * that are not visible. Before drawing it sets the grid pen colour, pen style 0 and the foreground
 * font colour, and afterwards it leaves pen and font in the foreground colour.
 */
using System;
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
    public class TDrawStandardXAxis : TDrawGridPrimitive
    {
        /// <summary>
        /// Sends log axes straight to the log routine. For linear axes it first turns the grid
        /// width into the width of one division.
        /// </summary>
        private void DrawXAxisGrid(IChart argChart, int argLeft, int argRight, int argTickStartY, int argMinorTickStopY, int argMajorTickStopY, int argTextYPosition, int argDivWidth, IPlot argPlot, IPainter painter)
        {
            if (argPlot.GetProperty_XAxis().GetProperty_XScaleMode() == TScaleMode.eLog)
            {
                DrawLogXAxisGrid(argChart, argLeft, argRight, argTickStartY, argMinorTickStopY, argMajorTickStopY, argTextYPosition, argPlot, painter);
            }
            else
            {
                // Division width is the grid width times XDivSize over the zoom range; a width of
                // 4000 with a division size of 1 and a zoom range of 10 gives 400. Clamping to 1
                // keeps it positive, which the stepping loops of the linear routine need.
                int divWidth = (int)Math.Round((double)argDivWidth * argPlot.GetProperty_XAxis().GetProperty_XDivSize() / argPlot.GetProperty_XAxis().GetProperty_ZoomXRange());
                if (divWidth <= 0)
                    divWidth = 1;
                DrawLinearXAxisGrid(argChart, argLeft, argRight, argTickStartY, argMinorTickStopY, argMajorTickStopY, argTextYPosition, divWidth, argPlot, painter);
            }
        }

        public override void Export_ToScreen_Paint(IPrimitive argXAxis, IPainter painter)
        {
            IXAxis ixAxis;
            if (!Utils.Supports<IXAxis>(argXAxis, out ixAxis))
                return;
            IPlot parentPlot = ixAxis.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            if (!parentPlot.GetProperty_Visible())
                return;
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_GridColor());
            painter.SetPenStyle(0);
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            // Ticks start at the grid bottom, minor ticks end 80 units towards the top, grid lines
            // reach the grid top, and labels sit 60 units past the bottom.
            DrawXAxisGrid(parentChart, parentPlot.GetProperty_GridLeft(), parentPlot.GetProperty_GridRight(), parentPlot.GetProperty_GridBottom(), parentPlot.GetProperty_GridBottom() - 80, parentPlot.GetProperty_GridTop(), parentPlot.GetProperty_GridBottom() + 60, parentPlot.GetProperty_GridWidth(), parentPlot, painter);
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }
    }
}
