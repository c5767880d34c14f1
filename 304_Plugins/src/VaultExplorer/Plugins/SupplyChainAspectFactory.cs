/*
 * Creates a new supply-chain frame on each call: CreateSupplyChainFrame makes a file-based one and
 * CreateSupplyChainFrame2 a vault-based one.
 */
using DXP;
using Plugins.RevisionAspects.PartChoices.Wpf.Adapters;
using System.Runtime.InteropServices;
using DXPGlobalVars = DXP.GlobalVars;

namespace VaultExplorer.Plugins
{
    [ClassInterface(ClassInterfaceType.None)]
    public class SupplyChainAspectFactory
    {
        public object CreateSupplyChainFrame(IClient client)
        {
            // The global client is set only while it is still null, so the first non-null client
            // passed in is the one kept.
            if (DXPGlobalVars.Client == null)
            {
                DXPGlobalVars.Client = client;
            }

            return new SupplyChainRevisionAspectAdapter(Melnotro.Edp.PartSearch.Interfaces.SupplyChain.SupplyChainWpfViewModelType.FileBased);
        }

        public object CreateSupplyChainFrame2(IClient client)
        {
            if (DXPGlobalVars.Client == null)
            {
                DXPGlobalVars.Client = client;
            }

            return new SupplyChainRevisionAspectAdapter(Melnotro.Edp.PartSearch.Interfaces.SupplyChain.SupplyChainWpfViewModelType.VaultBased);
        }
    }
}
