/*
 * Items control that gives PropertyGroupSeparator items a GridSplitter container with an Auto grid
 * length, and every other item a ContentControl. It relies on WPF calling
 * IsItemItsOwnContainerOverride for an item just before GetContainerForItemOverride, so the item
 * is kept in a field between the two calls.
 */
using MultiBoardAssembly.DocumentPanel.Common;
using System.Windows;
using System.Windows.Controls;

namespace MultiBoardAssembly.DocumentPanel.ViewModels.MultiboardAssemblyConfiguration
{
    public class PanelItemsControl : ItemsControl
    {
        private object currentItem;

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            this.currentItem = item;
            // Returning false makes WPF ask for a generated container every time.
            return false;
        }


        protected override DependencyObject GetContainerForItemOverride()
        {
            if (this.currentItem is PropertyGroupSeparator)
            {
                var element = new GridSplitter();
                element.SetValue(DynamicGridRowBehaviour.GridLengthProperty, "Auto");

                return element;
            }

            return new ContentControl();

        }
    }
}
