/*
 * Creates the part-choices revision aspect for a single known aspect GUID. It builds a vault-based
 * supply-chain view model, configures it with a fixed parameter, creates its WPF view, satisfies
 * its composition imports and wraps the view and view model in a RevisionAspectAdapter. It returns
 * null when the composition service is missing or the GUID does not match.
 */
using DXP;
using Plugins.RevisionAspects.PartChoices.Wpf.Adapters;
using System;
using System.Runtime.InteropServices;
using VaultExplorer.Common.Interfaces.Services;
using VaultExplorer.Common.Wpf;
using DXPGlobalVars = DXP.GlobalVars;

namespace VaultExplorer.Plugins
{
    [ClassInterface(ClassInterfaceType.None)]
    public class RevisionAspectFactory : IAspectEntry
    {
        public object CreateAspect(IClient client, string aspectGUID)
        {
            // The global client is set only while it is still null; later clients are not stored.
            if (DXPGlobalVars.Client == null)
            {
                DXPGlobalVars.Client = client;
            }

            if (ComponentCompositionService.Instance == null)
            {
                return null;
            }

            // The GUID comparison ignores case, so upper- and lower-case forms both match.
            if (!string.Equals(aspectGUID, "9FFA4DB2-64E7-4B9B-A269-BF245A25EFAD",
                               StringComparison.OrdinalIgnoreCase))
            {
                return null;
            }

            var viewModel = new PartChoicesViewModel_VaultBasedAdapter();
            var parameters = new ParameterList();
            parameters.AddParameter("UtmContent", "melnotro_designer_explorerpanel");
            // Configuration is applied before the view is created and before imports are
            // satisfied.
            viewModel.SupplyChainViewModel.Configure(parameters.ToString());
            var partSearchView = Melnotro.Edp.PartSearch.Interfaces.PartSearchEntry.Instance.CreateSupplyChainWpfView(viewModel.SupplyChainViewModel);
            ComponentCompositionService.Instance.SatisfyImportsOnce(viewModel.SupplyChainViewModel);

            var adapter = new RevisionAspectAdapter(partSearchView.View, viewModel, true);
            adapter.SetAspectName(aspectGUID);

            return adapter;
        }
    }
}
