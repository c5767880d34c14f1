/*
 * Provides the supplier, currency and location lists used as search settings. AlnevioSettingsConst
 * builds fixed lists in code and from embedded JSON, and AlnevioSettings adds the supplier list
 * and alias map that are fetched through the client. Every list sits behind a Lazy with
 * PublicationOnly, so concurrent first reads may run a builder more than once, but all readers
 * then get the single published result. Currency and location lists come in two forms from one
 * builder: the "all" form with every entry disabled and the "default" form with every entry
 * enabled. Aliases are derived from the cached supplier list, so reading aliases first also loads
 * the suppliers.
 */
using Melnotro.Alnevio.Dto;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Newtonsoft.Json;
using Melnotro.Edp.PartSource.Melnotro.SearchManager;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    public class AlnevioSettingsConst
    {
        /// <summary>
        /// Each property below reads one of these Lazy fields, so a list is built on its first read
        /// and the same instance is returned from then on.
        /// </summary>
        private static readonly Lazy<IReadOnlyCollection<Supplier>> AllDefaultSuppliers =
            new Lazy<IReadOnlyCollection<Supplier>>(GetDefaultSuppliers, LazyThreadSafetyMode.PublicationOnly);

        private static readonly Lazy<IReadOnlyCollection<CurrencyOrder>> AllAvailableCurrencies =
            new Lazy<IReadOnlyCollection<CurrencyOrder>>(GetAvaliableCurrencies, LazyThreadSafetyMode.PublicationOnly);

        private static readonly Lazy<IReadOnlyCollection<CurrencyOrder>> AllDefaultCurrencies =
            new Lazy<IReadOnlyCollection<CurrencyOrder>>(GetDefaultCurrencies, LazyThreadSafetyMode.PublicationOnly);

        private static readonly Lazy<IReadOnlyCollection<LocationOrder>> AllAvailableLocations =
            new Lazy<IReadOnlyCollection<LocationOrder>>(GetAvailableLocations, LazyThreadSafetyMode.PublicationOnly);

        private static readonly Lazy<IReadOnlyCollection<LocationOrder>> AllDefaultLocations =
            new Lazy<IReadOnlyCollection<LocationOrder>>(GetDefaultLocations, LazyThreadSafetyMode.PublicationOnly);

        public static IReadOnlyCollection<LocationOrder> AllLocations
        {
            get { return AllAvailableLocations.Value; }
        }

        public static IReadOnlyCollection<LocationOrder> DefaultLocations
        {
            get { return AllDefaultLocations.Value; }
        }
        public static IReadOnlyCollection<Supplier> DefaultSuppliers
        {
            get => AllDefaultSuppliers.Value;
        }

        public static IReadOnlyCollection<CurrencyOrder> AllCurrencies
        {
            get { return AllAvailableCurrencies.Value; }
        }

        public static IReadOnlyCollection<CurrencyOrder> DefaultCurrencies
        {
            get { return AllDefaultCurrencies.Value; }
        }

        #region Settings

        /// <summary>
        /// Fixed list of nine name and id pairs, kept in the order written. Unlike
        /// LoadSuppliersInternal, it is not sorted by name.
        /// </summary>
        private static List<Supplier> GetDefaultSuppliers()
        {
            return new List<Supplier>
            {
                new Supplier {SupName = "Newark", SupId = 9},
                new Supplier {SupName = "RSComponents", SupId = 7},
                new Supplier {SupName = "Mouser", SupId = 5},
                new Supplier {SupName = "Arrow", SupId = 4},
                new Supplier {SupName = "Allied Electronics", SupId = 11},
                new Supplier {SupName = "Farnell", SupId = 2},
                new Supplier {SupName = "Digikey", SupId = 1},
                new Supplier {SupName = "Avnet", SupId = 3},
                new Supplier {SupName = "Future Electronics", SupId = 13}
            };
        }

        /// <summary>
        /// Order numbers the fifteen entries from 0 to 14 in list order, and every entry gets the
        /// same Enabled flag. Each call creates new objects, so the "all" and "default" lists share
        /// no instances.
        /// </summary>
        private static List<CurrencyOrder> GetCurrencyList(bool isEnabled)
        {
            return new List<CurrencyOrder>
            {
                new CurrencyOrder {CurrencyCode = "USD", Order = 0, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "AUD", Order = 1, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "TWD", Order = 2, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "RUB", Order = 3, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "SEK", Order = 4, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "KRW", Order = 5, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "JPY", Order = 6, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "HKD", Order = 7, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "GBP", Order = 8, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "EUR", Order = 9, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "DKK", Order = 10, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "CNY", Order = 11, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "CHF", Order = 12, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "CAD", Order = 13, Enabled = isEnabled},
                new CurrencyOrder {CurrencyCode = "SGD", Order = 14, Enabled = isEnabled}
            };
        }

        /// <summary>
        /// Every currency is returned with Enabled false. GetDefaultCurrencies returns the same
        /// codes and orders with Enabled true.
        /// </summary>
        private static List<CurrencyOrder> GetAvaliableCurrencies()
        {
            return GetCurrencyList(false);
        }

        private static List<CurrencyOrder> GetDefaultCurrencies()
        {
            return GetCurrencyList(true);
        }

        private static List<LocationOrder> GetLocationList(bool isEnabled)
        {
            // The resource bytes pass through Utils.ConvertToJsonString first so that a leading
            // byte order mark does not reach the JSON parser. Each call deserializes again, so the
            // two location lists hold separate objects.
            var list = JsonConvert.DeserializeObject<List<LocationOrder>>(Utils.ConvertToJsonString(
                Edp.PartSource.Melnotro.Properties.Resources.SupplierLocations),
                    new JsonSerializerSettings() { Formatting = Newtonsoft.Json.Formatting.None });
            // The Unknown entry has Id 0 and Order Int32.MaxValue, so when locations are sorted by
            // Order it comes after all locations read from the resource.
            list.Add(LocationOrder.GetUnknown(isEnabled));
            // Any Enabled value present in the JSON is overwritten here, so the flag depends only
            // on which list is being built.
            foreach (var location in list)
            {
                location.Enabled = isEnabled;
            }
            return list;
        }

        private static List<LocationOrder> GetAvailableLocations()
        {
            return GetLocationList(false);
        }

        private static List<LocationOrder> GetDefaultLocations()
        {
            return GetLocationList(true);
        }
        #endregion
    }

    /// <summary>
    /// This is a static facade. The location, currency and default-supplier members pass through to
    /// AlnevioSettingsConst, while the supplier list and aliases are loaded once per process from the
    /// shared client.
    /// </summary>
    public static class AlnevioSettings
    {
        /// <summary>
        /// If loading fails, the exception is not cached by PublicationOnly, so the next read tries
        /// again. The public getters return an empty result while loading fails.
        /// </summary>
        private static readonly Lazy<IReadOnlyCollection<Supplier>> AllAvailableSuppliers =
            new Lazy<IReadOnlyCollection<Supplier>>(LoadSuppliers, LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// The loader for this field reads AllAvailableSuppliers.Value, so a supplier load failure
        /// also fails the alias load, and both are retried on the next read.
        /// </summary>
        private static readonly Lazy<IDictionary<string, IReadOnlyCollection<string>>> AllAvailableSupplierAliases =
                new Lazy<IDictionary<string, IReadOnlyCollection<string>>>(LoadSupplierAliases,
                    LazyThreadSafetyMode.PublicationOnly);

        /// <summary>
        /// These pass-throughs return AlnevioSettingsConst's cached instances, which
        /// AlnevioSettingsItem also returns. The entries are mutable and shared, so a change to
        /// Enabled or Order made through one caller is seen by every other caller. LocationOrder
        /// and CurrencyOrder provide Clone for making copies.
        /// </summary>
        public static IReadOnlyCollection<LocationOrder> AllLocations
        {
            get { return AlnevioSettingsConst.AllLocations; }
        }

        public static IReadOnlyCollection<LocationOrder> DefaultLocations
        {
            get { return AlnevioSettingsConst.DefaultLocations; }
        }

        public static IReadOnlyCollection<Supplier> AllSuppliers
        {
            get
            {
                // The fallback is a new empty list that is not cached, so callers cannot tell a
                // failed load from a client that returned no suppliers.
                try { return AllAvailableSuppliers.Value; }
                catch { return new List<Supplier>(); }
            }
        }
        /// <summary>
        /// Supplier name - aliases pairs.
        /// </summary>
        public static IDictionary<string, IReadOnlyCollection<string>> AllSupplierAliases
        {
            get
            {
                // The fallback uses the same ignore-case comparer as the loaded map, so lookups
                // behave the same way whether or not loading succeeded.
                try { return AllAvailableSupplierAliases.Value; }
                catch { return new Dictionary<string, IReadOnlyCollection<string>>(StringComparer.OrdinalIgnoreCase); }
            }
        }
        public static IReadOnlyCollection<Supplier> DefaultSuppliers
        {
            get => AlnevioSettingsConst.DefaultSuppliers;
        }

        public static IReadOnlyCollection<CurrencyOrder> AllCurrencies
        {
            get { return AlnevioSettingsConst.AllCurrencies; }
        }

        public static IReadOnlyCollection<CurrencyOrder> DefaultCurrencies
        {
            get { return AlnevioSettingsConst.DefaultCurrencies; }
        }

        /// <summary>
        /// Failures in reading SearchManager.Alnevio.Client itself are passed on too, so the load is
        /// retried on the next read.
        /// </summary>
        private static List<Supplier> LoadSuppliers()
        {
            return LoadSuppliersInternal(SearchManager.Alnevio.Client);
        }

        /// <summary>
        /// Any client failure is passed on to the caller. On success the suppliers are
        /// sorted by SupName with the default comparer.
        /// </summary>
        internal static List<Supplier> LoadSuppliersInternal(global::Melnotro.Alnevio.IAlnevioClient client)
        {
            var suppliers = client.GetAllSuppliers(
                new RequestSuppliers { IsPreferred = false });
            // OrderBy is stable, so suppliers with equal names keep the client's order. String
            // comparison with the default comparer follows the current culture.
            return suppliers.OrderBy(s => s.SupName).ToList();
        }

        /// <summary>
        /// Reading the supplier list here triggers the supplier load if it has not happened yet, so the
        /// aliases always come from the same cached list.
        /// </summary>
        private static IDictionary<string, IReadOnlyCollection<string>> LoadSupplierAliases()
        {
            return LoadSupplierAliasesInternal(AllAvailableSuppliers.Value);
        }

        internal static IDictionary<string, IReadOnlyCollection<string>> LoadSupplierAliasesInternal(
            IReadOnlyCollection<Supplier> allSuppliers)
        {
            // Suppliers whose Aliases is null get no entry, so a lookup for them misses instead of
            // returning null. Keys are SupName compared ignoring case, so "abc" and "ABC" reach
            // the same entry.
            return allSuppliers.Where(s => s.Aliases != null).ToDictionarySkipDuplicates(s => s.SupName, s => (IReadOnlyCollection<string>)s.Aliases,
                StringComparer.OrdinalIgnoreCase);
        }
    }
}
