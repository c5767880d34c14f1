/*
 * Builds WPF controls for a report and captures them as bitmaps. CreateGraphView and
 * CreateNetworkDetailsView construct the controls, taking colors and templates from resources. The
 * GetGraphScreenShot and GetNetworkDetailsScreenShot methods then take the element returned
 * earlier, set its selection or data context, and render it to a System.Drawing.Bitmap through a
 * dispatcher call at Render priority. Every control is sized by MeasureAndArrange, which lays it
 * out directly at its own Width and Height.
 */
using Melnotro.Controls.Wpf.Helpers;
using Microsoft.Msagl.WpfGraphControl;
using Microsoft.Msagl.WpfGraphControl.ViewModels;
using MinWpfApp;
using PDNAnalyzer.UI.View;
using PDNAnalyzer.UI.ViewModels;
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace PDNAnalyzer.UI.Helpers;

internal class CreateReportHelper
{
    /// <summary>
    /// The node template and selection color are looked up through viewElement.FindResource, so
    /// viewElement must be able to reach those resources. The brush colors come from ResourceHelper
    /// by key. The returned task completes only after the control raises GraphRendered.
    /// </summary>
    public async static Task<FrameworkElement> CreateGraphView(NetGraph graph,string[] selected, FrameworkElement viewElement)
    {
        var graphView = new AutomaticGraphLayoutControl()
        {
            AutoSize = true,
            Background = Brushes.Transparent,
            EdgeColor = ResourceHelper.GetSolidBrushByKey("HeaderBackgroundBrush").Color,
            OkColor = ResourceHelper.GetSolidBrushByKey("SuccessBrush").Color,
            FailedColor = ResourceHelper.GetSolidBrushByKey("ErrorBrush").Color,
            WarningColor = ResourceHelper.GetSolidBrushByKey("WarningBrush").Color,
            HighlightEdgeColor = ResourceHelper.GetSolidBrushByKey("FocusBorderBrush").Color,
            NodeDataTemplate = viewElement.FindResource("NodeDataTemplate") as DataTemplate,
            HighlightNetworkColor = (Color)viewElement.FindResource("SelectedNetworkColor"),
            AllowUsersSelection = false,
            VerticalScrollBarVisibility = ScrollBarVisibility.Hidden,
            HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden,
            SelectedNetworkNodeNames = selected,
            Graph = graph
        };

        // Starts unsignaled. The handler below sets it once the graph has rendered, and awaiting
        // the wait handle as a task holds this method until then. If GraphRendered never fires,
        // the task never completes.
        var graphRenderedEvent = new System.Threading.ManualResetEvent(false);
        graphView.GraphRendered += (o, args) => graphRenderedEvent.Set();

        await WaitHandleExtensions.AsTask(graphRenderedEvent);

        MeasureAndArrange(graphView);
        return graphView;
    }

    /// <summary>
    /// Creates the control at 600 by 170, with item templates for loads and sources looked up by
    /// view model type. viewElement must therefore reach DataTemplates declared for those types.
    /// The data context and final width are set later by GetNetworkDetailsScreenShot.
    /// </summary>
    public static FrameworkElement CreateNetworkDetailsView(NetworkReportViewModel viewModel, FrameworkElement viewElement)
    {
        var networkDetailsControl = new NetworkDetailsControl()
        {
            Width = 600,
            Height = 170
        };

        // A DataTemplateKey matches a DataTemplate declared with its DataType set to that type and
        // no explicit key.
        DataTemplateKey loadDataTemplateKey = new DataTemplateKey(typeof(LoadComponentViewModel));
        networkDetailsControl.Loads.ItemTemplate = viewElement.FindResource(loadDataTemplateKey) as DataTemplate;

        DataTemplateKey sourceDataTemplate = new DataTemplateKey(typeof(SourceComponentViewModel));
        networkDetailsControl.Sources.ItemTemplate = viewElement.FindResource(sourceDataTemplate) as DataTemplate;

        MeasureAndArrange(networkDetailsControl);
        return networkDetailsControl;
    }

    public static async Task<System.Drawing.Bitmap> GetNetworkDetailsScreenShot(FrameworkElement networkDetailsElement, NetworkReportViewModel viewModel)
    {
        // Returns null for anything other than the control made by CreateNetworkDetailsView.
        var networkDetailsControl = networkDetailsElement as NetworkDetailsControl;
        if (networkDetailsControl is null) return null;

        networkDetailsControl.DataContext = viewModel;
        // Each source and each load gets 106 units of width, plus 48 overall. For example, 2
        // sources and 3 loads give 5 * 106 + 48 = 578.
        networkDetailsControl.Width = viewModel.NetworkViewModel.SourceViewModels.Count * 106 + viewModel.NetworkViewModel.LoadViewModels.Count * 106 + 48;

        MeasureAndArrange(networkDetailsControl);

        var layoutUpdatedEvent = new System.Threading.ManualResetEvent(false);
        // The wait runs on a thread pool thread, so awaiting it leaves the UI thread free to run
        // the layout pass that raises LayoutUpdated.
        var wait = Task.Run(() => layoutUpdatedEvent.WaitOne());

        networkDetailsControl.LayoutUpdated += (o, args) => layoutUpdatedEvent.Set();

        await wait;

        System.Drawing.Bitmap bitmap = null;

        // The capture is queued at Render priority, so dispatcher work of higher priority that is
        // already queued runs before the screenshot is taken.
        await networkDetailsElement.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, (Action)(() =>
        {
            bitmap = ScreenShotHelper.TakeScreenShot(networkDetailsElement);
        }));
        return bitmap;
    }

    /// <summary>
    /// Returns null for anything other than the control made by CreateGraphView. The selection
    /// passed here replaces the one set at creation; with the default, null is assigned.
    /// </summary>
    public static async Task<System.Drawing.Bitmap> GetGraphScreenShot(FrameworkElement graphView, string[] selected = null)
    {
        var graphControl = graphView as AutomaticGraphLayoutControl;
        if (graphControl is null) return null;

        graphControl.SelectedNetworkNodeNames = selected;

        System.Drawing.Bitmap bitmap = null;

        await graphControl.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Render, (Action)(() =>
        {
            // Captures the control's Content rather than the control itself. A Content that is not
            // a FrameworkElement is passed on as null.
            bitmap = ScreenShotHelper.TakeScreenShot(graphControl.Content as FrameworkElement);
        }));

        return bitmap;
    }

    private static void MeasureAndArrange(FrameworkElement frameworkElement)
    {
        Size controlSize = new Size(frameworkElement.Width, frameworkElement.Height);
        if (controlSize.IsEmpty)
            return;

        // Measure and Arrange both use the element's own Width and Height, so the element is laid
        // out at exactly that size at the origin.
        frameworkElement.Measure(controlSize);
        frameworkElement.Arrange(new Rect(controlSize));
    }
}
