using DevExpress.Xpf.Charts;

namespace SIAnalyzer.UI.View.Interfaces;

/// <summary>
/// A chart view that the report's image generator draws off-screen: its diagram (whose axes take a
/// fixed range), the behaviour that follows its zoom, and its picture.
/// </summary>
public interface ChartControlBase
{
    XYDiagram2D GetChartDiagram2D();

    ChartContainerBehavior GetChartContainerBehavior();

    System.Drawing.Bitmap GetBitmapFromView();
}
