/*
 * Kinds of sharing action on a project; None (0) is no action.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing;

public enum ShareAction
{
    None = 0,
    GrantView = 1,
    GrantEdit = 2,
    Remove = 3,
    ChangeOwnership = 4
}
