/*
 * Service that gives view models focus control and edit gating over the associated
 * LayersTreeListView. FocusTo selects the node that wraps a given object, and BringIntoFocus
 * selects the first item. CanEditSelected vetoes edits started by clicks on a header border or on
 * an in-grid bullet checkbox. Keyboard focus moves to the item's ListViewItem container only when
 * that container has been generated.
 */
using System.Linq;
using System.Windows.Input;
using System.Windows;
using System.Windows.Controls;

using DevExpress.Xpf.Core.Native;
using DevExpress.Mvvm.UI;

using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces;
using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Controls.TreeListViews;

using Melnotro.Controls.Wpf;
using System.Windows.Media;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Services;

internal class LayerListService : ServiceBase, ILayerListService
{
	/// <summary>
	/// The cast is direct, so any associated object other than a LayersTreeListView throws here.
	/// </summary>
	private LayersTreeListView View => (LayersTreeListView)AssociatedObject;

	public void FocusTo(object content)
	{
		// Data is compared with == on object, which means by reference, and the first match wins.
		var element = View?.Items.OfType<LayerTreeNode>().FirstOrDefault(x=>x.Data==content);
		if (element != null)
		{
			View.SelectedItem = element;
			((ListViewItem)View.ItemContainerGenerator.ContainerFromItem(View.SelectedItem))?.Focus();
		}
	}

	public void BringIntoFocus()
	{
		View.Focus();
		View.SelectedIndex = 0;
		((ListViewItem)View.ItemContainerGenerator.ContainerFromItem(View.SelectedItem))?.Focus();
	}

	public bool CanEditSelected(object param)
	{
		if (param is MouseButtonEventArgs mouseButtonEventArgs)
		{
			var pt = mouseButtonEventArgs.GetPosition(View);

			var hitHesult = VisualTreeHelper.HitTest(View, pt);
			var headerBorder = hitHesult?.VisualHit as FrameworkElement;
			if (headerBorder == null)
				return true;

			var sourceBorder = headerBorder;

			if (sourceBorder.GetType() != typeof(Border))
			{
				sourceBorder = LayoutHelper.FindParentObject<Border>(sourceBorder);
			}

			if (sourceBorder.Name == "PART_HEADER")
			{
				return false;
			}

			if (LayoutHelper.FindParentObject<InGridBulletCheckbox>(headerBorder) != null)
			{
				return false;
			}
		}

		return true;
	}
}
