using System.Collections.Generic;
using System.Linq;
using Melnotro.Alnevio.Dto;
using Melnotro.Edp.PartSource.Melnotro.Settings;

namespace Melnotro.Edp.PartSource.Melnotro.Preferences
{
    /// <summary>
    /// The user's choice of suppliers, and the order of the stock locations and currencies the part
    /// source reads its offers in.
    /// </summary>
    public class AlnevioPreference
    {
        public List<Supplier> SelectedSuppliers { get; set; } = new List<Supplier>();

        public List<LocationOrder> OrderedLocations { get; set; } = new List<LocationOrder>();

        public List<CurrencyOrder> OrderedCurrencies { get; set; } = new List<CurrencyOrder>();

        /// <summary>
        /// The settings' default suppliers, locations and currencies.
        /// </summary>
        public static AlnevioPreference GetDefaultPreference() => new AlnevioPreference
        {
            SelectedSuppliers = AlnevioSettings.DefaultSuppliers.ToList(),
            OrderedLocations = AlnevioSettings.DefaultLocations.ToList(),
            OrderedCurrencies = AlnevioSettings.DefaultCurrencies.ToList(),
        };
    }
}
