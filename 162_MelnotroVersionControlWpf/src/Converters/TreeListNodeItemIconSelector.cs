/*
 * Chooses the icon for each tree list row: the item's own icon when it has one, otherwise a folder
 * icon. Rows whose data is not an ITreeItem get no icon.
 */
using System;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Media.Imaging;


using DevExpress.Xpf.Grid;
using DevExpress.Xpf.Grid.TreeList;

using Melnotro.VersionControl.Contracts.Interfaces.ViewModels;
using Melnotro.VersionControl.Contracts.Interfaces.Tree;


namespace Melnotro.VersionControl.Wpf.Converters
{
	[ValueConversion(typeof(ITreeItem), typeof(Uri))]
	public class TreeListNodeItemIconSelector : TreeListNodeImageSelector
	{
		private static readonly BitmapImage DefaultIcon = Icons.GetSmallIcon("Folder");
		/// <summary>
		/// The same folder icon, loaded with the extra 0.2f argument. It is used for items flagged
		/// IsNew.
		/// </summary>
		private static readonly BitmapImage TransparentDefaultIcon = Icons.GetSmallIcon("Folder", 0.2f);

		public override ImageSource Select(TreeListRowData rowData)
		{
			if (!(rowData.Row is ITreeItem treeItem))
			{
				return null;
			}

			if (treeItem.Icon != null)
			{
				return treeItem.Icon;
			}

			return treeItem.IsNew ? TransparentDefaultIcon : DefaultIcon;
		}
	}
}
