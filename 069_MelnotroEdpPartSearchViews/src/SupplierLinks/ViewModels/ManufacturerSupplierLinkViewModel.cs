/*
 * Pairs a manufacturer part view model with one of its supply items as a single list entry, with
 * both fixed at construction. The editor's drag-and-drop looks up its data by this type.
 */
using Melnotro.Controls.Wpf;


namespace Melnotro.Edp.PartSearch.Views.SupplierLinks.ViewModels
{
    public class ManufacturerSupplierLinkViewModel : NotifyPropertyChangedBase
    {
        public ManufacturerSupplierLinkViewModel(ManufacturerPartViewModel part, SupplyItemViewModel supplyItem)
        {
            Part = part;
            SupplyItem = supplyItem;
        }

        public ManufacturerPartViewModel Part { get; }

        public SupplyItemViewModel SupplyItem { get; }
    }
}
