/*
 * Subclasses SearchBoxViewModel without adding or overriding any members.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.SearchBox;

public class DelayedSearchBoxViewModel: SearchBoxViewModel
{
}
