/*
 * Holds one plot of a chart. The plot has a list of Y axes, each owning plotted waves, plus a
 * single X axis. The grid, title, legend, selection button and cursor-data parts are built around
 * them. The horizontal grid edges come from the parent chart, while the top and bottom come from
 * the plot's own grid area, and the mapping methods turn wave values into offsets inside that
 * grid. Scaling methods gather extremes from every wave, pass them through the MiscUtils grid
 * helpers, and write the results into the X axis or the cellular Y range. Operations on all waves
 * either walk the axes in nested loops or flatten them with GetFullWaveList, and removal methods
 * create a fresh axis whenever none would be left.
 */
using System;
using System.Collections.Generic;
using BasicTypes;
using Rt_SimView;
using SDFInterfaces;

namespace SimView {
    /// <summary>
    /// Most state is reached through a GetProperty_/SetProperty_ method pair plus a property that
    /// forwards to it, so callers of IPlot and ISimViewPlot see the same values either way;
    /// Visible, Title, GridTop and GridBottom are the properties that go straight to the field or
    /// grid area instead.
    /// </summary>
    public class TPlot : TPrimitive, IPlot, ISimViewPlot {
        // Slots of the host's plot interface no one uses.
        public void DoNotUse_UpdateAllWaves_70() { }
        public void DoNotUse_UpdateAllWaves_71() { }

        private bool visible;
        private IGridArea gridArea;
        private IGridLines gridLinesMajorX;
        private IGridLines gridLinesMajorY;
        private IGridLines gridLinesMinorX;
        private IGridLines gridLinesMinorY;
        private int gridDivHeight;
        /// <summary>
        /// Height given to the plot; writing it through SetProperty_CellularHeight also moves the
        /// bounding rectangle's bottom and the grid bottom.
        /// </summary>
        private int cellularHeight;
        private IPlotTitle plotTitle;
        private IWaveLegend waveLegend;
        private ISelectionButton selectionButton;
        /// <summary>
        /// Y range used by GetState_RelativeYPosition; GetState_YMinMax recomputes it from the
        /// waves, and both ends start at zero.
        /// </summary>
        private double cellularYMin;
        private double cellularYMax;
        private bool digital;
        private bool partial;
        private IMeasurementCursorData measurementCursorData;
        private IChart parentChart;
        private string title;
        /// <summary>
        /// Y axes in display order; every index passed to Axes, SelectAxis and Replicate refers to
        /// a position in this list.
        /// </summary>
        private TAxisList axes;
        private IXAxis xAxis;
        private bool xGrid;
        private bool yGrid;
        private bool minorGrid;
        private ushort gridStyle;
        /// <summary>
        /// Set once VerifyYScaling has initialised every axis, so later calls skip the
        /// initialisation until the flag is cleared again.
        /// </summary>
        private bool scaledForFullView;
        /// <summary>
        /// Axis chosen by SelectAxis, SelectAxisByWave or axis creation; it is null after
        /// construction without an initial axis until one is chosen, and the removal methods
        /// re-point it.
        /// </summary>
        private IPlotAxis selectedAxis;

        /// <summary>
        /// Passing false leaves the axis list empty and selectedAxis null, which Replicate relies
        /// on so it can fill the clone with copied axes instead. A new plot starts invisible, with
        /// major and minor grid lines on, a cellular height of 520 and an empty cellular Y range.
        /// </summary>
        public TPlot(IChart argChart, bool argCreateInitialAxisFlag = true) {
            primitiveId = TPrimitiveId.ePrimitive_Plot;
            title = "";
            axes = new TAxisList();
            selectionButton = new TSelectionButton(this);
            if (argCreateInitialAxisFlag)
                selectedAxis = NewAxis();
            parentChart = argChart;
            xAxis = new TXAxis(this);
            scaledForFullView = false;
            visible = false;
            gridArea = new TGridArea(this);
            cellularHeight = 520;
            cellularYMin = 0;
            cellularYMax = 0;
            xGrid = true;
            yGrid = true;
            minorGrid = true;
            gridStyle = 0;
            waveLegend = new TWaveLegend(this);
            plotTitle = new TPlotTitle(this);
            gridLinesMajorX = new TGridLines(this, TGridLineType.eGridLine_MajorX);
            gridLinesMajorY = new TGridLines(this, TGridLineType.eGridLine_MajorY);
            gridLinesMinorX = new TGridLines(this, TGridLineType.eGridLine_MinorX);
            gridLinesMinorY = new TGridLines(this, TGridLineType.eGridLine_MinorY);
            digital = false;
            partial = false;
            measurementCursorData = new TMeasurementCursorData(this);
        }

        public bool GetProperty_Visible() {
            return visible;
        }

        public void SetProperty_Visible(bool value) {
            visible = value;
        }

        public IGridArea GetProperty_GridArea() {
            return gridArea;
        }

        public IGridLines GetProperty_GridLines_MajorX() {
            return gridLinesMajorX;
        }

        public IGridLines GetProperty_GridLines_MajorY() {
            return gridLinesMajorY;
        }

        public IGridLines GetProperty_GridLines_MinorX() {
            return gridLinesMinorX;
        }

        public IGridLines GetProperty_GridLines_MinorY() {
            return gridLinesMinorY;
        }

        public int GetProperty_GridTop() {
            // Top and bottom are stored per plot in its grid area, unlike left and right.
            return gridArea.GetProperty_GridTop();
        }

        public void SetProperty_GridTop(int value) {
            gridArea.SetProperty_GridTop(value);
        }

        public int GetProperty_GridBottom() {
            return gridArea.GetProperty_GridBottom();
        }

        public void SetProperty_GridBottom(int value) {
            gridArea.SetProperty_GridBottom(value);
        }

        /// <summary>
        /// Left and right come from the parent chart, so every plot of that chart shares one
        /// horizontal extent, and parentChart must be set before these are read.
        /// </summary>
        public int GetProperty_GridLeft() {
            return parentChart.GetProperty_GridLeft();
        }

        public int GetProperty_GridRight() {
            return parentChart.GetProperty_GridRight();
        }

        public int GetProperty_GridWidth() {
            // Width and height are derived on each call from the current edges, e.g. a left of 60
            // and a right of 860 give a width of 800.
            return GridRight - GridLeft;
        }

        public int GetProperty_GridHeight() {
            return GridBottom - GridTop;
        }

        public int GetProperty_CellularHeight() {
            return cellularHeight;
        }

        public void SetProperty_CellularHeight(int value) {
            // Also pushes the bounding rectangle's bottom and the grid bottom down from the
            // rectangle's top: with a top of 100 and a value of 520, both bottoms become 620. The
            // grid top is not touched, so GridHeight changes along with this value.
            cellularHeight = value;
            boundingRect.Bottom = boundingRect.Top + value;
            GridBottom = boundingRect.Bottom;
        }

        public int GetProperty_GridDivHeight() {
            return gridDivHeight;
        }

        public void SetProperty_GridDivHeight(int value) {
            gridDivHeight = value;
        }

        public IWaveLegend GetProperty_WaveLegend() {
            return waveLegend;
        }

        public IPlotTitle GetProperty_PlotTitle() {
            return plotTitle;
        }

        public ISelectionButton GetProperty_SelectionButton() {
            return selectionButton;
        }

        public double GetProperty_CellularYMin() {
            return cellularYMin;
        }

        public void SetProperty_CellularYMin(double value) {
            cellularYMin = value;
        }

        public double GetProperty_CellularYMax() {
            return cellularYMax;
        }

        public void SetProperty_CellularYMax(double value) {
            cellularYMax = value;
        }

        public IMeasurementCursorData GetProperty_MeasurementCursorData() {
            return measurementCursorData;
        }

        public int GetXPosition(double xPlot, int width, double xRange) {
            // Subtracts the zoom offset and XMin, then scales by width over the visible range:
            // with XMin 0, no zoom offset, xRange 10 and width 500, an xPlot of 2.5 gives 125. The
            // result is converted to int through MiscUtils.TruncateDouble.
            return MiscUtils.TruncateDouble((xPlot - XAxis.GetProperty_ZoomXOffset() - XAxis.GetProperty_XMin()) / xRange * width);
        }

        /// <summary>
        /// Adds the axis's YOffset, then measures down from a baseline at Math.Round(divisions / 2)
        /// divisions. Math.Round rounds halves to even, so 10 divisions give 5 and 5 divisions give
        /// 2. With a GridHeight of 400 and 10 divisions the baseline is 200, and an adjusted y of a
        /// quarter of yRange gives 200 - 100 = 100, so larger values give smaller offsets.
        /// </summary>
        public int GetYPosition(IPlotAxis argPlotAxis, double yPlot, double yRange) {
            double adjustedY = yPlot + argPlotAxis.GetProperty_YOffset();
            int divisions = argPlotAxis.GetProperty_YDivisions();
            return MiscUtils.TruncateDouble(Math.Round((double)divisions / 2) * GridHeight / divisions - MiscUtils.TruncateDouble(adjustedY / yRange * GridHeight));
        }

        public int GetState_RelativeYPosition(double yPlot) {
            // The span goes through MiscUtils.GetValidRange before dividing. cellularYMax maps to
            // 21 and cellularYMin to GridHeight - 21: with a range of 0 to 10 and a GridHeight of
            // 442, a value of 5 gives 21 + 0.5 * 400 = 221.
            double range = MiscUtils.GetValidRange(cellularYMax - cellularYMin);
            return MiscUtils.TruncateDouble(21 + (cellularYMax - yPlot) / range * (GridHeight - 42));
        }

        /// <summary>
        /// Collects the smallest and largest Y over every wave on every axis, starting from
        /// sentinels of 1e20 and -1e20. The X outputs of GetState_MinMax are discarded, and the X
        /// axis's scale mode and log base are passed so each wave reports under the current X
        /// scaling.
        /// </summary>
        public void GetState_YMinMax() {
            double yMin = 1e20;
            double yMinSub = 1e20;
            double yMax = -1e20;
            double yMaxSub = -1e20;
            for (int i = 0; i < AxisCount; i++) {
                IPlotAxis axis = Axes(i);
                for (int j = 0; j < axis.GetProperty_WaveCount(); j++) {
                    IPlottedWave w = axis.GetProperty_WaveInterface(j);
                    double minX = 0.0, maxX = 0.0; //Min_MaxX set these based on reading the wave data.  We don't use them here, thus created this dummies
                    w.GetState_MinMax(ref minX, ref maxX, ref yMinSub, ref yMaxSub, XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase());
                    yMin = Math.Min(yMin, yMinSub);
                    yMax = Math.Max(yMax, yMaxSub);
                }
            }
            // No waves leaves the sentinel in place, so the cellular range keeps its previous
            // values.
            if (yMin == 1e20) return;
            // While the simulation runs and every value is equal, the range collapses to that
            // single value rather than being gridded.
            if (parentChart.GetProperty_SimRunning() && yMin == yMax) {
                cellularYMin = yMin;
                cellularYMax = yMax;
                return;
            }
            double oRange = 0;
            int oDivisions = 0;
            // GetGridParameters, asked for 10 divisions with its final flag true, fills in the
            // minimum, division size and count, and the maximum is derived from them: a minimum of
            // -1, a size of 0.5 and 6 divisions give a maximum of 2.
            MiscUtils.GetGridParameters(yMin, yMax, 10, ref cellularYMin, ref oRange, ref oDivisions, true);
            cellularYMax = cellularYMin + oRange * oDivisions;
        }

        public bool Visible {
            get {
                return GetProperty_Visible();
            }
            set {
                // Writes the field directly rather than calling SetProperty_Visible; both have the
                // same effect.
                visible = value;
            }
        }

        public IGridArea GridArea {
            get {
                return GetProperty_GridArea();
            }
        }

        public IGridLines GridLines_MajorX {
            get {
                return GetProperty_GridLines_MajorX();
            }
        }

        public IGridLines GridLines_MajorY {
            get {
                return GetProperty_GridLines_MajorY();
            }
        }

        public IGridLines GridLines_MinorX {
            get {
                return GetProperty_GridLines_MinorX();
            }
        }

        public IGridLines GridLines_MinorY {
            get {
                return GetProperty_GridLines_MinorY();
            }
        }

        public int GridTop {
            get {
                return GetProperty_GridTop();
            }
            set {
                gridArea.SetProperty_GridTop(value);
            }
        }

        public int GridBottom {
            get {
                return GetProperty_GridBottom();
            }
            set {
                // Goes straight to the grid area; SetProperty_CellularHeight also writes this
                // bottom.
                gridArea.SetProperty_GridBottom(value);
            }
        }

        public int GridLeft {
            get {
                return parentChart.GetProperty_GridLeft();
            }
        }

        public int GridRight {
            get {
                return parentChart.GetProperty_GridRight();
            }
        }

        public int GridWidth {
            get {
                return GetProperty_GridWidth();
            }
        }

        public int GridHeight {
            get {
                return GetProperty_GridHeight();
            }
        }

        public int CellularHeight {
            get {
                return GetProperty_CellularHeight();
            }
            set {
                SetProperty_CellularHeight(value);
            }
        }

        public int GridDivHeight {
            get {
                return GetProperty_GridDivHeight();
            }
            set {
                SetProperty_GridDivHeight(value);
            }
        }

        public IWaveLegend WaveLegend {
            get {
                return GetProperty_WaveLegend();
            }
        }

        public IPlotTitle PlotTitle {
            get {
                return GetProperty_PlotTitle();
            }
        }

        public ISelectionButton SelectionButton {
            get {
                return GetProperty_SelectionButton();
            }
        }

        public double CellularYMin {
            get {
                return GetProperty_CellularYMin();
            }
            set {
                SetProperty_CellularYMin(value);
            }
        }

        public double CellularYMax {
            get {
                return GetProperty_CellularYMax();
            }
            set {
                SetProperty_CellularYMax(value);
            }
        }

        public IChart GetProperty_ParentChart() {
            return parentChart;
        }

        public void SetProperty_ParentChart(IChart value) {
            // The new chart is handed to every wave on every axis so the waves and the plot refer
            // to the same chart; the axes and X axis are not updated here.
            parentChart = value;
            IPlottedWaveList wList = GetFullWaveList();
            for (int i = 0; i < wList.GetCount(); i++)
                wList.GetProperty_PlottedWave(i).SetProperty_ParentChart(value);
        }

        public string GetProperty_Title() {
            // A null title reads as empty here, while the Title property returns the raw field,
            // which can be null.
            return title == null ? string.Empty : title;
        }

        public void SetProperty_Title(string value) {
            title = value;
        }

        public bool GetProperty_XGrid() {
            return xGrid;
        }

        public void SetProperty_XGrid(bool value) {
            xGrid = value;
        }

        public bool GetProperty_YGrid() {
            return yGrid;
        }

        public void SetProperty_YGrid(bool value) {
            yGrid = value;
        }

        public bool GetProperty_MinorGrid() {
            return minorGrid;
        }

        public void SetProperty_MinorGrid(bool value) {
            minorGrid = value;
        }

        public ushort GetProperty_GridStyle() {
            return gridStyle;
        }

        public void SetProperty_GridStyle(ushort value) {
            gridStyle = value;
        }

        public bool GetProperty_ScaledForFullView() {
            return scaledForFullView;
        }

        public void SetProperty_ScaledForFullView(bool value) {
            scaledForFullView = value;
        }

        public int GetProperty_AxisCount() {
            return axes.Count;
        }

        protected IPlotAxis GetProperty_Axis(int index) {
            // The list entry is converted through Utils.Supports and its out value returned; the
            // index must lie within the axis list.
            Utils.Supports<IPlotAxis>(axes[index], out IPlotAxis iPlotAxis);

            return iPlotAxis;
        }

        public IPlotAxis GetProperty_AxisInterface(int index) {
            return Axes(index);
        }

        public IPlotAxis GetProperty_SelectedAxisInterface() {
            return selectedAxis;
        }

        public void SetProperty_SelectedAxisInterface(IPlotAxis value) {
            selectedAxis = value;
        }

        public IPlottedWave GetProperty_FirstWave() {
            return GetFirstWave();
        }

        public int GetProperty_WaveCount() {
            // Recounted across all axes on every call rather than cached.
            int numWaves = 0;
            for (int i = 0; i < AxisCount; i++)
                numWaves += Axes(i).GetProperty_WaveCount();
            return numWaves;
        }

        public IXAxis GetProperty_XAxis() {
            return xAxis;
        }

        public override TViewablePrimitiveId GetProperty_ViewablePrimitiveId() {
            // The strip-chart type is checked first, so it wins over the chart's view; otherwise
            // the graph-editor view picks its own plot kind and every other view gets the standard
            // one.
            if (parentChart.GetProperty_ChartType() == TSimViewChartType.eSimViewChartType_StripChart)
                return TViewablePrimitiveId.eViewablePrimitive_StripChartPlot;
            if (parentChart.GetProperty_View() == TChartView.eGraphEditorView)
                return TViewablePrimitiveId.eViewablePrimitive_GraphEditorPlot;
            else
                return TViewablePrimitiveId.eViewablePrimitive_StandardPlot;
        }

        public void AddAxis(IPlotAxis argAxis) {
            // Appends without changing the selection or the axis's parent; Replicate reparents its
            // copies itself before adding them.
            axes.Add(argAxis);
        }

        public IPlotAxis NewAxis() {
            IPlotAxis plotAxis = new TPlotAxis(this);
            AddAxis(plotAxis);
            return plotAxis;
        }

        public int IndexOfAxis(IPlotAxis argAxis) {
            return axes.IndexOf(argAxis);
        }

        /// <summary>
        /// After the selected axis is removed, selection moves to the first remaining axis, or to a
        /// fresh empty axis when none is left, so the plot keeps at least one selected axis. The
        /// result tells the caller whether any wave remains.
        /// </summary>
        public bool RemoveSelectedAxis() {
            axes.Remove(selectedAxis);
            selectedAxis = null;
            if (AxisCount > 0)
                selectedAxis = Axes(0);
            else
                selectedAxis = NewAxis();
            return GetFirstWave() != null;
        }

        public void SelectAxis(int argAxisIndex) {
            selectedAxis = Axes(argAxisIndex);
        }

        /// <summary>
        /// Every axis is checked and the last one holding the wave wins; if none holds it, the
        /// selection is left unchanged. GetAxisForWave instead returns the first match, or null.
        /// </summary>
        public void SelectAxisByWave(IPlottedWave argWave) {
            for (int i = 0; i < AxisCount; i++) {
                if (Axes(i).IndexOfWave(argWave) != -1)
                    selectedAxis = Axes(i);
            }
        }

        public IPlotAxis GetAxisForWave(IPlottedWave argWave) {
            for (int i = 0; i < AxisCount; i++) {
                if (Axes(i).IndexOfWave(argWave) != -1)
                    return Axes(i);
            }
            return null;
        }

        public void AddEmptyAxis() {
            // Creates a wave-less axis and makes it the selection.
            selectedAxis = NewAxis();
        }

        public IPlot Replicate() {
            // The clone shares the parent chart and starts with no axes. Scalar settings are
            // copied through properties, so the CellularHeight setter also moves the clone's
            // bounding rectangle and grid bottom.
            TPlot temp = new TPlot(ParentChart, false);
            temp.XGrid = xGrid;
            temp.YGrid = yGrid;
            temp.MinorGrid = minorGrid;
            temp.GridStyle = gridStyle;
            temp.Title = title;
            temp.ScaledForFullView = scaledForFullView;
            temp.Visible = visible;
            temp.CellularHeight = cellularHeight;
            temp.CellularYMin = cellularYMin;
            temp.CellularYMax = cellularYMax;
            temp.IsDigital = digital;
            temp.IsPartial = IsPartial;
            // Each axis is replicated, reparented and appended in order, so clone indexes match
            // the original's; that lets the selected axis be chosen by index after the X axis
            // properties are copied and the X axis reparented.
            for (int i = 0; i < AxisCount; i++) {
                IPlotAxis tempAxis = Axes(i).Replicate();
                tempAxis.SetProperty_ParentPlot(temp);
                temp.AddAxis(tempAxis);
            }
            XAxis.CopyPropertiesTo(temp.GetProperty_XAxis());
            temp.GetProperty_XAxis().SetProperty_ParentPlot(temp);
            temp.SetProperty_SelectedAxisInterface(temp.GetProperty_AxisInterface(axes.IndexOf(selectedAxis)));
            return temp;
        }

        public bool GetState_IsYUnitShowable(IPlottedWave argActiveWave) {
            // With an active wave the unit is always shown; otherwise it is shown only when every
            // wave shares the same unit.
            if (argActiveWave != null)
                return true;
            return GetState_AllWavesHaveSameUnit();
        }

        public int GetState_MaxYUnitStrWidth() {
            // Widest Y-unit text over all waves as measured by the chart's painter; 0 with no
            // waves and capped at 1250.
            int maxWidth = 0;
            IPlottedWaveList wList = GetFullWaveList();
            for (int i = 0; i < wList.GetCount(); i++) {
                IPlottedWave w = wList.GetProperty_PlottedWave(i);
                maxWidth = Math.Max(maxWidth, parentChart.GetProperty_Painter().GetTextWidth(w.GetProperty_YUnits()));
            }
            return Math.Min(maxWidth, 1250);
        }

        public int GetState_WaveLabelFieldWidth() {
            // Same measurement as GetState_MaxYUnitStrWidth, but over wave names, with the same 0
            // floor and 1250 cap.
            int maxWidth = 0;
            IPlottedWaveList wList = GetFullWaveList();
            for (int i = 0; i < wList.GetCount(); i++) {
                IPlottedWave w = wList.GetProperty_PlottedWave(i);
                maxWidth = Math.Max(maxWidth, parentChart.GetProperty_Painter().GetTextWidth(w.GetProperty_Name()));
            }
            return Math.Min(maxWidth, 1250);
        }

        public void SizePlot() {
            // Each axis reports its own Y limits and division count and applies them through
            // ScaleChange. The X axis is rescaled afterwards only if either of its bounds is
            // automatic, and RescaleXAxis itself widens only those automatic sides.
            for (int i = 0; i < AxisCount; i++) {
                IPlotAxis plotAxis = Axes(i);
                double minY = 0, maxY = 0;
                int divisions = 0;
                plotAxis.GetYLimits(ref minY, ref maxY, ref divisions);
                plotAxis.ScaleChange(minY, maxY, divisions);
            }
            if (xAxis.GetProperty_AutoXMin() || xAxis.GetProperty_AutoXMax())
                RescaleXAxis();
        }

        public void VerifyYScaling() {
            // One-shot: initialises the Y axes only the first time, until ScaledForFullView is set
            // back to false.
            if (scaledForFullView == false) {
                SetState_InitialGridY();
                scaledForFullView = true;
            }
        }

        public void SetState_InitialGridX() {
            // Writes the defaults computed from the waves into the X axis, then sets the zoom
            // range to the full span with no zoom offset, so the view starts showing the whole
            // default range.
            double xMin = 0, xMax = 0, xDivSize = 0, xOffset = 0;
            int xDivisions = 0;
            DetermineDefaultXValues(ref xMin, ref xMax, ref xOffset, ref xDivSize, ref xDivisions, XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase());
            XAxis.SetProperty_XMin(xMin);
            XAxis.SetProperty_XMax(xMax);
            XAxis.SetProperty_XOffset(xOffset);
            XAxis.SetProperty_XDivSize(xDivSize);
            XAxis.SetProperty_XDivisions(xDivisions);
            XAxis.SetProperty_ZoomXRange(xMax - xMin);
            XAxis.SetProperty_ZoomXOffset(0.0);
        }

        public void SetState_InitialGridY() {
            for (int i = 0; i < AxisCount; i++)
                Axes(i).InitAxis();
        }

        public void RescaleToXLimits(double argMin, double argMax) {
            // Each axis applies the X limits through its own RescaleToXLimits.
            for (int i = 0; i < AxisCount; i++)
                Axes(i).RescaleToXLimits(argMin, argMax);
        }

        public int GetMaxXAxisPrecision() {
            // Checks the precision needed at every tick from XMin + XOffset onward, which is
            // XDivisions + 1 values (5 divisions give 6 ticks). The running maximum starts at 3
            // and is capped at 4, so the result is always 3 or 4.
            double xStart = XAxis.GetProperty_XMin() + XAxis.GetProperty_XOffset();
            double xEnd = XAxis.GetProperty_XMin() + XAxis.GetProperty_XOffset() + XAxis.GetProperty_XDivisions() * XAxis.GetProperty_XDivSize();
            int precision = 3;
            for (int i = 0; i <= XAxis.GetProperty_XDivisions(); i++)
                precision = Math.Max(precision, MiscUtils.GetPrecision(xStart + i * XAxis.GetProperty_XDivSize(), xStart, xEnd, XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase()));
            precision = Math.Min(4, precision);
            return precision;
        }

        public void SetLogScale(int argBase = -1) {
            // A base of zero or less keeps the current log base. Both bounds are then converted
            // with the chart's X data type and the axis's current scale mode and base.
            if (argBase > 0)
                XAxis.SetProperty_LogScaleBase(argBase);
            XAxis.SetProperty_XMin(MiscUtils.ConvertNumber(XAxis.GetProperty_XMin(), 0.0, parentChart.GetProperty_XDataType(), XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase()));
            XAxis.SetProperty_XMax(MiscUtils.ConvertNumber(XAxis.GetProperty_XMax(), 0.0, parentChart.GetProperty_XDataType(), XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase()));
            // When conversion leaves the bounds inverted, each wave with more than two points
            // offers its second point (index 1) as a new converted minimum, stopping as soon as
            // the bounds are ordered. With no waves, the method returns with the bounds as
            // converted.
            if (XAxis.GetProperty_XMin() > XAxis.GetProperty_XMax()) {
                if (WaveCount == 0)
                    return;
                IPlottedWaveList wList = GetFullWaveList();
                for (int i = 0; i < wList.GetCount(); i++) {
                    IPlottedWave w = wList.GetProperty_PlottedWave(i);
                    if (w.GetProperty_PointCount() > 2) {
                        XAxis.SetProperty_XMin(IWaveExtensions.XReal(w, 1));
                        XAxis.SetProperty_XMin(MiscUtils.ConvertNumber(XAxis.GetProperty_XMin(), 0.0, parentChart.GetProperty_XDataType(), XAxis.GetProperty_XScaleMode(), XAxis.GetProperty_LogScaleBase()));
                    }
                    if (XAxis.GetProperty_XMin() <= XAxis.GetProperty_XMax())
                        break;
                }
            }
            // Still inverted: fall back to 0 to 1 and reset the zoom, skipping the division setup
            // below.
            if (XAxis.GetProperty_XMin() > XAxis.GetProperty_XMax()) {
                XAxis.SetProperty_XMin(0.0);
                XAxis.SetProperty_XMax(1.0);
                XAxis.ResetZoom();
                return;
            }
            // Equal bounds are widened by one on each side, e.g. 2 and 2 become 1 to 3.
            if (XAxis.GetProperty_XMax() == XAxis.GetProperty_XMin()) {
                XAxis.SetProperty_XMin(XAxis.GetProperty_XMin() - 1.0);
                XAxis.SetProperty_XMax(XAxis.GetProperty_XMax() + 1.0);
            }
            // One division of size 1 per unit of span: bounds 1 to 4 give a zoom range of 3 and 3
            // divisions.
            XAxis.SetProperty_ZoomXRange(XAxis.GetProperty_XMax() - XAxis.GetProperty_XMin());
            XAxis.SetProperty_XDivisions((int)Math.Round(XAxis.GetProperty_ZoomXRange()));
            XAxis.SetProperty_XDivSize(1.0);
        }

        public void SetXScale(double argXMin, double argXMax, int argXDivisions, TScaleMode argXScaleMode, int argLogBase) {
            // The division size is derived from the X axis's current range and division count, not
            // from the arguments: a current range of 0 to 10 with 5 divisions gives 2 even if the
            // arguments ask for 0 to 100.
            SetXScale(argXMin, argXMax, argXDivisions, (XAxis.GetProperty_XMax() - XAxis.GetProperty_XMin()) / XAxis.GetProperty_XDivisions(), argXScaleMode, argLogBase);
        }

        public void SetXScale(double argXMin, double argXMax, int argXDivisions, double argXDivSize, TScaleMode argXScaleMode, int argLogBase) {
            // Stores the new bounds, divisions and size, clears both offsets and sets the zoom
            // range to the full span before handling any change of scale mode.
            double x;
            XAxis.SetProperty_XMin(argXMin);
            XAxis.SetProperty_XMax(argXMax);
            XAxis.SetProperty_XDivisions(argXDivisions);
            XAxis.SetProperty_XOffset(0.0);
            XAxis.SetProperty_XDivSize(argXDivSize);
            XAxis.SetProperty_ZoomXOffset(0.0);
            XAxis.SetProperty_ZoomXRange(argXMax - argXMin);
            // Cursor positions are re-expressed before the new mode is stored, because the
            // conversion reads the old mode. Only the first two cursors are considered, and only
            // those attached to a wave. With a base-10 log axis, a cursor at 2 becomes 100; a
            // linear target keeps 100, and a log target takes LoggN of it in the new base.
            if (XAxis.GetProperty_XScaleMode() != argXScaleMode || (argXScaleMode == TScaleMode.eLog && argLogBase != XAxis.GetProperty_LogScaleBase()))
                for (int i = 0; i < 2; i++) {
                    if (parentChart.GetProperty_CursorInterface(i).GetProperty_WaveInterface() != null) {
                        if (XAxis.GetProperty_XScaleMode() != TScaleMode.eLinear)
                            x = Math.Pow(XAxis.GetProperty_LogScaleBase(), parentChart.GetProperty_CursorInterface(i).GetProperty_XVal());
                        else
                            x = parentChart.GetProperty_CursorInterface(i).GetProperty_XVal();
                        if (argXScaleMode == TScaleMode.eLog)
                            x = MiscUtils.LoggN(x, argLogBase);
                        parentChart.GetProperty_CursorInterface(i).SetProperty_XVal(x);
                    }
                }
            // For a log target, SetLogScale then reconverts the bounds and rebuilds divisions with
            // size 1, replacing the division count and size just stored.
            XAxis.SetProperty_XScaleMode(argXScaleMode);
            if (argXScaleMode == TScaleMode.eLog)
                SetLogScale(argLogBase);
        }

        public void DetermineDefaultXValues(ref double argXMin, ref double argXMax, ref double argXOffset, ref double argXDivSize, ref int argXDivisionCount,
                                            TScaleMode argXScaleMode, int argLogScaleBase) {
            // Only the ref outputs are written; the axis itself is untouched. X extremes over all
            // waves start from 1e20 sentinels, and a plot without waves falls back to 1 to 2.
            double xMin = 1e20, xMax = -1e20;
            double minT = 1e20, maxT = -1e20;
            IPlottedWaveList wList = GetFullWaveList();
            for (int i = 0; i < wList.GetCount(); i++) {
                IPlottedWave w = wList.GetProperty_PlottedWave(i);
                double minY = 0, maxY = 0;
                w.GetState_MinMax(ref minT, ref maxT, ref minY, ref maxY, argXScaleMode, argLogScaleBase);
                xMin = Math.Min(xMin, minT);
                xMax = Math.Max(xMax, maxT);
            }
            if (xMin == 1e20) {
                xMin = 1.0;
                xMax = 2.0;
            }
            double oDivSize = 0.0;
            int oDivisionCount = 0;
            double gridMin, gridMax;
            // For log scaling, inverted extremes are replaced by the second point of the first
            // wave when it has more than two points. Equal bounds are widened by one on each side,
            // and the division count is MiscUtils.RoundUp of the span, each division 1 wide.
            if (argXScaleMode == TScaleMode.eLog) {
                if (xMin > xMax) {
                    if (wList.GetCount() == 0)
                        return;
                    IPlottedWave w = wList.GetProperty_PlottedWave(0);
                    if (w.GetProperty_PointCount() > 2) {
                        xMin = IWaveExtensions.XReal(w, 1);
                        xMin = MiscUtils.ConvertNumber(xMin, 0.0, parentChart.GetProperty_XDataType(), argXScaleMode, argLogScaleBase);
                    }
                }
                gridMin = xMin;
                gridMax = xMax;
                if (gridMin == gridMax) {
                    gridMin -= 1.0;
                    gridMax += 1.0;
                }
                oDivisionCount = MiscUtils.RoundUp(gridMax - gridMin);
                oDivSize = 1.0;
            } else {
                // For linear scaling, GetGridParameters supplies the minimum, division size and
                // count, while the maximum stays the raw data maximum.
                gridMin = xMin;
                gridMax = xMax;
                MiscUtils.GetGridParameters(xMin, xMax, 10, ref gridMin, ref oDivSize, ref oDivisionCount, false);
            }
            // The offset output is always zero.
            argXOffset = 0.0;
            argXMin = gridMin;
            argXMax = gridMax;
            argXDivisionCount = oDivisionCount;
            argXDivSize = oDivSize;
        }

        public void RescaleXAxis() {
            // Starts from the current bounds and, on the automatic sides only, lets wave extremes
            // push the minimum down or the maximum up, so the range never shrinks here. tMin and
            // tMax are seeded with the current bounds before each wave reports.
            double xMin = xAxis.GetProperty_XMin(), xMax = xAxis.GetProperty_XMax();
            double tMin = xMin, tMax = xMax;
            bool autoMin = xAxis.GetProperty_AutoXMin(), autoMax = xAxis.GetProperty_AutoXMax();
            TScaleMode scaleMode = xAxis.GetProperty_XScaleMode();
            int logBase = xAxis.GetProperty_LogScaleBase();
            IPlottedWaveList wList = GetFullWaveList();
            for (int i = 0; i < wList.GetCount(); i++) {
                IPlottedWave thisWave = wList.GetProperty_PlottedWave(i);
                double thisWaveMin = 0, thisWaveMax = 0;
                thisWave.GetState_MinMax(ref tMin, ref tMax, ref thisWaveMin, ref thisWaveMax, scaleMode, logBase);
                if (autoMin)
                    xMin = Math.Min(xMin, tMin);
                if (autoMax)
                    xMax = Math.Max(xMax, tMax);
            }
            // Nothing widened: return early, leaving the divisions and zoom as they were.
            if (xMin == xAxis.GetProperty_XMin() && xMax == xAxis.GetProperty_XMax())
                return;
            double newMin = 0, newDiv = 0, newMax = 0;
            int newDivCount = 0;
            // For log scaling, the bounds are rounded outward and split into one division per
            // unit, widened by one each side when equal. For linear scaling, the divisions come
            // from GetGridParameters.
            if (scaleMode == TScaleMode.eLog) {
                newMin = MiscUtils.RoundDown(xMin);
                newMax = MiscUtils.RoundUp(xMax);
                if (newMin == newMax) {
                    newMin--;
                    newMax++;
                }
                newDivCount = (int)Math.Round(newMax - newMin);
                newDiv = 1.0;
            }
            else {
                MiscUtils.GetGridParameters(xMin, xMax, 10, ref newMin, ref newDiv, ref newDivCount, false);
                newMax = newMin + newDiv * newDivCount;
            }
            // The stored bounds are the widened data extremes, not the rounded grid values. The
            // grid figures only set the division count and size, and only when divisions are
            // automatic. The zoom is reset to the full new span.
            xAxis.SetProperty_XOffset(0.0);
            if (autoMin)
                xAxis.SetProperty_XMin(xMin);
            if (autoMax)
                xAxis.SetProperty_XMax(xMax);
            if (xAxis.GetProperty_AutoXDiv()) {
                xAxis.SetProperty_XDivisions(newDivCount);
                xAxis.SetProperty_XDivSize(newDiv);
            }
            xAxis.SetProperty_ZoomXRange(xMax - xMin);
            xAxis.SetProperty_ZoomXOffset(0.0);
        }

        public void AddWaveToNewAxis(IPlottedWave argMovedWave) {
            IPlotAxis axis;
            // An empty plot reuses the first axis, which must exist, instead of adding another.
            // Otherwise the wave gets a new axis. The selection is not changed, and InitAxis runs
            // after the wave is added.
            if (GetFirstWave() == null)
                axis = Axes(0);
            else
                axis = NewAxis();
            axis.AddWave(argMovedWave);
            axis.InitAxis();
        }

        public bool RemoveWave(IPlottedWave argWave) {
            // Axes are searched from last to first, stopping at the first that reports owning the
            // wave. If no axes remain afterwards, a new one is created and selected. The result
            // tells whether any wave is left.
            for (int i = AxisCount - 1; i >= 0; i--)
                if (Axes(i).RemoveWaveIfOwned(argWave))
                    break;
            if (AxisCount == 0)
                selectedAxis = NewAxis();
            return GetFirstWave() != null;
        }

        public IPlottedWaveList GetFullWaveList() {
            // Builds a fresh list on every call, in axis order and then wave order within each
            // axis.
            TPlottedWaveList fullWaveList = new TPlottedWaveList();
            int pCount = AxisCount;
            for (int i = 0; i < pCount; i++) {
                IPlotAxis temp = Axes(i);
                int wCount = temp.GetProperty_WaveCount();
                for (int j = 0; j < wCount; j++)
                    fullWaveList.Add(temp.GetProperty_WaveInterface(j));
            }
            return fullWaveList;
        }

        public bool GetState_AllWavesHaveSameUnit() {
            IChart chart = parentChart;
            // Each wave's unit, as produced by GetUnitStr under the chart's primary Y data type,
            // must equal the previous wave's; "temp" marks that there is no previous wave yet. The
            // first mismatch returns false, and zero or one wave gives true.
            string previousUnit = "temp";
            for (int i = 0; i < AxisCount; i++) {
                IPlotAxis pAxis = Axes(i);
                for (int j = 0; j < pAxis.GetProperty_WaveCount(); j++) {
                    if (!(previousUnit == "temp" || previousUnit == MiscUtils.GetUnitStr(pAxis.GetProperty_WaveInterface(j).GetProperty_YUnits(), chart.GetProperty_PrimaryYDataType())))
                        return false;
                    previousUnit = MiscUtils.GetUnitStr(pAxis.GetProperty_WaveInterface(j).GetProperty_YUnits(), chart.GetProperty_PrimaryYDataType());
                }
            }
            return true;
        }

        public IPlottedWave GetFirstWave() {
            // Returns the first wave of the first non-empty axis, or null; several methods use it
            // as the test for whether the plot has any waves.
            for (int i = 0; i < AxisCount; i++) {
                if (Axes(i).GetProperty_WaveCount() > 0)
                    return Axes(i).GetProperty_WaveInterface(0);
            }
            return null;
        }

        public bool GetProperty_IsDigital() {
            return digital;
        }

        public void SetProperty_IsDigital(bool argValue) {
            digital = argValue;
        }

        public bool GetProperty_IsPartial() {
            return partial;
        }

        public void SetProperty_IsPartial(bool argValue) {
            partial = argValue;
        }

        /// <summary>
        /// Each wave saves its own current color; RestoreColors brings the saved colors back.
        /// </summary>
        public void BackupColors() {
            for (int i = 0; i < AxisCount; i++) {
                for (int j = 0; j < Axes(i).GetProperty_WaveCount(); j++) {
                    Axes(i).GetProperty_WaveInterface(j).BackupColor();
                }
            }
        }

        public void RestoreColors() {
            for (int i = 0; i < AxisCount; i++) {
                for (int j = 0; j < Axes(i).GetProperty_WaveCount(); j++) {
                    Axes(i).GetProperty_WaveInterface(j).RestoreColor();
                }
            }
        }

        /// <summary>
        /// Lightens or darkens each wave's current color through MiscUtils and writes it back.
        /// Nothing is saved here, so BackupColors is needed beforehand for RestoreColors to undo
        /// it.
        /// </summary>
        public void LightenColors() {
            for (int i = 0; i < AxisCount; i++) {
                for (int j = 0; j < Axes(i).GetProperty_WaveCount(); j++) {
                    Axes(i).GetProperty_WaveInterface(j).SetProperty_Color(MiscUtils.LightenColor(Axes(i).GetProperty_WaveInterface(j).GetProperty_Color()));
                }
            }
        }

        public void DarkenColors() {
            for (int i = 0; i < AxisCount; i++) {
                for (int j = 0; j < Axes(i).GetProperty_WaveCount(); j++) {
                    Axes(i).GetProperty_WaveInterface(j).SetProperty_Color(MiscUtils.DarkenColor(Axes(i).GetProperty_WaveInterface(j).GetProperty_Color()));
                }
            }
        }

        private void UpdateAllWaves(List<string> argSortedList) {
            // Rebuilds every wave from the sorted list through CreateWaveFromRef, passing false.
            IPlottedWaveList waveList = GetFullWaveList();
            for (int i = 0; i < waveList.GetCount(); i++)
                waveList.GetProperty_PlottedWave(i).CreateWaveFromRef(argSortedList, false);
        }

        private void UpdateAllWaves(List<string> argSortedList, double argXVal, int argPointIndex) {
            // Hands the same sorted list, X value and point index to every wave's AddDataPoint.
            IPlottedWaveList waveList = GetFullWaveList();
            for (int i = 0; i < waveList.GetCount(); i++)
                waveList.GetProperty_PlottedWave(i).AddDataPoint(argSortedList, argXVal, argPointIndex);
        }

        public void UpdateAllWavesDouble(double argX, double[] argPoint) {
            // The same X value and point array go to every wave. Both counts are read before their
            // loops, so axes or waves added while this runs are not visited in this pass.
            int axisCount = axes.Count;
            for (int i = 0; i < axisCount; i++) {
                IPlotAxis axis = Axes(i);
                int waveCount = axis.GetProperty_WaveCount();
                for (int j = 0; j < waveCount; j++)
                    axis.GetProperty_WaveInterface(j).AddDataPointDouble(argX, argPoint);
            }
        }

        public void UpdateAllWavesComplex(double argX, double[] argPoint) {
            int axisCount = axes.Count;
            for (int i = 0; i < axisCount; i++) {
                IPlotAxis axis = Axes(i);
                int waveCount = axis.GetProperty_WaveCount();
                for (int j = 0; j < waveCount; j++)
                    axis.GetProperty_WaveInterface(j).AddDataPointComplex(argX, argPoint);
            }
        }

        public void UpdateXAxis(IPlottedWave argAddedWave, IPlottedWave argRemovedWave) {
            // Runs only while the X label is automatic. For an added wave, when the plot holds
            // exactly one wave and that wave's undecorated X expression is non-empty, the
            // expression becomes the label and the units are cleared. Otherwise the expression is
            // compared with another wave's, and a difference clears the label, so a label derived
            // this way survives only while the compared expressions agree.
            if (!xAxis.GetProperty_AutoXLabel()) return;
            if (argAddedWave != null) {
                string xStr = WaveFunctions.UndecorateWaveExpression(argAddedWave.GetProperty_XEquationString(), argAddedWave.GetProperty_Suffix());
                if (WaveCount == 1) {
                    if (!string.IsNullOrEmpty(xStr)) {
                        xAxis.SetProperty_XAxisLabel(xStr);
                        xAxis.SetProperty_InitialXUnits("");
                    }
                }
                else {
                    IPlottedWave w = GetOtherWave(argAddedWave);
                    if (xStr != WaveFunctions.UndecorateWaveExpression(w.GetProperty_XEquationString(), w.GetProperty_Suffix())) {
                        xAxis.SetProperty_XAxisLabel("");
                        xAxis.SetProperty_InitialXUnits("");
                    }
                }
            }
            else if (argRemovedWave != null) {
                // With exactly one wave and a removed wave that had an X expression, the chart
                // options' default label and units are restored.
                if (WaveCount == 1) {
                    if (!string.IsNullOrEmpty(WaveFunctions.UndecorateWaveExpression(argRemovedWave.GetProperty_XEquationString(), argRemovedWave.GetProperty_Suffix()))) {
                        xAxis.SetProperty_XAxisLabel(parentChart.GetProperty_ChartOptions().GetProperty_XAxisLabel());
                        xAxis.SetProperty_InitialXUnits(parentChart.GetProperty_ChartOptions().GetProperty_XUnits());
                    }
                }
                else {
                    // With several waves, an existing label is kept. Otherwise a label is rebuilt
                    // only when every remaining wave shares one expression: a non-empty shared
                    // expression becomes the label, and an empty one brings back the chart
                    // defaults.
                    if (!string.IsNullOrEmpty(xAxis.GetProperty_XAxisLabel()))
                        return;
                    bool commonLabelFound = false;
                    IPlottedWave w = null;
                    string label = GetCommonWavesLabel(argRemovedWave, ref w, ref commonLabelFound);
                    if (!commonLabelFound)
                        return;
                    if (!string.IsNullOrEmpty(label)) {
                        xAxis.SetProperty_XAxisLabel(label);
                        xAxis.SetProperty_InitialXUnits("");
                    }
                    else
                    {
                        xAxis.SetProperty_XAxisLabel(parentChart.GetProperty_ChartOptions().GetProperty_XAxisLabel());
                        xAxis.SetProperty_InitialXUnits(parentChart.GetProperty_ChartOptions().GetProperty_XUnits());
                    }
                }
            }
        }

        private IPlottedWave GetOtherWave(IPlottedWave argWave) {
            // Returns the first wave, in axis order, that is not the given wave by reference;
            // returns null when there is none.
            int aCount = AxisCount;
            for (int i = 0; i < aCount; i++) {
                IPlotAxis a = Axes(i);
                int wCount = a.GetProperty_WaveCount();
                for (int j = 0; j < wCount; j++)
                    if (a.GetProperty_WaveInterface(j) != argWave) {
                        return a.GetProperty_WaveInterface(j);
                    }
            }
            return null;
        }

        private string GetCommonWavesLabel(IPlottedWave argWaveToIgnore, ref IPlottedWave otherWave, ref bool commonLabelFound) {
            // Seeds the label with the first other wave's expression, then compares every wave
            // except the ignored one. Any mismatch returns an empty string with commonLabelFound
            // false, so the caller can tell a shared empty expression from disagreement; otherWave
            // ends as the last wave inspected.
            commonLabelFound = false;
            otherWave = GetOtherWave(argWaveToIgnore);
            string label = WaveFunctions.UndecorateWaveExpression(otherWave.GetProperty_XEquationString(), otherWave.GetProperty_Suffix());
            int aCount = AxisCount;
            for (int i = 0; i < aCount; i++) {
                IPlotAxis a = Axes(i);
                int wCount = a.GetProperty_WaveCount();
                for (int j = 0; j < wCount; j++) {
                    otherWave = a.GetProperty_WaveInterface(j);
                    if (otherWave != argWaveToIgnore && WaveFunctions.UndecorateWaveExpression(otherWave.GetProperty_XEquationString(), otherWave.GetProperty_Suffix()) != label)
                        return "";
                }
            }
            commonLabelFound = true;
            return label;
        }

        public IChart ParentChart {
            get {
                return GetProperty_ParentChart();
            }
            set {
                // Goes through SetProperty_ParentChart, so the new chart also reaches every wave.
                SetProperty_ParentChart(value);
            }
        }

        public string Title {
            get {
                // Returns the raw field, which may be null, unlike GetProperty_Title.
                return title;
            }
            set {
                title = value;
            }
        }

        public bool XGrid {
            get {
                return GetProperty_XGrid();
            }
            set {
                SetProperty_XGrid(value);
            }
        }

        public bool YGrid {
            get {
                return GetProperty_YGrid();
            }
            set {
                SetProperty_YGrid(value);
            }
        }

        public bool MinorGrid {
            get {
                return GetProperty_MinorGrid();
            }
            set {
                SetProperty_MinorGrid(value);
            }
        }

        public ushort GridStyle {
            get {
                return GetProperty_GridStyle();
            }
            set {
                SetProperty_GridStyle(value);
            }
        }

        public int AxisCount {
            get {
                return GetProperty_AxisCount();
            }
        }

        public IPlotAxis Axes(int index) {
            // Every axis lookup in this class passes through GetProperty_Axis.
            return GetProperty_Axis(index);
        }

        public int WaveCount {
            get {
                // Recounted from the axes on each read.
                return GetProperty_WaveCount();
            }
        }

        public bool ScaledForFullView {
            get {
                return GetProperty_ScaledForFullView();
            }
            set {
                SetProperty_ScaledForFullView(value);
            }
        }

        public IXAxis XAxis {
            get {
                return GetProperty_XAxis();
            }
        }

        public bool IsDigital {
            get {
                return GetProperty_IsDigital();
            }
            set {
                SetProperty_IsDigital(value);
            }
        }

        public bool IsPartial {
            get {
                return GetProperty_IsPartial();
            }
            set {
                SetProperty_IsPartial(value);
            }
        }
    }
}
