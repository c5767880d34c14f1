/*
 * Maps a ViolationSeverity value to an icon template resource found from the container, so each
 * severity gets its own XAML look; other items, or containers that are not FrameworkElements, go
 * to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.Altimade.Contracts.Enums;

namespace Melnotro.Altimade.UI.ContentTemplateSelectors
{
    public class ViolationIconTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ViolationSeverity orderState)
            {

                if (container is FrameworkElement element)
                {
                    switch (orderState)
                    {
                        case ViolationSeverity.Error:
                            return element.FindResource("ErrorViolationSeverityTemplate") as DataTemplate;
                        case ViolationSeverity.Warning:
                            return element.FindResource("WarningViolationSeverityTemplate") as DataTemplate;
                        case ViolationSeverity.Info:
                            return element.FindResource("InfoViolationSeverityTemplate") as DataTemplate;
                        // Any severity other than Error, Warning or Info reuses the Error icon
                        // instead of a separate template.
                        default:
                            return element.FindResource("ErrorViolationSeverityTemplate") as DataTemplate;
                    }
                }
            }

            return base.SelectTemplate(item, container);
        }
    }
}
