/*
 * Picks the additional-detail template for a rule by its name. The four listed rule names each
 * have their own template, and every other rule or non-rule item uses the Default one.
 */
using Melnotro.ConstraintsManager.UI.Models.Rules;
using System.Windows;


namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class RuleAdditionalDetailTemplateSelector : BaseDataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (item is BaseRule rule)
            {
                switch (rule.Name)
                {
                    case "Width":
                    case "Clearance":
                    case "BoardOutlineClearance":
                    case "DiffPairsRouting":

                    // A missing named template returns null; it does not fall back to Default.
                    return TryGetDataTemplate(GetResourceName(rule.Name));

                    default:

                        return TryGetDataTemplate(GetResourceName("Default"));
                }
            }

            return TryGetDataTemplate(GetResourceName("Default"));
        }

        private string GetResourceName(string name)
        {
            // Keys have the form name|AdditionalDetailCellTemplate, for example
            // Width|AdditionalDetailCellTemplate.
            return name + "|AdditionalDetailCellTemplate";
        }
    }
}
