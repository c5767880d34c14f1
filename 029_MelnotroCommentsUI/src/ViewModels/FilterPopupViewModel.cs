/*
 * Exposes the comment filter settings of a comments popup to WPF bindings, reading and writing a
 * UserSettings object that ApplyFilter takes from the comment provider. Until a provider is
 * applied, the getters return fallback values and most setters do nothing. Changing a filter
 * criterion turns IsFilterEnabled on first. UpdateUsers fills Users from the provider's user IDs,
 * leaving out logged-in users. It then restores either the multi-user selection, when a task
 * provider is available, or the single SelectedUser from the stored settings. IsDefault and
 * ToString summarize the resulting state for the popup.
 */
using Melnotro.Comments.Contracts;
using Melnotro.Comments.Contracts.DataProvider;
using Melnotro.Comments.Contracts.Model;
using Melnotro.Comments.Contracts.Services;
using Melnotro.Comments.Helpers;
using Melnotro.Comments.UI.Models;
using Melnotro.Controls.Wpf;
using Autofac;
using System;
using System.Linq;
using System.Windows.Input;

namespace Melnotro.Comments.UI.ViewModels
{
    public class FilterPopupViewModel : NotifyPropertyChangedBase
    {
        private readonly IComponentContext context;
        private readonly IUserConnectionsProvider connectionsProvider;
        private readonly IUserManagerService userManagerService;
        private readonly ICommentUIService commentUIService;
        /// <summary>
        /// Set together with model by ApplyFilter; a null model means no provider has been applied
        /// yet, which every setter checks before writing.
        /// </summary>
        private IProjectCommentServiceInternal commentProvider;
        private UserSettings model;
        /// <summary>
        /// Backing field that UpdateUsers assigns directly, so restoring the selection does not
        /// write UserFromID back into the settings.
        /// </summary>
        private UserProfileViewModel selectedUser;

        public FilterPopupViewModel(IComponentContext context, IUserConnectionsProvider connectionsProvider, IUserManagerService userManagerService, ICommentUIService commentUIService)
        {
            this.context = context;
            this.connectionsProvider = connectionsProvider;
            this.userManagerService = userManagerService;
            this.commentUIService = commentUIService;
            Users = new ObservableItemsCollection<UserProfileViewModel>();
            SelectedUsers = new ObservableItemsCollection<UserProfileViewModel>();

            ShowNotificationSettingsCommand = new SimpleCommand(OnShowNotificationSettings);
            ExportCommentsCommand = new SimpleCommand(OnExportComments);
            ToggleUserSelectionCommand = new RelayCommand<UserProfileViewModel>(ToggleUserSelection);
            ClearUsersSelectionCommand = new SimpleCommand(ClearUsersSelection);
        }

        public ICommand ShowNotificationSettingsCommand { get; }

        public ICommand ExportCommentsCommand { get; }

        public ICommand ToggleUserSelectionCommand { get; }

        public ICommand ClearUsersSelectionCommand { get; }

        public ObservableItemsCollection<UserProfileViewModel> Users { get; }

        public ObservableItemsCollection<UserProfileViewModel> SelectedUsers { get; }

        /// <summary>
        /// With no model the filter reads as all; the setter still raises notifications, so
        /// bindings re-read that fallback.
        /// </summary>
        public UsersFilter UserFrom
        {
            get
            {
                return model?.UserFrom ?? UsersFilter.all;
            }
            set
            {
                if (model != null)
                {
                    EnableFilter();
                    // For from, UserFrom is stored with the model's SuppressRaiseEvent flag set,
                    // and a user ID is then filled in. If no user is selected yet, the first
                    // listed user is picked through the SelectedUser setter; if Users is empty,
                    // that writes a null ID.
                    if (value == UsersFilter.from)
                    {
                        model.SuppressRaiseEvent = true;
                        model.UserFrom = value;
                        model.SuppressRaiseEvent = false;

                        if (selectedUser == null)
                        {
                            SelectedUser = Users.FirstOrDefault();
                        }
                        else
                        {
                            model.UserFromID = selectedUser?.GetUserID();
                        }
                    }
                    else
                    {
                        model.UserFrom = value;
                    }
                }

                RaisePropertyChanged();
                RaisePropertyChanged(nameof(IsDefault));
            }
        }

        public UserProfileViewModel SelectedUser
        {
            get
            {
                return selectedUser;
            }
            set
            {
                // Set runs before the IsUpdating check, so the bound selection still changes while
                // UpdateUsers restores it, but the stored ID is only written outside an update.
                Set(ref selectedUser, value);
                if (IsUpdating || model == null)
                {
                    return;
                }
                EnableFilter();
                model.UserFromID = selectedUser?.GetUserID();
            }
        }

        public bool UnresolvedOnly
        {
            get
            {
                // Without a model this reads as true, which matches the default state that
                // IsDefault checks for.
                return model?.UnresolvedOnly ?? true;
            }
            set
            {
                if (model == null)
                {
                    return;
                }

                EnableFilter();
                model.UnresolvedOnly = value;
                RaisePropertyChanged(nameof(IsDefault));
            }
        }

        public bool CurrentDocumentOnly
        {
            get
            {
                return model?.CurrentDocumentOnly ?? false;
            }
            set
            {
                if (model == null)
                {
                    return;
                }

                EnableFilter();
                model.CurrentDocumentOnly = value;
                RaisePropertyChanged(nameof(IsDefault));
            }
        }

        public ProvidersFilter ProviderFrom
        {
            get
            {
                return model?.ProviderFrom ?? ProvidersFilter.all;
            }
            set
            {
                if (model == null)
                {
                    return;
                }

                EnableFilter();
                model.ProviderFrom = value;
                RaisePropertyChanged(nameof(IsDefault));
            }
        }

        /// <summary>
        /// The guard avoids re-raising IsFilterEnabled notifications, because that setter raises
        /// one on every assignment.
        /// </summary>
        private void EnableFilter()
        {
            if (IsFilterEnabled)
            {
                return;
            }

            IsFilterEnabled = true;
        }

        public bool IsDefault
        {
            get
            {
                // When any task provider is available, ownership counts as default only if no
                // users are selected; otherwise it depends on UserFrom being all. With no provider
                // applied, both support checks are false and every fallback is a default value, so
                // IsDefault is true.
                var isOwned = (IsCommentTasksSupported || IsJiraSupported ? (SelectedUsers.Count == 0) : (UserFrom == UsersFilter.all));

                return isOwned && UnresolvedOnly && (ProviderFrom == ProvidersFilter.all) && !CurrentDocumentOnly;
            }
        }

        public bool IsFilterEnabled
        {
            get
            {
                // Without a model the filter reads as enabled, so ToString then builds a
                // description from the fallback values.
                return model?.IsFilterEnabled ?? true;
            }
            set
            {
                if (model == null)
                {
                    return;
                }

                model.IsFilterEnabled = value;
                RaisePropertyChanged();
            }
        }

        public bool ShowCommentsOnDocument
        {
            get
            {
                // When a provider with a defined active document exists, the provider's
                // per-document visibility wins over the stored setting. The setter changes only
                // the stored value, so the getter can still return something different.
                if (commentProvider != null)
                {
                    if (commentProvider.ActiveDocument.IsDefined)
                    {
                        return commentProvider.AreCommentsVisibleOn(commentProvider.ActiveDocument);
                    }
                }
                return model?.ShowCommentsOnDocument ?? true;
            }
            set
            {
                if (model != null)
                {
                    model.ShowCommentsOnDocument = value;
                    RaisePropertyChanged();
                }
            }
        }

        /// <summary>
        /// True while UpdateUsers rebuilds the lists; the SelectedUser setter checks it and then
        /// skips writing to the settings.
        /// </summary>
        public bool IsUpdating { get; private set; }

        /// <summary>
        /// Uses the provider passed in, not the applied one, for the ID lookup and project info.
        /// The argument to GetUserIDs is true only when no task provider is available.
        /// </summary>
        public async void UpdateUsers(IProjectCommentServiceInternal commentProvider)
        {
            IsUpdating = true;
            try
            {
            // Read before the await, so the ID stored at the start of the update is the one that
            // gets restored.
            var selectedUserID = model?.UserFromID ?? string.Empty;
            var isTasksFilter = IsCommentTasksSupported || IsJiraSupported;
            if (commentProvider.GetUserIDs(!isTasksFilter).ToArray() is var userIDs && userIDs.Length > 0)
            {
                var userProfileInfos = await userManagerService.GetUsersInfoByID(userIDs, commentProvider.ProjectInfo);
                var currentUserIDs = connectionsProvider.GetLoggedInUserIDs();

                // The list is cleared only after the profile lookup returns, so the old entries
                // stay visible while awaiting.
                Users.Clear();
                Users.AddRange(userProfileInfos
                .Where(userInfo => !currentUserIDs.Contains(userInfo.UserID))
                .Select(GetViewModel).OrderBy(userProfileViewModel => userProfileViewModel.UserNameDisplayString));
                if (isTasksFilter)
                {
                    SelectedUsers.Clear();
                    if (model != null)
                    {
                        // Users whose ID is in the stored selection are added again and marked
                        // IsSelected, so their toggles show as checked.
                        SelectedUsers.AddRange(Users.Where(userProfileViewModel => model.SelectedUsers.Contains(userProfileViewModel.GetUserID())));
                        foreach (var i in SelectedUsers)
                        {
                            i.IsSelected = true;
                        }
                    }
                    RaisePropertyChanged(nameof(SelectedUsers));
                }
                else
                {
                    if (!string.IsNullOrEmpty(selectedUserID))
                    {
                        // When there is no stored ID, the field keeps its earlier reference; when
                        // an ID is stored but matches no listed user, it becomes null.
                        selectedUser = Users.FirstOrDefault(u => u.IsUser(selectedUserID));
                    }
                    RaisePropertyChanged(nameof(SelectedUser));
                }
                IsUpdating = false;
                RaisePropertyChanged(nameof(IsDefault));
            }
            else
            {
                // With no user IDs both lists are emptied, and no IsDefault notification is raised
                // on this path.
                Users.Clear();
                SelectedUsers.Clear();
                IsUpdating = false;
            }
            }
            catch (Exception)
            {
                // The previous user lists are kept when the lookup fails.
            }
            finally
            {
                IsUpdating = false;
            }
        }

        private UserProfileViewModel GetViewModel(UserProfileInfo userProfileInfo)
        {
            // Autofac builds a new view model, with the profile info passed as its first
            // constructor argument.
            return context.Resolve<UserProfileViewModel>(new Autofac.PositionalParameter(0, userProfileInfo));
        }

        /// <summary>
        /// Builds a short label from the filter. For example, enabled with UserFrom my,
        /// UnresolvedOnly true and ProviderFrom lwtask gives "My unresolved Tasks". The from and
        /// all provider values add no text.
        /// </summary>
        public override string ToString()
        {
            if (!IsFilterEnabled)
            {
                return "All";
            }

            var description = new System.Text.StringBuilder();
            switch (UserFrom)
            {
                case UsersFilter.all:
                    description.Append("All ");
                    break;
                case UsersFilter.my:
                    description.Append("My ");
                    break;
            }

            if (UnresolvedOnly)
            {
                description.Append("unresolved");
            }

            switch (ProviderFrom)
            {
                case ProvidersFilter.comment:
                    description.Append(" Comments");
                    break;
                case ProvidersFilter.lwtask:
                    description.Append(" Tasks");
                    break;
                case ProvidersFilter.jira:
                    description.Append(" Jira issues");
                    break;
            }

            return description.ToString();
        }

        private void OnShowNotificationSettings()
        {
            commentUIService.ShowNotificationSettingsDialog();
        }

        private void OnExportComments()
        {
            DxpHelper.ShowExportCommentsDialog();
        }

        private void OnCommentProviderActiveDocumentChanged(object sender, EventArgs e)
        {
            RaisePropertyChanged(nameof(ShowCommentsOnDocument));
        }

        /// <summary>
        /// Expects IsSelected to already hold the new state when the command runs. The stored
        /// selection is rebuilt from GetUserIDs of every selected user, so one entry can add
        /// several IDs.
        /// </summary>
        private void ToggleUserSelection(UserProfileViewModel user)
        {
            if (!user.IsSelected)
            {
                SelectedUsers.Remove(user);
            }
            else
            {
                SelectedUsers.Add(user);
            }

            if (model != null)
            {
                model.SelectedUsers = SelectedUsers.SelectMany(userProfileViewModel => userProfileViewModel.GetUserIDs()).ToArray();
            }
        }

        /// <summary>
        /// Flags are cleared before the list is emptied, because after Clear the view models can no
        /// longer be reached through SelectedUsers.
        /// </summary>
        private void ClearUsersSelection()
        {
            foreach (var i in SelectedUsers)
            {
                i.IsSelected = false;
            }
            SelectedUsers.Clear();

            if (model != null)
            {
                model.SelectedUsers = [];
            }
        }

        /// <summary>
        /// The handler is removed and then added on the same provider, so repeated calls with one
        /// provider leave a single subscription. The notifications that follow make bindings
        /// re-read every value from the new model.
        /// </summary>
        public void ApplyFilter(IProjectCommentServiceInternal commentProvider)
        {
            if (commentProvider != null)
            {
                commentProvider.ActiveDocumentChanged -= OnCommentProviderActiveDocumentChanged;
            }
            this.commentProvider = commentProvider;
            model = commentProvider?.CommentsUserSettings;
            if (commentProvider != null)
            {
                commentProvider.ActiveDocumentChanged += OnCommentProviderActiveDocumentChanged;
            }
            RaisePropertyChanged(nameof(SelectedUsers));
            RaisePropertyChanged(nameof(UserFrom));
            RaisePropertyChanged(nameof(UnresolvedOnly));
            RaisePropertyChanged(nameof(CurrentDocumentOnly));
            RaisePropertyChanged(nameof(IsDefault));
            RaisePropertyChanged(nameof(IsFilterEnabled));
            RaisePropertyChanged(nameof(IsComments20Supported));
            RaisePropertyChanged(nameof(IsCommentTasksSupported));
            RaisePropertyChanged(nameof(IsJiraSupported));
            RaisePropertyChanged(nameof(ShowCommentsOnDocument));
        }

        /// <summary>
        /// Only the ShowCommentsOnDocument setting name triggers a refresh; any other name is
        /// ignored.
        /// </summary>
        public void NotifySettingsChanged(string settingName)
        {
            if (settingName == "ShowCommentsOnDocument")
            {
                RaisePropertyChanged(nameof(ShowCommentsOnDocument));
            }
        }

        public bool IsComments20Supported
        {
            get
            {
                return commentProvider?.IsComments20FeatureSupported ?? false;
            }
        }

        /// <summary>
        /// Check if available any comment tasks provider
        /// </summary>
        public bool IsCommentTasksSupported
        {
            get
            {
                return commentProvider?.GetTaskProvider(TaskProvider.CommentTask) != null;
            }
        }

        /// <summary>
        /// Check if a Jira task provider is available
        /// </summary>
        public bool IsJiraSupported
        {
            get
            {
                // The pattern "is false" yields false when no provider is applied, so this needs a
                // provider whose project is not a reuse block.
                return commentProvider?.ProjectInfo.IsReuseBlock is false && commentProvider?.GetTaskProvider(TaskProvider.Jira) != null;
            }
        }

        public bool IsExportCommentsSupported
        {
            get
            {
                // Export needs a provider outside a reuse block. It also needs either the
                // audit-export feature check to be off or the connections provider to report
                // export as available.
                return commentProvider?.ProjectInfo.IsReuseBlock is false && (!EDP.GlobalVars.ProductFeatures.GetUIFeatures().GetCheckAuditExportFeature() || connectionsProvider.IsCommentsExportFeatureAvailable);
            }
        }

    }
}
