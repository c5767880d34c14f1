/*
 * Returns LicensesListDataTemplate for a LicensesListViewModel and DefaultDataTemplate for any
 * other item. Both templates are settable properties and are null if never assigned. A container
 * that is not a FrameworkElement gets null.
 */
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;
using System.Windows;
using System.Windows.Controls;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    public class MainCommandTemplateSelector : DataTemplateSelector
    {
        public DataTemplate LicensesListDataTemplate { get; set; }
        public DataTemplate DefaultDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            if (!(container is FrameworkElement))
            {
                return null;
            }

            if (item is LicensesListViewModel)
            {
                return LicensesListDataTemplate;
            }

            return DefaultDataTemplate;
        }
    }
}
