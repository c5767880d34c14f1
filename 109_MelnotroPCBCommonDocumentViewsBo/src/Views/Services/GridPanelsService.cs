/*
 * Cancel service that walks the visual tree under its associated object and calls
 * CancelActiveCommand on each GridPanel it finds.
 */
using DevExpress.Mvvm;
using DevExpress.Mvvm.UI;

using Melnotro.Controls.Wpf;

using Melnotro.PCB.Common.DocumentViews.BoardConfiguration.ViewModels.ServiceInterfaces;

namespace Melnotro.PCB.Common.DocumentViews.BoardConfiguration.Views.Services;

internal class GridPanelsService : ServiceBase, ICancelable
{
	public void Cancel()
	{
		foreach (var panel in DependencyObjectHelper.FindVisualChildren<GridPanel>(AssociatedObject))
		{
			panel.CancelActiveCommand();
		}
	}
}
