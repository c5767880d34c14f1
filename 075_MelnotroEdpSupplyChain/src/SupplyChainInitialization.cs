/*
 * Builds the single SupplyChain instance and registers it with SupplyChainEntry after configuring
 * Config. The parameterless Run does this once per process by checking a static flag, and uses one
 * VaultsManager as both vault client manager and vault storage. The internal overload allows other
 * implementations and optional currency and network monitors to be supplied.
 */
using Melnotro.Edp.SupplyChain.Afs;
using Melnotro.Edp.SupplyChain.Contracts;
using Melnotro.Edp.SupplyChain.Contracts.AfsInteraction;
using Melnotro.Edp.SupplyChain.Contracts.EdpInteraction;

namespace Melnotro.Edp.SupplyChain
{
    internal static class SupplyChainInitialization
    {
        /// <summary>
        /// Set only after setup succeeds, so a run that throws is attempted again on the next call.
        /// </summary>
        private static bool isReady;

        public static void Run()
        {
            if (isReady)
            {
                return;
            }

            var vaultsManager = new VaultsManager();
            // The same object serves both roles, so Config and SupplyChain share one vault state.
            Run(vaultsManager, vaultsManager);
            isReady = true;
        }

        internal static void Run(IVaultsManager vaultClientsManager, IVaultsStorage vaultsStorage,
                                    ICurrencyManager overrideCurrencyManager = null,
                                    INetworkActivityMonitor overrideNetworkActivityMonitor = null)
        {
            // Config is initialized before the SupplyChain is built; each null override is
            // replaced by a default instance.
            Config.Init(vaultClientsManager);
            SupplyChainEntry.Initialize(new SupplyChain(vaultsStorage,
                                                        overrideCurrencyManager ?? new CurrencyManager(),
                                                        overrideNetworkActivityMonitor ?? new NetworkActivityMonitor()));
        }
    }
}
