/*
 * Default size and info pane width for the open-project dialog, and fixed string names for the
 * dialog, its grids and the managed browse kind setting.
 */
namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Helpers;

internal static class UiSettingsConstants
{
    public static class Defaults
    {
        public const int DialogWidth = 872;
        public const int DialogHeight = 559;
        public const int InfoPaneWidth = 300;
    }

    public static class Names
    {
        /// <summary>
        /// Unlike the save-confirmation dialog's name, this one is a literal rather than nameof.
        /// </summary>
        public const string Dialog = "OpenProjectDialog";
        public const string ManagedBrowseGrid = "ManagedBrowseGrid";
        public const string ManagedFlatBrowseGrid = "ManagedFlatBrowseGrid";
        public const string SharedWithMeGrid = "SharedWithMeGrid";
        public const string LocalBrowseGrid = "LocalBrowseGrid";
        public const string RecentGrid = "RecentGrid";
        public const string ManagedBrowseKind = "ManagedBrowseKind";
    }
}
