using System.Collections.Generic;
using Melnotro.Alnevio.Dto;

namespace Melnotro.Edp.PartSource.Melnotro.Settings
{
    /// <summary>
    /// The locations, suppliers (with their aliases) and currencies the part source offers, and the
    /// ones chosen by default.
    /// </summary>
    public interface IAlnevioSettings
    {
        IReadOnlyCollection<LocationOrder> AllLocations { get; }

        IReadOnlyCollection<LocationOrder> DefaultLocations { get; }

        IReadOnlyCollection<Supplier> AllSuppliers { get; }

        IDictionary<string, IReadOnlyCollection<string>> AllSupplierAliases { get; }

        IReadOnlyCollection<Supplier> DefaultSuppliers { get; }

        IReadOnlyCollection<CurrencyOrder> AllCurrencies { get; }

        IReadOnlyCollection<CurrencyOrder> DefaultCurrencies { get; }
    }
}
