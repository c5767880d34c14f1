/*
 * Picks the menu item template for ServerViewModel's option list. Known-server options get
 * KnownServerItemDataTemplate and other options get RegularItemDataTemplate. Any item that is not
 * a PrivateServerOptionViewModel, such as the plain object used as a separator, gets
 * SeparatorItemDataTemplate.
 */
using System.Windows;
using System.Windows.Controls;
using Melnotro.License.FrameViews.ViewModels.Licensing.Parts;

namespace Melnotro.License.FrameViews.TemplateSelectors
{
    public class PrivateServerItemContainerTemplateSelector : ItemContainerTemplateSelector
    {
        public DataTemplate RegularItemDataTemplate { get; set; }
        public DataTemplate KnownServerItemDataTemplate { get; set; }

        public DataTemplate SeparatorItemDataTemplate { get; set; }

        public override DataTemplate SelectTemplate(object item, ItemsControl parentItemsControl)
        {
            if (item is PrivateServerOptionViewModel optionViewModel)
            {
                return optionViewModel.IsKnownServer ? KnownServerItemDataTemplate : RegularItemDataTemplate;
            }
            return SeparatorItemDataTemplate;
        }
    }
}
