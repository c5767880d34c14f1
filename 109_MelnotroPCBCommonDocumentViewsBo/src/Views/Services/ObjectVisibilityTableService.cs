/*
 * Service that puts focus on the associated list: it selects the first item, then gives the list
 * itself keyboard focus.
 */
using DevExpress.Mvvm.UI;

using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces;

using Melnotro.Controls.Wpf;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Services;

internal class ObjectVisibilityTableService : ServiceBase, IObjectVisibilityListService
{
	private ListView View => AssociatedObject as ListView;

	public void BringIntoFocus()
	{
		View.SelectedIndex = 0;
		View.Focus();
	}
}
