/*
 * Picks the price template from global presentation options rather than from the item. If an order
 * quantity is set, the best-price-and-quantity template is used, otherwise the default.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.SupplyChain.Views.Dto.SupplierParts;

namespace Melnotro.SupplyChain.Views
{
    public class PriceInfoTemplateSelector : DataTemplateSelector
    {
        public DataTemplate BestPriceAndQuantityTemplate { get; set; }
        public DataTemplate Default { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (PresentationOptions.Current.OrderQuantity != null)
                return BestPriceAndQuantityTemplate;


            return Default;
        }
    }
}
