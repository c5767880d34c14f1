/*
 * Navigation categories, and the two modes for creating a project.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.CreateDialog.Enums;

public enum NavigationCategoryType
{
    Server = 0,
    VCS = 1,
    Local = 2
}

public enum ProjectCreateMode
{
    New = 0,
    MakeAvailableOnServer = 1
}
