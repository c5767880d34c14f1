/*
 * Creates revision aspects for the host. The first client passed in is stored globally. Null is
 * returned when the composition service is unavailable or the GUID is unknown. For the datasheet
 * aspect GUID, it composes a DatasheetAspectViewModel, wraps it in its view and adapter, and names
 * the adapter with that GUID.
 */
using System.Runtime.InteropServices;
using DXP;
using Plugins.RevisionAspects.Datasheet.Wpf;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Wpf;
using VaultExplorer.Common.Wpf.Interfaces;
using VaultExplorer.Common.Wpf.ViewModels;

namespace VaultExplorer.Plugins;

[ClassInterface(ClassInterfaceType.None)]
public class RevisionAspectFactory : IAspectEntry
{
	public object CreateAspect(IClient client, string aspectGUID)
	{
		if (GlobalVars.Client == null)
		{
			GlobalVars.Client = client;
		}
		if (ComponentCompositionService.Instance == null)
		{
			return null;
		}
		bool wpfOnly = true;
		if (aspectGUID == "858E801A-2335-48B0-A082-A1A8D370C31D")
		{
			DatasheetAspectViewModel viewModel = new DatasheetAspectViewModel();
			ComponentCompositionService.Instance.SatisfyImportsOnce(viewModel);
			DatasheetAspectAdapter adapter = new DatasheetAspectAdapter(new DatasheetAspectView(viewModel), viewModel, wpfOnly);
			adapter.SetAspectName(aspectGUID);
			return adapter;
		}
		return null;
	}
}
