/*
 * Code-behind for the clearance matrix. It subscribes to the IClearancesViewModel's navigation and
 * header-size data, places the scope and constraint-set popups relative to grid cells, and screens
 * text before it is pasted into the grid. It also sends the view-loaded message and splits
 * ClearanceGrid's rows from the stored splitter position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ConstraintsManager.UI.Controls.ExpressionQueryFrame;
using ConstraintsManager.UI.Enums;
using ConstraintsManager.UI.Helpers;
using ConstraintsManager.UI.ViewModels;
using ConstraintsManager.UI.ViewModels.Clearances;
using ConstraintsManager.UI.ViewModels.Clearances.Filter;
using System.Text.RegularExpressions;
using System.Windows.Threading;
using FastWpfGrid;
using ListView = Melnotro.Controls.Wpf.ListView;
using MouseEventArgs = System.Windows.Input.MouseEventArgs;
using Point = System.Windows.Point;
using TextBox = Melnotro.Controls.Wpf.TextBox;

namespace ConstraintsManager.UI.Views.Clearances;

public partial class ClearancesView
{
    /// <summary>
    /// Anchored pattern for one number or a range, each with an optional mm, mms, mil or mils unit.
    /// For example, "5mil-10mil" matches with groups "5", "mil", "10".
    /// </summary>
    readonly Regex parsingExpression = new Regex(@"^\s*(-?\d*\.?\d+)\s*(mms|mm|mils|mil)?-?(-?\d*\.?\d+)?\s*(mms|mm|mils|mil)?\s*$", RegexOptions.Compiled | RegexOptions.CultureInvariant);

    public ClearancesView()
    {
        InitializeComponent();

        ScopePopup.CustomPopupPlacementCallback = PlaceScopePopup;
        ConstraintSetCreationPopup.CustomPopupPlacementCallback = PlaceConstraintSetPopup;
        ConstraintSetCreationPopup.Opened += OnConstraintSetCreationPopupOpened;
        GridControl.BeforeValuePasted += OnBeforeValuePasted;
        DataContextChanged += OnDataContextChanged;
        SizeChanged += OnSizeChanged;
    }

    /// <summary>
    /// Focus is set logically, by keyboard, and on the control itself, so typing goes straight into
    /// the name box when the popup opens.
    /// </summary>
    private void OnConstraintSetCreationPopupOpened(object sender, EventArgs e)
    {
        FocusManager.SetFocusedElement(this, ConstraintSetNameTxtBox);
        Keyboard.Focus(ConstraintSetNameTxtBox);
        ConstraintSetNameTxtBox.Focus();
    }

    private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        if(DataContext is IClearancesViewModel viewModel)
        {
            // Unsubscribing before subscribing keeps a single handler per event when the same view
            // model is assigned again.
            viewModel.NavigateToCell -= NavigateToCell;
            viewModel.NavigateToCell += NavigateToCell;
            viewModel.NavigateToCells -= NavigateToCells;
            viewModel.NavigateToCells += NavigateToCells;

            GridControl.HeaderSizeChanged -= OnHeaderSizeChanged;
            GridControl.HeaderSizeChanged += OnHeaderSizeChanged;
            foreach(var headerSize in viewModel.GetHeaderSizes())
            {
                GridControl.SetHeaderSize(headerSize.Key, headerSize.Value);
            }
        }
    }

    private void OnHeaderSizeChanged(object sender, Tuple<IFastGridCellAddress, int> e)
    {
        if(DataContext is IClearancesViewModel viewModel)
        {
            viewModel.StoreHeaderSize(e.Item1, e.Item2);
        }
    }

    /// <summary>
    /// Builds grid addresses from the row and column pairs, then defers the navigation at
    /// Background priority until pending dispatcher work has run.
    /// </summary>
    private void NavigateToCells(object sender, List<(int, int)> cellAddresses)
    {
        List<IFastGridCellAddress> positions = new List<IFastGridCellAddress>();
        foreach(var c in cellAddresses)
        {
            FastGridCellAddress pos = new FastGridCellAddress(c.Item1, c.Item2);
            positions.Add(pos);
        }
        
        Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.Background, new Action(() =>
        {
            GridControl.NavigateToCells(positions.ToArray());
        }));
    }

    private void NavigateToCell(object sender, (int R, int C) cellAddress)
    {
        GridControl.NavigateToCell(cellAddress.R, cellAddress.C);
    }

    /// <summary>
    /// Returns the text the grid should paste, or null to reject it; empty input is rejected.
    /// </summary>
    private string OnBeforeValuePasted(string value)
    {
        if(string.IsNullOrEmpty(value))
        {
            return null;
        }

        if(RuleFormatterHelper.IsBatchValues(value))
        {
            var splittedValues = RuleFormatterHelper.GetBatchValues(value);

            if(splittedValues.Count == 0)
            {
                return null;
            }

            if(splittedValues.Count == 1)
            {
                return ParseSingleValue(splittedValues[0]);
            }

            // Two or more batch values are passed through unchanged, without unit parsing.
            if(splittedValues.Count >= 2)
            {
                return value;
            }
        }

        return ParseSingleValue(value);
    }

    private string ParseSingleValue(string value)
    {
        // Commas become dots first, so "0,5 mm" is tested as "0.5 mm"; input that does not fit the
        // pattern yields no match and is rejected.
        var match = this.parsingExpression.Matches(value.Replace(',', '.'));
        if (match.Count == 0)
        {
            return null;
        }

        if (match.Count == 4)
        {
            return match[2].Value;
        }
            
        // Assume all other cases can are single values.
        return match[0].Value;
    }

    CustomPopupPlacement[] PlaceScopePopup(Size popupsize, Size targetsize, Point offset)
    {
        // The popup lines up horizontally with cell (0, 1) and sits at a fixed 20 units down.
        Point target = GridControl.GetCellPosition(0, 1);
        var bottomLeftPlacement = new CustomPopupPlacement(new Point(target.X, 20), PopupPrimaryAxis.None);
        
        return [bottomLeftPlacement];
    }

    CustomPopupPlacement[] PlaceConstraintSetPopup(Size popupsize, Size targetsize, Point offset)
    {
        if(DataContext is IClearancesViewModel viewModel)
        {
            // The popup opens at the cell one row below the current cell.
            Point target = GridControl.GetCellPosition(viewModel.CurrentRow + 1, viewModel.CurrentColumn);
            var bottomLeftPlacement = new CustomPopupPlacement(target, PopupPrimaryAxis.None);
            return [bottomLeftPlacement];
        }

        // Without a clearances view model, a one-element array is returned that holds a default
        // placement.
        return new CustomPopupPlacement[1];
    }

    private void OnScopesToAddSelectionChanged(object sender, SelectionChangedEventArgs e)
    {
        if(DataContext is IClearancesViewModel viewModel)
        {
            // The list view's selection is passed on; if ScopeListView is null, null is passed.
            viewModel.UpdateScopesToAddSelection(ScopeListView?.SelectedItems);
        }
    }

    private void ClearancesViewOnLoaded(object sender, RoutedEventArgs e)
    {
        if(DataContext is not IClearancesViewModel viewModel)
        {
            return;
        }
        viewModel.SendViewLoadedMessage(LoadedViewType.ClearanceMatrix);
        SetSplitterPosition(viewModel);
    }

    private void OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        //ignore any size changes in width because the graph configuration is independent of width.
        if(Equals(e.PreviousSize.Height, e.NewSize.Height))
        {
            return;
        }

        if(DataContext is not IClearancesViewModel viewModel)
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

        // double.Equals treats NaN as equal to itself, so an unset position is skipped here.
        if(splitterPosition.Value.Equals(double.NaN))
        {
            return;
        }

        if(splitterPosition.Value <= 0)
        {
            return;
        }

        // Same three-star split as the rule view; a position of 0.4 gives rows of 1.2* and 1.8*.
        ClearanceGrid.RowDefinitions[0].Height = new GridLength(splitterPosition.Value * 3, GridUnitType.Star);
        ClearanceGrid.RowDefinitions[2].Height = new GridLength(3 - splitterPosition.Value * 3, GridUnitType.Star);
    }
}
