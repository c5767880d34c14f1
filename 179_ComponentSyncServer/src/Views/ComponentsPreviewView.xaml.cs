/*
 * Builds the preview grid's bands and columns from the view model's column groups and keeps them
 * current as the data context or the group collection changes. On each data context change, the
 * handlers move from the old view model to the new one, and then the columns are rebuilt. Changes
 * to the search text go to the grid's search. Unbound cell data and cell validation are handed to
 * the view model's commands.
 */
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using ComponentSync.Server.Converters;
using ComponentSync.Server.ViewModels.Preview;
using DevExpress.Xpf.Grid;

namespace ComponentSync.Server.Views;

/// <summary>
/// View for ComponentsPreview.
/// </summary>
public partial class ComponentsPreviewView : UserControl
{
	private readonly GridColumnDataEventArgsConverter unboundDataConverter = new GridColumnDataEventArgsConverter();

	/// <inheritdoc cref="ComponentsPreviewView"/>
	public ComponentsPreviewView()
	{
		this.InitializeComponent();
		this.DataContextChanged += this.OnDataContextChanged;
	}

	private ComponentsPreviewViewModel ViewModel => this.DataContext as ComponentsPreviewViewModel;

	private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
	{
		if (e.OldValue is ComponentsPreviewViewModel oldViewModel)
		{
			// Unsubscribing keeps a replaced view model from rebuilding or searching this grid
			// later.
			oldViewModel.ColumnGroups.CollectionChanged -= this.OnColumnGroupsChanged;
			oldViewModel.PropertyChanged -= this.OnViewModelPropertyChanged;
		}

		if (e.NewValue is ComponentsPreviewViewModel viewModel)
		{
			viewModel.ColumnGroups.CollectionChanged += this.OnColumnGroupsChanged;
			viewModel.PropertyChanged += this.OnViewModelPropertyChanged;
		}

		this.UpdateColumns();
	}

	private void OnColumnGroupsChanged(object sender, NotifyCollectionChangedEventArgs e) => this.UpdateColumns();

	/// <summary>
	/// The searched text shows only the rows it stands in.
	/// </summary>
	private void OnViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
	{
		if (e.PropertyName == nameof(ComponentsPreviewViewModel.SearchString))
		{
			this.PreviewGrid.Search(this.ViewModel.SearchString);
		}
	}

	/// <summary>
	/// A band per column group and a column per column of it, shown and placed as the view model's
	/// columns say.
	/// </summary>
	private void UpdateColumns()
	{
		// Bands and columns are cleared before the null check, so a missing view model leaves an
		// empty grid.
		this.PreviewGrid.Bands.Clear();
		this.PreviewGrid.Columns.Clear();
		if (this.ViewModel == null)
		{
			return;
		}

		foreach (var group in this.ViewModel.ColumnGroups)
		{
			var band = new GridControlBand { Header = group.Header };
			// Each group or column is the binding source, so later changes to its visibility or
			// order reach the grid without a rebuild.
			BindingOperations.SetBinding(band, BaseColumn.VisibleProperty, new Binding(nameof(group.IsVisible)) { Source = group });
			foreach (var column in group.Columns)
			{
				var gridColumn = new GridColumn { FieldName = column.FieldName, Header = column.Header, ReadOnly = true };
				BindingOperations.SetBinding(gridColumn, BaseColumn.VisibleProperty, new Binding(nameof(column.IsVisible)) { Source = column });
				BindingOperations.SetBinding(gridColumn, BaseColumn.VisibleIndexProperty, new Binding(nameof(column.VisibleIndex)) { Source = column });
				band.Columns.Add(gridColumn);
				// Each column is added both to its band and to the grid's own column list.
				this.PreviewGrid.Columns.Add(gridColumn);
			}

			this.PreviewGrid.Bands.Add(band);
		}
	}

	private void OnCustomUnboundColumnData(object sender, GridColumnDataEventArgs e)
	{
		// The event data is converted into the command's argument, and the command runs only when
		// it accepts that argument.
		var args = this.unboundDataConverter.Convert(sender, e);
		if (this.ViewModel?.UnboundDataCommand.CanExecute(args) == true)
		{
			this.ViewModel.UnboundDataCommand.Execute(args);
		}
	}

	private void OnValidateCell(object sender, GridCellValidationEventArgs e) => this.ViewModel?.ValidateCellCommand.Execute(e);
}
