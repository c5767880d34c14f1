/*
 * Refreshing, notification-handling view model that holds a settable files view model and a
 * notification visibility handler.
 */
using Melnotro.VersionControl.Contracts.Interfaces.Views;
using RT_ClientServerInterface;

namespace Melnotro.VersionControl.Contracts.Interfaces
{
    public interface IStorageManagerViewModel : IRefreshingViewModel, INotificationHandler
    {
        IFilesViewModel FilesViewModel { get; set; }
        INotificationVisibilityHandler VisibilityHandler { get; set; }
    }
}
