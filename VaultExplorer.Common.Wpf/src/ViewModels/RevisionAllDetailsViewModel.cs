using Melnotro.Controls.Wpf;
using VaultExplorer.Common.Interfaces;

namespace VaultExplorer.Common.Wpf.ViewModels
{
    /// <summary>
    /// The selected revision's details pane of a folder view.
    /// </summary>
    public class RevisionAllDetailsViewModel : NotifyPropertyChangedBase, IRevisionDetailsView
    {
    }
}
