/*
 * Selects a cached application-level template for a ConductorsCountType value, using the key
 * PlaneConnectStyle followed by the enum name.
 */
using Melnotro.ConstraintsManager.Implementation.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    using Melnotro.ConstraintsManager.Implementation.Rules.Manufacturing;
    using Melnotro.ConstraintsManager.UI.Models.Rules;
    using System.Windows;
    using System.Windows.Controls;

    public class PlaneConnectStyleTemplateSelector :BaseDataTemplateSelector
    {
 
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is ConductorsCountType conductorsCountType)
            {
            
                // For a value named X the key is PlaneConnectStyleX. A missing resource returns
                // null and is cached that way. Items that are not this enum get null.
                return TryGetDataTemplate(GetResourceName(conductorsCountType.ToString()));
            }

            return null;
        }

        private string GetResourceName(string name)
        {
            return "PlaneConnectStyle" + name;
        }
    }
}
