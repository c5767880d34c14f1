/*
 * Picks the editor template for an EditConstraintViewModel: sets of type Group get the group
 * template and all other sets get the plain set template. Both are resolved from the container
 * element.
 */
using Melnotro.ConstraintsManager.UI.Models.Constraint;
using Melnotro.ConstraintsManager.UI.ViewModels.Constraints;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.ConstraintsManager.UI.Views.TemplateSelectors
{
    public class ConstraintEditorTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            var element = container as FrameworkElement;

            if (item is EditConstraintViewModel constraintSet)
            {
                if (constraintSet.Type == ConstraintSetType.Group)
                {
                    return element?.TryFindResource("ConstraintSetGroupDataTemplate") as DataTemplate;
                }

                return element?.TryFindResource("ConstraintSetDataTemplate") as DataTemplate;
            }

            // Items of any other type get no template.
            return null;
        }
    }
}
