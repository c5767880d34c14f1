/*
 * Where a project lives, and the kinds of item that can be shared.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.ShareDialog.Enums;

public enum ProjectState
{
    Local = 0,
    Server = 1
}

public enum ShareCategoryType
{
    Project = 0,
    Snapshot = 1,
    DesignReview = 2,
}
