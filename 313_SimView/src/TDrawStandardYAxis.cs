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
            IPlot parentPlot = ipAxis.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            if (!parentPlot.GetProperty_Visible())
                return;
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_GridColor());
            painter.SetPenStyle(0);
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            // The axis line's x is 80 units in from the right edge of the bounding rectangle; the
            // highlight uses the same position.
            int left = ipAxis.GetProperty_BoundingRect().Right - 80;
            int axisHeight = ipAxis.GetProperty_BoundingRect().Bottom - ipAxis.GetProperty_BoundingRect().Top;
            int precision = parentChart.GetMaxYAxisPrecision(parentPlot);
            string unitsString = string.Empty;
            double minScale = 0.0;
            double maxScale = 0.0;
            ipAxis.GetScaleDetails(ref minScale, ref maxScale);
            painter.DoMoveTo(left, parentPlot.GetProperty_GridBottom());
            painter.DoLineTo(left, parentPlot.GetProperty_GridTop());
            // A title is drawn only when axis titles are on and the axis has at least one wave.
            // Its text may name the active wave when the plot has more than one axis.
            if (parentChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels() && ipAxis.GetProperty_WaveCount() > 0)
            {
                string label = ipAxis.GetLabelString(parentPlot.GetProperty_AxisCount() > 1, parentChart.GetProperty_ActiveWave());
                // The text is trimmed to the axis height because, once rotated, its width runs
                // along the axis.
                IPainterExtensions.TrimToWidth(painter, ref label, axisHeight);
                int x = ipAxis.GetProperty_BoundingRect().Left + 60;
                // Centres the rotated title: a height of 2000 with text 800 wide gives a y of
                // bottom − 600.
                int y = ipAxis.GetProperty_BoundingRect().Bottom - (axisHeight - painter.GetTextWidth(label)) / 2;
                // The angle returned here is set back after the text is drawn, so later text is
                // not rotated.
                int fontAngle = painter.SetFontAngle(90);
                painter.DoTextOut(x, y, label);
                painter.SetFontAngle(fontAngle);
            }
            // On plots with more than one axis, scale labels take the colour of this axis's first
            // wave.
            if (ipAxis.GetProperty_WaveCount() > 0 && parentPlot.GetProperty_AxisCount() > 1)
                painter.SetFontColor(ipAxis.GetProperty_WaveInterface(0).GetProperty_Color());
            // Units go on the tick labels only when the active wave's Y units can be shown and
            // axis titles are hidden.
            bool showUnits = parentPlot.GetState_IsYUnitShowable(parentChart.GetProperty_ActiveWave()) && !parentChart.GetProperty_DocumentOptions().GetProperty_ShowAxisLabels();
            if (showUnits)
                unitsString = ipAxis.GetUnitsString(parentChart.GetProperty_ActiveWave());
            // Major ticks are 120 units long, minor ticks 80; the first tick is shown and scale
            // labels are on.
            DrawYGridData(ipAxis, left, 120, 80, true, true, true, painter, true, precision, minScale, maxScale, ipAxis.GetProperty_YDivSize(), showUnits, unitsString);
            painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            painter.SetFontColor(parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
        }

        /// <summary>
        /// Draws the axis highlight when hide is false, and paints over it in the background colour
        /// when hide is true.
        /// </summary>
        public override void Export_ToScreen_HighLight(IPrimitive argYAxis, bool hide, IPainter painter)
        {
            IPlotAxis ipAxis;
            if (!Utils.Supports<IPlotAxis>(argYAxis, out ipAxis))
                return;
            IPlot parentPlot = ipAxis.GetProperty_ParentPlot();
            IChart parentChart = parentPlot.GetProperty_ParentChart();
            int x = ipAxis.GetProperty_BoundingRect().Right - 80;
            // Saves the pen colour so it can be restored once the lines are drawn.
            uint penColor = painter.GetPenColor();
            if (!hide)
                painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_GridColor());
            else
                painter.SetPenColor(parentChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor());
            // The two lines sit 10 and 20 units left of the axis line and run from the grid top to
            // 10 units past the grid bottom.
            painter.DoMoveTo(x - 10, parentPlot.GetProperty_GridTop());
            painter.DoLineTo(x - 10, parentPlot.GetProperty_GridBottom() + 10);
            painter.DoMoveTo(x - 20, parentPlot.GetProperty_GridTop());
            painter.DoLineTo(x - 20, parentPlot.GetProperty_GridBottom() + 10);
            painter.SetPenColor(penColor);
        }
    }
}
