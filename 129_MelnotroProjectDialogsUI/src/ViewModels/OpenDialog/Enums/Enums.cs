namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;

/// <summary>
/// Shows server projects as one flat list or as a folder tree.
/// </summary>
public enum ManagedBrowseKind
{
    Flat = 0,
    Folders = 1,
    // Another version's names of the flat list of designs.
    Designs = Flat,
    FlatList = Flat,
}

public enum NavigationCategoryType
{
    Recent = 0,
    Server = 1,
    ThisPC = 2,
    SharedWithMe = 3
}

/// <summary>
/// What the shared-with-me pane shows: a login prompt, the list, or an empty notice.
/// </summary>
public enum SharedWithMePaneState
{
    NoLoggedIn = 0,
    Normal = 1,
    NoSharedProjects = 2
}
