/*
 * Builds quick-report sources from either the rendered cells of a WPF DataGrid or the items of the
 * component-parameter and variant view models. Each builder returns null when there is nothing to
 * report. Otherwise it adds header descriptions first and then one string row per item.
 * GetWidthFromColumn and the breadth-first FindVisualChildren support the DataGrid path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;

using Melnotro.VariantManager.Contracts.DataModel.Primitives.Reporting;
using Melnotro.VariantManager.UI.Infrastructure.Factories.Primitives;
using Melnotro.VariantManager.UI.Properties;
using Melnotro.VariantManager.UI.ViewModels.Common;
using Melnotro.VariantManager.UI.ViewModels.Parameters;
using Melnotro.VariantManager.UI.ViewModels.Variants;

namespace Melnotro.VariantManager.UI.Infrastructure.Factories;

public class QuickReportFactory
{
	/// <summary>
	/// Returns null for a null grid or one with no items. Rows are read from generated containers,
	/// so items with no realized DataGridRow or no cells presenter are skipped, and the result can
	/// have fewer rows than Items.
	/// </summary>
	public static IQuickReportSource? GetReportSource(DataGrid? dataGrid)
	{
		if (dataGrid == null)
		{
			return null;
		}

		if (dataGrid.Items.Count > 0)
		{
			var quickReportSource = new QuickReportSource();

			foreach (DataGridColumn column in dataGrid.Columns)
			{
				// A column whose header is a VariantViewModel is titled with its Name; any other
				// header is converted with ToString. The same text is also used as the field key.
				var name = column.Header is VariantViewModel variant ? variant.Name : column.Header.ToString();
				quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(name!, "String", name!, GetWidthFromColumn(column)));
			}

			foreach (var item in dataGrid.Items)
			{
				// Get item container
				if (dataGrid.ItemContainerGenerator.ContainerFromItem(item) is not DataGridRow dataGridRow)
				{
					continue;
				}
				// The cells presenter is the first match in breadth-first order below the row.
				var presenter = FindVisualChildren<DataGridCellsPresenter>(dataGridRow).FirstOrDefault();
				if (presenter == null)
				{
					continue;
				}

				var values = new List<string>();
				foreach (DataGridColumn column in dataGrid.Columns)
				{
					var cell = (DataGridCell?)presenter.ItemContainerGenerator.ContainerFromIndex(column.DisplayIndex);
					// In case of VirtualizingStackPanel as the panel to contain the cells, we need to bring the item into view in order to generate the
					// cell container.
					if (cell == null)
					{
						// Scrolling realizes the cell so the second lookup can find it; if it is
						// still null, the value stays empty.
						dataGrid.ScrollIntoView(dataGridRow, dataGrid.Columns[column.DisplayIndex]);
						cell = (DataGridCell?)presenter.ItemContainerGenerator.ContainerFromIndex(column.DisplayIndex);
					}

					var input = string.Empty;
					if (cell != null)
					{
						// Only the text of the first TextBlock found in the cell is taken, so a
						// cell without one adds an empty string.
						input = FindVisualChildren<TextBlock>(cell).FirstOrDefault()?.Text ?? string.Empty;
					}

					values.Add(input);
				}
				quickReportSource.ItemInfos.Add(new QuickReportItemInfo(values.ToArray()));
			}

			return quickReportSource;
		}

		return null;
	}

	/// <summary>
	/// Column layout: fixed Name and Value headers, then one header per column-assigned variant.
	/// Each row holds Name, OriginalValue, then one entry for each model-assigned variant in that
	/// item's own pool, with an empty string standing in for a null Value.
	/// </summary>
	public static IQuickReportSource? GetReportSource(ComponentParametersViewModel viewModel)
	{
		if (viewModel.Items.Count > 0)
		{
			var quickReportSource = new QuickReportSource();
			quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(Resources.ComponentParameters_ParameterNameColumnHeader, "String", "Name", 80));
			quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(Resources.ComponentParameters_ValueColumnHeader, "String", "Value", 80));
			foreach (var variant in viewModel.AvailableVariantsPool.Where(x => x.IsColumnAssigned))
			{
				var name = variant.GetAssignedColumn() is VariantViewModel columnVariant ? columnVariant.Name : variant.Header;
				quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(name, "String", name, 80));
			}

			foreach (var cpvm in viewModel.Items)
			{
				var input = new List<string> { cpvm.Name, cpvm.OriginalValue };
				foreach (var parameter in cpvm.AvailableVariantsPool.Where(x => x.IsModelAssigned))
				{
					var value = string.Empty;
					if (parameter.Value != null)
					{
						value = parameter.Value;
					}

					input.Add(value);
				}

				quickReportSource.ItemInfos.Add(new QuickReportItemInfo(input.ToArray()));
			}

			return quickReportSource;
		}

		return null;
	}

	/// <summary>
	/// Same layout as the parameter builder, with Name and Designator as the fixed columns.
	/// </summary>
	public static IQuickReportSource? GetReportSource(VariantsViewModel viewModel)
	{
		if (viewModel.Items.Count > 0)
		{
			var quickReportSource = new QuickReportSource();
			quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(Resources.VariantsView_Grid_ComponentOrGroup, "String", "Name", 80));
			quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(Resources.GroupsView_Grid_Designator, "String", "Designator", 80));
			foreach (var variant in viewModel.AvailableVariantsPool.Where(x => x.IsColumnAssigned))
			{
				var name = variant.GetAssignedColumn() is VariantViewModel columnVariant ? columnVariant.Name : variant.Header;
				quickReportSource.HeaderInfos.Add(new QuickReportHeaderInfo(name, "String", name, 80));
			}

			foreach (var bvcvm in viewModel.Items)
			{
				var input = new List<string> { bvcvm.Name, bvcvm.Designator };
				foreach (var model in bvcvm.AvailableVariantsPool.Where(x => x.IsModelAssigned))
				{
					var value = string.Empty;
					if (model.Value != null)
					{
						// A non-null Value only marks the cell as filled; the text written is the
						// model's Name.
						value = model.Name;
					}

					input.Add(value);
				}

				quickReportSource.ItemInfos.Add(new QuickReportItemInfo(input.ToArray()));
			}

			return quickReportSource;
		}

		return null;
	}

	/// <summary>
	/// Fallback order: a finite ActualWidth, then an explicit finite Width that is neither Auto nor
	/// Star, then a finite MinWidth, else 80. Convert.ToInt32 rounds to the nearest integer, so an
	/// ActualWidth of 120.6 gives 121.
	/// </summary>
	private static int GetWidthFromColumn(DataGridColumn column)
	{
		if (!double.IsInfinity(column.ActualWidth) && !double.IsNaN(column.ActualWidth))
		{
			return Convert.ToInt32(column.ActualWidth);
		}
		else if (!column.Width.IsAuto && !column.Width.IsStar && !double.IsInfinity(column.Width.Value) && !double.IsNaN(column.Width.Value))
		{
			return Convert.ToInt32(column.Width.Value);
		}
		else if (!double.IsInfinity(column.MinWidth) && !double.IsNaN(column.MinWidth))
		{
			return Convert.ToInt32(column.MinWidth);
		}

		return 80;
	}

	/// <summary>
	/// As an iterator, the null check only runs when enumeration starts, not at the call. It yields
	/// descendants of type T in level order, never the parent itself. It is lazy, so FirstOrDefault
	/// stops the walk at the first match.
	/// </summary>
	public static IEnumerable<T> FindVisualChildren<T>(DependencyObject parent) where T : DependencyObject
	{
		if (parent == null) throw new ArgumentNullException(nameof(parent));

		var queue = new Queue<DependencyObject>(new[] { parent });

		// Breadth-first search
		while (queue.Any())
		{
			var reference = queue.Dequeue();

			var count = VisualTreeHelper.GetChildrenCount(reference);

			for (var i = 0; i < count; i++)
			{
				var child = VisualTreeHelper.GetChild(reference, i);

				if (child is T childTyped)
				{
					yield return childTyped;
				}

				// Every child is queued, including matches, so T elements nested inside a match
				// are also found.
				queue.Enqueue(child);
			}
		}
	}
}
