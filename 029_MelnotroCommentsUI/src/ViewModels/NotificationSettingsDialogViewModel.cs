using System.Windows.Input;
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.UI.Interfaces;
using Melnotro.Controls.Wpf;

namespace Melnotro.Comments.UI.ViewModels
{
    /// <summary>
    /// Which comments of the current project notify the user (all, the user's own threads, none),
    /// edited on a copy: OK writes it to the project's comment settings and closes, Cancel closes.
    /// </summary>
    public class NotificationSettingsDialogViewModel : NotifyPropertyChangedBase
    {
        private readonly UserSettings settings;
        private NotificationsFilter notificationFrom;
        private IClosable view;

        public NotificationSettingsDialogViewModel(ICommentServiceInternal commentServiceInternal)
        {
            settings = commentServiceInternal.CurrentProvider?.CommentsUserSettings;
            notificationFrom = settings?.NotificationFrom ?? NotificationsFilter.my;
            OkCommand = new SimpleCommand(Apply, () => settings != null);
            CancelCommand = new SimpleCommand(() => view?.Close());
        }

        public NotificationsFilter NotificationFrom
        {
            get => notificationFrom;
            set => Set(ref notificationFrom, value);
        }

        public ICommand OkCommand { get; }

        public ICommand CancelCommand { get; }

        public void SetView(IClosable dialogView) => view = dialogView;

        private void Apply()
        {
            if (settings.NotificationFrom != NotificationFrom)
                settings.NotificationFrom = NotificationFrom;
            view?.Close();
        }
    }
}
