/*
 * Adapts a WPF user control as a revision aspect. When the aspect name is "ComponentEditor" in any
 * letter case, it replaces the view model with a DatasheetComponentsViewModel that broadcasts
 * through this adapter. It then composes that model's imports and rebinds the view to it, all
 * before the base class records the name.
 */
using System;
using System.Windows.Controls;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Wpf.ViewModels;

namespace Plugins.RevisionAspects.Datasheet.Wpf;

public class DatasheetAspectAdapter(UserControl argFrm, RevisionAspectViewModelBase model, bool wpfOnly) : BaseRevisionAspectWpfFormAdapter(argFrm, model, wpfOnly)
{
	private readonly UserControl view = argFrm;

	protected override void SetAspectNameImpl(string argAspectName)
	{
		if (string.Equals(argAspectName, "ComponentEditor", StringComparison.OrdinalIgnoreCase))
		{
			base.ViewModel = new DatasheetComponentsViewModel
			{
				Broadcaster = this
			};
			ComponentCompositionService.Instance.SatisfyImportsOnce(base.ViewModel);
			view.DataContext = base.ViewModel;
			GC.KeepAlive(GetHandleImpl());
		}
		base.SetAspectNameImpl(argAspectName);
	}
}
