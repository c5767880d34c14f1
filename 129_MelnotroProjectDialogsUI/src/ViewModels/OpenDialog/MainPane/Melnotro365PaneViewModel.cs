/*
 * Main pane that only hosts the Melnotro365 content. It has no top row, nothing to load and no UI
 * settings to keep, so initialization completes at once and both settings overrides are empty.
 */
using Melnotro.Controls.Wpf;
using Melnotro.ProjectDialogs.UI.ViewModels.Common;
using System.Threading.Tasks;
using System.Threading;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane
{
    public class Melnotro365PaneViewModel : MainPaneBaseViewModel
    {
        public Melnotro365PaneViewModel(Melnotro365ViewModel melnotro365)
        {
            Content = melnotro365;
            // Writes onto the passed-in content object, so every holder of that object sees the
            // value.
            Content.LearnMoreParams = "workspace?open-project";
        }

        public override bool HasTopRowContent => false;

        public Melnotro365ViewModel Content { get; }

        protected override Task DoInitializeAsync(CancellationToken cancellationToken)
        {
            // Returns an already-completed task.
            return Task.FromResult(true);
        }

        internal override void LoadUISettings()
        { 
        }

        internal override void SaveUISettings()
        {
        }
    }

}
