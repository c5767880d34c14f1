/*
 * Creates the local or the server kind of reuse items provider, pairing each provider with a data
 * loader built over the same source.
 */
using System;
using Melnotro.DesignReuse.Contracts.Interfaces.DataProviders;
using Edp = Melnotro.Edp.Interfaces;
using RT_ClientServerInterface;
using Rt_EDMS;
using Melnotro.DesignReuse.DataProvider.DataProviders;

namespace Melnotro.DesignReuse.DataProvider
{
    class ReuseItemsDataProviderFactory
    {
        public static IReuseItemsProvider CreateLocalProvider()
        {
            // The loader and the provider are given the same local snippet manager instance.
            var localSnippetManager = DXP.GlobalVars.Client.GetLocalSnippetManager();
            var dataLoader = new LocalReuseItemsDataLoader(localSnippetManager);
            return new LocalReuseItemsDataProvider(localSnippetManager, dataLoader);
        }

        public static IReuseItemsProvider CreateServerProvider(IEDMS_Vault vault)
        {
            if (vault == null)
            {
                // Fails before any loader or provider is built.
                throw new ArgumentNullException(nameof(vault));
            }

            var dataLoader = new ServerReuseItemsDataLoader(vault);
            return new ServerReuseItemsDataProvider(vault, dataLoader);
        }
    }
}
