using RT_ClientServerInterface;

namespace LibraryMigrator.Contracts.Interfaces;

/// <summary>
/// Tells the migrator's views that the selection changed: a view notification the document sends
/// through NotifyViews, with its type, code and (no) data.
/// </summary>
public interface INotificationSelectionChanged : IViewNotification, INotification, ITypedNotification
{
}
