using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI
{
    /// <summary>The choose project dialog's window (its content is bound to OpenProjectDialogViewModel).</summary>
    public class ChooseProjectDialog : ExternallyOwnedWindow
    {
    }

    /// <summary>The clone project dialog's window (its content is bound to CloneDialogViewModel).</summary>
    public class CloneProjectDialog : ExternallyOwnedWindow
    {
    }

    /// <summary>The advanced sharing settings' window (its content is bound to AdvancedSharingSettingsViewModel).</summary>
    public class AdvancedSharingSettingsDialog : ExternallyOwnedWindow
    {
        public AdvancedSharingSettingsDialog(ViewModels.ShareDialog.AdvancedSharingSettingsViewModel viewModel)
        {
            DataContext = viewModel;
        }
    }
}
