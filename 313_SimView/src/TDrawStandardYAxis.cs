using SDFInterfaces;

namespace SimView
{
    public class TDrawStandardYAxis : TDrawGridPrimitive
    {
        public override void Export_ToScreen_Paint(IPrimitive argYAxis, IPainter painter)
        {
            IPlotAxis ipAxis;
            if (!Utils.Supports<IPlotAxis>(argYAxis, out ipAxis))
                return;
            IPlot parentPlot = ipAxis.ParentPlot;
            IChart parentChart = parentPlot.ParentChart;
            if (!parentPlot.Visible)
                return;
            painter.SetPenColor(parentChart.DocumentOptions.GridColor);
            painter.SetPenStyle(0);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
            // The axis line is drawn 80 units inside the right edge of the axis bounding
            // rectangle.
            int left = ipAxis.BoundingRect.Right - 80;
            int axisHeight = ipAxis.BoundingRect.Bottom - ipAxis.BoundingRect.Top;
            int argPrecision = parentChart.GetMaxYAxisPrecision(parentPlot);
            string str = string.Empty;
            double argMinScale = 0.0;
            double argMaxScale = 0.0;
            ipAxis.GetScaleDetails(ref argMinScale, ref argMaxScale);
            painter.DoMoveTo(left, parentPlot.GridBottom);
            painter.DoLineTo(left, parentPlot.GridTop);
            if (parentChart.DocumentOptions.ShowAxisLabels && ipAxis.WaveCount > 0)
            {
                string label = ipAxis.GetLabelString(parentPlot.AxisCount > 1, parentChart.ActiveWave);
                IPainterExtensions.TrimToWidth(painter, ref label, axisHeight);
                int x = ipAxis.BoundingRect.Left + 60;
                // The text is rotated 90 degrees, so its width is vertical; this centres it along
                // the axis height.
                int y = ipAxis.BoundingRect.Bottom - (axisHeight - painter.GetTextWidth(label)) / 2;
                int argFontAngle = painter.SetFontAngle(90);
                painter.DoTextOut(x, y, label);
                painter.SetFontAngle(argFontAngle);
            }
            // When a plot has several axes, each scale is drawn in the colour of its first wave.
            if (ipAxis.WaveCount > 0 && parentPlot.AxisCount > 1)
                painter.SetFontColor(ipAxis.get_WaveInterface(0).Color);
            bool showUnits = parentPlot.GetState_IsYUnitShowable(parentChart.ActiveWave) && !parentChart.DocumentOptions.ShowAxisLabels;
            if (showUnits)
                str = ipAxis.GetUnitsString(parentChart.ActiveWave);
            DrawYGridData(ipAxis, left, 120, 80, true, true, true, painter, true, argPrecision, argMinScale, argMaxScale, ipAxis.YDivSize, showUnits, str);
            painter.SetPenColor(parentChart.DocumentOptions.ForegroundColor);
            painter.SetFontColor(parentChart.DocumentOptions.ForegroundColor);
        }

        /// <summary>
        /// Draws two lines beside the axis to mark it as selected. With hide set, they are redrawn
        /// in the background colour to erase them.
        /// </summary>
        public override void Export_ToScreen_HighLight(IPrimitive argYAxis, bool hide, IPainter painter)
        {
            IPlotAxis ipAxis;
            if (!Utils.Supports<IPlotAxis>(argYAxis, out ipAxis))
                return;
            IPlot parentPlot = ipAxis.ParentPlot;
            IChart parentChart = parentPlot.ParentChart;
            int x = ipAxis.BoundingRect.Right - 80;
            // The caller's pen colour is restored at the end.
            uint penColor = painter.GetPenColor();
            if (!hide)
                painter.SetPenColor(parentChart.DocumentOptions.GridColor);
            else
                painter.SetPenColor(parentChart.DocumentOptions.BackgroundColor);
            painter.DoMoveTo(x - 10, parentPlot.GridTop);
            painter.DoLineTo(x - 10, parentPlot.GridBottom + 10);
            painter.DoMoveTo(x - 20, parentPlot.GridTop);
            painter.DoLineTo(x - 20, parentPlot.GridBottom + 10);
            painter.SetPenColor(penColor);
        }
    }
}
