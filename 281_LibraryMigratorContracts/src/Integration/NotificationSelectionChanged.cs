/*
 * Notification with constant content: GetCode forwards to GetNotificationCode, so both return 0,
 * GetNotificationType returns a fixed string and GetNotificationData returns null, so no selection
 * details travel with it.
 */
#region using

using RT_ClientServerInterface;
using LibraryMigrator.Contracts.Interfaces;

#endregion

namespace LibraryMigrator.Contracts.Integration {
  public class NotificationSelectionChanged : INotificationSelectionChanged {

    #region IViewNotification

    public int GetCode() {
      return GetNotificationCode();
    }

    #endregion IViewNotification

    #region INotification

    public string GetNotificationType() {
      return "melnotro.dxp.view";
    }

    public int GetNotificationCode() {
      return 0;
    }

    public object GetNotificationData() {
      return null;
    }

    #endregion INotification
  }
}
