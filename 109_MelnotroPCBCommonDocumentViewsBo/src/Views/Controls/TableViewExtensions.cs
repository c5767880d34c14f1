/*
 * Chain of DevExpress grid extensions that lets a table view add its own Indent to the group-area
 * indent. TableViewWithIndent creates TableViewBehaviorEx, which creates GridViewInfoEx, whose
 * TotalGroupAreaIndent reads Indent from the view the detail was built from. DetailIndentConverter
 * exposes the same Indent to one-way XAML bindings.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Markup;

using DevExpress.Data.Filtering.Exceptions;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.Native;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls;

public class TableViewWithIndent : TableView
{
	protected override DataViewBehavior CreateViewBehavior()
	{
		return new TableViewBehaviorEx(this);
	}

	public TableViewWithIndent OriginationView { get; private set; }

	public TableViewWithIndent(MasterNodeContainer masterRootNode, MasterRowsContainer masterRootDataItem, DataControlDetailDescriptor detailDescriptor)
		: base(masterRootNode, masterRootDataItem, detailDescriptor)
	{
		// This is the detail-view constructor. It remembers the view of the grid that owns the
		// detail descriptor, so clones read that view's Indent. The cast throws if DataControl is
		// not a GridControl.
		OriginationView = ((GridControl)detailDescriptor.DataControl).View as TableViewWithIndent;
	}

	public TableViewWithIndent()
	{
	}

	public double Indent { get; set; }
}

public class TableViewBehaviorEx : GridTableViewBehavior
{
	public TableViewBehaviorEx(DevExpress.Xpf.Grid.TableView view) : base(view) { }
	protected override GridViewInfo CreateViewInfo()
	{
		return new GridViewInfoEx((TableViewWithIndent)GridTableView);
	}
}

public class GridViewInfoEx : GridViewInfo
{
	public GridViewInfoEx(TableViewWithIndent view) : base(view)
	{
		this.tableView = view;
	}
	readonly TableViewWithIndent tableView;
	TableViewWithIndent OriginationView
	{
		get
		{
			// Views built with the parameterless constructor have no origination view, so they use
			// their own Indent.
			return tableView.OriginationView ?? tableView;
		}
	}

	public override double TotalGroupAreaIndent
	{
		// Adding margins to indent to show different color borders between master rows
		get
		{
			// Example: a base indent of 20 and an Indent of 24 give 20 + 24 - 16 = 28.
			return base.TotalGroupAreaIndent + OriginationView.Indent - 16d;
		}
	}
}

public class DetailIndentConverter : MarkupExtension, IValueConverter
{
	public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
	{
		if (!(value is TableViewWithIndent))
			return Binding.DoNothing;
		return ((TableViewWithIndent)value).Indent;
	}
	public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
	{
		throw new NotSupportedException("This converter is indended to be used within a one-way binding only");
	}

	/// <summary>
	/// Returning itself lets the converter be written inline in XAML as a markup extension.
	/// </summary>
	public override object ProvideValue(IServiceProvider serviceProvider)
	{
		return this;
	}
}
