/*
 * Drives a table control held outside this code, one native handle per chart, for charts whose
 * body is such a table; simple grid area drawing and editing classes follow. The table callback
 * interface is loaded from an assembly on first use, and every table operation returns early when
 * that load fails. DrawChart creates a control when the stored one isn't valid for the painter's
 * window, records it, then pushes colours, chart, size and visibility to it. Highlighting hides or
 * refreshes the control, and printing and page counting forward the stored handle. The standard
 * grid area outlines its rectangle and shows pointer coordinates in the status bar.
 */
using Melnotro.Edp.Interfaces;
using rt_basic;
using SDFInterfaces;
using System;
using System.Collections.Generic;

namespace SimView
{
    /// <summary>
    /// Draw class for charts that contain tables whose implementation are out of SimView
    /// </summary>
    public abstract class TDrawExternalTableChart : TDrawChart
    {
        /// <summary>
        /// Null until GetBaseTableCallback loads it; if loading fails it stays null, and the load
        /// is tried again on the next call.
        /// </summary>
        private ITableCallback tableCallback;
        /// <summary>
        /// Handle of each chart's table control, keyed by chart. Entries are added or replaced in
        /// DrawChart and never removed here.
        /// </summary>
        private Dictionary<IChart, nint> controlsByCharts;

        /// <summary>
        /// The handle passed to these methods comes from GetControl, which returns 0 for a chart
        /// that has no entry yet.
        /// </summary>
        protected abstract bool IsTableValid(nint argControl, nint argHwndParent);
        protected abstract void SetTableChart(nint argControl, IChart argChart);
        protected abstract void UpdateTableSize(nint argControl);
        protected abstract void SetTableColor(nint argControl, uint argBgColor, uint argForeColor);
        protected abstract void ShowTable(nint argControl, bool argShow);
        protected abstract void DrawTableToPrinterDC(nint argControl, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode);
        protected abstract int GetTablePageCount(nint argControl, int argWidth, int argHeight, int argDpiX, int argDpiY);
        protected abstract nint CreateTable(nint argHwndParent);

        public TDrawExternalTableChart()
        {
            controlsByCharts = new Dictionary<IChart, nint>();
        }

        /// <summary>
        /// Returns 0, the default nint, when the chart has no control recorded.
        /// </summary>
        private nint GetControl(IChart argChart)
        {
            controlsByCharts.TryGetValue(argChart, out var result);

            return result;
        }

        /// <summary>
        /// Returns the table callback interface, loading it on first use.
        /// It is generally used like this:
        /// 
        /// if (GetBaseTableCallback() is not null) {...}
        /// </summary>
        /// <returns></returns>
        protected ITableCallback GetBaseTableCallback()
        {
            // The lookup runs only while the cached value is null, so a successful load happens
            // once per instance.
            if (tableCallback is null)
            {
                Utils.GetInterfaceFromAssembly<ITableCallback>("DocumentViews\\Melnotro.SimData.DocumentViews.dll", "Melnotro.SimData.DocumentViews.Callback", out tableCallback);
            }

            return tableCallback;
        }

        /// <summary>
        /// Pushes document colours, the chart and a size update to the control, then shows it, so
        /// the control appears only after it has its data. Controls that aren't valid for the
        /// painter's window are left untouched.
        /// </summary>
        private void UpdateTable(IChart argChart, IPainter painter)
        {
            if (GetBaseTableCallback() is null)
                return;

            nint control = GetControl(argChart);

            if (!IsTableValid(control, painter.GetWindowHandle()))
                return;

            SetTableColor(control, argChart.GetProperty_DocumentOptions().GetProperty_BackgroundColor(), argChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor());
            SetTableChart(control, argChart);
            UpdateTableSize(control);
            ShowTable(control, true);
        }

        protected override void SetChartMargins(IChart argChart, IPainter painter)
        {
            // empty - nothing to do here
        }

        /// <summary>
        /// When the stored control isn't valid for the painter's window, a new one is created under
        /// that window. It is added to the dictionary, or replaces the old handle there, before the
        /// refresh.
        /// </summary>
        protected override void DrawChart(IChart argChart, IPainter painter)
        {
            if (GetBaseTableCallback() is null)
                return;

            nint control = GetControl(argChart);

            if (!IsTableValid(control, painter.GetWindowHandle()))
            {
                control = CreateTable(painter.GetWindowHandle());
                if (!controlsByCharts.ContainsKey(argChart))
                    controlsByCharts.Add(argChart, control);
                else
                    controlsByCharts[argChart] = control;
            }

            UpdateTable(argChart, painter);
        }

        /// <summary>
        /// When hide is true the table is hidden; otherwise it is refreshed and shown again.
        /// Nothing is created here, so a chart that was never drawn has no valid control and is
        /// left alone.
        /// </summary>
        public override void Export_ToScreen_HighLight(IPrimitive argPrimitive, bool hide, IPainter painter)
        {
            if (GetBaseTableCallback() is null)
                return;

            if (!argPrimitive.Supports<IChart>(out var chartInterface))
                return;

            nint control = GetControl(chartInterface);

            if (!IsTableValid(control, painter.GetWindowHandle()))
                return;

            if (hide)
                ShowTable(control, false);
            else
            {
                UpdateTable(chartInterface, painter);
            }
        }

        /// <summary>
        /// Passes the stored handle to the subclass along with page size, DPI, page number and
        /// monochrome flag. The handle is 0 if the chart was never drawn.
        /// </summary>
        public void DrawTableToPrinterDC(IChart argChart, nint argDC, int argWidth, int argHeight, int argDpiX, int argDpiY, int argPageNum, bool argMonochromeMode)
        {
            if (GetBaseTableCallback() is null)
                return;

            nint control = GetControl(argChart);

            DrawTableToPrinterDC(control, argDC, argWidth, argHeight, argDpiX, argDpiY, argPageNum, argMonochromeMode);
        }

        /// <summary>
        /// Reports 0 pages when the callback can't be loaded; otherwise the subclass computes the
        /// count for the stored handle.
        /// </summary>
        public int GetTablePageCount(IChart argChart, int argWidth, int argHeight, int argDpiX, int argDpiY)
        {
            if (GetBaseTableCallback() is null)
                return 0;

            nint control = GetControl(argChart);

            return GetTablePageCount(control, argWidth, argHeight, argDpiX, argDpiY);
        }
    }

    /// <summary>
    /// Adds nothing to the editing behaviour of its base class.
    /// </summary>
    public class TGraphicallyEditExternalTableChart : TGraphicallyEditPrimitive
    {
    }


    /// <summary>
    /// Base class for drawing gridareas.
    /// </summary>
    public class TDrawGridArea : TDrawPrimitive
    {
    }

    /// <summary>
    /// Cellular gridarea drawing class. Empty.
    /// </summary>
    public class TDrawCellularGridArea : TDrawGridArea
    {
        public override void Export_ToScreen_Paint(IPrimitive argGridArea, IPainter painter)
        {

        }
    }

    /// <summary>
    /// Standard gridarea drawing class.
    /// </summary>
    public class TDrawStandardGridArea : TDrawGridArea
    {
        /// <summary>
        /// Needs a parent plot with a parent chart to supply the colours. Draws the outline as one
        /// connected path starting at the top-right corner, going down, left, up and back, then
        /// restores the foreground pen.
        /// </summary>
        public override void Export_ToScreen_Paint(IPrimitive argGridArea, IPainter painter)
        {
            if (!argGridArea.Supports<IGridArea>(out var gridareaInterface))
                return;

            if (gridareaInterface.GetProperty_ParentPlot() is null || gridareaInterface.GetProperty_ParentPlot().GetProperty_ParentChart() is null)
                return;

            IChart? parentChart = gridareaInterface.GetProperty_ParentPlot().GetProperty_ParentChart();

            painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_GridColor()));

            painter.DoMoveTo(gridareaInterface.GetProperty_GridRight(), gridareaInterface.GetProperty_GridTop());
            painter.DoLineTo(gridareaInterface.GetProperty_GridRight(), gridareaInterface.GetProperty_GridBottom());
            painter.DoLineTo(gridareaInterface.GetProperty_GridLeft(), gridareaInterface.GetProperty_GridBottom());
            painter.DoLineTo(gridareaInterface.GetProperty_GridLeft(), gridareaInterface.GetProperty_GridTop());
            painter.DoLineTo(gridareaInterface.GetProperty_GridRight(), gridareaInterface.GetProperty_GridTop());

            painter.SetPenColor((parentChart.GetProperty_DocumentOptions().GetProperty_ForegroundColor()));
        }
    }

    /// <summary>
    /// Standard gridarea graphics editing class.
    /// </summary>
    public class TGraphicallyEditGridArea : TGraphicallyEditPrimitive
    {
        /// <summary>
        /// Any point inside the bounding rect counts as a grid area hit; visibility isn't checked.
        /// </summary>
        public override BasicTypes.THitTestResult GetState_HitTest(IPrimitive argPrimitive, int x, int y)
        {
            if (Utils.PtInRect(argPrimitive.GetProperty_BoundingRect(), TPointHelper.Create(x, y)))
                return BasicTypes.THitTestResult.eHitTest_GridArea;
            return BasicTypes.THitTestResult.eHitTest_Fail;
        }

        /// <summary>
        /// Shows the coordinates under the mouse in the status bar.
        /// </summary>
        /// <param name="argPrimitive"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="argGraphicalView"></param>
        public override void HandleMouseOver(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            // Returns without updating the status bar when there is no chart, the chart's grid
            // width is 0 or the plot has no selected Y axis.
            if (!argPrimitive.Supports<IGridArea>(out var gridAreaInterface))
                return;

            if (gridAreaInterface?.GetProperty_ParentPlot() is null)
                return;

            IPlot? parentPlot = gridAreaInterface.GetProperty_ParentPlot();

            IChart? parentChart = parentPlot?.GetProperty_ParentChart();
            if (parentChart is null || parentChart.GetProperty_GridWidth() == 0 || parentPlot?.GetProperty_SelectedAxisInterface() is null)
                return;
            IPlotAxis? yPlotAxis = parentPlot.GetProperty_SelectedAxisInterface();
            IXAxis? parentXAxis = parentPlot.GetProperty_XAxis();
            // x is mapped linearly across the visible X range. XMin 0, ZoomXOffset 2, ZoomXRange
            // 10, GridLeft 1000, GridWidth 4000 and x 2000 give 0 + 2 + 0.25 * 10 = 4.5.
            double xValue = parentXAxis.GetProperty_XMin() + parentXAxis.GetProperty_ZoomXOffset() + (x - parentPlot.GetProperty_GridLeft()) / (double)(parentPlot.GetProperty_GridWidth()) * parentXAxis.GetProperty_ZoomXRange();
            string xUnitStr = parentXAxis.GetUnitsString();
            // The grid's bottom value is YDivSize * (round(YDivisions / 2) - YDivisions) -
            // YOffset. To that is added the fraction of grid height above GridBottom times the
            // full span. With 10 divisions of size 1 and YOffset 0, the bottom is -5 and
            // mid-height is 0. Math.Round rounds halves to even, so 5 divisions give round(2.5) =
            // 2.
            double yValue = (yPlotAxis.GetProperty_YDivSize() * ((int)Math.Round(yPlotAxis.GetProperty_YDivisions() / 2.0) - yPlotAxis.GetProperty_YDivisions())) - yPlotAxis.GetProperty_YOffset() + ((parentPlot.GetProperty_GridBottom() - y) / (double)parentPlot.GetProperty_GridHeight()) * yPlotAxis.GetProperty_YDivisions() * yPlotAxis.GetProperty_YDivSize();
            // The Y unit comes from the selected axis's first wave; an axis without waves shows no
            // unit.
            string yUnitStr = yPlotAxis.GetProperty_WaveCount() > 0 ? yPlotAxis.GetUnitsString(yPlotAxis.GetProperty_WaveInterface(0)) : string.Empty;
            // X goes through the axis scale mode and log base before formatting, while Y is
            // formatted as computed; both use precision 3.
            string xValStr = MiscUtils.ValToEngPrec(MiscUtils.GetAxisValue(xValue, parentXAxis.GetProperty_XScaleMode(), parentXAxis.GetProperty_LogScaleBase()), 3);
            string yValStr = MiscUtils.ValToEngPrec(yValue, 3);
            string coordsStr = $"{xValStr}{xUnitStr} {yValStr}{yUnitStr}";

            DXP.Utils.StatusBarSetState(1, coordsStr);
        }

        /// <summary>
        /// Zooms into the window under the pointer, then makes the zoomed plot the chart's active
        /// plot if it isn't already.
        /// </summary>
        public override void ZoomPrimitive(IPrimitive argPrimitive, int x, int y, ISDFGraphicalView argGraphicalView)
        {
            if (argPrimitive.Supports<IGridArea>(out var gridAreaInterface))
            {
                MoveZoomDrag.DoZoomWindowInGridArea(gridAreaInterface, x, y, argGraphicalView);

                IPlot? parentPlot = gridAreaInterface?.GetProperty_ParentPlot();
                IChart? parentChart = parentPlot?.GetProperty_ParentChart();
                if (parentChart is null)
                    return;
                if (parentChart.GetProperty_ActivePlot() != parentPlot)
                { 
                    parentChart.SetProperty_ActivePlot(parentPlot);
                }
            }
        }
    }

    /// <summary>
    /// Standard gridarea graphics editing class. Empty.
    /// </summary>
    public class TGraphicallyEditStandardGridArea : TGraphicallyEditGridArea
    {
    }

    /// <summary>
    /// Cellular gridarea graphics editing class. Empty.
    /// </summary>
    public class TGraphicallyEditCellularGridArea : TGraphicallyEditGridArea
    {
    }
}
