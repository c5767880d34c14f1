using Melnotro.Controls.Wpf;

namespace Melnotro.ProjectDialogs.UI.ViewModels.OpenDialog.MainPane.ManagedEntities
{
    /// <summary>A row of a server folder's content: a subfolder or a project.</summary>
    public abstract class ManagedEntityViewModel : NotifyPropertyChangedBase
    {
        public abstract string Name { get; }
    }
}
