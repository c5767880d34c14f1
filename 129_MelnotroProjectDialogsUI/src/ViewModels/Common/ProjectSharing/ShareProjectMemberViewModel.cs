/*
 * Holds one member of a project's sharing list and the access the user picks for them. Setting
 * Access writes the matching AccessRight and CanEdit into the wrapped ProjectShareItem, refreshes
 * IsAccessChanged and posts OnAccessChanged to the dispatcher. The constructor derives the
 * starting access once, and ResetAccessChanges restores it without that event. AvailableActions
 * chooses one static list from member type, ownership, WIP sharing and tenant membership, and
 * caches it until ownership handling clears or replaces it.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Melnotro.ProjectDialogs.Interfaces;
using Melnotro.ProjectDialogs.Interfaces.Dto;
using Melnotro.Sdk.DxpAppServer;

namespace Melnotro.ProjectDialogs.UI.ViewModels.Common.ProjectSharing
{
    public class ShareProjectMemberViewModel : ShareMemberViewModel
    {
        private static readonly ShareAction[] ShareActions = {
            ShareAction.GrantView,
            ShareAction.GrantEdit,
            ShareAction.Remove 
        };

        /// <summary>
        /// Adds ChangeOwnership. It is chosen for non-external tenant users when allowChangeOwner
        /// is set, and SetNewAccessForOwner forces it.
        /// </summary>
        private static readonly ShareAction[] OwnerShareActions = {
            ShareAction.GrantView,
            ShareAction.GrantEdit,
            ShareAction.ChangeOwnership,
            ShareAction.Remove 
        };

        private static readonly ShareAction[] ShareActionsLimited = 
        {
            ShareAction.GrantView,
            ShareAction.GrantEdit,
            ShareAction.None
        };

        private static readonly ShareAction[] ShareActionsForOutsideMembers =
        {
            ShareAction.GrantView,
            ShareAction.Remove
        };

        private static readonly ShareAction[] ShareActionsForWipSharing =
        {
            ShareAction.GrantView,
            ShareAction.GrantEdit,
            ShareAction.Remove
        };

        private static readonly ShareAction[] OrganizationActions =
        {
            ShareAction.GrantView,
            ShareAction.None
        };

        /// <summary>
        /// Baseline for IsAccessChanged and ResetAccessChanges.
        /// </summary>
        private readonly ShareAction originalAccess;
        private bool currentUserCanEdit;
        private bool isWipShare;
        private bool allowChangeOwner;
        private bool isChangeOwnershipPending;
        private ShareAction[] availableActions;
        private ShareAction access;

        /// <summary>
        /// True only while the original access is being reapplied, so that write skips
        /// OnAccessChanged.
        /// </summary>
        private bool suppressRaiseAccessChanged;

        public event EventHandler<EventArgs> OnAccessChanged;

        public ShareProjectMemberViewModel(ProjectShareItem shareItem, IActiveConnectionProvider connectionProvider, bool allowShareWithEditAccess, bool isWipShare, bool allowChangeOwner)
            : base(shareItem.Member, connectionProvider)
        {
            this.ShareItem = shareItem;
            this.isWipShare = isWipShare;
            this.CurrentUserCanEdit = allowShareWithEditAccess;
            this.allowChangeOwner = allowChangeOwner;
            // Derived before Access is first set, because the Access setter overwrites the share
            // item's AccessRight and CanEdit. After construction those always match the derived
            // action.
            this.originalAccess = GetAction(shareItem);

            SetOriginalAccessSuppressRaiseEvent();
        }

        public ProjectShareItem ShareItem { get; }

        public ShareAction Access
        {
            get => access;
            set
            {
                Set(ref access, value);
                // CanEdit is true only for Write, that is after GrantEdit or ChangeOwnership.
                // IsAccessChanged depends on Access, so it is notified by hand.
                ShareItem.AccessRight = GetAccessRight(value);
                ShareItem.CanEdit = ShareItem.AccessRight == AccessRights.Write;
                OnPropertyChanged(nameof(IsAccessChanged));
                RaiseOnAccessChanged();
            }
        }

        /// <summary>
        /// None and Remove both map to no access right, and any value outside the five handled ones
        /// throws.
        /// </summary>
        private static AccessRights? GetAccessRight(ShareAction action)
        {
            switch (action)
            {
                case ShareAction.GrantView:
                    return AccessRights.Read;

                case ShareAction.GrantEdit:
                case ShareAction.ChangeOwnership:
                    return AccessRights.Write;

                case ShareAction.None:
                case ShareAction.Remove:
                    return null;

                default:
                    throw new ArgumentOutOfRangeException(nameof(action), action, null);
            }
        }

        public bool IsYou => ShareItem.Member.IsYou;

        public bool IsOwner => ShareItem.Member.IsOwner && !IsChangeOwnershipPending;

        /// <summary>
        /// A pending ownership change also counts, even when the action equals the original.
        /// </summary>
        public bool IsAccessChanged => !Equals(Access, originalAccess) || IsChangeOwnershipPending;

        public ShareAction[] AvailableActions => availableActions ?? (availableActions = GetAvailableActions());

        public DateTime LastModifiedAt => ShareItem.LastModifiedAt;

        /// <summary>
        /// Checks run in order and the first hit wins. An external organization gets
        /// OrganizationActions even if it owns the project, and an owner or administrator group
        /// gets null. A tenant group that already has access falls through to ShareActions, because
        /// the owner list needs a tenant user.
        /// </summary>
        private ShareAction[] GetAvailableActions()
        {
            var member = ShareItem.Member;
            if (member.MemberType == ShareProjectMemberType.ExternalOrganization)
            {
                return OrganizationActions;
            }

            if (member.IsOwner || IsAdministratorGroup)
            {
                return null;
            }

            if (isWipShare)
            {
                return ShareActionsForWipSharing;
            }

            if (!member.IsTenantMember)
            {
                return ShareActionsForOutsideMembers;
            }

            if (member.MemberType == ShareProjectMemberType.TenantGroup)
            {
                if (ShareItem.AccessRight == null)
                {
                    return ShareActionsLimited;
                }
            }

            if (allowChangeOwner && member.MemberType == ShareProjectMemberType.TenantUser && !member.IsExternalUser)
            {
                return OwnerShareActions;
            }

            return ShareActions;
        }

        /// <summary>
        /// Never yields Remove or ChangeOwnership. A Read right with CanEdit false gives GrantView,
        /// and an organization gets GrantView whatever CanEdit says.
        /// </summary>
        private ShareAction GetAction(ProjectShareItem share)
        {
            if (share.AccessRight == null)
            {
                return ShareAction.None;
            }

            if (share.Member.MemberType == ShareProjectMemberType.ExternalOrganization)
            {
                return ShareAction.GrantView;
            }

            if (!share.CanEdit)
            {
                return ShareAction.GrantView;
            }

            return ShareAction.GrantEdit;
        }

        protected virtual void RaiseOnAccessChanged()
        {
            if (suppressRaiseAccessChanged)
            {
                return;
            }

            // Handlers run later on the current thread's dispatcher at Background priority, not
            // inside the setter. The suppression flag is checked when the call is posted, not when
            // the handlers run.
            var _ = Dispatcher.CurrentDispatcher.InvokeAsync(() =>
                OnAccessChanged?.Invoke(this, new EventArgs()),
                DispatcherPriority.Background);
        }

        public void ResetAccessChanges()
        {
            // For an owner this undoes SetNewAccessForOwner: it clears the pending flag, drops the
            // cached actions and writes TrusteeType 4 back where that method wrote 1.
            if (Member.IsOwner)
            {
                IsChangeOwnershipPending = false;
                availableActions = null;
                ShareItem.Acl.TrusteeType = 4;
            }

            // Access is restored through its setter, so PropertyChanged still fires and the share
            // item is rewritten, and only OnAccessChanged is held back.
            SetOriginalAccessSuppressRaiseEvent();
        }

        public bool IsAdministratorGroup => ShareItem?.IsAdministratorGroup ?? false;

        public bool CurrentUserCanEdit
        {
            get => currentUserCanEdit;
            set => Set(ref currentUserCanEdit, value);
        }

        public bool IsAdvancedSharingLicenseSupport => ConnectionProvider.IsAdvancedSharingLicenseSupport;

        public bool IsChangeOwnershipPending
        {
            get => isChangeOwnershipPending;
            private set
            {
                isChangeOwnershipPending = value;
                RaisePropertyChanged(nameof(IsOwner));
                RaisePropertyChanged(nameof(IsAccessChanged));
            }
        }

        internal void SetNewAccessForOwner(ShareAction newAccessForFormerOwner)
        {
            IsChangeOwnershipPending = true;
            // The cache is replaced before the lookup. An action missing from OwnerShareActions,
            // such as None, makes FirstOrDefault return default(ShareAction).
            availableActions = OwnerShareActions;
            RaisePropertyChanged(nameof(AvailableActions));
            Access = AvailableActions.FirstOrDefault(a => a == newAccessForFormerOwner);
            ShareItem.Acl.TrusteeType = 1;
        }

        private void SetOriginalAccessSuppressRaiseEvent()
        {
            suppressRaiseAccessChanged = true;
            Access = originalAccess;
            suppressRaiseAccessChanged = false;
        }
    }
}
