/*
 * Backs a user-valued task property with a pop-up search list. The given search action supplies
 * the candidates, each selection change reports the picked user's ID, and ToAdapterModel builds a
 * user model from that ID.
 */
using Melnotro.Comments.Contracts.Model;

namespace Melnotro.Comments.UI.ViewModels.TaskProperties;

/// <summary>
/// User field; its value is the user picked in the search pop-up.
/// </summary>
public class TaskUserSearchPropertyViewModel : TaskPropertyBaseViewModel
{
    private const string SearchPlaceholder = "Select or search user";

    public TaskUserSearchPropertyViewModel(PropertyDefinitionModel propertyDefinition, Func<string, Task<List<UserProfileInfo>>> searchAction)
        : base(propertyDefinition)
    {
        // The same placeholder text is passed for both text arguments.
        SearchListContext = new PopupSearchListContext<UserProfileInfo>(searchAction, SearchPlaceholder, SearchPlaceholder);
        // Clearing the selection reports a null ID.
        SearchListContext.SelectionChanged += (sender, e) => RaiseValueChanged(SearchListContext.SelectedItem?.UserID);
    }

    public PopupSearchListContext<UserProfileInfo> SearchListContext { get; }

    public override bool HasValue => SearchListContext.SelectedItem != null;

    /// <summary>
    /// With no selection the model is built from a null ID, and HasValue is false.
    /// </summary>
    public override PropertyModel ToAdapterModel() => PropertyModel.CreateUser(SearchListContext.SelectedItem?.UserID);
}
