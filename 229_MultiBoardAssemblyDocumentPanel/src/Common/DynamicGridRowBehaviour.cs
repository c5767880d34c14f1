/*
 * Sizes grid rows around expanders. Setting AutoRows on a Grid hooks its LayoutUpdated event, and
 * on each pass every row not yet set up gets a GridRowStateData in its Tag. The first Expander
 * inside that row's child is also hooked. From then on, that Expander's Expanded, Collapsed and
 * IsVisibleChanged events rewrite the row's Height, MinHeight and MaxHeight from the saved state.
 * The state keeps the last expanded height, so collapsing or hiding the expander and then showing
 * it again restores the row's earlier size.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Melnotro.Controls.Wpf;
using MultiBoardAssembly.DocumentPanel.ViewModels;
using Expander = Melnotro.Controls.Wpf.Expander;
using Grid = System.Windows.Controls.Grid;

namespace MultiBoardAssembly.DocumentPanel.Common;

public class DynamicGridRowBehaviour
{
	public static readonly DependencyProperty AutoRowsProperty =
		DependencyProperty.RegisterAttached("AutoRows", typeof(bool), typeof(DynamicGridRowBehaviour),
			new PropertyMetadata(false, OnAutoRowsPropertyChanged));

	public static bool GetAutoRows(DependencyObject d) => (bool)d.GetValue(AutoRowsProperty);
	public static void SetAutoRows(DependencyObject d, bool value) => d.SetValue(AutoRowsProperty, value);

	public static readonly DependencyProperty GridLengthProperty =
		DependencyProperty.RegisterAttached("GridLength", typeof(string), typeof(DynamicGridRowBehaviour),
			new PropertyMetadata());
	
	public static string GetGridLength(DependencyObject d) => (string)d.GetValue(GridLengthProperty);
	public static void SetGridLength(DependencyObject d, string value) => d.SetValue(GridLengthProperty, value);
	
	private static GridLengthConverter gridLengthConverter = new();

	/// <summary>
	/// CollapsedMinHeight is the row's MinHeight at setup and also its fixed collapsed height.
	/// ExpandedMinHeight comes from the content's view model, and Height is the expanded height to
	/// restore.
	/// </summary>
	public class GridRowStateData
	{
		public double CollapsedMinHeight { get; set; }
		public double ExpandedMinHeight { get; set; }
		public GridLength Height { get; set; }
		public Expander Expander { get; set; }
	}
	
	/// <summary>
	/// Takes the GridLength string from the item or, failing that, from the first descendant that
	/// has one, and parses it as for example "2*", "Auto" or "150". With none found the row stays
	/// Auto.
	/// </summary>
	private static GridLength GetRowGridLengthDefined(DependencyObject gridItem)
	{
		var border = gridItem;
		var height = new GridLength(1, GridUnitType.Auto);

		if (gridItem.GetValue(GridLengthProperty) == null)
		{
			border = gridItem.FindVisualChildren<DependencyObject>(
				element => element.GetValue(GridLengthProperty) != null,
				element => element.GetValue(GridLengthProperty) == null)
				.FirstOrDefault();
		}

		if (border != null)
		{
			height = (GridLength)gridLengthConverter.ConvertFrom((string)border.GetValue(GridLengthProperty));
		}

		return height;
	}
	
	private static void SetExpanderBehaviour(DependencyObject gridItem, RowDefinition rowDefinition)
	{
		var expander = gridItem.FindVisualChildren<Expander>().FirstOrDefault();

		if (expander is null)
		{
			return;
		}

		expander.IsVisibleChanged += (sender, args) => UpdateRowDefinitionState(sender, rowDefinition);
		expander.Collapsed += (sender, args) => UpdateRowDefinitionState(sender, rowDefinition);
		expander.Expanded += (sender, args) => UpdateRowDefinitionState(sender, rowDefinition);
		
		UpdateRowDefinitionState(expander, rowDefinition);
	}

	private static void UpdateRowDefinitionState(object sender, RowDefinition rowDefinition)
	{
		var expander = sender as Expander;
		var state = (GridRowStateData)rowDefinition.Tag;

		// Rows whose MinHeight was zero or less at setup get no collapse handling at all.
		if (state.CollapsedMinHeight <= 0 || expander is null)
		{
			return;
		}

		var isExpanded = expander.IsExpanded;
		
		if (!expander.IsVisible)
		{
			if (HoldsExpandedHeight(rowDefinition, state))
			{
				state.Height = rowDefinition.Height;
			}
			
			rowDefinition.MinHeight = 0;
			rowDefinition.Height = GridLength.Auto;

			return;
		}

		if (isExpanded)
		{
			rowDefinition.MinHeight = state.ExpandedMinHeight;
			rowDefinition.MaxHeight = double.PositiveInfinity;
			rowDefinition.Height = state.Height;
		}
		else
		{
			// Example: with CollapsedMinHeight 30 and the row resized to 200, collapsing saves 200
			// and pins the row at exactly 30, and expanding restores 200.
			if (HoldsExpandedHeight(rowDefinition, state))
			{
				state.Height = rowDefinition.Height;
			}
			
			rowDefinition.MinHeight = state.CollapsedMinHeight;
			rowDefinition.MaxHeight = state.CollapsedMinHeight;
			rowDefinition.Height = new GridLength(state.CollapsedMinHeight);
		}
	}
	
	/// <summary>
	/// False for the Auto height set while hidden and for the fixed collapsed height, so neither
	/// one overwrites the saved expanded height.
	/// </summary>
	private static bool HoldsExpandedHeight(RowDefinition rowDefinition, GridRowStateData state) =>
		!rowDefinition.Height.IsAuto && rowDefinition.Height != new GridLength(state.CollapsedMinHeight);

	private static void OnAutoRowsPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
	{
		var grid = d as Grid;

		grid.LayoutUpdated += (s, e2) =>
		{
			foreach (var child in grid.Children.OfType<UIElement>().ToArray())
			{
				var row = Grid.GetRow(child);

				if (row < 0 || row >= grid.RowDefinitions.Count)
				{
					continue;
				}

				var rowDefinition = grid.RowDefinitions[row];
				
				// A set Tag marks a row as done, so its events are hooked only once. Children that
				// have no visual children yet are retried on a later layout pass.
				if (rowDefinition.Tag is not null || VisualTreeHelper.GetChildrenCount(child) == 0)
				{
					continue;
				}
				
				var visual = VisualTreeHelper.GetChild(child, 0) as FrameworkElement;
				var state = new GridRowStateData
				{
					Height = GetRowGridLengthDefined(child),
					CollapsedMinHeight = rowDefinition.MinHeight,
					ExpandedMinHeight = (visual?.DataContext as MultiboardViewModelBase)?.MinHeight ?? 0d,
				};

				rowDefinition.Tag = state;
				
				SetExpanderBehaviour(child, rowDefinition);
			}
		};
	}
}
