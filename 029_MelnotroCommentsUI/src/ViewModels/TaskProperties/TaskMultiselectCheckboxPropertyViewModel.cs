/*
 * Checkbox multiselect that reads its selection from each option's IsSelected flag. HasValue needs
 * at least one checked option. ToAdapterModel sends all of the definition's options along with the
 * checked ones.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public class TaskMultiselectCheckboxPropertyViewModel : TaskSelectPropertyViewModel
{
    public TaskMultiselectCheckboxPropertyViewModel(PropertyDefinitionModel propertyDefinition)
        : base(propertyDefinition)
    {
    }

    public override bool HasValue => Options.Any(i => i.IsSelected);

    public override PropertyModel ToAdapterModel()
    {
        var selectedItems = Options
            .Where(option => option.IsSelected)
            .Select(item => item.GetModel());

        return PropertyModel.CreateCheckboxMultiselect(PropertyDefinition.Options, selectedItems);
    }
}
