/*
 * Builds the fixed list of four places when constructed and runs a place's initialize command when
 * that place becomes selected. The server entry is chosen once, from the connection state at
 * construction. When connected, it shows the managed projects pane under the server's name (or
 * "Server"), with a workspace or server location. When not connected, it shows the disconnected
 * pane instead. Find lets callers pick a place by text, and setting SelectedCategory to it then
 * loads that place.
 */
using System.Collections.Generic;
using System.Linq;
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.NavigationCategories;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog
{
    /// <summary>
    /// The open dialog's list of places: the recent projects, the connected server's projects (the
    /// workspace panel while not connected), this computer's folders and the projects shared with
    /// the user; the selected one's pane is shown.
    /// </summary>
    public class NavigationPaneViewModel : NotifyPropertyChangedBase
    {
        private NavigationCategoryViewModel selectedCategory;

        public NavigationPaneViewModel(IActiveConnectionProvider connectionProvider, RecentProjectsViewModel recentProjects,
            ManagedSearchOrBrowseViewModel managedProjects, Melnotro365PaneViewModel melnotro365Pane, LocalProjectsViewModel localProjects,
            SharedWithMePaneViewModel sharedWithMe)
        {
            // The connection state is read once here; a later connect or disconnect doesn't change
            // the list.
            var server = connectionProvider.IsConnected
                ? new NavigationCategoryViewModel(connectionProvider.GetServerName() ?? "Server", NavigationCategoryType.Server,
                    connectionProvider.IsWorkspace ? LocationType.Workspace : LocationType.AfsServer, managedProjects)
                : new NavigationCategoryViewModel("Melnotro 365", NavigationCategoryType.Server, LocationType.AfsDisconectServer, melnotro365Pane);
            // The order is fixed as Recent, server, This PC, Shared with me, and Find returns the
            // first shown match in this order. For example, "server" matches the server entry by
            // its Type whatever name it shows, and "Local" matches This PC by its Location.
            Categories = new List<NavigationCategoryViewModel>
            {
                new NavigationCategoryViewModel("Recent", NavigationCategoryType.Recent, LocationType.Recent, recentProjects),
                server,
                new NavigationCategoryViewModel("This PC", NavigationCategoryType.ThisPC, LocationType.Local, localProjects),
                new NavigationCategoryViewModel("Shared with me", NavigationCategoryType.SharedWithMe, LocationType.SharedWithMe, sharedWithMe),
            };
        }

        /// <summary>
        /// Built once in the constructor; callers can't add or remove places.
        /// </summary>
        public IReadOnlyList<NavigationCategoryViewModel> Categories { get; }

        public NavigationCategoryViewModel SelectedCategory
        {
            get => selectedCategory;
            set
            {
                // The initialize command runs only when the selection actually changes, so picking
                // the same place again doesn't reload; setting null clears the selection and runs
                // nothing.
                if (Set(ref selectedCategory, value))
                    value?.InitializeCommand.Execute(null);
            }
        }

        /// <summary>The shown category named so (by its kind, place or name, whatever the case); null for none.</summary>
        public NavigationCategoryViewModel Find(string category) =>
            string.IsNullOrEmpty(category) ? null : Categories.FirstOrDefault(c => c.IsShown &&
                (string.Equals(c.Type.ToString(), category, System.StringComparison.OrdinalIgnoreCase)
                 || string.Equals(c.Location.ToString(), category, System.StringComparison.OrdinalIgnoreCase)
                 || string.Equals(c.Name, category, System.StringComparison.OrdinalIgnoreCase)));
    }
}
