/*
 * Code-behind for a checkable file tree: Select All and Select None set the check state of the
 * nodes that the iterator visits, and a custom column sort keeps files apart from non-file items
 * before comparing text.
 */
using System.Windows.Controls;
using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

namespace Melnotro.VersionControl.Wpf.Views;

/// <summary>
/// Interaction logic for PopupFilesView.xaml
/// </summary>
public partial class PopupFilesView : UserControl
{
	public PopupFilesView()
	{
		InitializeComponent();
	}

	private void SelectAllClick(object sender, System.Windows.RoutedEventArgs e)
	{
		SelectNodes(true);
	}

	private void SelectNoneClick(object sender, System.Windows.RoutedEventArgs e)
	{
		SelectNodes(false);
	}

	private void SelectNodes(bool isChecked)
	{
		TreeListNodeIterator iterator = new TreeListNodeIterator(TreeFileListView.Nodes, false);
		if (iterator != null)
		{
			while (iterator.MoveNext())
			{
				iterator.Current.IsChecked = isChecked;
			}
		}
	}

	private void TreeFileListView_OnCustomColumnSort(object sender, TreeListCustomColumnSortEventArgs e)
	{
		var item1 = (Contracts.Models.Tree.TreeItem)e.Node1.Content;
		var item2 = (Contracts.Models.Tree.TreeItem)e.Node2.Content;
		// Ascending gives -1 when item1 is a file, and descending gives 1 that the grid flips back
		// to -1, so files sort before non-file items in both directions.
		if (item1.IsFile != item2.IsFile)
		{
			// The grid inverts the result for descending order, so it is pre-inverted here.
			e.Result = item1.IsFile == (e.SortOrder != DevExpress.Data.ColumnSortOrder.Descending) ? -1 : 1;
			e.Handled = true;
			return;
		}

		var value1 = (string)e.Value1;
		var value2 = (string)e.Value2;
		// Items of the same kind compare by column text with culture-sensitive string.Compare,
		// where a null value sorts before any string.
		e.Result = string.Compare(value1, value2);
		e.Handled = true;
	}
}
