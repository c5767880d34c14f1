/*
 * Chooses a DataTemplate for a ManufacturingStage value by looking up a stage-specific resource
 * key from the container, so each order stage can be shown with its own XAML template. The lookup
 * starts at the container and walks up the resource hierarchy, so the templates may live in the
 * control, window or application resources.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.UI.ContentTemplateSelectors
{
    public class OrderStateTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Anything that is not a ManufacturingStage, or a container that is not a
            // FrameworkElement, falls through to the base selector.
            if (item is ManufacturingStage orderState)
            {

                if (container is FrameworkElement element)
                {
                    // FindResource throws when a key is not found, so every key below must exist
                    // in scope, including NoneStageTemplate for stages not listed.
                    switch (orderState)
                    {
                        case ManufacturingStage.Quoting:
                            return element.FindResource("QuotingStageTemplate") as DataTemplate;
                        case ManufacturingStage.PaymentProcessing:
                            return element.FindResource("PaymentProcessingStageTemplate") as DataTemplate;
                        case ManufacturingStage.Placed:
                            return element.FindResource("PlacedStageTemplate") as DataTemplate;
                        case ManufacturingStage.Processing:
                            return element.FindResource("ProcessingStageTemplate") as DataTemplate;
                        case ManufacturingStage.Manufacturing:
                            return element.FindResource("ManufacturingStageTemplate") as DataTemplate;
                        case ManufacturingStage.Shipping:
                            return element.FindResource("ShippingStageTemplate") as DataTemplate;
                        case ManufacturingStage.Cancelled:
                            return element.FindResource("CancelledStageTemplate") as DataTemplate;
                        case ManufacturingStage.Complete:
                            return element.FindResource("CompleteStageTemplate") as DataTemplate;
                        default:
                            return element.FindResource("NoneStageTemplate") as DataTemplate;
                    }
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
