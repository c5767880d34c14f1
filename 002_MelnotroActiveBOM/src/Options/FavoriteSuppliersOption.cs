/*
 * Keeps the favourite suppliers, their ranking flag and the chosen part sources, raising a change
 * notification only when a value actually changes. The setters copy incoming sequences into new
 * lists, so later changes to the caller's collection do not reach this object. Assign, CopyFrom
 * and CopyTo copy all three values through those setters. Only the suppliers and the flag are
 * written to or read from a parameter list.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.BOM;
using Melnotro.BOM.SupplyChain;

namespace Melnotro.ActiveBOM.Options
{
    /// <summary>
    /// The favourite suppliers (in order), whether that order ranks them, and the part sources
    /// chosen. A BOM document keeps the suppliers ('!'-separated) and the order flag.
    /// </summary>
    public sealed class FavoriteSuppliersOption : NotifyPropertyChanged, IFavoriteSuppliersOption, ICopyable<IFavoriteSuppliersOption>, IExportableImportable<IParameterList>
    {
        private const char SupplierDelimiter = '!';
        private IEnumerable<PartSourceSelection> partSources = new List<PartSourceSelection>();
        private IEnumerable<string> suppliers = new List<string>();
        private bool useSupplierOrder;

        public IEnumerable<PartSourceSelection> PartSources
        {
            get => partSources;
            set
            {
                // Null becomes an empty list. A sequence that is equal element by element to the
                // current one changes nothing and raises no event.
                var list = (value ?? Enumerable.Empty<PartSourceSelection>()).ToList();
                if (partSources.SequenceEqual(list))
                    return;
                partSources = list;
                OnPropertyChanged(nameof(PartSources));
            }
        }

        public IEnumerable<string> Suppliers
        {
            get => suppliers;
            set
            {
                // Same rules as PartSources: null becomes empty, and an equal sequence raises
                // nothing.
                var list = (value ?? Enumerable.Empty<string>()).ToList();
                if (suppliers.SequenceEqual(list))
                    return;
                suppliers = list;
                OnPropertyChanged(nameof(Suppliers));
            }
        }

        public bool UseSupplierOrder
        {
            get => useSupplierOrder;
            set { if (useSupplierOrder != value) { useSupplierOrder = value; OnPropertyChanged(nameof(UseSupplierOrder)); } }
        }

        public void Assign(IFavoriteSuppliersOption other)
        {
            PartSources = other.PartSources;
            Suppliers = other.Suppliers;
            UseSupplierOrder = other.UseSupplierOrder;
        }

        public void CopyFrom(IFavoriteSuppliersOption source) => Assign(source);

        /// <summary>
        /// Copies in the opposite direction by having the destination assign from this instance.
        /// </summary>
        public void CopyTo(IFavoriteSuppliersOption destination) => destination.AsCopyable().Assign(this);

        public void ExportTo(IParameterList destination)
        {
            // Suppliers are joined into one string, so A, B and C become A!B!C.
            destination.Set(nameof(Suppliers), string.Join(SupplierDelimiter.ToString(), Suppliers));
            destination.Set(nameof(UseSupplierOrder), UseSupplierOrder);
        }

        public void ImportFrom(IParameterList source)
        {
            // Empty entries are dropped, so a missing value gives no suppliers and A!!B gives A
            // and B. PartSources is not read and keeps its current value.
            Suppliers = source.Get(nameof(Suppliers), "").Split(new[] { SupplierDelimiter }, System.StringSplitOptions.RemoveEmptyEntries);
            UseSupplierOrder = source.Get(nameof(UseSupplierOrder), false);
        }
    }
}
