/*
 * Resolves a rule's overview template by name plus OverViewCellTemplate. It uses the
 * UnderConstruction template when the named one is missing or the item is not a rule.
 */
using Melnotro.ConstraintsManager.UI.Models.Rules;
using System.Windows;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class RuleOverviewTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is BaseRule rule)
            {
                // A missing named template is cached as null, so the fallback is taken on every
                // later call for that rule.
                return TryGetDataTemplate(GetResourceName(rule.Name)) ?? TryGetDataTemplate(GetResourceName("UnderConstruction")); 
            }
            
            return TryGetDataTemplate(GetResourceName("UnderConstruction"));
        }

        private string GetResourceName(string name)
        {
            return name + "OverViewCellTemplate";
        }
    }
}
