using System.Windows.Input;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    /// <summary>
    /// A view model that opens its own context menu when its view receives the ContextMenu command.
    /// </summary>
    public interface IContextMenuHandler
    {
        void ShowContexMenu(object sender, ExecutedRoutedEventArgs e);
    }
}
