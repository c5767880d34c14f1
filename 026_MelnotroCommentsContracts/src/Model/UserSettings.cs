/*
 * Holds the comment filter and display settings and reports each change through UserSettingChanged
 * as a setting name and a string value. Booleans are sent as "0" or "1", NotificationFrom and
 * ProviderFrom as numbers, SelectedUsers as a '|'-joined list, and UserFrom as "name:id". Several
 * of the reported names differ from the property names.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using Melnotro.Comments.Contracts.Events;

namespace Melnotro.Comments.Contracts.Model
{
    public class UserSettings
    {
        /// <summary>
        /// These starting values raise no event: unresolvedOnly, isFilterEnabled and
        /// showCommentsOnDocument start true, notificationsFrom starts at my, and selectedUsers
        /// starts empty, not null.
        /// </summary>
        private bool migratedToSelectedUsersSetting = false;
        private string[] selectedUsers = Array.Empty<string>();
        private UsersFilter userFrom;
        private bool currentDocumentOnly;
        private bool unresolvedOnly = true;
        private string userFromID;
        private NotificationsFilter notificationsFrom = NotificationsFilter.my;
        private bool isFilterEnabled = true;
        private bool showCommentsOnDocument = true;
        private ProvidersFilter providerFrom;

        public event EventHandler<UserSettingChangedEventArgs> UserSettingChanged;

        public bool MigratedToSelectedUsersSetting
        {
            get => migratedToSelectedUsersSetting;
            set
            {
                migratedToSelectedUsersSetting = value;
                // Convert.ToInt32 turns true into 1 and false into 0, so "1" or "0" is sent.
                RaiseUserSettingChanged(nameof(UserSettings.MigratedToSelectedUsersSetting), Convert.ToInt32(value).ToString());
            }
        }

        [NotNull]
        public string[] SelectedUsers
        {
            get => selectedUsers;
            set
            {
                selectedUsers = value;
                // For example, ["a","b"] is sent as "a|b" and an empty array as "". A null array
                // is stored first and then makes string.Join throw ArgumentNullException.
                RaiseUserSettingChanged(nameof(UserSettings.SelectedUsers), string.Join("|", selectedUsers));
            }
        }

        public UsersFilter UserFrom
        {
            get => userFrom;
            set
            {
                userFrom = value;
                RaiseUserFromChanged();
            }
        }

        public string UserFromID
        {
            get => userFromID;
            set
            {
                userFromID = value;
                RaiseUserFromChanged();
            }
        }

        /// <summary>
        /// Shared by UserFrom and UserFromID, which both report under the name UserFrom. Unless the
        /// filter is from, the ID is wiped, even when events are suppressed. So from with ID u1
        /// sends "from:u1", and any other filter X sends "X:". Setting UserFromID before switching
        /// UserFrom to from therefore loses the ID.
        /// </summary>
        private void RaiseUserFromChanged()
        {
            if (userFrom != UsersFilter.from)
            {
                userFromID = string.Empty;
            }
            RaiseUserSettingChanged(nameof(UserSettings.UserFrom), $"{userFrom}:{userFromID}");
        }

        public bool CurrentDocumentOnly
        {
            get => currentDocumentOnly;
            set
            {
                currentDocumentOnly = value;
                RaiseUserSettingChanged(nameof(UserSettings.CurrentDocumentOnly), Convert.ToInt32(value).ToString());
            }
        }

        public bool UnresolvedOnly
        {
            get => unresolvedOnly;
            set
            {
                unresolvedOnly = value;
                RaiseUserSettingChanged(nameof(UserSettings.UnresolvedOnly), Convert.ToInt32(value).ToString());
            }
        }

        /// <summary>
        /// For internal purposes only
        /// </summary>
        public bool SuppressRaiseEvent { get; set; }

        public NotificationsFilter NotificationFrom
        {
            get => notificationsFrom;
            set
            {
                notificationsFrom = value;
                // Reported as NotificationType, with the enum's integer value.
                RaiseUserSettingChanged("NotificationType", ((int)value).ToString());
            }
        }

        public bool IsFilterEnabled
        {
            get => isFilterEnabled;
            set
            {
                isFilterEnabled = value;
                // Reported under the name FilterEnabled.
                RaiseUserSettingChanged("FilterEnabled", Convert.ToInt32(value).ToString());
            }
        }

        public bool ShowCommentsOnDocument
        {
            get => showCommentsOnDocument;
            set
            {
                showCommentsOnDocument = value;
                RaiseUserSettingChanged(nameof(UserSettings.ShowCommentsOnDocument), Convert.ToInt32(value).ToString());
            }
        }

        public ProvidersFilter ProviderFrom
        {
            get => providerFrom;
            set
            {
                providerFrom = value;
                // Reported under the name TasksOnly, with ProvidersFilter's numeric value.
                RaiseUserSettingChanged("TasksOnly", Convert.ToInt32(value).ToString());
            }
        }

        /// <summary>
        /// Setters store the value before calling this and never compare it with the old one, so
        /// assigning an unchanged value still raises. SuppressRaiseEvent skips only the event, not
        /// the store. Every setter leaves saveOnServer at true.
        /// </summary>
        private void RaiseUserSettingChanged(string setting, string value, bool saveOnServer = true)
        {
            if (!SuppressRaiseEvent)
            {
                UserSettingChanged?.Invoke(this, new UserSettingChangedEventArgs(setting, value, saveOnServer));
            }
        }
    }
}
