/*
 * Resolves the template for a RoutingTopologyType from application resources. The key is
 * RoutingTopology plus the enum name, and the base class caches the result.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
    using Melnotro.ConstraintsManager.UI.Models.Rules;
    using System.Windows;
    using System.Windows.Controls;

    public class RoutingTopologyTemplateSelector : BaseDataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is RoutingTopologyType topologyType)
            {

                return TryGetDataTemplate(GetResourceName(topologyType.ToString()));
            }

            // Other items get null without touching the cache, so no key is stored for them.
            return null;
        }

        private string GetResourceName(string name)
        {
            return "RoutingTopology" + name;
        }
    }
}
