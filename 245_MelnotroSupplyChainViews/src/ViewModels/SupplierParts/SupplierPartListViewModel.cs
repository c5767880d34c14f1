/*
 * Wraps the given supplier offer view models in an observable collection, made once at
 * construction, for the list under a manufacturer part.
 */
using System.Collections.Generic;
using Melnotro.Controls.Wpf;

namespace Melnotro.SupplyChain.Views.ViewModels.SupplierParts
{
    /// <summary>The supplier offers shown under a manufacturer part.</summary>
    public class SupplierPartListViewModel : NotifyPropertyChangedBase
    {
        public SupplierPartListViewModel(IEnumerable<SupplierPartViewModel> supplierParts)
        {
            SupplierParts = new ObservableCollectionEx<SupplierPartViewModel>(supplierParts);
        }

        public ObservableCollectionEx<SupplierPartViewModel> SupplierParts { get; }
    }
}
