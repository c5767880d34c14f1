/*
 * Forwards every IAlnevioSettings member to the static AlnevioSettings. As a result, suppliers and
 * aliases read as empty collections when loading fails, whereas AlnevioSettingsItem lets the error
 * through.
 */
using System.Collections.Generic;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    /// <summary>
    /// This adapter exposes the process-wide static AlnevioSettings through IAlnevioSettings, so every
    /// instance shares the same cached data.
    /// </summary>
    public class AlnevioSettingsSingleton : IAlnevioSettings
    {
        public IReadOnlyCollection<LocationOrder> AllLocations => AlnevioSettings.AllLocations;

        public IReadOnlyCollection<LocationOrder> DefaultLocations => AlnevioSettings.DefaultLocations;

        /// <summary>
        /// Each read goes through the static Lazy, so after a failed load the next read asks the
        /// client again.
        /// </summary>
        public IReadOnlyCollection<Supplier> AllSuppliers => AlnevioSettings.AllSuppliers;

        public IDictionary<string, IReadOnlyCollection<string>> AllSupplierAliases => AlnevioSettings.AllSupplierAliases;

        public IReadOnlyCollection<Supplier> DefaultSuppliers => AlnevioSettings.DefaultSuppliers;

        public IReadOnlyCollection<CurrencyOrder> AllCurrencies => AlnevioSettings.AllCurrencies;

        public IReadOnlyCollection<CurrencyOrder> DefaultCurrencies => AlnevioSettings.DefaultCurrencies;
    }
}
