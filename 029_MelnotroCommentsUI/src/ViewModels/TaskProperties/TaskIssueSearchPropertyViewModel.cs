/*
 * Issue link field whose value is the item chosen in its own popup search, which uses the search
 * function passed in. Each selection change raises ValueChanged with the chosen item's Id, or null
 * when nothing is selected. ToAdapterModel sends that Id.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

public class TaskIssueSearchPropertyViewModel : TaskPropertyBaseViewModel
{
    private readonly string searchPlaceholder = "Select or search issue";

    public TaskIssueSearchPropertyViewModel(PropertyDefinitionModel propertyDefinition, Func<string, Task<List<SearchItemModel>>> searchAction)
        : base(propertyDefinition)
    {
        SearchListContext = new PopupSearchListContext<SearchItemModel>(searchAction, searchPlaceholder, searchPlaceholder);
        SearchListContext.SelectionChanged += SearchListContext_SelectionChanged;
    }

    private void SearchListContext_SelectionChanged(object sender, EventArgs e)
    {
        RaiseValueChanged(SearchListContext.SelectedItem?.Id);
    }

    public PopupSearchListContext<SearchItemModel> SearchListContext { get; }

    public override bool HasValue => SearchListContext.SelectedItem != null;

    public override PropertyModel ToAdapterModel()
    {
        return PropertyModel.CreateIssueLink(SearchListContext.SelectedItem?.Id);
    }
}
