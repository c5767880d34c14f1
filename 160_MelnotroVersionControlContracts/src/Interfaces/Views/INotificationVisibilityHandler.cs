/*
 * Adds a read-only suspended flag to an IVisibilityHandler used for notifications.
 */
using Melnotro.Dxp.Classes.Wpf;

namespace Melnotro.VersionControl.Contracts.Interfaces.Views
{
    public interface INotificationVisibilityHandler : IVisibilityHandler
    {
        bool IsSuspended { get; }
    }
}
