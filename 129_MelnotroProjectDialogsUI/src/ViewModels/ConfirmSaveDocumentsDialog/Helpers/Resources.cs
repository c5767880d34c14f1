namespace Melnotro.ProjectDialogs.UI.ViewModels.ConfirmSaveDocumentsDialog.Helpers;

/// <summary>
/// What Dpi the images was drawen for
/// </summary>
public enum DpiScaling
{
    /// <summary>
    /// Images drawn for normal DPI or for twice the normal scale.
    /// </summary>
    DpiNormal = 0,
    DpiScale2 = 1
}

/// <summary>
/// Types the images for used Location
/// </summary>
public enum ImageLocations
{
    /// <summary>
    /// Folders or groups the images are looked up in, by where they are used.
    /// </summary>
    IlRoot = 0,
    IlButtons = 1,
    IlDocImages = 2,
    IlPlugins = 3,
    IlHelp = 4
}
