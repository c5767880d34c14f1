/*
 * Offers one named pull action in the panel for a domain and its partner. Initialize must supply
 * both domains before the pull command runs, because the command reads the domain GUID. Running
 * the pull first cancels any pending push and clears earlier pull results. It then acknowledges
 * the newest message and saves this action as the domain's default. Finally it raises
 * PullSelected, runs the pull synchronously and hands the result to the HomeViewModel.
 */
using Melnotro.Melmedex.Collaboration.Common;
using Melnotro.Melmedex.Collaboration.Common.Infrastructure;
using Melnotro.Melmedex.Collaboration.Panel.ViewModels.Common;
using Melnotro.Melmedex.Collaboration.Panel.Properties;
using Melnotro.Designer.Mechatronic.Contracts;
using Melnotro.Designer.Mechatronic.Platform;
using Melnotro.Sdk.DxpAppServer.CollaborationServiceProxy;
using System;
using System.Linq;
using System.Windows.Input;
using ISettingsService = Melnotro.Melmedex.Collaboration.Common.ISettingsService;

namespace Melnotro.Melmedex.Collaboration.Panel.ViewModels
{
    public class PullActionViewModel : BaseViewModel
    {
        private readonly ISettingsService settingsService;
        private readonly IUiService uiService;
        private readonly IPlatformProjectService platformProjectService;
        private readonly HomeViewModel homeViewModel;

        private readonly PullActions.IPullAction pullAction;

        private Domain domain;
        private Domain partnerDomain;

        public PullActionViewModel(
            PullActions.IPullAction pullAction,
            ISettingsService settingsService, IUiService uiService,
            IPlatformProjectService platformProjectService,
            HomeViewModel homeViewModel)
        {
            this.pullAction = pullAction;
            this.settingsService = settingsService;
            this.uiService = uiService;
            this.platformProjectService = platformProjectService;
            this.homeViewModel = homeViewModel;
        }

        public event EventHandler<EventArgs> PullSelected;

        public void Initialize(Domain domain, Domain partnerDomain)
        {
            this.domain = domain;
            this.partnerDomain = partnerDomain;
        }

        /// <summary>
        /// If Initialize has not run, or the partner domain is null, the header reads only "Pull ".
        /// </summary>
        public string Header => "Pull " + partnerDomain?.Description;

        public string PullActionName => pullAction.Name;

        #region PullCommand

        private ICommand pullCommand;
        public ICommand PullCommand => pullCommand ?? (pullCommand = new Command(OnPullCommand));

        protected virtual void OnPullSelected()
        {
            PullSelected?.Invoke(this, new EventArgs());
        }

        private void OnPullCommand()
        {
            // If HomeViewModel exposes no cancel-push command, this step is skipped.
            homeViewModel.CancelPushCommand?.Execute(null);
            if (pullAction != null)
            {
                // Earlier pull results are cleared before a new pull starts, so the old results
                // are not shown while this pull runs.
                if (homeViewModel.HasPullChanges == true)
                {
                    homeViewModel.SetPullChanges(null);
                }

                // Only the newest message by local creation time is acknowledged. An empty message
                // list skips acknowledgement and activity updates.
                var message = pullAction.MessageViewModels.OrderByDescending(model => model.CreatedAt).FirstOrDefault();
                if (message != null)
                {
                    platformProjectService.UpdateLastAcknowledgement(message.Message.CreatedAtUtc);
                    homeViewModel.UpdateIsNewMcadActivity(message);
                }

                // Pull runs synchronously on this thread between these flags; if it throws,
                // IsPullInProgress is still reset.
                homeViewModel.IsPullInProgress = true;
                try
                {
                    // The default is saved before Pull runs, so it is kept even if the pull
                    // throws.
                    settingsService.SaveDefaultPullActionByDomain(domain.Guid, pullAction.Name);

                    // Listeners are told about the selection before the pull work starts.
                    OnPullSelected();
                    homeViewModel.SetPullChanges(pullAction.Pull());
                }
                finally
                {
                    homeViewModel.IsPullInProgress = false;
                }
            }
        }

        #endregion
    }
}
