using System.Windows;
using DevExpress.Xpf.Charts;
using SIAnalyzer.UI.ViewModels;

namespace SIAnalyzer.UI.View;

/// <summary>
/// Follows a chart's zoom: after the diagram's range changes, the chart's view model (the view's data
/// context) takes the ends its axes show now.
/// </summary>
public class ChartContainerBehavior
{
    private readonly FrameworkElement view;
    private readonly XYDiagram2D diagram;

    public ChartContainerBehavior(FrameworkElement view, XYDiagram2D diagram)
    {
        this.view = view;
        this.diagram = diagram;
    }

    public void OnDiagramZoomChanged(object sender, EventArgs e)
    {
        if (view.DataContext is not ChartViewModel chart)
        {
            return;
        }

        if (diagram.AxisX.ActualWholeRange.ActualMinValue is double xMin && diagram.AxisX.ActualWholeRange.ActualMaxValue is double xMax)
        {
            chart.RangeInfoAxisX.SetRange(xMin, xMax);
        }

        if (diagram.AxisY.ActualWholeRange.ActualMinValue is double yMin && diagram.AxisY.ActualWholeRange.ActualMaxValue is double yMax)
        {
            chart.RangeInfoAxisY.SetRange(yMin, yMax);
        }
    }
}
