/*
 * Chooses what the shared-with-me pane shows and hands its column layouts to the flat browse list.
 * Initializing checks the portal sign-in first: while signed out it stops at NoLoggedIn and never
 * loads the list; otherwise it loads the list and then shows NoSharedProjects for zero projects,
 * else Normal.
 */
using System.Threading;
using System.Threading.Tasks;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.Enums;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    /// <summary>
    /// The place of the projects shared with the user: a sign-in prompt while not signed in, the
    /// list of them, or a notice that there are none.
    /// </summary>
    public class SharedWithMePaneViewModel : MainPaneBaseViewModel
    {
        private readonly IActiveConnectionProvider connectionProvider;
        private SharedWithMePaneState state;

        public SharedWithMePaneViewModel(IActiveConnectionProvider connectionProvider, SharedWithMeFlatBrowseViewModel flatBrowse)
        {
            this.connectionProvider = connectionProvider;
            FlatBrowse = flatBrowse;
        }

        public SharedWithMeFlatBrowseViewModel FlatBrowse { get; }

        public SharedWithMePaneState State { get => state; private set => Set(ref state, value); }

        protected override async Task DoInitializeAsync(CancellationToken cancellationToken)
        {
            // Checked before any loading, so a signed-out user gets the sign-in prompt without a
            // request for shared projects.
            if (!connectionProvider.LoggedIn)
            {
                State = SharedWithMePaneState.NoLoggedIn;
                return;
            }
            await FlatBrowse.InitializeAsync();
            // Read only after the awaited load, so the count is that of the loaded list.
            State = FlatBrowse.Projects.Count == 0 ? SharedWithMePaneState.NoSharedProjects : SharedWithMePaneState.Normal;
        }

        internal override void SaveUISettings() => FlatBrowse.SaveUISettings();

        internal override void LoadUISettings() => FlatBrowse.LoadUISettings();
    }
}
