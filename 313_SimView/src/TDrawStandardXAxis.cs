using System;
using SDFInterfaces;
using BasicTypes;

namespace SimView
{
    public class TDrawStandardXAxis : TDrawGridPrimitive
    {
        private void DrawXAxisGrid(IChart argChart, int argLeft, int argRight, int argTickStartY, int argMinorTickStopY, int argMajorTickStopY, int argTextYPosition, int argDivWidth, IPlot argPlot, IPainter painter)
        {
            if (argPlot.XAxis.XScaleMode == TScaleMode.smLog)
            {
                DrawLogXAxisGrid(argChart, argLeft, argRight, argTickStartY, argMinorTickStopY, argMajorTickStopY, argTextYPosition, argPlot, painter);
            }
            else
            {
                // Scales the grid's division width by the ratio of division size to zoomed range.
                // It is kept at 1 or more so the drawing loop always moves forward.
                int divWidth = (int)Math.Round((double)argDivWidth * argPlot.XAxis.XDivSize / argPlot.XAxis.ZoomXRange);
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
            IPlot parentPlot = ixAxis.ParentPlot;
            IChart parentChart = parentPlot.ParentChart;
            if (!parentPlot.Visible)
                return;
            painter.SetPenColor(parentChart.DocumentOptions.GridColor);
            painter.SetPenStyle(0);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
            // Ticks rise 80 units from the grid bottom, grid lines reach the grid top, and labels
            // sit 60 units below.
            DrawXAxisGrid(parentChart, parentPlot.GridLeft, parentPlot.GridRight, parentPlot.GridBottom, parentPlot.GridBottom - 80, parentPlot.GridTop, parentPlot.GridBottom + 60, parentPlot.GridWidth, parentPlot, painter);
            painter.SetPenColor(parentChart.DocumentOptions.ForegroundColor);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
        }
    }
}
