/*
 * Resolves the template for a RoutingCornerType by putting Routing in front of its enum name and
 * looking the key up through the shared application-resource cache.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
    using Melnotro.ConstraintsManager.UI.Models.Rules;
    using System.Windows;
    using System.Windows.Controls;

    public class RoutingCornerTypeTemplateSelector : BaseDataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is RoutingCornerType routingCorner)
            {

                return TryGetDataTemplate(GetResourceName(routingCorner.ToString()));
            }

            // Items that are not a RoutingCornerType get null, and the cache is not consulted for
            // them.
            return null;
        }

        private string GetResourceName(string name)
        {
            return "Routing" + name;
        }
    }
}
