/*
 * Server panel that keeps a view model and, when ViewPanelCreated is called, sets it as the
 * DataContext of the control hosted by the panel form.
 */
using Melnotro.VersionControl.Contracts.Interfaces;
using DXP;
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Wpf.Views;

public class StorageManagerPanel : WpfServerView
{
	public StorageManagerPanel(WpfServerPanelForm view, IStorageManagerViewModel viewModel, string viewName, string argCaption) : base(view, viewName, argCaption)
	{
		this.viewModel = viewModel;
	}

	public void ViewPanelCreated()
	{
		((WpfServerPanelForm)Frm).Control.DataContext = viewModel;
	}

	private readonly IStorageManagerViewModel viewModel;
}
