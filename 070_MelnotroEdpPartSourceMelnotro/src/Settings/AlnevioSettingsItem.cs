/*
 * Reading AllSupplierAliases goes through AllSuppliers, so the suppliers load first. Loading
 * suppliers creates a client from the factory, gets the name-sorted list through
 * AlnevioSettings.LoadSuppliersInternal, and then disposes the client. Factory and client
 * exceptions are not caught here, unlike in the static AlnevioSettings, so they reach the caller
 * and the next read tries again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Melnotro.Alnevio;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSource.Melnotro.SearchManager;
using Melnotro.Edp.SupplyChain.Contracts.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    /// <summary>
    /// This is a per-instance version of AlnevioSettings. Suppliers and aliases are cached per object
    /// and loaded through the injected factory, while locations, currencies and default suppliers
    /// still come from the shared static lists.
    /// </summary>
    public class AlnevioSettingsItem : IAlnevioSettings
    {
        private readonly Lazy<IReadOnlyCollection<Supplier>> allAvailableSuppliers;
        private readonly Lazy<IDictionary<string, IReadOnlyCollection<string>>> allAvailableSupplierAliases;
        private readonly IAlnevioClientFactory clientFactory;

        public AlnevioSettingsItem(IAlnevioClientFactory alnevioClientFactory)
        {
            clientFactory = alnevioClientFactory;
            // The Lazy fields are created in the constructor because their loaders are instance
            // methods that use clientFactory, which is assigned just before.
            allAvailableSuppliers = new Lazy<IReadOnlyCollection<Supplier>>(LoadSuppliers, LazyThreadSafetyMode.PublicationOnly);
            allAvailableSupplierAliases = new Lazy<IDictionary<string, IReadOnlyCollection<string>>>(LoadSupplierAliases, LazyThreadSafetyMode.PublicationOnly);
        }

        public IReadOnlyCollection<LocationOrder> AllLocations => AlnevioSettingsConst.AllLocations;

        public IReadOnlyCollection<LocationOrder> DefaultLocations => AlnevioSettingsConst.DefaultLocations;

        public IReadOnlyCollection<Supplier> AllSuppliers => allAvailableSuppliers.Value;

        /// <summary>
        /// Supplier name - aliases pairs.
        /// </summary>
        public IDictionary<string, IReadOnlyCollection<string>> AllSupplierAliases => allAvailableSupplierAliases.Value;

        public IReadOnlyCollection<Supplier> DefaultSuppliers => AlnevioSettingsConst.DefaultSuppliers;

        public IReadOnlyCollection<CurrencyOrder> AllCurrencies => AlnevioSettingsConst.AllCurrencies;

        public IReadOnlyCollection<CurrencyOrder> DefaultCurrencies => AlnevioSettingsConst.DefaultCurrencies;

        private List<Supplier> LoadSuppliers()
        {
            // A new client is created for each load attempt, and concurrent first reads may each
            // create one. The finally block disposes the client even when the load throws.
            IAlnevioClient? client = null;
            try
            {
                client = clientFactory.Create();
                return AlnevioSettings.LoadSuppliersInternal(client);
            }
            finally
            {
                if (client is IDisposable disposable)
                {
                    disposable.Dispose();
                }
            }
        }

        private IDictionary<string, IReadOnlyCollection<string>> LoadSupplierAliases()
        {
            // Because the aliases come from AllSuppliers, they are built from the same cached
            // supplier list this object returns.
            return AlnevioSettings.LoadSupplierAliasesInternal(AllSuppliers);
        }
    }
}
