/*
 * Flat, paged variant of the managed search pane. It reuses the base search view model unchanged,
 * starts at page 1 and keeps its column layout under its own ManagedFlatBrowseGrid key. Pass the
 * same pair of keys to save and to load, or a saved layout won't be found.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    public class ManagedFlatBrowseViewModel : ManagedSearchViewModel
    {
        public ManagedFlatBrowseViewModel(IProjectsProvider projectsProvider, IActiveConnectionProvider activeConnectionProvider, ISelectedItemManagerViewModel selectedItemManager,
            ManagedProjectContextMenuViewModel contextMenu, IUISettingsManager uiSettingsManager, ProjectViewModelFactory projectViewModelFactory) :
            base(projectsProvider, activeConnectionProvider, selectedItemManager, contextMenu, uiSettingsManager, projectViewModelFactory)
        {
            // Starts on the first page; page numbering here begins at 1.
            PageNumber = 1;
        }

        internal override void SaveUISettings()
        {
            // Keep this key pair identical to the one in LoadUISettings.
            UiSettingsManager.SaveColumnsState(Columns, "OpenProjectDialog", "ManagedFlatBrowseGrid");
        }

        internal override void LoadUISettings()
        {
            UiSettingsManager.LoadColumnsState(Columns, "OpenProjectDialog", "ManagedFlatBrowseGrid");
        }
    }
}
