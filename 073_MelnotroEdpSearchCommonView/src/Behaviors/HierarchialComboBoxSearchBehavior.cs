/*
 * Specializes the base items-control behavior for HierarchicalComboBox by passing each item to
 * SetSelectedItemDeffered.
 */
using Melnotro.Edp.Search.Common.View.Controls;

namespace Melnotro.Edp.Search.Common.View.Behaviors
{
    public class HierarchialComboBoxSearchBehavior : ItemsControlSearchBehavior<HierarchicalComboBox>
    {
        protected override void SelectItem(object item)
        {
            AssociatedObject.SetSelectedItemDeffered(item);
        }
    }
}
