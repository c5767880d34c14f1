/*
 * Resolves a rule's detail template by the rule name plus |DetailCellTemplate through the shared
 * cache. Items that are not rules use the Default key.
 */
using System.Windows;
using Melnotro.ConstraintsManager.UI.Models.Rules;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class RuleDetailTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is BaseRule rule)
            {
                // No fallback here: a rule without its own template gets null.
                return TryGetDataTemplate(GetResourceName(rule.Name));
            }

            return TryGetDataTemplate(GetResourceName("Default"));
        }

        private string GetResourceName(string name)
        {
            return name + "|DetailCellTemplate";
        }
    }
}
