/*
 * Multiselect whose value is the SelectedItems collection. HasValue needs at least one entry.
 * ToAdapterModel sends the definition's options along with the models of the selected entries.
 */
using Melnotro.Comments.Contracts.Model;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public class TaskMultiselectPropertyViewModel(PropertyDefinitionModel propertyDefinition) : TaskSelectPropertyViewModel(propertyDefinition)
{
    public ObservableCollectionEx<PropertyOptionViewModel> SelectedItems { get; } = new();

    public override bool HasValue => SelectedItems.Count > 0;

    public override PropertyModel ToAdapterModel()
    {
        var selectedItems = SelectedItems.Select(item => item.GetModel());

        return PropertyModel.CreateMultiselect(PropertyDefinition.Options, selectedItems);
    }
}
