/*
 * Chooses the designator template for a target component view model by looking up a named resource
 * from the item's container: the template with choices when IsReplaceable is true, and the simple
 * one otherwise. Items of other types, or containers that are not FrameworkElements, fall back to
 * the base selector. FindResource throws if the key is not in scope.
 */
using System.Windows;
using System.Windows.Controls;

using Melnotro.PCB.Dialogs.ReuseTopologyDialog.ViewModels;

namespace Melnotro.PCB.Dialogs.ReuseTopologyDialog.DataTemplateSelectors
{
    public class PcbComponentDesignatorTemplateSelector : DataTemplateSelector
    {

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {

            //Шаблон для вывода компонента и выбора из готовых вариантов
            if (item is PcbComponentTargetViewModel viewModel)
            {
                //контейнер элемента
                if (container is FrameworkElement element)
                {
                    if (viewModel.IsReplaceable)
                        return element.FindResource("PcbComponentDesignatorWithGapDataTemplate") as DataTemplate;
                    else
                        return element.FindResource("SimplePcbComponentDesignatorWithGapDataTemplate") as DataTemplate;

                }
            }
            return base.SelectTemplate(item, container);
        }

    }
}
