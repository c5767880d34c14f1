using System.Windows;
using System.Windows.Controls;
using DevExpress.Xpf.Charts;
using SIAnalyzer.UI.Helpers;
using SIAnalyzer.UI.Infrastructure.ViewModels;
using SIAnalyzer.UI.View.Interfaces;

namespace SIAnalyzer.UI.View;

// The SI analyzer's views. Their XAML is in no file of the tree: each is the plain element its
// callers create, bound to the view model they set as its data context.

/// <summary>The analyzer document's view: the main view model in the current UI theme.</summary>
public class MainDocumentView : UserControl
{
    public MainDocumentView(IMainViewModel viewModel, string currentTheme)
    {
        DataContext = viewModel;
        Theme = currentTheme;
    }

    public string Theme { get; }
}

/// <summary>The dialog choosing the classes and nets to analyze.</summary>
public class ManageNetsView : UserControl
{
}

/// <summary>The dialog editing the user's specifications.</summary>
public class ManageSpecifcationsView : UserControl
{
}

/// <summary>The dialog resolving the document's and the computer's specifications.</summary>
public class SyncSpecificationsView : UserControl
{
}

/// <summary>The sections and nets of a full report.</summary>
public class FullReportSettingsView : UserControl
{
}

/// <summary>The sections of one class's or net's report.</summary>
public class ReportSettingsView : UserControl
{
}

/// <summary>The layer stack-up table of a report.</summary>
public class LayerStack : UserControl
{
    public LayerStack()
    {
        LayerStackupDataGrid = new DataGrid { AutoGenerateColumns = true };
        LayerStackupDataGrid.SetBinding(ItemsControl.ItemsSourceProperty, "LayersStack");
        Content = LayerStackupDataGrid;
    }

    public DataGrid LayerStackupDataGrid { get; }
}

/// <summary>
/// Base of the report's charts: a diagram whose axes take the ranges set on it, followed by the zoom
/// behaviour, drawn as a picture of the view.
/// </summary>
public abstract class ChartViewBase : UserControl, ChartControlBase
{
    private readonly XYDiagram2D diagram = new XYDiagram2D();
    private readonly ChartContainerBehavior behavior;

    protected ChartViewBase()
    {
        behavior = new ChartContainerBehavior(this, diagram);
    }

    public XYDiagram2D GetChartDiagram2D() => diagram;

    public ChartContainerBehavior GetChartContainerBehavior() => behavior;

    public System.Drawing.Bitmap GetBitmapFromView() => ((UIElement)this).GetBitmapFromView();
}

/// <summary>The insertion or return losses chart.</summary>
public class LossesChartView : ChartViewBase
{
}

/// <summary>The TDR chart.</summary>
public class TdrChartView : ChartViewBase
{
}

/// <summary>The scan panel on the board, bound to its view model.</summary>
public class EpScanPanelView : UserControl
{
    public EpScanPanelView(SIAnalyzer.UI.ViewModels.NormalEpScanPanelViewModel viewModel)
    {
        DataContext = viewModel;
    }
}
