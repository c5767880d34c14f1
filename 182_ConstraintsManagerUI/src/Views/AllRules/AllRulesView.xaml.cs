/*
 * Code-behind that restores and saves the grid's header sizes through the RuleTypeViewModel shown
 * in TablePresenter. It tells the AllRulesViewModel when the view loads or the grid model changes.
 * It also splits the two rows of CurrentItemGrid from the stored splitter position, on load and
 * again whenever the height changes.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.ViewModels;
using ConstraintsManager.UI.ViewModels.AllRules;
using DevExpress.Xpf.Core.Native;
using FastWpfGrid;

namespace ConstraintsManager.UI.Views.AllRules;

public partial class AllRulesView
{
    public AllRulesView()
    {
        InitializeComponent();

        TablePresenter.DataContextChanged += OnDataContextChanged;
        SizeChanged += OnSizeChanged;
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        // Finds the first FastGridControl among TablePresenter's visual children; if none exists
        // yet, no header sizes are restored for this context.
        var fastWpfGridControl = TablePresenter.VisualChildren()?.OfType<FastGridControl>().FirstOrDefault();
        if(fastWpfGridControl is null)
        {
            return;
        }

        if(TablePresenter.DataContext is RuleTypeViewModel ruleTypeViewModel)
        {
            // Removing the handler before adding it leaves exactly one subscription, however many
            // times the data context changes.
            fastWpfGridControl.HeaderSizeChanged -= OnHeaderSizeChanged;
            fastWpfGridControl.HeaderSizeChanged += OnHeaderSizeChanged;

            foreach(var headerSize in ruleTypeViewModel.GetHeaderSizes())
            {
                fastWpfGridControl.SetHeaderSize(headerSize.Key, headerSize.Value);
            }
        }
    }

    /// <summary>
    /// Writes each header resize back to the current RuleTypeViewModel, so a later data context
    /// change can restore it through GetHeaderSizes.
    /// </summary>
    private void OnHeaderSizeChanged(object sender, Tuple<IFastGridCellAddress, int> e)
    {
        if(TablePresenter.DataContext is RuleTypeViewModel ruleTypeViewModel)
        {
            ruleTypeViewModel.StoreHeaderSize(e.Item1, e.Item2);
        }
    }

    private void AllRulesViewOnLoaded(object sender, RoutedEventArgs e)
    {
        if(DataContext is not AllRulesViewModel viewModel)
        {
            return;
        }
            
        viewModel.SendViewLoadedMessage(LoadedViewType.All);
        SetSplitterPosition(viewModel);
    }

    /// <summary>
    /// A new grid model is reported with the same load message as the first load.
    /// </summary>
    private void FastGridControl_OnModelChanged(object arg1, EventArgs arg2)
    {
        if(DataContext is AllRulesViewModel allRulesViewModel)
        {
            allRulesViewModel.SendViewLoadedMessage(LoadedViewType.All);
        }
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        //ignore any size changes in width because the graph configuration is independent of width.
        if(Equals(e.PreviousSize.Height, e.NewSize.Height))
        {
            return;
        }

        if(DataContext is not AllRulesViewModel viewModel)
        {
            return;
        }

        SetSplitterPosition(viewModel);
    }

    private void SetSplitterPosition(ILoadedView loadedView)
    {
        var splitterPosition = loadedView.GetSplitterPosition();
        if(splitterPosition is null)
        {
            return;
        }

        // double.Equals treats NaN as equal to NaN, so this catches an unset position that an ==
        // comparison would miss.
        if(splitterPosition.Value.Equals(double.NaN))
        {
            return;
        }

        if(splitterPosition.Value <= 0)
        {
            return;
        }

        // The position becomes a proportion of three star units; for example, 0.25 gives rows of
        // 0.75* and 2.25*, a 25/75 split.
        CurrentItemGrid.RowDefinitions[0].Height = new GridLength(splitterPosition.Value * 3, GridUnitType.Star);
        CurrentItemGrid.RowDefinitions[2].Height = new GridLength(3 - splitterPosition.Value * 3, GridUnitType.Star);
    }
}
