/*
 * Dialog code-behind that sizes itself from its view model. Plot windows grow by one row per
 * available parameter, up to five rows, while histogram windows keep a fixed height. The Create
 * button ends the dialog with a true result.
 */
using System;
using System.Windows;

using Melnotro.Controls.Wpf;

using Melnotro.SimData.DocumentViews.Properties;
using Melnotro.SimData.DocumentViews.ViewModels;

namespace Melnotro.SimData.DocumentViews.Views;

public partial class AddMeasHistoWindow : Melnotro.Controls.Wpf.Window
{
    public static int MaxVisibleParams => 5;
    public static int ParamRowHeight => 25;
    private const int HistoWndHeight = 217;
    private const int DefaultPlotWndHeight = 259;
    private const int ScrollBarWidth = 14;

    public AddMeasHistoWindow(AddMeasHistoWindowViewModel viewModel)
    {
        InitializeComponent();

        DataContext = viewModel;

        Title = viewModel.IsPlotWindow ? Properties.Resources.AddMeasHistoWindow_Title_Plot : Properties.Resources.AddMeasHistoWindow_Title_Histogram;

        // Example: 3 parameters give 259 + 3×25 = 334; 8 parameters are capped at 5 rows, giving
        // 259 + 125 = 384.
        int visibleParamRows = Math.Min(viewModel.AvailableParameters.Count, MaxVisibleParams);

        // Size height of plot window dynamically based on available parameter count
        int plotWndHeight = DefaultPlotWndHeight + visibleParamRows * ParamRowHeight;
        
        // The histogram window uses a fixed window height
        Height = viewModel.IsPlotWindow ? plotWndHeight : HistoWndHeight;

        // Compensate for parameter scrollbar if required
        int scrollMargin = viewModel.AvailableParameters.Count > MaxVisibleParams ? -ScrollBarWidth : 0;
        // With more than five parameters the right margin shrinks by 14 to leave room for the
        // scrollbar; left, top and bottom margins are kept.
        ParameterItemsControl.Margin = new Thickness(ParameterItemsControl.Margin.Left, ParameterItemsControl.Margin.Top, ParameterItemsControl.Margin.Right + scrollMargin, ParameterItemsControl.Margin.Bottom );
    }

    /// <summary>
    /// Setting DialogResult closes a window opened with ShowDialog and makes that call return true.
    /// </summary>
    private void OnCreateButtonClick(object sender, RoutedEventArgs e)
    {
        DialogResult = true;
    }
}
