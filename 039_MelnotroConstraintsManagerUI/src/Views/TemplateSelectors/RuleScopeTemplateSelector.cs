/*
 * Resolves a rule's scope template. Default rules and non-rule items use Default|ScopeTemplate.
 * Other rules use name|ScopeTemplate and fall back to the Default one when that resource is
 * missing.
 */
using Melnotro.ConstraintsManager.UI.Models.Rules;
using System.Windows;
using System.Windows.Controls;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class RuleScopeTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            DataTemplate result = null;

            if (item is BaseRule rule)
            {
                // Default rules skip the named lookup entirely, so no name-based key is cached for
                // them.
                if (rule.IsDefault)
                {
                    return TryGetDataTemplate(GetResourceName("Default"));
                }

                result = TryGetDataTemplate(GetResourceName(rule.Name));
            }

            return result ?? TryGetDataTemplate(GetResourceName("Default"));
        }

        private string GetResourceName(string name)
        {
            return name + "|ScopeTemplate";
        }
    }
}
